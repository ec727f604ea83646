/*
 * Pairs a type label and a unit, defaulting to Undef and inc, serialised as Type and Unite
 * elements.
 */
using System;
using System.Xml.Serialization;

namespace Class_xcos_graph.cible
{
    public class ModeUnite    {
        string _type;
        string _unite;

        public ModeUnite()
        {
            _type = "Undef";
            _unite = "inc";
        }

        [XmlElement("Type")]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [XmlElement("Unite")]
        public string Unite
        {
            get { return _unite; }
            set { _unite = value; }
        }

        /// <summary>
        /// Both overloads compare type and unit with ordinal string equality. Passing null to the
        /// ModeUnite overload throws, because it reads the argument's fields.
        /// </summary>
        public bool Test(string t, string u)
        {
            if ((t == _type) && (u == _unite)) return true;
            return false;
        }
        public bool Test(ModeUnite m)
        {
            if ((_type == m._type) && (_unite == m._unite)) return true;
            return false;
        }
    }

   
}
