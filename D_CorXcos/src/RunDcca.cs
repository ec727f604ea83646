using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace D_CorXcos
{
    /// <summary>
    /// Lance le correcteur dans D_CCA : textBox1 programme D_CCA, textBox2 nom du correcteur,
    /// textBox3 cible D_CCA ; button1 lance et attend la fin de D_CCA.
    /// </summary>
    public class RunDcca : Dialogue
    {
        public TextBox textBox1;
        public TextBox textBox2;
        public TextBox textBox3;
        public Button button1;

        public RunDcca() : base("D_CCA")
        {
            textBox1 = Ligne("D_CCA", new TextBox());
            textBox2 = Ligne("Correcteur", new TextBox());
            textBox3 = Ligne("Cible", new TextBox());
            button1 = Boutons("Exécuter", false);
            button1.Click += delegate { if (Lance()) DialogResult = DialogResult.OK; };
        }

        public bool Lance()
        {
            return Dcca(textBox1.Text, "\"" + textBox2.Text + "\" \"" + textBox3.Text + "\"");
        }

        /// <summary>
        /// Execute D_CCA avec ses arguments et attend sa fin ; vrai quand il rend 0.
        /// </summary>
        public static bool Dcca(string programme, string arguments)
        {
            string sortie;
            int code = RunCommand.Execute(programme, arguments, "", out sortie);
            Console.WriteLine(sortie);
            return code == 0;
        }
    }
}
