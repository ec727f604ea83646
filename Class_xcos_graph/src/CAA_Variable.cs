/*
 * Declares direction and C type enums and the interface whose section name BilbliothequeXcos uses
 * to sort entries.
 */
using System;
using System.Xml.Serialization;

namespace Class_xcos_graph
{
    public enum DirectionVar { NonDef, input, output, inpute, outpute };
    public enum TypeVar {VOID, SHORT, USHORT, CHAR, UCHAR, INT, UINT, BOOL};

    interface SectionBock
    {
        void SetNameBlock(string n_b);
        string nom_section { get;}
        string Ligne { get; }

    }
}
