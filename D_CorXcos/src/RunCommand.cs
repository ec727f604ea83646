using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace D_CorXcos
{
    /// <summary>
    /// Lance une commande (compilation ou edition de liens) : textBox1 dossiers a ajouter au PATH
    /// (separes par ';'), textBox2 programme, textBox3 arguments. OK ne ferme la boite que si la
    /// commande reussit ; sa sortie s'affiche dans la boite et dans la console.
    /// </summary>
    public class RunCommand : Dialogue
    {
        public TextBox textBox1;
        public TextBox textBox2;
        public TextBox textBox3;
        public TextBox textSortie;

        public RunCommand() : base("Commande")
        {
            textBox1 = Ligne("Path", new TextBox());
            textBox2 = Ligne("Programme", new TextBox());
            textBox3 = Ligne("Arguments", new TextBox());
            textSortie = Zone(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both }, 160);
            Boutons("Exécuter", false).Click += delegate { if (Lance()) DialogResult = DialogResult.OK; };
        }

        /// <summary>
        /// Execute la commande et attend sa fin ; vrai quand elle rend 0.
        /// </summary>
        public bool Lance()
        {
            string sortie;
            int code = Execute(textBox2.Text, textBox3.Text, textBox1.Text, out sortie);
            textSortie.Text = sortie.Replace("\n", Environment.NewLine);
            Console.WriteLine(textBox2.Text + " " + textBox3.Text);
            Console.WriteLine(sortie);
            return code == 0;
        }

        public static int Execute(string programme, string arguments, string path, out string sortie)
        {
            ProcessStartInfo psi = new ProcessStartInfo(programme.Replace('\\', Path.DirectorySeparatorChar), arguments);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.CreateNoWindow = true;
            if (path != "")
                psi.EnvironmentVariables["PATH"] = path.Replace(';', Path.PathSeparator) + Path.PathSeparator + psi.EnvironmentVariables["PATH"];
            try
            {
                using (Process p = Process.Start(psi))
                {
                    // les deux flux sont lus ensemble : un flux plein ne bloque pas la commande
                    System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
                    sortie = p.StandardOutput.ReadToEnd() + err.Result;
                    p.WaitForExit();
                    return p.ExitCode;
                }
            }
            catch (Exception e)
            {
                sortie = programme + " : " + e.Message;
                return -1;
            }
        }
    }
}
