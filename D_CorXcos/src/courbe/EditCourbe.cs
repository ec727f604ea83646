/*
 * Edits a plot's settings: the title, the Y-axis label and which imported curves to draw. Each
 * list entry is the curve name and its source joined by '|'. That text is split again to find the
 * curve, both when a CourbesParam is shown in the controls and when Valide builds a new one from
 * the checked entries.
 */
using System.Collections;
using System.Windows.Forms;
using Class_xcos_graph;
using D_CorXcos.courbe;

namespace D_CorXcos
{
    /// <summary>
    /// Parametres d'un trace : titre, axe Y et courbes cochees parmi les courbes importees.
    /// </summary>
    public class EditCourbe : Dialogue
    {
        ArrayList l_courbes;
        CourbesParam c_p;
        public TextBox textTitre;
        public TextBox textAxe;
        public CheckedListBox listCourbes;

        public EditCourbe(ArrayList l) : base("Courbe")
        {
            l_courbes = l;
            textTitre = Ligne("Titre", new TextBox());
            textAxe = Ligne("Axe Y", new TextBox());
            listCourbes = Zone(new CheckedListBox { CheckOnClick = true }, 160);
            // There is one entry per point list of each imported curve, written as name|source.
            foreach (CourbeXcos cx in l_courbes)
                foreach (ListPoint lp in cx.l_pt)
                    listCourbes.Items.Add(lp.Nom + "|" + cx.source);
            // Assigning through the property, not the field, clears the title and axis and
            // unchecks every entry.
            Courbes = new CourbesParam();
            // Valide runs when the button returned by Boutons is clicked, so Courbes reflects the
            // choices once the dialog closes.
            Boutons().Click += delegate { Valide(); };
        }

        public CourbesParam Courbes
        {
            get { return c_p; }
            set
            {
                c_p = value;
                textTitre.Text = c_p.titre;
                textAxe.Text = c_p.axey;
                for (int i = 0; i < listCourbes.Items.Count; i++)
                {
                    string[] s = listCourbes.Items[i].ToString().Split('|');
                    // An entry is checked only when the current parameters hold a curve with that
                    // name and source.
                    listCourbes.SetItemChecked(i, c_p.Recherche(s[0], s[1]) != null);
                }
            }
        }

        /// <summary>
        /// Construit le CourbesParam des choix de la boite.
        /// </summary>
        public void Valide()
        {
            CourbesParam p = new CourbesParam();
            p.titre = textTitre.Text;
            p.axey = textAxe.Text;
            foreach (object o in listCourbes.CheckedItems)
            {
                string[] s = o.ToString().Split('|');
                p.AddCourbe(ListCourbes.LitCP(l_courbes, s[0], s[1]));
            }
            // The previous parameters are replaced, not merged, so curves left unchecked are
            // dropped.
            c_p = p;
        }
    }
}
