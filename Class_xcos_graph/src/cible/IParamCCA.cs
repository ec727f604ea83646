/*
 * Contract for a parameter with a table of string values and decimal minimum, maximum and step
 * bounds.
 */
using System.Xml.Serialization;

namespace Class_xcos_graph.cible
{
    interface IParamCCA
    {
        string[] tabValeur
        {
            get;
            set;
        }

        decimal Min
        {
            get;
            set;
        }
        decimal Max
        {
            get;
            set;
        }

        decimal pas
        {
            get;
            set;
        }
    }
}
