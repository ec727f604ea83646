using System.IO;
using System.Windows.Forms;

namespace D_CorXcos
{
    /// <summary>
    /// Choix de la version de Scilab parmi les dossiers scilab* de Program Files, ou saisie.
    /// </summary>
    public class CnfScilab : Dialogue
    {
        Scilab scilab;
        public ComboBox comboBox1;

        public CnfScilab(Scilab s) : base("Scilab")
        {
            scilab = s;
            comboBox1 = Ligne("Version", new ComboBox());
            if (Directory.Exists(Scilab.ProgramFiles))
                foreach (string d in Directory.GetDirectories(Scilab.ProgramFiles, "scilab*"))
                    comboBox1.Items.Add(Path.GetFileName(d));
            comboBox1.Text = s.Version;
            Boutons().Click += delegate { scilab.Version = comboBox1.Text; };
        }
    }
}
