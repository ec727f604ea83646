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
                MainWindow w = Ui.Fenetre();
                try
                {
                    string f = Path.Combine(Outils.Temp(), "essai.c");
                    File.WriteAllText(f, "int a;\n");
                    Ui.Appelle(w, "LoadSourceFile", f);
                    Ui.Appelle(w, "ActiveCommandFile");
                    Assert.True(Ui.Champ<ToolStripMenuItem>(w, "fermerToolStripMenuItem").Enabled);
                    LineNumberText lnt = (LineNumberText)w.tabControl1.SelectedTab.Controls[0];
                    Assert.Equal("int a;\n", lnt.TextC.Text);
                    lnt.TextC.AppendText("int b;\n");
                    Ui.Appelle(w, "Sauve", null, EventArgs.Empty);
                    Assert.Equal(new[] { "int a;", "int b;" }, File.ReadAllLines(f));
                    // version d'evaluation : la sauvegarde reste comme le code la laisse
                    Assert.False(Ui.Champ<ToolStripMenuItem>(w, "sauvegarderToolStripMenuItem").Enabled);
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
                LineNumberText lnt = new LineNumberText();
                lnt.TextC.Text = "int x; // commentaire int";
                lnt.TextC.Select(0, 3);
                Assert.Equal(Color.Blue.ToArgb(), lnt.TextC.SelectionColor.ToArgb());
                lnt.TextC.Select(4, 1);
                Assert.NotEqual(Color.Blue.ToArgb(), lnt.TextC.SelectionColor.ToArgb());
                lnt.TextC.Select(lnt.TextC.Text.Length - 3, 3);
                Assert.Equal(Color.Green.ToArgb(), lnt.TextC.SelectionColor.ToArgb());
            });
        }
    }
}
