/*
 * Tests the target configuration. One group opens the ConfCible dialog on the example diagram,
 * saves it to current_cible.xml in the D_Scil folder and reads it back. Another checks that
 * decimal values written under a French culture use a point. The rest cover the I/O kept by the
 * corrector, speed gain conversions and the EditCible save round trip. UI tests run inside Ui.Run,
 * and tests that change the culture or the cible setting restore them in finally so later tests
 * see the usual values.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_xcos_graph;
using Class_xcos_graph.cible;
using Class_xcos_graph.matrice;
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
        /// <summary>
        /// Opens the dialog as the menu does: LoadCible(null), then Show. DoEvents then lets
        /// pending window messages run before the test touches any control.
        /// </summary>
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
                    // Deleting the saved configuration makes the dialog start with no target
                    // chosen.
                    File.Delete(w.D_Scil_Path + "/current_cible.xml");
                    ConfCible cc = Ouvre();
                    // Conf... attend le choix d'une cible
                    Assert.False(Ui.Champ<Button>(cc, "bt_conf").Enabled);
                    // Selecting EID210_TP fills listView1, whose rows must read E1, E2, S1, S2 in
                    // that order.
                    cc.comboBox1.SelectedIndex = cc.comboBox1.Items.IndexOf("EID210_TP");
                    ListView lv = Ui.Champ<ListView>(cc, "listView1");
                    Assert.Equal(new[] { "E1", "E2", "S1", "S2" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                    // Defaut sans configuration CCA enregistree pour la cible : rien ne change
                    Ui.Appelle(cc, "button3_Click", null, EventArgs.Empty);
                    Assert.Null(cc.c_current.cca);
                    // preset CCA du catalogue de la cible
                    ToolStripMenuItem cat = Ui.Champ<ToolStripMenuItem>(cc, "catalogueToolStripMenuItem");
                    Assert.Equal("Hacheur_4Q", cat.DropDownItems[0].Text);
                    // The private handler is called with a preset name from the target's catalogue
                    // menu. It must fill the info text and add a Charge parameter.
                    Ui.Appelle(cc, "LoadFileCatalogue", "Hacheur_4Q");
                    Assert.StartsWith("Hacheur 4 quadrants", Ui.Champ<TextBox>(cc, "textInfo").Text);
                    Assert.Contains("Charge", Ui.Champ<ListParam>(cc, "listParam1").tab_param.Select(p => p.tab_param[0]));
                    // ce que fait le double-clic (AjouteVariable) sur E1 et S1
                    lv.Items[0].SubItems[2].Text = "I_Consigne_BF";
                    lv.Items[2].SubItems[2].Text = "S_Reg_SCor";
                    // button1_Click writes current_cible.xml. The file must then name E1 as the
                    // corrector's I/O.
                    Ui.Appelle(cc, "button1_Click", null, EventArgs.Empty);
                    cc.Close();
                    Assert.Contains("<n_cor>E1</n_cor>", File.ReadAllText(w.D_Scil_Path + "/current_cible.xml"));

                    // The target held by the corrector is cleared, so the second dialog starts
                    // without the in-memory target and must find the saved values.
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
                    // The unit is preset to % so the next step can show that choosing a variable
                    // replaces it with the variable's own unit.
                    lv.Items[1].SubItems[4].Text = "%";
                    // OK sans variable : la boite reste ouverte, la ligne ne change pas
                    bool reste = false;
                    // The callback receives the dialog opened by Conf_IO. OK with no variable must
                    // leave it visible with DialogResult None, so the test closes it itself.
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
                        // Choosing I_Mesure_BF must switch the unit box to inc without any other
                        // action.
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
                    // Under fr-FR the default decimal separator is a comma, so this checks that
                    // the period is still written with a point.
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
        public void CibleGardeAutantDIoQueDeBlocs()
        {
            // ce que fait la boite Cible a sa premiere ouverture (LoadIOxcos) : un IN_f et un OUT_f
            string f = GenerationTests.Diagramme(Outils.Temp(), GenerationTests.Bloc("IN_f", "E1", GenerationTests.Pin("input_1", 1))
                + GenerationTests.Bloc("OUT_f", "S1", GenerationTests.Pin("output_1", 1)));
            Correcteur cor = Outils.Importe(f).correcteur;
            cor.cible = Outils.CibleExemple();
            // After this call, E1 and S1 keep their variables, while E2 and S2, which have no
            // block in the diagram, must read as empty strings.
            cor.InitNbIoCible();
            Assert.Equal("I_Consigne_BF", cor.cible.LitVariable("E1", "IN_f"));
            Assert.Equal("", cor.cible.LitVariable("E2", "IN_f"));
            Assert.Equal("S_Reg_SCor", cor.cible.LitVariable("S1", "OUT_f"));
            Assert.Equal("", cor.cible.LitVariable("S2", "OUT_f"));
        }

        [Fact]
        public void ConfigurationRelueTelleQuEcrite()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Every decimal check in this try block runs under fr-FR, where a comma is the
                // default separator.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                // preset CCA charge puis sauve (Charger/Sauver conf) : gains decimaux au point
                string d = Outils.Temp();
                string conf = File.ReadAllText(Outils.Data("cible/EID210_TP/Hacheur_4Q.xconf"));
                // A copy of the preset has its gains changed to 1.5 and 0.5, so the load and save
                // round trip must keep non-integer values.
                File.WriteAllText(Path.Combine(d, "a.xconf"), conf.Replace("<Gain_fv>1</Gain_fv>", "<Gain_fv>1.5</Gain_fv>")
                    .Replace("<G_IP_COURANT>1</G_IP_COURANT>", "<G_IP_COURANT>0.5</G_IP_COURANT>"));
                Cible c = Outils.LitCible("EID210_TP");
                c.LoadCCA(Path.Combine(d, "a.xconf"));
                c.SaveCCA(Path.Combine(d, "b.xconf"));
                string sauve = File.ReadAllText(Path.Combine(d, "b.xconf"));
                Assert.Contains("<Gain_fv>1.5</Gain_fv>", sauve);
                Assert.Contains("<G_IP_COURANT>0.5</G_IP_COURANT>", sauve);
                // consigne du diagramme
                XmlSerializer xs = new XmlSerializer(typeof(Consigne));
                StringWriter sw = new StringWriter();
                xs.Serialize(sw, new Consigne { Decal = "0.5", Delta = "2.5" });
                Consigne relue = (Consigne)xs.Deserialize(new StringReader(sw.ToString()));
                Assert.Equal("0.5", relue.Decal);
                Assert.Equal("2.5", relue.Delta);
                // reducteur ecrit a la virgule, matrice d'etat au point
                Assert.Equal("2.5", new ServoMeca { Reducteur = "2,5" }.Reducteur);
                Matrice m = new Matrice(1, 2);
                // The string is parsed with points even under fr-FR, and the second value, 1.5,
                // lands at row 0, column 1.
                m.Initialise("0.5 1.5 ");
                Assert.Equal(1.5, m[0, 1]);
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            // variable de sortie evenement d'un fichier de cibles
            ListCible l = (ListCible)new XmlSerializer(typeof(ListCible)).Deserialize(new StringReader(
                "<List_cible><Cible><Nom>T</Nom><VarCible><direction>EVOUT</direction><type>bool</type><Nom_d_cca>O_Evt</Nom_d_cca></VarCible></Cible></List_cible>"));
            // This part runs after the culture is restored. The element named direction must come
            // back through the Direction property.
            Assert.Equal("EVOUT", l.LitCible("T").v_cible.Single().Direction);
        }

        [Fact]
        public void GainsDeVitesseSelonLUnite()
        {
            // codeur de 500 points, Tev 1 ms : 1 rad/s vaut 60/(2.pi) tr/mn
            MesureCodeur m = new MesureCodeur { NbPoint = 500, Tev = 1 };
            // Compared to 4 decimal places. With 500 points and Tev of 1, the rad/s gain must be
            // the tr/mn gain scaled by 60/(2π), about 9.549.
            Assert.Equal(m.LitGain("tr/mn") * 60 / (2 * Math.PI), m.LitGain("rad/s"), 4);
            // l'unite vers les increments, puis les increments vers l'unite, rend 1
            ServoMeca s = new ServoMeca { Codeur = "500", Tev = "0.005", Reducteur = "2", NbDents = "20", Module = "1" };
            foreach (string u in new[] { "tr/mn", "rad/s", "mm/s" })
                Assert.Equal(1.0, s.GainVitesse(u, "EP660") * s.LitGainUnite(u, "EP660"), 4);
            Assert.False(new Unite().IsGainProcess());
        }

        [Fact]
        public void EditCibleEnregistreLaFormeLue()
        {
            Ui.Run(() =>
            {
                string dossier = Settings.Default.cible;
                try
                {
                    // The cible setting points to a new temporary folder, so EditCible.Fichier
                    // resolves there. The finally block puts the original folder back.
                    Settings.Default.cible = Outils.Temp();
                    // Fichier joins with a backslash. Replacing it with '/' gives a path that also
                    // works where a backslash is not a separator.
                    File.Copy(Outils.Data("cible/cible.xml"), EditCible.Fichier.Replace('\\', '/'));
                    // The shipped file is read and written straight back with no edits.
                    new EditCible().Sauve();
                    string texte = File.ReadAllText(EditCible.Fichier.Replace('\\', '/'));
                    // chaque cible et chaque variable une seule fois, comme dans le fichier livre
                    Assert.Equal(2, texte.Split(new[] { "<Cible>" }, StringSplitOptions.None).Length - 1);
                    Assert.Equal(7, texte.Split(new[] { "<VarCible>" }, StringSplitOptions.None).Length - 1);
                    Assert.DoesNotContain("l_variable", texte);
                    ListCible l = (ListCible)new XmlSerializer(typeof(ListCible)).Deserialize(new StringReader(texte));
                    // Targets must come back in file order.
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
                    // An empty temporary folder has no cible.xml, so the dialog must offer no
                    // target at all.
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
