using System.Windows.Forms;

namespace D_CorXcos
{
    /// <summary>
    /// Dossiers de D_Scil : cibles, bibliotheque de blocs, include et lib des cartes, programme D_CCA.
    /// </summary>
    public class Repertoire : Dialogue
    {
        public TextBox textBox1;
        public TextBox textBox2;
        public TextBox textBox4;
        public TextBox textBox5;
        public TextBox textBox6;

        public Repertoire() : base("Répertoires")
        {
            textBox1 = Ligne("Cibles", new TextBox());
            textBox2 = Ligne("Bibliothèque", new TextBox());
            textBox4 = Ligne("Include", new TextBox());
            textBox5 = Ligne("Lib", new TextBox());
            textBox6 = Ligne("D_CCA", new TextBox());
            Boutons();
        }
    }
}
