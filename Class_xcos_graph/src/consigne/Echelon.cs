/*
 * Implements InterConsigne as a step setpoint with a delay, a rest value, a step value, a gain and
 * a unit. ImportXcos fills it from a STEP block. SetDecal and SetGain adjust it, ExportDcca writes
 * it as a Consigne XML element, and Tree builds a display node.
 */
using System;
using System.Xml;
using Class_xcos_graph;
using System.Windows.Forms;

namespace Class_xcos_graph.consigne
{
    class Echelon:InterConsigne
    {
        private double retard;
        private double v_repos;
        private double consigne;
        private double gain;
        private string unite;

        public Echelon()
        {
            retard = 0.0;
            v_repos = 0.0;
            consigne = 0.0;
            gain = 1.0;
            unite = "inc";
        }

        public bool ImportXcos(Block b)
        {
            // Any other block leaves the fields untouched and returns false. A STEP block returns
            // true even when none of its parameters match.
            if (b.block_name != "STEP") return false;
            foreach (Param p in b.ListParam.param)
            {
                // rpar_1 sets the rest value, rpar_2 the step value and firing_1 the delay. Other
                // parameter names are ignored.
                switch (p.nom_p)
                {
                    case "rpar_1":
                        v_repos = p.ValeurDouble;
                        break;
                    case "rpar_2":
                        consigne = p.ValeurDouble;
                        break;
                    case "firing_1":
                        retard = p.ValeurDouble;
                        break;
                }
            }
            return true;
        }

        public void ExportDcca(XmlTextWriter x_w)
        {
            x_w.WriteStartElement("Consigne");
            x_w.WriteStartElement("Retard");
            x_w.WriteValue(retard);
            x_w.WriteEndElement();
            x_w.WriteStartElement("Repos");
            // Values are divided by the gain on export, so a step of 10 with gain 2 is written as
            // 5. A gain of zero yields infinity, or NaN for a zero value.
            x_w.WriteValue(v_repos/gain);
            x_w.WriteEndElement();
            x_w.WriteStartElement("Echelon");
            x_w.WriteValue(consigne/gain);
            x_w.WriteEndElement();
            x_w.WriteStartElement("Unite");
            x_w.WriteValue(unite);
            x_w.WriteEndElement();
            x_w.WriteEndElement();
        }

        public void SetGain(float g)
        {
            gain = g;
        }

        public void SetDecal(float d)
        {
            // The offset is added, not assigned, so each call shifts both levels again. An offset
            // of 1.5 turns rest 0 and step 2 into 1.5 and 3.5.
            v_repos += d;
            consigne += d;
        }

        public void SetDelta(float d)
        {

        }

        public string Type
        {
            get { return "Echelon"; }
        }

        public float Retard
        {
            get { return (float)retard; }
            set { retard = value; }
        }

        public float VRepos
        {
            get { return (float)v_repos; }
            set { v_repos = value; }
        }

        public string Unite
        {
            get { return unite; }
            set { unite = value; }
        }

        public TreeNode Tree
        {
            get
            {
                TreeNode t1 = new TreeNode("Echelon");
                // Delay and step are shown to three decimals in the current culture, and the rest
                // value is shown unformatted.
                String s1 = "Retard =" + String.Format("{0:0.000}", retard) + " s";
                t1.Nodes.Add(s1);
                s1 = "Valeur Repos =" + v_repos;
                t1.Nodes.Add(s1);
                s1 = "Consigne =" + String.Format("{0:0.000}", consigne);
                t1.Nodes.Add(s1);
                s1 = "Unite = " + unite;
                t1.Nodes.Add(s1);
                return t1;
            }
        }
    }
}
