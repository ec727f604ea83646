using System;
using System.IO;
using System.Windows.Forms;
using Class_xcos_graph;
using D_CorXcos.Properties;

namespace D_CorXcos.b_dialog
{
    /// <summary>
    /// Construit le correcteur : compilation du .c puis edition de liens vers
    /// D_Scil_Path\&lt;nom&gt;&lt;ext_link&gt;, avec le compilateur choisi pour la carte de la cible.
    /// OK ne ferme la boite que si les deux etapes reussissent.
    /// </summary>
    public class BuildGcc : Dialogue
    {
        Correcteur cor;
        public TextBox textSortie;

        public BuildGcc(Correcteur c) : base("Build " + c.Nom)
        {
            cor = c;
            textSortie = Zone(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both }, 240);
            Boutons("Build", false).Click += delegate { if (Construit()) DialogResult = DialogResult.OK; };
        }

        public bool Construit()
        {
            Compilateur comp = cor.cible.CompC;
            string arg_c = cor.Nom + ".c " + comp.c_option + " -I\"" + Settings.Default.include + "\\" + comp.Carte + "\"";
            string arg_l = "-o \"" + Program._mainwindow.D_Scil_Path + "\\" + cor.NomAbs + "\" " + cor.Nom + ".o "
                + comp.Lib(Settings.Default.lib);
            string s1, s2 = "";
            bool ok = RunCommand.Execute(comp.GCCPath, arg_c, comp.var_path, out s1) == 0
                && RunCommand.Execute(comp.GCCPath, arg_l, comp.var_path, out s2) == 0;
            textSortie.Text = (s1 + s2).Replace("\n", Environment.NewLine);
            Console.WriteLine(s1 + s2);
            Console.WriteLine(ok ? "Build " + cor.NomAbs + " ok" : "Erreur de build!");
            return ok;
        }
    }
}
