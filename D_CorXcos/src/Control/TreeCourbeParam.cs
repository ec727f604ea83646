namespace D_CorXcos.Control {
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;

	using D_CorXcos.courbe;
	using Class_xcos_graph;

	/// <summary>
	/// arbre pour les parametres d'une courbe
	/// </summary>
	public class TreeCourbeParam : System.Windows.Forms.UserControl {
		private System.Windows.Forms.TreeView treeCourbe;
		private System.Windows.Forms.ContextMenuStrip contextMenuCourbe;
		private System.Windows.Forms.ToolStripMenuItem ajouterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem supprimerToolStripMenuItem;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader Numero;
		private System.Windows.Forms.ColumnHeader Nom;
		private System.Windows.Forms.ColumnHeader columnSource;
		private System.Windows.Forms.ImageList imageListTree;
		private System.Windows.Forms.ToolStripMenuItem editerToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuLCourbe;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem supprimeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sauToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem chargerToolStripMenuItem;
		private ListCourbes l_courbes;
		internal CourbeControl courbe_current;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// initilisation de la classe
		/// </summary>
		public TreeCourbeParam() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// courbe_current stays null until the first plot tab is created.
			l_courbes = new ListCourbes();
			courbe_current = null;
		}

		#region Manage Interface

		/// <summary>
		/// redimentionne l'interface
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnResize(object sender, System.EventArgs e) {
			// Layout depends on the parent's size, so the control must be parented before it
			// resizes. For a 400x600 parent the tree sits at (10,60) sized 360x200 and the list at
			// (10,300) sized 360x300.
			Size size = this.Parent.ClientSize;
			Size size_tree = new Size(size.Width - 40, size.Height/3);
			Point pos_tree =new Point(10, size.Height/10);
			treeCourbe.Location = pos_tree;
			treeCourbe.Size = size_tree;

			Size size_l = new Size(size.Width - 40, size.Height/2);
			Point pos_list = new Point(10, size.Height/2);
			listView1.Location = pos_list;
			listView1.Size = size_l;
		}
		/// <summary>
		/// remet a zero l'interface
		/// </summary>
		public void RazCourbe() {
			courbe_current = null;
			treeCourbe.Nodes.Clear();
		}

		/// <summary>
		/// met a jour l'affichage a partir de la class CourbesParam
		/// </summary>
		/// <param name="t_c">noeud de l'interface a mettre a jour</param>
		/// <param name="c_p">class</param>
		public void UpdateCourbe(TreeNode t_c, CourbesParam c_p) {
			// Only a newly built node is added to the tree; an existing one is reused.
			bool existe = false;
			if (t_c == null) {
				t_c = new TreeNode(c_p.titre);
			} else {
				existe = true;
				t_c.Text = c_p.titre;
				// Children are rebuilt from scratch, so stale curves never remain under a reused
				// node.
				t_c.Nodes.Clear();
			}
			// Icon indices follow imageListTree: 0 title, 1 curve, 2 parameter.
			t_c.Tag = c_p;
			t_c.ImageIndex = 0;
			t_c.SelectedImageIndex = 0;
			// courbe
			foreach( CourbeParam c in c_p.a_c) {
				// One child per ListPoint, each with a Source child and, only when the unit is
				// non-empty, a Unite child.
				foreach( ListPoint lp in c.courbe.l_pt) {
					TreeNode l_node = new TreeNode(lp.Nom);
					l_node.ImageIndex = 1;
					l_node.SelectedImageIndex = 1;
					l_node.ForeColor = lp.color;
					// source
					TreeNode s_node = new TreeNode("Source: " + c.courbe.source);
					s_node.ForeColor = lp.color;
					s_node.ImageIndex = 2;
					s_node.SelectedImageIndex = 2;
					l_node.Nodes.Add(s_node);
					// unite
					if (lp.Unite.Length > 0) {
						TreeNode u_node = new TreeNode("Unite: " + lp.Unite);
						u_node.ForeColor = lp.color;
						u_node.ImageIndex = 2;
						u_node.SelectedImageIndex = 2;
						l_node.Nodes.Add(u_node);

					}
					t_c.Nodes.Add(l_node);
				}
			}
			if (!existe) {
				this.treeCourbe.Nodes.Add(t_c);
			}
		}
        /// <summary>
        /// Mise a jours de la liste et de la vue
        /// </summary>
        public void UpdateCourbe() {
			l_courbes.UpdateList(this.listView1);
			// Saving is offered only when there is at least one curve to write.
			if (listView1.Items.Count > 0)
				sauToolStripMenuItem.Enabled = true;
			else
				sauToolStripMenuItem.Enabled = false;
		}
        /// <summary>
        /// Ajoute une CourbeXcos
        /// </summary>
        /// <param name="cx"> CourbeXcos</param>
		public void Add(CourbeXcos cx) {
			l_courbes.list_courbes.Add(cx);
			this.UpdateCourbe();
		}
		/// <summary>
		/// liste ArrayList de courbes
		/// </summary>
		public ArrayList A_Courbes {
			// Returns the live list, not a copy; additions through it are shown only after
			// UpdateCourbe().
			get{ return l_courbes.list_courbes;}
		}
		#endregion
		/// <summary>
		/// edite une courbe
		/// </summary>
		/// <param name="lv">item selectionner</param>
		private void EditCourbe(ListViewItem lv) {
			ConfListPoint dialog = new ConfListPoint();
			CourbeParam csp = l_courbes.LitCP(lv.SubItems[1].Text, lv.SubItems[2].Text);
			ListPoint lp = csp.courbe.LitListP(lv.Text);
			dialog.textBox1.Text = csp.num;
			dialog.textBox2.Text = lp.Nom;
			// IndexOf gives -1 when the unit is not in the list, leaving no selection, so the unit
			// below stays unchanged.
			dialog.comboBox1.SelectedIndex = dialog.comboBox1.Items.IndexOf(lp.Unite);
			dialog.button3.ForeColor = lv.ForeColor;
			if (DialogResult.OK == dialog.ShowDialog()) {
				// Updates both the list row and the ListPoint; the XML file only sees the
				// ListPoint.
				lv.ForeColor = dialog.button3.ForeColor;
				lv.SubItems[1].Text = dialog.textBox2.Text;
				lp.color = dialog.button3.ForeColor;
				lp.Nom = dialog.textBox2.Text;
				if (dialog.comboBox1.SelectedItem != null)
					lp.Unite = dialog.comboBox1.SelectedItem.ToString();
			}
        }
        /// <summary>
        /// edition de la courbe selectionner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditCourbe(object sender, System.EventArgs e) {
			if (listView1.SelectedItems != null) {
				ListViewItem lv = listView1.SelectedItems[0];
				ConfListPoint dialog = new ConfListPoint();
				dialog.textBox1.Text = lv.Text;
				dialog.textBox2.Text = lv.SubItems[1].Text;
                dialog.comboBox1.SelectedIndex = dialog.comboBox1.Items.IndexOf(lv.SubItems[2].Text);
                dialog.button3.ForeColor = lv.ForeColor;
				if (DialogResult.OK == dialog.ShowDialog()) {
					// Only the displayed row changes here; the underlying ListPoint is not
					// touched.
					lv.ForeColor = dialog.button3.ForeColor;
					lv.SubItems[1].Text = dialog.textBox2.Text;
				}
			}
		}
	    /// <summary>
	    /// click sur le listview de liste de courbe
	    /// </summary>
	    /// <param name="sender"></param>
	    /// <param name="e"></param>
		private void ClickListCurve(object sender, System.Windows.Forms.MouseEventArgs e) {
		}

		#region Drag and Drop
		private void TreeDragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
			// Accepts any drag as a copy; TreeDragDrop ignores data that is not a ListViewItem.
			e.Effect = DragDropEffects.Copy;
		}
		/// <summary>
		/// ajout d'une courbe a la class CourbesParam
		/// </summary>
		/// <param name="nom"></param>
		/// <param name="source"></param>
		private void AddCourbe(string nom, string source) {
			CourbeParam cp = l_courbes.LitCP(nom, source);
			courbe_current.Params.AddCourbe(cp);
			courbe_current.AddCourbe();
		}
		
		/// <summary>
		/// evenement de drop dans le treeview
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TreeDragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
			Console.WriteLine("Tree Drop");
			ListViewItem lv = (ListViewItem)(e.Data.GetData(typeof(ListViewItem)));
			if (lv != null) {
				// AddCourbe dereferences courbe_current, so a plot tab must exist before the curve
				// is added.
				if (courbe_current == null) {
					CreateCourbe(new CourbesParam());
				}
				// The curve goes to the current plot wherever it is dropped, so the node rebuilt
				// is that plot's own (none yet for a new plot).
				TreeNode node = null;
				foreach (TreeNode t in treeCourbe.Nodes)
					if (t.Tag == courbe_current.Params) node = t;
				// Column 1 holds the curve name and column 2 its source; together they are the key
				// LitCP looks up.
				AddCourbe(lv.SubItems[1].Text, lv.SubItems[2].Text);
				// Runs after AddCourbe so the rebuilt node includes the dropped curve.
				UpdateCourbe(node, courbe_current.Params);
				courbe_current.Invalidate();
				Console.WriteLine("drag_lv " + lv.ToString());
			}
		}
		/// <summary>
		/// drag enter de la listview
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListDragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
			Console.WriteLine("List drag enter");
		}
		/// <summary>
		/// drag over de la listview
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListDragOver(object sender, System.Windows.Forms.DragEventArgs e) {
			e.Effect = System.Windows.Forms.DragDropEffects.Move;
		}
		/// <summary>
		/// item drag de la listview
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) {
			if (e.Button == MouseButtons.Left) {
				Console.WriteLine("List Item Drag " + e.Item);
				// Left-button drags only; the ListViewItem itself is the payload TreeDragDrop
				// reads back.
				this.DoDragDrop(e.Item, DragDropEffects.Copy);
			}
		}
		#endregion
		/// <summary>
		/// cree un tabcontrol pour afficher les courbes
		/// </summary>
		/// <param name="c_p"></param>
		private void CreateCourbe(CourbesParam c_p) {
			// The suffix counts root nodes already in the tree, e.g. two roots give suffix 3;
			// OnAdd adds its node after calling this.
			int num = treeCourbe.Nodes.Count + 1;
			String name = Program._mainwindow.GetString("String26") + num.ToString();//"Courbe" 
			TabPage tabp = new TabPage(name + "      ");
			// The new control becomes the current plot that later drops, edits and deletions act
			// on.
			courbe_current = new CourbeControl(c_p, name);
			courbe_current.Dock = System.Windows.Forms.DockStyle.Fill;
			tabp.Controls.Add(courbe_current);
			Program._mainwindow.tabControl1.TabPages.Add(tabp);
			Program._mainwindow.tabControl1.SelectedTab = tabp;
			Program._mainwindow.ActiveCommandFile();
		}
        /// <summary>
        /// enleve la courbe actuelle
        /// </summary>
        private void RemoveCourbe() {
			TabControl tabctrl = Program._mainwindow.tabControl1;
			TabPage tabpage = tabctrl.TabPages[tabctrl.SelectedIndex];
			// Removes the tab only if the selected tab holds the current plot; RazCourbe then
			// clears the whole tree and the current plot.
			if (tabpage != null && tabpage.Controls[0] == courbe_current) {
				this.RazCourbe();
				Program._mainwindow.tabControl1.TabPages.Remove(tabpage);
			}
		}
        /// <summary>
        /// ajouter une courbe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAdd(object sender, System.EventArgs e) {
			EditCourbe boxparam = new EditCourbe(l_courbes.list_courbes);
			if (DialogResult.OK == boxparam.ShowDialog()) {
				this.CreateCourbe(boxparam.Courbes);
				this.UpdateCourbe(null, boxparam.Courbes);
			}
		}
        /// <summary>
        /// supprime la courbe selectionner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void supprimerToolStripMenuItem_Click(object sender, EventArgs e) {
			TreeNode Tn = treeCourbe.SelectedNode;
			if (Tn != null) {
				if (Tn.Parent == null) {
					this.RemoveCourbe();
				} else {
					// Only curve nodes have children; Source and Unite nodes fall through and
					// nothing is deleted.
					if (Tn.Nodes.Count > 0) {
						foreach( TreeNode tn in Tn.Nodes) {
							if (tn.Text.Contains("Source: ")) {
								// Strip the prefix to get the source back, since the curve is
								// found by name plus source.
								string sor = tn.Text.Substring("Source: ".Length);
								CourbeParam cp_rem = courbe_current.Params.Recherche(Tn.Text, sor);
								if (cp_rem != null) {
									courbe_current.Params.Remove(cp_rem);
									courbe_current.AddCourbe();
									// Removing Tn from its parent changes the collection being
									// enumerated, so the loop must stop here.
									Tn.Remove();
									break;
								}   
							}   
						}   
					}
				}
			}
		}
        /// <summary>
        /// click sur l'arbre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseClick(object sender, MouseEventArgs e) {
		}
        /// <summary>
        /// editer la la courbe selectionner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editerToolStripMenuItem_Click(object sender, EventArgs e) {
			TreeNode Tn = treeCourbe.SelectedNode;
			if (Tn !=null && Tn.Parent == null) {
				EditCourbe boxparam = new EditCourbe(l_courbes.list_courbes);
				// The dialog starts from the current plot's parameters, whichever root node is
				// selected.
				boxparam.Courbes = courbe_current.Params;
				if (DialogResult.OK == boxparam.ShowDialog()) {
					this.UpdateCourbe(Tn, boxparam.Courbes);
					courbe_current.Params = boxparam.Courbes;
				}
			}
		}
        /// <summary>
        /// edite la courbe selectionner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditSelectCourbe(object sender, EventArgs e) {
			if (listView1.SelectedItems.Count > 0) {
				this.EditCourbe(listView1.SelectedItems[0]);
			}
		}
        /// <summary>
        /// supprime la courbe selectionner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SupprimeCourbe(object sender, EventArgs e) {
			if (listView1.SelectedItems.Count > 0) {
				ListViewItem lv = listView1.SelectedItems[0];
				l_courbes.EffaceCourbe(lv.SubItems[1].Text, lv.SubItems[2].Text);
				this.UpdateCourbe();
			}
		}

		#region imoprt

		private void Import(object sender, EventArgs e) {
			// Import goes through the main window's menu item so both entry points share one
			// handler.
			Program._mainwindow.importerCourbeToolStripMenuItem.PerformClick();
		}
		#endregion
		/// <summary>
		/// sauvegarde de la liste de courbes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sauToolStripMenuItem_Click(object sender, System.EventArgs e) {
			SaveFileDialog savFile = new SaveFileDialog();
			savFile.Filter = "liste de courbes|*.lcx";
			savFile.Title = "Sauvegarde de la Courbe";
			if (savFile.ShowDialog() == DialogResult.OK) {
				System.IO.TextWriter tw = new System.IO.StreamWriter(savFile.FileName);
				System.Xml.Serialization.XmlSerializer xms = new System.Xml.Serialization.XmlSerializer(typeof(ListCourbes));
				xms.Serialize(tw, l_courbes);
				tw.Close();
			}
		}

		/// <summary>
		/// charge une liste de courbes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chargerToolStripMenuItem_Click(object sender, EventArgs e) {
			OpenFileDialog openfil= new OpenFileDialog();
			openfil.Filter = "liste de courbes|*.lcx";
			openfil.Title = "Charger une liste de courbes...";
			if (openfil.ShowDialog() == DialogResult.OK) {
				System.IO.TextReader tr = new System.IO.StreamReader(openfil.FileName);
				System.Xml.Serialization.XmlSerializer xms = new System.Xml.Serialization.XmlSerializer(typeof(ListCourbes));
				// Replaces the whole list object, so an ArrayList obtained earlier through
				// A_Courbes no longer reflects the panel. A file that is not a curve list keeps
				// the current list and says why.
				try {
					l_courbes = (ListCourbes)xms.Deserialize(tr);
				} catch (InvalidOperationException ex) {
					MessageBox.Show(ex.Message);
				} finally {
					tr.Close();
				}
				UpdateCourbe();
			}
		}

		/// <summary>
		/// effacement de l'interface
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur de composants

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeCourbeParam));
			this.treeCourbe = new System.Windows.Forms.TreeView();
			this.contextMenuCourbe = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ajouterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.supprimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListTree = new System.Windows.Forms.ImageList(this.components);
			this.listView1 = new System.Windows.Forms.ListView();
			this.Numero = new System.Windows.Forms.ColumnHeader();
			this.Nom = new System.Windows.Forms.ColumnHeader();
			this.columnSource = new System.Windows.Forms.ColumnHeader();
			this.contextMenuLCourbe = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.supprimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chargerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sauToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuCourbe.SuspendLayout();
			this.contextMenuLCourbe.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeCourbe
			// 
			resources.ApplyResources(this.treeCourbe, "treeCourbe");
			this.treeCourbe.AllowDrop = true;
			this.treeCourbe.ContextMenuStrip = this.contextMenuCourbe;
			this.treeCourbe.ImageList = this.imageListTree;
			this.treeCourbe.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(23)))), ((int)(((byte)(23)))));
			this.treeCourbe.Name = "treeCourbe";
			this.treeCourbe.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeDragDrop);
			this.treeCourbe.DragEnter += new System.Windows.Forms.DragEventHandler(this.TreeDragEnter);
			// 
			// contextMenuCourbe
			// 
			resources.ApplyResources(this.contextMenuCourbe, "contextMenuCourbe");
			this.contextMenuCourbe.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.ajouterToolStripMenuItem,
									this.editerToolStripMenuItem,
									this.supprimerToolStripMenuItem});
			this.contextMenuCourbe.Name = "contextMenuCourbe";
			// 
			// ajouterToolStripMenuItem
			// 
			resources.ApplyResources(this.ajouterToolStripMenuItem, "ajouterToolStripMenuItem");
			this.ajouterToolStripMenuItem.Name = "ajouterToolStripMenuItem";
			this.ajouterToolStripMenuItem.Click += new System.EventHandler(this.OnAdd);
			// 
			// editerToolStripMenuItem
			// 
			resources.ApplyResources(this.editerToolStripMenuItem, "editerToolStripMenuItem");
			this.editerToolStripMenuItem.Name = "editerToolStripMenuItem";
			this.editerToolStripMenuItem.Click += new System.EventHandler(this.editerToolStripMenuItem_Click);
			// 
			// supprimerToolStripMenuItem
			// 
			resources.ApplyResources(this.supprimerToolStripMenuItem, "supprimerToolStripMenuItem");
			this.supprimerToolStripMenuItem.Name = "supprimerToolStripMenuItem";
			this.supprimerToolStripMenuItem.Click += new System.EventHandler(this.supprimerToolStripMenuItem_Click);
			// 
			// imageListTree
			// 
			this.imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTree.ImageStream")));
			this.imageListTree.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListTree.Images.SetKeyName(0, "titre.ico");
			this.imageListTree.Images.SetKeyName(1, "courbe.ico");
			this.imageListTree.Images.SetKeyName(2, "param.ico");
			// 
			// listView1
			// 
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.AllowDrop = true;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.Numero,
									this.Nom,
									this.columnSource});
			this.listView1.ContextMenuStrip = this.contextMenuLCourbe;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Name = "listView1";
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ListItemDrag);
			this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListDragEnter);
			this.listView1.DragOver += new System.Windows.Forms.DragEventHandler(this.ListDragOver);
			// 
			// Numero
			// 
			resources.ApplyResources(this.Numero, "Numero");
			// 
			// Nom
			// 
			resources.ApplyResources(this.Nom, "Nom");
			// 
			// columnSource
			// 
			resources.ApplyResources(this.columnSource, "columnSource");
			// 
			// contextMenuLCourbe
			// 
			resources.ApplyResources(this.contextMenuLCourbe, "contextMenuLCourbe");
			this.contextMenuLCourbe.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.editToolStripMenuItem,
									this.supprimeToolStripMenuItem,
									this.importerToolStripMenuItem,
									this.chargerToolStripMenuItem,
									this.sauToolStripMenuItem});
			this.contextMenuLCourbe.Name = "contextMenuLCourbe";
			// 
			// editToolStripMenuItem
			// 
			resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Click += new System.EventHandler(this.EditSelectCourbe);
			// 
			// supprimeToolStripMenuItem
			// 
			resources.ApplyResources(this.supprimeToolStripMenuItem, "supprimeToolStripMenuItem");
			this.supprimeToolStripMenuItem.Name = "supprimeToolStripMenuItem";
			this.supprimeToolStripMenuItem.Click += new System.EventHandler(this.SupprimeCourbe);
			// 
			// importerToolStripMenuItem
			// 
			resources.ApplyResources(this.importerToolStripMenuItem, "importerToolStripMenuItem");
			this.importerToolStripMenuItem.Name = "importerToolStripMenuItem";
			this.importerToolStripMenuItem.Click += new System.EventHandler(this.Import);
			// 
			// chargerToolStripMenuItem
			// 
			resources.ApplyResources(this.chargerToolStripMenuItem, "chargerToolStripMenuItem");
			this.chargerToolStripMenuItem.Name = "chargerToolStripMenuItem";
			this.chargerToolStripMenuItem.Click += new System.EventHandler(this.chargerToolStripMenuItem_Click);
			// 
			// sauToolStripMenuItem
			// 
			resources.ApplyResources(this.sauToolStripMenuItem, "sauToolStripMenuItem");
			this.sauToolStripMenuItem.Name = "sauToolStripMenuItem";
			this.sauToolStripMenuItem.Click += new System.EventHandler(this.sauToolStripMenuItem_Click);
			// 
			// TreeCourbeParam
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.treeCourbe);
			this.Name = "TreeCourbeParam";
			this.Resize += new System.EventHandler(this.OnResize);
			this.contextMenuCourbe.ResumeLayout(false);
			this.contextMenuLCourbe.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
