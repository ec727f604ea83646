/*
 * Contract for the measurement object a CibleCCA holds: unit, gain and sampling period, plus
 * writers for the parameter list, XML and code comment lines, and unit-mode selection.
 */
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace Class_xcos_graph.cible
{
    interface IMesureCCA
    {
        string Unite
        {
            get;
            set;
        }

        float Gain
        {
            get;
        }

        int Tev
        {
            get;
            set;
        }

        string Nom
        {
            get ;
        }

        float LitGain(string u);
        void AjouteParamCCA(ListParamCCA lp);
        void GenereDDCA(XmlTextWriter d_w);
        void SetModeUnite(ModeUnite m);
        void AjouteInfoCode(StreamWriter sw);
    }
}
