using System.Windows.Forms;
using Class_xcos_graph;

namespace D_CorXcos
{
    /// <summary>
    /// Choix du dossier d'installation (Path) de chaque compilateur de la liste.
    /// </summary>
    public class ConfCompilateur : Dialogue
    {
        public ListCompilateur l_comp;
        public ComboBox comboBox1;
        public TextBox textBox1;

        public ConfCompilateur(ListCompilateur l) : base("Compilateur")
        {
            l_comp = l;
            comboBox1 = Ligne("Compilateur", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            textBox1 = Ligne("Path", new TextBox());
            foreach (Compilateur c in l_comp.Comp)
                comboBox1.Items.Add(c.Name);
            comboBox1.SelectedIndexChanged += delegate { textBox1.Text = Courant.Path; };
            if (comboBox1.Items.Count > 0) comboBox1.SelectedIndex = 0;
            Boutons();
        }

        Compilateur Courant
        {
            get { return l_comp.Recherche(comboBox1.SelectedItem.ToString(), ListCompilateur.TypeRecheche.Nom); }
        }

        /// <summary>
        /// Donne au compilateur choisi le dossier saisi, termine par le separateur que
        /// Compilateur.GCCPath attend avant PathGcc.
        /// </summary>
        public void SauveCurrent()
        {
            string p = textBox1.Text;
            if (p != "" && !p.EndsWith("\\") && !p.EndsWith("/")) p += "\\";
            if (comboBox1.SelectedItem != null)
                Courant.Path = p;
        }
    }
}
