/*
 * Contract for a setpoint generator: import from a block, gain, offset and delta adjustment, XML
 * export, and access to delay, rest value, unit and a display tree.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Class_xcos_graph;

namespace Class_xcos_graph.consigne
{
    public interface InterConsigne
    {
        bool ImportXcos(Block b);
        void SetGain(float g);
        void SetDecal(float d);
        void SetDelta(float d);
        void ExportDcca(XmlTextWriter x_w);
        string Type { get;}
        float Retard { get; set; }
        float VRepos { get; set; }
        TreeNode Tree { get;}
        string Unite { get; set; }
      
    }

}
