/*
 * Defines the curve properties dialog: a read-only number, an editable name, a unit and a colour.
 * The unit comes from a fixed list. The colour is kept as the ForeColor of the colour button. The
 * colour picker starts from that colour and changes it only when closed with OK.
 */
using System.Windows.Forms;

namespace D_CorXcos
{
    /// <summary>
    /// Proprietes d'une courbe : numero, nom, unite et couleur (couleur du texte de button3).
    /// </summary>
    public class ConfListPoint : Dialogue
    {
        public TextBox textBox1;
        public TextBox textBox2;
        public ComboBox comboBox1;
        public Button button3;

        public ConfListPoint() : base("Courbe")
        {
            textBox1 = Ligne("Numéro", new TextBox { ReadOnly = true });
            textBox2 = Ligne("Nom", new TextBox());
            comboBox1 = Ligne("Unité", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            // With the drop-down list style, only these units can be chosen.
            comboBox1.Items.AddRange(new object[] { "inc", "%", "V", "A", "°", "rad", "rad/s", "tr/min", "mm", "m/s" });
            button3 = Ligne("Couleur", new Button { Text = "Couleur" });
            button3.Click += delegate
            {
                ColorDialog cd = new ColorDialog { Color = button3.ForeColor };
                // Cancelling the picker leaves the button's colour unchanged.
                if (cd.ShowDialog() == DialogResult.OK) button3.ForeColor = cd.Color;
            };
            Boutons();
        }
    }
}
