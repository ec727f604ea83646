/*
 * Exercises the settings and help features through their own classes. It covers directory settings
 * saved to and reloaded from d_scil_current.xml in ListParamDCsil.Dossier, and the Scilab version
 * persisted across Settings instances. It also covers catalogue listing and search, UI language
 * switching, and update-version comparison. Settings.Default is shared and persisted between
 * tests, so each test writes back the values it changed and deletes the file it wrote in a finally
 * block.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using D_CorXcos;
using D_CorXcos.b_dialog;
using D_CorXcos.param;
using D_CorXcos.Properties;
using EP_update;
using Xunit;

namespace D_Scil.Tests
{
    /// <summary>
    /// Configuration et aide : dossiers, catalogue, langue, mise a jour.
    /// </summary>
    public class ReglagesTests
    {
        [Fact]
        public void DossiersSauvesPuisRelus()
        {
            // Keeps the current value so the finally block can put it back.
            string lib = Settings.Default.lib;
            try
            {
                // ce que fait OK dans Configuration > Repertoires
                Settings.Default.lib = "/opt/eid/lib";
                new ListParamDCsil().SaveSetting();
                // SaveSetting has already written "/opt/eid/lib" to the file, so clearing lib
                // proves the value checked later comes from the file and not from memory.
                Settings.Default.lib = "";
                // ce que fait le demarrage
                ListParamDCsil l = new ListParamDCsil();
                l.LoadParam("d_scil_current.xml");
                // IsEmpty being false shows the file was found and read before LoadSetting copies
                // its values back into Settings.Default.
                Assert.False(l.IsEmpty);
                l.LoadSetting();
                Assert.Equal("/opt/eid/lib", Settings.Default.lib);
            }
            finally
            {
                Settings.Default.lib = lib;
                File.Delete(ListParamDCsil.Dossier + "/d_scil_current.xml");
            }
        }

        [Fact]
        public void VersionScilabSauveeRelueAuDemarrage()
        {
            try
            {
                // un enregistrement sans changement garde la version par defaut
                Settings.Default.Save();
                // A new Settings instance reads the saved values rather than Settings.Default's
                // memory, so it shows that "Scilab 6.1" is what was persisted.
                Assert.Equal("Scilab 6.1", new Settings().Scilab);
                // Repertoires OK, puis ce que fait OK dans Configuration > Scilab
                new ListParamDCsil().SaveSetting();
                // The order copies the dialogs: SaveSetting first, then the change and Save, then
                // SaveSetting again so the file carries "Scilab 2024.1".
                Settings.Default.Scilab = "Scilab 2024.1";
                Settings.Default.Save();
                new ListParamDCsil().SaveSetting();
                // demarrage suivant
                Assert.Equal("Scilab 2024.1", new Settings().Scilab);
                ListParamDCsil l = new ListParamDCsil();
                l.LoadParam("d_scil_current.xml");
                l.LoadSetting();
                Assert.Equal("Scilab 2024.1", Settings.Default.Scilab);
            }
            finally
            {
                Settings.Default.Scilab = "";
                Settings.Default.Save();
                File.Delete(ListParamDCsil.Dossier + "/d_scil_current.xml");
            }
        }

        [Fact]
        public void CatalogueListeLaBibliotheque()
        {
            Ui.Run(() =>
            {
                Catalogue_fct cat = new Catalogue_fct();
                cat.Show();
                Application.DoEvents();
                // The expected list is sorted ordinally, so the view's own order does not matter.
                // Ordinally, 'T' (0x54) comes before '_' (0x5F), which puts INTRPLBLK_f before
                // IN_f.
                Assert.Equal(new[] { "BIGSOM_f", "CLKINV_f", "CLR", "CONST_m", "DLR", "GAINBLK_f", "INTRPLBLK_f", "IN_f", "LOOKUP_f", "OUT_f", "SUMMATION" },
                    cat.listView1.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s, StringComparer.Ordinal).ToArray());
                // Typing lowercase "gain" must leave exactly GAINBLK_f, so the search is expected
                // to ignore case.
                cat.textRecherche.Text = "gain";
                Assert.Equal("GAINBLK_f", cat.listView1.Items.Cast<ListViewItem>().Single().Text);
                cat.listView1.Items[0].Selected = true;
                // Selecting the item fills textCode, and the check needs one whole line to equal
                // the block's formula exactly.
                Assert.Contains("pout_1=(pin_1*rpar_1)/65536;", cat.textCode.Lines);
                cat.Close();
            });
        }

        [Fact]
        public void LangueChoisieAppliqueeAuDemarrageSuivant()
        {
            // SetCulture changes the thread's UI culture, so the culture is kept here and restored
            // in finally.
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
            try
            {
                new DScilLangage().SetCulture(0);
                // Reading Num from a new instance shows the choice was persisted and is not only
                // held in the object that set it.
                Assert.Equal(0, new DScilLangage().Num);
                ComponentResourceManager rm = new ComponentResourceManager(typeof(MainWindow));
                // The resource is looked up under the culture just set: 0 gives the English
                // "&File" here, and 1 gives the French "&Fichier" below.
                Assert.Equal("&File", rm.GetString("fichierToolStripMenuItem.Text", Thread.CurrentThread.CurrentUICulture));
                new DScilLangage().SetCulture(1);
                Assert.Equal(1, new DScilLangage().Num);
                Assert.Equal("&Fichier", rm.GetString("fichierToolStripMenuItem.Text", Thread.CurrentThread.CurrentUICulture));
            }
            finally { Thread.CurrentThread.CurrentUICulture = ui; }
        }

        [Fact]
        public void MiseAJourCompareLesVersions()
        {
            Ui.Run(() =>
            {
                MainWindow w = new MainWindow();
                string f = Path.Combine(Outils.Temp(), "maj.xml");
                Settings.Default.maj = f;
                try
                {
                    File.WriteAllText(f, "<maj><application id=\"d_scil\"><version>1.2.0.0</version></application></maj>");
                    Assert.True(new EpUpdater(w).DoUpdate());
                    File.WriteAllText(f, "<maj><application id=\"d_scil\"><version>1.0.0.0</version></application></maj>");
                    Assert.False(new EpUpdater(w).DoUpdate());
                    // une adresse en http simple est lue en https
                    Settings.Default.maj = "http://127.0.0.1:8080/maj/db_maj.xml";
                    // UpdateXmlLocation reads Settings.Default.maj when accessed, swapping only
                    // the http scheme for https and keeping the host, port and path.
                    Assert.Equal("https://127.0.0.1:8080/maj/db_maj.xml", w.UpdateXmlLocation.ToString());
                }
                finally
                {
                    Settings.Default.maj = "";
                    w.Dispose();
                }
            });
        }
    }
}
