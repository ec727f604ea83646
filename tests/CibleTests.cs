using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Class_xcos_graph;
using D_CorXcos;
using D_CorXcos.Properties;
using DidalabControl;
using Xunit;

namespace D_Scil.Tests
{
    /// <summary>
    /// Configuration de la cible (ConfCible), ouverte comme le fait Configuration > Cible.
    /// </summary>
    public class CibleTests
    {
        static ConfCible Ouvre()
        {
            ConfCible cc = new ConfCible();
            cc.LoadCible(null);
            cc.Show();
            Application.DoEvents();
            return cc;
        }

        [Fact]
        public void ChoisitLaCibleAssocieLesIoEtLaRetrouve()
        {
            Ui.Run(() =>
            {
                MainWindow w = Ui.Fenetre(Outils.Data("exemple/exemple.xml"));
                try
                {
                    File.Delete(w.D_Scil_Path + "/current_cible.xml");
                    ConfCible cc = Ouvre();
                    cc.comboBox1.SelectedIndex = cc.comboBox1.Items.IndexOf("EID210_TP");
                    ListView lv = Ui.Champ<ListView>(cc, "listView1");
                    Assert.Equal(new[] { "E1", "E2", "S1", "S2" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                    // preset CCA du catalogue de la cible
                    ToolStripMenuItem cat = Ui.Champ<ToolStripMenuItem>(cc, "catalogueToolStripMenuItem");
                    Assert.Equal("Hacheur_4Q", cat.DropDownItems[0].Text);
                    Ui.Appelle(cc, "LoadFileCatalogue", "Hacheur_4Q");
                    Assert.StartsWith("Hacheur 4 quadrants", Ui.Champ<TextBox>(cc, "textInfo").Text);
                    Assert.Contains("Charge", Ui.Champ<ListParam>(cc, "listParam1").tab_param.Select(p => p.tab_param[0]));
                    // ce que fait le double-clic (AjouteVariable) sur E1 et S1
                    lv.Items[0].SubItems[2].Text = "I_Consigne_BF";
                    lv.Items[2].SubItems[2].Text = "S_Reg_SCor";
                    Ui.Appelle(cc, "button1_Click", null, EventArgs.Empty);
                    cc.Close();
                    Assert.Contains("<n_cor>E1</n_cor>", File.ReadAllText(w.D_Scil_Path + "/current_cible.xml"));

                    w.Cor.cible = null;
                    ConfCible cc2 = Ouvre();
                    Assert.Equal("EID210_TP", cc2.c_current.Nom);
                    Assert.Equal("I_Consigne_BF", cc2.c_current.LitVariable("E1", "IN_f"));
                    Assert.Equal("S_Reg_SCor", cc2.c_current.LitVariable("S1", "OUT_f"));
                    cc2.Close();
                }
                finally { w.Close(); }
            });
        }

        [Fact]
        public void ListParamSignaleLaValeurChangee()
        {
            Ui.Run(() =>
            {
                ListParam lp = new ListParam();
                NumericUpDown n = new NumericUpDown { DecimalPlaces = 3, Maximum = 10 };
                lp.AjouteParam("Te(s)", n);
                EventParam recu = null;
                lp.OnParam += (s, e) => recu = e;
                n.Value = 0.02M;
                Assert.Equal("Te(s)", recu.Param);
                Assert.Equal("0.02", recu.Valeur);
                Assert.Equal(new[] { "Te(s)", "0.02" }, lp.tab_param[0].tab_param);
            });
        }

        [Fact]
        public void SansFichierDeCibles()
        {
            Ui.Run(() =>
            {
                string dossier = Settings.Default.cible;
                MainWindow w = Ui.Fenetre(Outils.Data("exemple/exemple.xml"));
                try
                {
                    Settings.Default.cible = Outils.Temp();
                    File.Delete(w.D_Scil_Path + "/current_cible.xml");
                    ConfCible cc = Ouvre();
                    Assert.Empty(cc.comboBox1.Items);
                    cc.Close();
                }
                finally
                {
                    Settings.Default.cible = dossier;
                    w.Close();
                }
            });
        }
    }
}
