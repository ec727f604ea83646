using System.Windows.Forms;
using Class_xcos_graph;

namespace D_CorXcos.b_dialog
{
    /// <summary>
    /// Associe une entree/sortie du diagramme (textXcos) a une variable de la cible (comboBox1)
    /// et a son unite (comboBox2, reconstruite au choix de la variable).
    /// </summary>
    public class AjouteVariable : Dialogue
    {
        public Cible c_current;
        public TextBox textCible;
        public TextBox textXcos;
        public ComboBox comboBox1;
        public ComboBox comboBox2;

        public AjouteVariable() : base("Variable")
        {
            textCible = Ligne("Cible", new TextBox { ReadOnly = true });
            textXcos = Ligne("Xcos", new TextBox { ReadOnly = true });
            comboBox1 = Ligne("Variable", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            comboBox2 = Ligne("Unité", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            comboBox1.SelectedIndexChanged += delegate
            {
                comboBox2.Items.Clear();
                string[] l = c_current == null ? null : c_current.TabUnite(comboBox1.SelectedItem.ToString());
                if (l != null) comboBox2.Items.AddRange(l);
                if (comboBox2.Items.Count > 0) comboBox2.SelectedIndex = 0;
            };
            // OK ne ferme qu'une fois une variable choisie
            Boutons("OK", false).Click += delegate { if (comboBox1.SelectedItem != null) DialogResult = DialogResult.OK; };
        }
    }
}
