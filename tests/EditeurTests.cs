/*
 * Drives the main window's C source editor on the shared UI thread. One test opens a C file, edits
 * it in the tab's LineNumberText, saves it, prints with the dialogs answered, then closes every
 * tab. The other test loads a file into a LineNumberText before it is shown and reads back the
 * colors given to keywords and comments. Private members are reached by reflection through Ui, so
 * the strings passed must match member names exactly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using D_CorXcos;
using Xunit;

namespace D_Scil.Tests
{
    public class EditeurTests
    {
        [Fact]
        public void OuvreModifieEtSauveUnFichierC()
        {
            Ui.Run(() =>
            {
                // The window is closed in finally because an open window stays in
                // Application.OpenForms, which Ui.Modal scans in later tests.
                MainWindow w = Ui.Fenetre();
                try
                {
                    string f = Path.Combine(Outils.Temp(), "essai.c");
                    File.WriteAllText(f, "int a;\n");
                    Ui.Appelle(w, "LoadSourceFile", f);
                    Ui.Appelle(w, "ActiveCommandFile");
                    Assert.True(Ui.Champ<ToolStripMenuItem>(w, "fermerToolStripMenuItem").Enabled);
                    // This assumes the editor is the first control of the selected tab; otherwise
                    // the cast throws.
                    LineNumberText lnt = (LineNumberText)w.tabControl1.SelectedTab.Controls[0];
                    Assert.Equal("int a;\n", lnt.TextC.Text);
                    lnt.TextC.AppendText("int b;\n");
                    // Sauve is an event handler, so it takes a sender and EventArgs. ReadAllLines
                    // drops the final newline, which is why two lines are expected rather than
                    // three.
                    Ui.Appelle(w, "Sauve", null, EventArgs.Empty);
                    Assert.Equal(new[] { "int a;", "int b;" }, File.ReadAllLines(f));
                    // version d'evaluation : la sauvegarde reste comme le code la laisse
                    Assert.False(Ui.Champ<ToolStripMenuItem>(w, "sauvegarderToolStripMenuItem").Enabled);
                    // Imprimer sans imprimante : la boite d'impression, OK, puis le message
                    string message = null;
                    // The first dialog (print) is accepted, and the second is recorded by type
                    // name and closed. Any further dialog is closed by Ui.Modal.
                    Ui.Modal(() => Ui.Appelle(w, "Imprimer", null, EventArgs.Empty),
                        d => ((Button)d.AcceptButton).PerformClick(),
                        d => { message = d.GetType().Name; d.Close(); });
                    Assert.Equal("MessageBoxForm", message);
                    Ui.Appelle(w, "FermerTout", null, EventArgs.Empty);
                    Assert.Equal(0, w.tabControl1.TabCount);
                }
                finally { w.Close(); }
            });
        }

        [Fact]
        public void ColoreMotsClesEtCommentaires()
        {
            Ui.Run(() =>
            {
                // ouvert avant que la boite ait sa fenetre, comme Fichier > Ouvrir, puis affiche
                string f = Path.Combine(Outils.Temp(), "c.c");
                File.WriteAllText(f, "int x; // commentaire int");
                LineNumberText lnt = new LineNumberText { Dock = DockStyle.Fill };
                lnt.Load(f);
                Form fen = new Form();
                fen.Controls.Add(lnt);
                fen.Show();
                Application.DoEvents();
                // Offsets 0 to 3 cover the first "int", offset 4 is the "x", and the last three
                // characters are the "int" inside the comment.
                lnt.TextC.Select(0, 3);
                Assert.Equal(Color.Blue.ToArgb(), lnt.TextC.SelectionColor.ToArgb());
                lnt.TextC.Select(4, 1);
                Assert.NotEqual(Color.Blue.ToArgb(), lnt.TextC.SelectionColor.ToArgb());
                lnt.TextC.Select(lnt.TextC.Text.Length - 3, 3);
                Assert.Equal(Color.Green.ToArgb(), lnt.TextC.SelectionColor.ToArgb());
                fen.Close();
            });
        }
    }
}
