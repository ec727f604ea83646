using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_xcos_graph;
using D_CorXcos;
using D_CorXcos.b_dialog;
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
                    // Conf... attend le choix d'une cible
                    Assert.False(Ui.Champ<Button>(cc, "bt_conf").Enabled);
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
        public void VariableEtUniteDUneLigne()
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
                    lv.Items[1].Selected = true;
                    lv.Items[1].SubItems[4].Text = "%";
                    // OK sans variable : la boite reste ouverte, la ligne ne change pas
                    bool reste = false;
                    Ui.Modal(() => Ui.Appelle(cc, "Conf_IO", null, EventArgs.Empty), d =>
                    {
                        ((Button)d.AcceptButton).PerformClick();
                        reste = d.Visible && d.DialogResult == DialogResult.None;
                        d.Close();
                    });
                    Assert.True(reste);
                    Assert.Equal("", lv.Items[1].SubItems[2].Text);
                    // une variable choisie vient avec une unite qu'elle a
                    Ui.Modal(() => Ui.Appelle(cc, "Conf_IO", null, EventArgs.Empty), d =>
                    {
                        AjouteVariable av = (AjouteVariable)d;
                        av.comboBox1.SelectedItem = "I_Mesure_BF";
                        Assert.Equal("inc", av.comboBox2.SelectedItem);
                        ((Button)d.AcceptButton).PerformClick();
                    });
                    Assert.Equal("I_Mesure_BF", lv.Items[1].SubItems[2].Text);
                    Assert.Equal("inc", lv.Items[1].SubItems[4].Text);
                    cc.Close();
                }
                finally { w.Close(); }
            });
        }

        [Fact]
        public void PeriodeSaisieEnFrancaisEnregistree()
        {
            Ui.Run(() =>
            {
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                MainWindow w = Ui.Fenetre(Outils.Data("exemple/exemple.xml"));
                try
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                    ConfCible cc = Ouvre();
                    cc.comboBox1.SelectedIndex = cc.comboBox1.Items.IndexOf("EID210_TP");
                    ParamValue te = Ui.Champ<ListParam>(cc, "listParam1").tab_param.Single(p => p.tab_param[0] == "Te(s)");
                    ((NumericUpDown)te.editeur).Value = 0.02M;
                    Ui.Appelle(cc, "button1_Click", null, EventArgs.Empty);
                    cc.Close();
                    Assert.Contains("<Te>0.02</Te>", File.ReadAllText(w.D_Scil_Path + "/current_cible.xml"));
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                    w.Close();
                }
            });
        }

        [Fact]
        public void EditCibleEnregistreLaFormeLue()
        {
            Ui.Run(() =>
            {
                string dossier = Settings.Default.cible;
                try
                {
                    Settings.Default.cible = Outils.Temp();
                    File.Copy(Outils.Data("cible/cible.xml"), EditCible.Fichier.Replace('\\', '/'));
                    new EditCible().Sauve();
                    string texte = File.ReadAllText(EditCible.Fichier.Replace('\\', '/'));
                    // chaque cible et chaque variable une seule fois, comme dans le fichier livre
                    Assert.Equal(2, texte.Split(new[] { "<Cible>" }, StringSplitOptions.None).Length - 1);
                    Assert.Equal(7, texte.Split(new[] { "<VarCible>" }, StringSplitOptions.None).Length - 1);
                    Assert.DoesNotContain("l_variable", texte);
                    ListCible l = (ListCible)new XmlSerializer(typeof(ListCible)).Deserialize(new StringReader(texte));
                    Assert.Equal(new[] { "EID210_TP", "EP660" }, l.a_cible.Cast<Cible>().Select(c => c.Nom).ToArray());
                    Assert.Equal(new[] { "I_Consigne_BF", "I_Mesure_BF", "S_Reg_SCor", "S_Ecart", "I_Evt" }, l.LitCible("EID210_TP").v_cible.Select(v => v.cca).ToArray());
                }
                finally { Settings.Default.cible = dossier; }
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
