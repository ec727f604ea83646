/*
 * Holds a type name and the unit strings allowed for it. XmlSerializer reads and writes them, and
 * the units travel as an array.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections;
using System.Xml;

namespace Class_xcos_graph
{
    // -- Test -- Unité -- //

    /// <summary>
    /// Contient les unités associé à un type de donnée
    /// </summary>
    public class ListUnite
    {
        string s_type;
        /// <summary>
        /// Holds the unit strings in the order t_unite received them, duplicates included.
        /// </summary>
        ArrayList a_unite;

        public ListUnite()
        {
            s_type = "";
            a_unite = new ArrayList();
        }

        [XmlElement("type")]
        public string Type
        {
            get
            {
                return s_type;
            }
            set
            {
                s_type = value;
            }
        }

        /// <summary>
        /// Tableau des unités associé a un type 
        /// </summary>
        public string[] t_unite
        {
            // Copies into a new string array, so callers cannot change the stored list through it.
            // With no XmlElement attribute, the serializer names this member t_unite.
            get
            {
                string[] s_u = new string[a_unite.Count];
                a_unite.CopyTo(s_u);
                return s_u;
            }
            set
            {
                // A null value keeps the current units. An array replaces them all.
                if (value != null)
                {
                    string[] s_u = value;
                    a_unite.Clear();
                    foreach (string t in s_u)
                    {
                        a_unite.Add(t);
                    }
                }
            }
        }
    }
}
