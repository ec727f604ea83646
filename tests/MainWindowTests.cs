/*
 * Checks that starting the window with a diagram path fills its diagram tree, curve list and
 * output text, and that the build commands stay disabled under the evaluation licence. The example
 * diagram and its _g.xml curve file are first copied into a fresh temporary folder whose name
 * contains a dot. The window's private controls are then read by name and compared with the
 * expected example content.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using D_CorXcos;
using D_CorXcos.Control;
using Xunit;

namespace D_Scil.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void DemarreAvecUnDiagrammeEnArgument()
        {
            Ui.Run(() =>
            {
                // un dossier dont le nom porte un point : les courbes _g.xml sont tout de meme lues
                string d = Outils.Temp() + ".1";
                // The ".1" suffix makes a second folder next to the one Outils.Temp() already
                // created, and only this second folder receives the copies.
                Directory.CreateDirectory(d);
                // Both files must sit side by side, because the curves E1 and E2 checked below are
                // expected to come from the _g.xml companion.
                foreach (string f in new[] { "exemple.xml", "exemple_g.xml" })
                    File.Copy(Outils.Data("exemple/" + f), Path.Combine(d, f));
                MainWindow w = Ui.Fenetre(Path.Combine(d, "exemple.xml"));
                // The finally block closes the window even when an assertion throws.
                try
                {
                    TreeDiagram t = Ui.Champ<TreeDiagram>(w, "t_diag");
                    Assert.Equal("exemple", t.textBox1.Text);
                    Assert.Equal(new[] { "Correcteur", "Consigne" }, t.treeBlock.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                    TreeCourbeParam c = Ui.Champ<TreeCourbeParam>(w, "c_param");
                    ListView l = Ui.Champ<ListView>(c, "listView1");
                    // The curve name is read from the second column, SubItems[1], not from the
                    // item text.
                    Assert.Equal(new[] { "E1", "E2" }, l.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray());
                    string sortie = Ui.Champ<TextBox>(w, "textOutput").Text;
                    Assert.Contains("Import du diagramme", sortie);
                    Assert.Equal("Version d'évaluation", Ui.Champ<ToolStripStatusLabel>(w, "toolStripSerie").Text);
                    // la licence refusee laisse les commandes de construction desactivees
                    Assert.False(Ui.Champ<ToolStripMenuItem>(w, "cibleToolStripMenuItem").Enabled);
                    Assert.False(Ui.Champ<ToolStripMenuItem>(w, "importerToolStripMenuItem").Enabled);
                }
                finally { w.Close(); }
            });
        }
    }
}
