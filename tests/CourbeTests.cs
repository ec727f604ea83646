/*
 * Tests the curves side of the main window, using the example's Xcos curve export imported through
 * ImportCourbe into the TreeCourbeParam panel. One test plots two imported curves and checks the
 * ZedGraph points. Another edits and deletes curves through the panel, then drops one on the tree.
 * One saves and reloads the curve list and loads a wrong file, and the last deletes curves from
 * the list until none remain. Modal dialogs are answered through Ui.Modal callbacks.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_xcos_graph;
using D_CorXcos;
using D_CorXcos.Control;
using D_CorXcos.courbe;
using Xunit;

namespace D_Scil.Tests
{
    public class CourbeTests
    {
        // Repond a une boite de fichier de Mono : nom du fichier, puis Ouvrir/Enregistrer.
        static void Fichier(Form d, string f)
        {
            // The dialog's private owner field holds the FileDialog. Its private name box and
            // open/save button, found by reflection, are then used to type the file and confirm.
            object fd = Ui.Champ<object>(d, "owner");
            BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", bf).GetValue(fd)).Text = f;
            ((Button)typeof(FileDialog).GetField("openSaveButton", bf).GetValue(fd)).PerformClick();
        }

        // Fenetre avec les courbes de l'export Xcos de l'exemple, importees par Fichier > Importer courbes.
        static MainWindow AvecCourbes(out TreeCourbeParam c_param)
        {
            MainWindow w = Ui.Fenetre();
            Ui.Appelle(w, "ImportCourbe", Outils.Data("exemple/exemple_g.xml"));
            c_param = Ui.Champ<TreeCourbeParam>(w, "c_param");
            return w;
        }

        [Fact]
        public void TraceDeuxCourbesImportees()
        {
            Ui.Run(() =>
            {
                TreeCourbeParam c_param;
                MainWindow w = AvecCourbes(out c_param);
                try
                {
                    // Items 0 and 1 of the list are E1 and E2 from the export, so checking both
                    // plots two curves.
                    EditCourbe ec = new EditCourbe(c_param.A_Courbes);
                    ec.textTitre.Text = "Reponse";
                    ec.listCourbes.SetItemChecked(0, true);
                    ec.listCourbes.SetItemChecked(1, true);
                    // Valide is called directly, without showing the dialog, and replaces
                    // ec.Courbes with the checked curves.
                    ec.Valide();
                    CourbeControl cc = new CourbeControl(ec.Courbes, "Courbe");
                    ZedGraph.CurveList cl = cc.zed_c.GraphPane.CurveList;
                    Assert.Equal(new[] { "E1", "E2" }, cl.Select(c => c.Label.Text).ToArray());
                    // Each exported curve has 20 points.
                    Assert.Equal(20, cl[1].Points.Count);
                    // export Xcos : le temps commence a un pas (0.1 s)
                    Assert.Equal(0.1, cl[1].Points[0].X, 5);
                    // The last point of E1 is 100, and the sixth point of E2 is 20 to 3 decimals.
                    Assert.Equal(100.0, cl[0].Points[19].Y);
                    Assert.Equal(20.0, cl[1].Points[5].Y, 3);
                    Assert.Equal("Reponse", cc.zed_c.GraphPane.Title.Text);
                }
                finally { w.Close(); }
            });
        }

        [Fact]
        public void PanneauAgitSurLeTraceDeFichierCourbe()
        {
            Ui.Run(() =>
            {
                TreeCourbeParam c_param;
                MainWindow w = AvecCourbes(out c_param);
                try
                {
                    // Fichier > Courbe avec E1, puis Editer sur son noeud pour ajouter E2
                    Ui.Modal(() => Ui.Appelle(w, "courbeToolStripMenuItem1_Click", null, EventArgs.Empty), d =>
                    {
                        ((EditCourbe)d).listCourbes.SetItemChecked(0, true);
                        ((Button)d.AcceptButton).PerformClick();
                    });
                    // The new plot opens in the selected tab, and its first control is the
                    // CourbeControl.
                    CourbeControl cc = (CourbeControl)w.tabControl1.SelectedTab.Controls[0];
                    TreeView tree = Ui.Champ<TreeView>(c_param, "treeCourbe");
                    // Node 0 is the plot just created. Editing it must change this same
                    // CourbeControl and not open a new one.
                    tree.SelectedNode = tree.Nodes[0];
                    Ui.Modal(() => Ui.Appelle(c_param, "editerToolStripMenuItem_Click", null, EventArgs.Empty), d =>
                    {
                        ((EditCourbe)d).listCourbes.SetItemChecked(1, true);
                        ((Button)d.AcceptButton).PerformClick();
                    });
                    Assert.Equal(new[] { "E1", "E2" }, cc.zed_c.GraphPane.CurveList.Select(c => c.Label.Text).ToArray());
                    // Supprimer sur le noeud de E1 : la courbe quitte le trace et l'arbre
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Ui.Appelle(c_param, "supprimerToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { "E2" }, cc.zed_c.GraphPane.CurveList.Select(c => c.Label.Text).ToArray());
                    Assert.Equal(new[] { "E2" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                    // E1 glissee sous l'arbre, hors de tout noeud : le noeud du trace courant la montre
                    ListViewItem e1 = Ui.Champ<ListView>(c_param, "listView1").Items[0];
                    // This screen point is two pixels above the bottom edge of the tree and below
                    // every node, so the drop lands on no node.
                    Point bas = tree.PointToScreen(new Point(5, tree.Height - 2));
                    Ui.Appelle(c_param, "TreeDragDrop", tree, new DragEventArgs(new DataObject(e1), 0, bas.X, bas.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                    // No second plot node appears. E1 is appended after E2 under the existing
                    // node.
                    Assert.Single(tree.Nodes.Cast<TreeNode>());
                    Assert.Equal(new[] { "E2", "E1" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                }
                finally { w.Close(); }
            });
        }

        [Fact]
        public void ListeSauveeEtRechargee()
        {
            Ui.Run(() =>
            {
                TreeCourbeParam c_param;
                MainWindow w = AvecCourbes(out c_param);
                try
                {
                    string f = Path.Combine(Outils.Temp(), "liste.lcx");
                    XmlSerializer xs = new XmlSerializer(typeof(ListCourbes));
                    using (TextWriter tw = new StreamWriter(f))
                        xs.Serialize(tw, Ui.Champ<ListCourbes>(c_param, "l_courbes"));
                    ListCourbes l;
                    using (TextReader tr = new StreamReader(f))
                        l = (ListCourbes)xs.Deserialize(tr);
                    ListView lv = new ListView();
                    l.UpdateList(lv);
                    // Column 1 holds the curve name and column 2 its source, xcos for both.
                    Assert.Equal(new[] { "E1|xcos", "E2|xcos" }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + "|" + i.SubItems[2].Text).ToArray());
                    Assert.Equal(20, l.LitCP("E2", "xcos").courbe.l_pt[0].NbPoint);
                    // Charger un fichier qui n'est pas une liste : un message, la liste reste
                    string faux = Path.Combine(Outils.Temp(), "faux.lcx");
                    File.WriteAllText(faux, "<pas_une_liste/>");
                    string message = null;
                    object avant = c_param.A_Courbes;
                    Ui.Modal(() => Ui.Appelle(c_param, "chargerToolStripMenuItem_Click", null, EventArgs.Empty),
                        d => Fichier(d, faux), d => { message = d.GetType().Name; d.Close(); });
                    Assert.Equal("MessageBoxForm", message);
                    // The same instance must remain, so a failed load does not replace the list.
                    Assert.Same(avant, c_param.A_Courbes);
                }
                finally { w.Close(); }
            });
        }

        [Fact]
        public void SupprimeUneCourbeDeLaListe()
        {
            Ui.Run(() =>
            {
                TreeCourbeParam c_param;
                MainWindow w = AvecCourbes(out c_param);
                try
                {
                    // Shows the second page of tabControl2 and lets messages run before list items
                    // are selected.
                    Ui.Champ<TabControl>(w, "tabControl2").SelectedIndex = 1;
                    Application.DoEvents();
                    ListView lv = Ui.Champ<ListView>(c_param, "listView1");
                    lv.Items[0].Selected = true;
                    // Deleting the selected first row leaves only E2. Deleting that one too
                    // empties the panel's curve collection.
                    Ui.Appelle(c_param, "SupprimeCourbe", null, EventArgs.Empty);
                    Assert.Equal(new[] { "E2" }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray());
                    lv.Items[0].Selected = true;
                    Ui.Appelle(c_param, "SupprimeCourbe", null, EventArgs.Empty);
                    Assert.Empty(c_param.A_Courbes);
                }
                finally { w.Close(); }
            });
        }
    }
}
