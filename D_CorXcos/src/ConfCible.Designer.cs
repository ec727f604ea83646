namespace D_CorXcos
{
    partial class ConfCible
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfCible));
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.c_Nom = new System.Windows.Forms.ColumnHeader();
            this.c_numero = new System.Windows.Forms.ColumnHeader();
            this.c_d_cca = new System.Windows.Forms.ColumnHeader();
            this.c_type = new System.Windows.Forms.ColumnHeader();
            this.Unite = new System.Windows.Forms.ColumnHeader();
            this.bt_conf = new System.Windows.Forms.Button();
            this.listParam1 = new DidalabControl.ListParam();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.chargerConfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.catalogueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sauvegarderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveConfCible = new System.Windows.Forms.SaveFileDialog();
            this.Chargerconf = new System.Windows.Forms.OpenFileDialog();
            this.textInfo = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // listView1
            // 
            this.listView1.BackgroundImageTiled = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.c_Nom,
            this.c_numero,
            this.c_d_cca,
            this.c_type,
            this.Unite});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.LabelEdit = true;
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.Conf_IO);
            // 
            // c_Nom
            // 
            resources.ApplyResources(this.c_Nom, "c_Nom");
            // 
            // c_numero
            // 
            resources.ApplyResources(this.c_numero, "c_numero");
            // 
            // c_d_cca
            // 
            resources.ApplyResources(this.c_d_cca, "c_d_cca");
            // 
            // c_type
            // 
            resources.ApplyResources(this.c_type, "c_type");
            // 
            // Unite
            // 
            resources.ApplyResources(this.Unite, "Unite");
            // 
            // bt_conf
            // 
            resources.ApplyResources(this.bt_conf, "bt_conf");
            this.bt_conf.Name = "bt_conf";
            this.bt_conf.UseVisualStyleBackColor = true;
            this.bt_conf.Click += new System.EventHandler(this.OnConf);
            // 
            // listParam1
            // 
            this.listParam1.BackColor = System.Drawing.Color.Bisque;
            this.listParam1.ContextMenuStrip = this.contextMenuStrip1;
            this.listParam1.FullRowSelect = true;
            this.listParam1.GridLines = true;
            this.listParam1.HideSelection = false;
            resources.ApplyResources(this.listParam1, "listParam1");
            this.listParam1.Name = "listParam1";
            this.listParam1.UseCompatibleStateImageBehavior = false;
            this.listParam1.View = System.Windows.Forms.View.Details;
            this.listParam1.OnParam += new DidalabControl.ListParam.EventParamHandler(this.listParam1_OnParam);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.chargerConfToolStripMenuItem,
            this.catalogueToolStripMenuItem,
            this.toolStripSeparator1,
            this.sauvegarderToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.button3_Click);
            // 
            // chargerConfToolStripMenuItem
            // 
            resources.ApplyResources(this.chargerConfToolStripMenuItem, "chargerConfToolStripMenuItem");
            this.chargerConfToolStripMenuItem.Name = "chargerConfToolStripMenuItem";
            this.chargerConfToolStripMenuItem.Click += new System.EventHandler(this.chargerConfToolStripMenuItem_Click);
            // 
            // catalogueToolStripMenuItem
            // 
            this.catalogueToolStripMenuItem.Name = "catalogueToolStripMenuItem";
            resources.ApplyResources(this.catalogueToolStripMenuItem, "catalogueToolStripMenuItem");
            this.catalogueToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.catalogueToolStripMenuItem_DropDownItemClicked);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // sauvegarderToolStripMenuItem
            // 
            resources.ApplyResources(this.sauvegarderToolStripMenuItem, "sauvegarderToolStripMenuItem");
            this.sauvegarderToolStripMenuItem.Name = "sauvegarderToolStripMenuItem";
            this.sauvegarderToolStripMenuItem.Click += new System.EventHandler(this.sauvegarderToolStripMenuItem_Click);
            // 
            // saveConfCible
            // 
            this.saveConfCible.DefaultExt = "xml";
            resources.ApplyResources(this.saveConfCible, "saveConfCible");
            // 
            // Chargerconf
            // 
            this.Chargerconf.FileName = "openFileDialog1";
            resources.ApplyResources(this.Chargerconf, "Chargerconf");
            // 
            // textInfo
            // 
            resources.ApplyResources(this.textInfo, "textInfo");
            this.textInfo.Name = "textInfo";
            this.textInfo.ReadOnly = true;
            // 
            // ConfCible
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textInfo);
            this.Controls.Add(this.listParam1);
            this.Controls.Add(this.bt_conf);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Name = "ConfCible";
            this.Load += new System.EventHandler(this.ConfCible_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader c_Nom;
        private System.Windows.Forms.ColumnHeader c_d_cca;
        private System.Windows.Forms.ColumnHeader c_type;
        public System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ColumnHeader Unite;
        private System.Windows.Forms.ColumnHeader c_numero;
        private System.Windows.Forms.Button bt_conf;
        private DidalabControl.ListParam listParam1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem chargerConfToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem catalogueToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem sauvegarderToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveConfCible;
        private System.Windows.Forms.OpenFileDialog Chargerconf;
        private System.Windows.Forms.TextBox textInfo;
    }
}
