/*
 * Drives generation through the main window's handlers, builds with the cross compiler found under
 * the test stubs folder and runs the result in D_CCA. It checks the generated files and the
 * imported curves. Handlers are called by name through Ui.Appelle. The test changes the working
 * directory and restores it, together with the window, in finally. Two more tests check that a
 * syntax error makes the compile command fail with its message, and that the compiler is chosen by
 * the target's board.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Class_xcos_graph;
using D_CorXcos;
using D_CorXcos.b_dialog;
using D_CorXcos.Control;
using D_CorXcos.Properties;
using Xunit;

namespace D_Scil.Tests
{
    /// <summary>
    /// Generation depuis la fenetre, construction avec le compilateur croise, execution dans D_CCA.
    /// Les commandes etant bloquees par la licence, le test appelle ce qu'elles executent.
    /// </summary>
    public class ConstructionTests
    {
        static string Gcc
        {
            // The trailing '/' lets file names be appended directly.
            get { return Path.Combine(Outils.Racine, "stubs", "gcc") + "/"; }
        }

        // Import (comme Fichier > Importer), cible choisie, puis les etapes du menu Generer.
        static MainWindow Genere(string dossier)
        {
            MainWindow w = Ui.Fenetre();
            File.Copy(Outils.Data("exemple/exemple.xml"), Path.Combine(dossier, "exemple.xml"));
            // The working directory becomes the temporary folder, so anything the handlers write
            // relative to it lands there.
            Directory.SetCurrentDirectory(dossier);
            Ui.Appelle(w, "ImporterXml", Path.Combine(dossier, "exemple.xml"));
            w.Cor.cible = Outils.CibleExemple();
            // The target takes the setpoint of the window's consigne field before the Generer
            // steps run.
            w.Cor.cible.cons_dcca = Ui.Champ<Consigne>(w, "consigne").Cons_dcca;
            // The handlers are called in this order, each with a null sender and empty event
            // arguments, as a click would pass.
            foreach (string m in new[] { "toolStripMenuItem1_Click", "toolStripMenuItem2_Click", "loadBibliothequeToolStripMenuItem_Click", "genererFichierCToolStripMenuItem_Click" })
                Ui.Appelle(w, m, null, EventArgs.Empty);
            return w;
        }

        [Fact]
        public void ConstruitEtExecuteDansDcca()
        {
            Ui.Run(() =>
            {
                string cwd = Directory.GetCurrentDirectory();
                string dcca = Settings.Default.D_CCA;
                MainWindow w = Genere(Outils.Temp());
                try
                {
                    // Generation must leave exactly two tabs, exemple.h then exemple.c.
                    Assert.Equal(new[] { "exemple.h", "exemple.c" }, w.tabControl1.TabPages.Cast<TabPage>().Select(t => t.Text.Trim()).ToArray());
                    ListCompilateur l_comp = Ui.Champ<ListCompilateur>(w, "l_comp");
                    // dossier saisi sans separateur final dans Configuration > Compilateur
                    ConfCompilateur cc = new ConfCompilateur(l_comp);
                    // The trailing '/' is removed, so the build also checks a compiler folder
                    // saved without a final separator.
                    cc.textBox1.Text = Gcc.TrimEnd('/');
                    cc.SauveCurrent();
                    // The target reloads its compiler settings from the list just saved, before
                    // the build.
                    w.Cor.cible.ConfCompilateur(l_comp);
                    BuildGcc b = new BuildGcc(w.Cor);
                    // If the build fails, its output becomes the assertion message.
                    Assert.True(b.Construit(), b.textSortie.Text);
                    // la sortie du linker est la ou "Executer dans D_CCA" la cherche
                    Assert.True(File.Exists(w.D_Scil_Path + "/exemple_scil.abs"));
                    w.Cor.GenereCorUserDcca();
                    Assert.True(File.Exists(w.D_Scil_Path + "/exemple_scil.xml"));

                    RunDcca r = new RunDcca();
                    // The executable is taken from the build output folder under the repository
                    // root, not from the setting, which is restored unchanged.
                    r.textBox1.Text = Path.Combine(Outils.Racine, "D_CorXcos/bin/Debug/net48/data/d_cca/D_CCA.exe");
                    r.textBox2.Text = w.Cor.Nom;
                    r.textBox3.Text = w.Cor.cible.D_CCA;
                    Assert.True(r.Lance());
                    // The curves written by D_CCA are read from d_cca_c.xml under the user's
                    // application data folder and imported into the window.
                    string f = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/telvoro/d_cca/d_cca_c.xml";
                    Ui.Appelle(w, "ImportCourbe", f);
                    ListView l = Ui.Champ<ListView>(Ui.Champ<TreeCourbeParam>(w, "c_param"), "listView1");
                    Assert.Contains("d_cca", l.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                    // consigne du diagramme : 0 puis 100 apres 0.5 s, echantillonnee a Te = 0.01 s
                    CourbeXcos c = (CourbeXcos)Ui.Champ<TreeCourbeParam>(w, "c_param").A_Courbes.Cast<CourbeXcos>().Last();
                    // At Te = 0.01 s, the step at 0.5 s falls on sample 0.5 / 0.01 = 50, so index
                    // 49 is still 0 and index 50 is 100.
                    Assert.Equal(0f, c.l_pt[0].point[49]);
                    Assert.Equal(100f, c.l_pt[0].point[50]);
                }
                finally
                {
                    w.Close();
                    Directory.SetCurrentDirectory(cwd);
                }
            });
        }

        [Fact]
        public void ErreurDeCompilationMontreLeMessage()
        {
            Ui.Run(() =>
            {
                string d = Outils.Temp();
                // The missing ')' makes the compile fail.
                File.WriteAllText(Path.Combine(d, "faux.c"), "int f( { return 0; }\n");
                RunCommand rc = new RunCommand();
                // The stub path ends in '/', and a backslash comes before the executable name.
                rc.textBox2.Text = Gcc + "m68k\\m68k-elf-gcc.exe";
                rc.textBox3.Text = "-c -m68000 \"" + d + "\\faux.c\" -o \"" + d + "\\faux.o\"";
                Assert.False(rc.Lance());
                Assert.Contains("error", rc.textSortie.Text);
            });
        }

        [Fact]
        public void CompilateurChoisiSelonLaCarte()
        {
            ListCompilateur l = new ListCompilateur();
            foreach (string carte in new[] { "EID210", "EID220" })
            {
                Compilateur c = new Compilateur();
                c.Carte = carte;
                c.Name = "gcc_" + carte;
                c.PathGcc = "bin_" + carte;
                c.Path = "/opt/" + carte + "/";
                l.AddCompilateur(c);
            }
            Cible cb = Outils.LitCible("EID210_TP");
            cb.CompC.Carte = "EID220";
            cb.ConfCompilateur(l);
            // The path is the chosen compiler's Path, then its PathGcc, a backslash and the gcc
            // name: /opt/EID220/ + bin_EID220 + \m68k-elf-gcc.exe.
            Assert.Equal("/opt/EID220/bin_EID220\\m68k-elf-gcc.exe", cb.CompC.GCCPath);
            Assert.Equal("_scil.elf", cb.CompC.ext_link);
        }
    }
}
