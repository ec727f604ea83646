/*
 * Holds a setpoint as an offset, a delta and a list of generators, serialised to XML with
 * invariant-culture number text. The Generateur array property copies to and from the ArrayList,
 * so the serializer gets a fresh array on each read. TreeConsigne builds a display tree. Cons_dcca
 * pushes the offset and delta into the first generator setpoint that is not null and returns it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Forms;
using Class_xcos_graph.consigne;


namespace Class_xcos_graph
{
     [XmlRoot("Consigne", IsNullable = false)]
    public class Consigne
    {
        private double decal;
        private double delta_p;
        public ArrayList a_gene;

        public Consigne()
        {
            a_gene = new ArrayList();
            decal = 0.0;
            delta_p = 0.0;
        }

        [XmlElement("Decal")]
        public string Decal
        {
            // Invariant culture keeps the decimal point as '.', so an offset of 0.5 round-trips as
            // "0.5" whatever the machine locale.
            get { return decal.ToString(System.Globalization.CultureInfo.InvariantCulture); }
            set { decal = System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture); }
        }

        [XmlElement("DeltaP")]
        public string Delta
        {
            get { return delta_p.ToString(System.Globalization.CultureInfo.InvariantCulture); }
            set { delta_p = System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture); }
        }


        [XmlElement("Generateur")]
        public Generateur[] gene
        {
            get
            {
                Generateur[] gt = new Generateur[a_gene.Count];
                a_gene.CopyTo(gt);
                return gt;
            }
            set
            {
                // A null array leaves the current generators in place instead of clearing them.
                if (value == null) return;
                Generateur[] gene1 = value;
                a_gene.Clear();
                foreach (Generateur o in gene1) a_gene.Add(o);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
       public bool IsEmpty
        {
            get { 
if(a_gene.Count 
> 0) return false;
return true; } 
       }

        public TreeNode TreeConsigne
        {
            get
            {
                TreeNode t1 = new TreeNode("Consigne");
                // Zero offset and delta are left out of the tree, and unlike the XML text these
                // values use the current culture.
                if (decal != 0.0)
                {
                    string s = "Decal ="+decal.ToString();
                    t1.Nodes.Add(s);
                }
                if (delta_p != 0.0)
                {
                    string s1 = "DeltaP ="+delta_p.ToString();
                    t1.Nodes.Add(s1);
                }
                foreach (Generateur g in a_gene) t1.Nodes.Add(g.TreeGenerateur);
                return t1;

            }
        }

        public InterConsigne Cons_dcca
        {
            get
            {
                InterConsigne i_c = null;
                foreach (Generateur g in a_gene)
                {
                    i_c = g.Cons_dcca;
                    if (i_c != null) {
                        // Delta and offset are narrowed to float here, and generators after the
                        // first match are not consulted.
                        i_c.SetDelta((float)delta_p);
                        i_c.SetDecal((float)decal);
                        break; }
                } //foreach
                return i_c;
            }
        }

    }
}
