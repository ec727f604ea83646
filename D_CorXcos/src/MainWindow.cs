/*
 * Drives the application from the main form: an exported XML diagram is deserialized into a
 * Correcteur and a Consigne, shown as trees, then taken through split removal, block ordering,
 * library loading, C generation and build, either one menu at a time or step by step through
 * GenereAuto. Build and link dialogs chain into a run of the result, whose output file is read
 * back as curves into the curve tree. Console output is redirected into the output text box, so
 * every Console.WriteLine shows up there. Editor tabs hold either a LineNumberText or a
 * CourbeControl, and the edit, save and print commands pick their action from the type of the
 * tab's first control.
 */
namespace D_CorXcos {
    using Class_xcos_graph;
    using D_CorXcos.Control;
    using TelvoroControl;
    using EP_update;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    public class MainWindow : Form, IEpUpdatable {
        private IContainer components;
        
        private MenuStrip menuStrip1;
        
        private ToolStripMenuItem fichierToolStripMenuItem;
        
        private ToolStripMenuItem ouvrirToolStripMenuItem;
        
        private ToolStripMenuItem quitterToolStripMenuItem;
        
        private ToolStripMenuItem importerToolStripMenuItem;
        
        private ToolStripMenuItem générerToolStripMenuItem;
        
        private ToolStripMenuItem configurationToolStripMenuItem;
        
        private StatusStrip statusStrip1;
        
        private ToolStripSeparator toolStripSeparator1;
        
        private ToolStripSeparator toolStripSeparator2;
        
        private ToolStripStatusLabel toolStripStatusLabel1;
        
        private SplitContainer splitContainer1;
        
        private ToolStripMenuItem cibleToolStripMenuItem;
        
        private ToolStripMenuItem répertoireToolStripMenuItem;
        
        private ToolStripMenuItem editToolStripMenuItem;
        
        private ToolStripMenuItem clearOutputToolStripMenuItem;
        
        private SplitContainer splitContainer2;
        
        private ToolStripMenuItem genererFichierCToolStripMenuItem;
        
        private ToolStripMenuItem loadBibliothequeToolStripMenuItem;
        
        private ToolStripMenuItem toolStripMenuItem1;
        
        private ToolStripMenuItem toolStripMenuItem2;
        
        private ToolStripMenuItem compilateurToolStripMenuItem;
        
        private ToolStripMenuItem compilationCorrecteurToolStripMenuItem;
        
        private ToolStripMenuItem linkageCorrecteurToolStripMenuItem;
        
        private ToolStripMenuItem contruireToolStripMenuItem;
        
        private ToolStripSeparator toolStripSeparator3;
        
        private ToolStripMenuItem sauvegarderSousToolStripMenuItem;
        
        private ToolStripMenuItem sauvegarderToolStripMenuItem;
        
        private ToolStripMenuItem fermerToolStripMenuItem;
        
        private ToolStripMenuItem fermerToutToolStripMenuItem;
        
        private ToolStripSeparator toolStripSeparator4;
        
        private ToolStrip toolBar;
        
        private ToolStripButton toolButtonOuvrir;
        
        private ToolStripButton toolButtonSauve;
        
        private ToolStripSeparator toolStripSeparator5;
        
        private ToolStripButton toolButtonCouper;
        
        private ToolStripButton toolButtonCopier;
        
        private ToolStripButton toolButtonColler;
        
        private ToolStripMenuItem couperToolStripMenuItem;
        
        private ToolStripMenuItem copierToolStripMenuItem;
        
        private ToolStripMenuItem collerToolStripMenuItem;
        
        private ToolStripSeparator toolStripSeparator6;
        
        private ToolStripMenuItem imprimerToolStripMenuItem;
        
        private ToolStripSeparator toolStripSeparator7;
        
        private ToolStripButton toolStripButton1;
        
        /// <summary>
        /// Update helper given this form as its IEpUpdatable; it reads the update location and
        /// application details from the properties at the end of this class.
        /// </summary>
        private EpUpdater updater;
        
        private ToolStripMenuItem aProposToolStripMenuItem;
        
        private ToolStripSeparator toolStripSeparator8;
        
        private ToolStripMenuItem buildAutoToolStripMenuItem;
        
        private ToolStripSeparator toolStripSeparator9;
        
        private ToolStripMenuItem courbeToolStripMenuItem;
        
        private ToolStripSeparator toolStripSeparator10;
        
        private ToolStripMenuItem courbeToolStripMenuItem1;
        
        private ToolStripMenuItem scilabToolStripMenuItem;
        
        private ToolStripStatusLabel toolStripScilab;
        
        private TabControl tabControl2;
        
        public TabControl tabControl1;
        
        private ToolStripMenuItem executerToolStripMenuItem;
        
        private ToolStripMenuItem dccaBoucleOuverteToolStripMenuItem;
        
        private ToolStripMenuItem excuterDansDccaToolStripMenuItem;
        
        private ToolStripStatusLabel toolStripSerie;

        private XPTabControl tabControl3;

        private TabPage tabPage1;
        private TextBox textOutput;
        private TabPage tabPage2;
        private ListView listErreur;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ImageList imageOutput;
        public ToolStripMenuItem importerCourbeToolStripMenuItem;
        /// <summary>
        /// Current correcteur; replaced as a whole on each XML import, and its cible, IsSplit,
        /// IsOrdonnance, IsBiblio and IsErreur flags decide which generation menus are enabled.
        /// </summary>
        private Correcteur cor;
        
        /// <summary>
        /// Consigne read together with the correcteur on import; its Cons_dcca is copied into the
        /// cible when a target is chosen.
        /// </summary>
        private Consigne consigne;
        
        private ToolStripButton printToolStripButton;
        
        private ToolStripButton toolStripButton2;
        
        private ToolStripSeparator toolStripSeparator11;
        
        private ToolStripMenuItem razCibleToolStripMenuItem;
        
        private ToolStripSeparator toolStripSeparator12;
        
        private ToolStripMenuItem langueToolStripMenuItem;
        
        private ToolStripMenuItem francaisToolStripMenuItem;
        
        private ToolStripMenuItem englaisToolStripMenuItem;
        
        private ToolStripMenuItem buildToolStripMenuItem;
        
        private ToolStripMenuItem editCibleToolStripMenuItem1;
        
        private ToolStripButton toolStripButton3;
        
        /// <summary>
        /// Compiler list read from compilateur.xml in the cible settings folder at load; stays the
        /// empty constructor instance when that file is missing.
        /// </summary>
        private ListCompilateur l_comp;
        
        /// <summary>
        /// File path given on the command line, imported once when the form is first shown; empty
        /// means nothing to import.
        /// </summary>
        private string s_arg;
        
        private TreeDiagram t_diag;

        /// <summary>
        /// Writer over textOutput that replaces the console output at load.
        /// </summary>
        private TextWriter _tw;
        
        /// <summary>
        /// Whether choosing a target or calling Construire runs the whole generation pipeline at
        /// once; persisted in the build_auto setting.
        /// </summary>
        private bool genere_auto;
        
        /// <summary>
        /// Next pipeline step for GenereAuto, from 0 to 5; 5 means the pipeline has finished and it
        /// stays there until an import resets it.
        /// </summary>
        private int genere_etape;
        
        private bool run_etape;

        private CourbeXcos c_xcos;
        
        /// <summary>
        /// Curve parameter tree shown on the second page of tabControl2; imported curves are added
        /// here and closing a curve tab clears it.
        /// </summary>
        private TreeCourbeParam c_param;
        
        private CalculControl calcul_courbe;
        
        private ToolStripProgressBar toolStripProgressBar1;
        
        private ToolStripMenuItem catalogueToolStripMenuItem;

        /// <summary>
        /// Per-user working folder built at load under the application data folder; empty before
        /// load, which RazFile checks.
        /// </summary>
        private string s_scil_path;

        private Point _imageLocation = new Point(15, 5);
        private Point _imgHitArea = new Point(13, 2);

        /// <summary>
        /// Guards the command-line import in MainWindow_Shown so it runs once.
        /// </summary>
        private bool l_scilab;

        /// <summary>
        /// Evaluation mode: set by the /EVAL argument or forced at load when the license has no
        /// Dscil right; it keeps saving disabled and skips Scilab installation.
        /// </summary>
        public bool mode_eval;

        private Scilab scilab;

        /// <summary>
        /// Created in MainWindow_Load; its Dscil flag gates most generation and import commands.
        /// </summary>
        public TelvoroControl.License license;

        /// <summary>
        /// Holds the interface language; Num 0 checks the English menu item and any other value the
        /// French one.
        /// </summary>
        private DScilLangage ds_lang;

        /// <summary>
        /// Reads the localized MainWindowStringN messages from the form's own resources.
        /// </summary>
        private ResourceManager rm;

        /// <summary>
        /// D_Scil parameter list loaded at startup and saved again whenever directories or the
        /// Scilab version change.
        /// </summary>
        private D_CorXcos.param.ListParamDCsil l_p_dscil;

        /// <summary>
        /// Disposes the designer container, which owns imageOutput, along with the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, toolbar, status bar and the nested split layout: tabControl2 on the
        /// left, and on the right tabControl1 for editor tabs above tabControl3 for output text and
        /// errors. Texts, sizes and positions come from the localized resources through
        /// ApplyResources; this method also wires every menu item, toolbar button and tab event to
        /// its handler, several buttons sharing the handler of their menu item.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainWindow));
            this.splitContainer1 = new SplitContainer();
            this.tabControl2 = new TabControl();
            this.splitContainer2 = new SplitContainer();
            this.tabControl1 = new TabControl();
            this.tabControl3 = new XPTabControl();
            this.tabPage1 = new TabPage();
            this.textOutput = new TextBox();
            this.tabPage2 = new TabPage();
            this.listErreur = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.imageOutput = new ImageList(this.components);
            this.menuStrip1 = new MenuStrip();
            this.fichierToolStripMenuItem = new ToolStripMenuItem();
            this.ouvrirToolStripMenuItem = new ToolStripMenuItem();
            this.sauvegarderToolStripMenuItem = new ToolStripMenuItem();
            this.sauvegarderSousToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.courbeToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.fermerToolStripMenuItem = new ToolStripMenuItem();
            this.fermerToutToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.importerToolStripMenuItem = new ToolStripMenuItem();
            this.importerCourbeToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.imprimerToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.quitterToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.couperToolStripMenuItem = new ToolStripMenuItem();
            this.copierToolStripMenuItem = new ToolStripMenuItem();
            this.collerToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.clearOutputToolStripMenuItem = new ToolStripMenuItem();
            this.générerToolStripMenuItem = new ToolStripMenuItem();
            this.contruireToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripMenuItem();
            this.loadBibliothequeToolStripMenuItem = new ToolStripMenuItem();
            this.genererFichierCToolStripMenuItem = new ToolStripMenuItem();
            this.compilationCorrecteurToolStripMenuItem = new ToolStripMenuItem();
            this.linkageCorrecteurToolStripMenuItem = new ToolStripMenuItem();
            this.buildToolStripMenuItem = new ToolStripMenuItem();
            this.executerToolStripMenuItem = new ToolStripMenuItem();
            this.dccaBoucleOuverteToolStripMenuItem = new ToolStripMenuItem();
            this.excuterDansDccaToolStripMenuItem = new ToolStripMenuItem();
            this.configurationToolStripMenuItem = new ToolStripMenuItem();
            this.répertoireToolStripMenuItem = new ToolStripMenuItem();
            this.scilabToolStripMenuItem = new ToolStripMenuItem();
            this.catalogueToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.cibleToolStripMenuItem = new ToolStripMenuItem();
            this.editCibleToolStripMenuItem1 = new ToolStripMenuItem();
            this.razCibleToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.compilateurToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.courbeToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.buildAutoToolStripMenuItem = new ToolStripMenuItem();
            this.langueToolStripMenuItem = new ToolStripMenuItem();
            this.francaisToolStripMenuItem = new ToolStripMenuItem();
            this.englaisToolStripMenuItem = new ToolStripMenuItem();
            this.aProposToolStripMenuItem = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripScilab = new ToolStripStatusLabel();
            this.toolStripSerie = new ToolStripStatusLabel();
            this.toolStripProgressBar1 = new ToolStripProgressBar();
            this.toolBar = new ToolStrip();
            this.toolButtonOuvrir = new ToolStripButton();
            this.toolButtonSauve = new ToolStripButton();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.toolButtonCouper = new ToolStripButton();
            this.toolButtonCopier = new ToolStripButton();
            this.toolButtonColler = new ToolStripButton();
            this.printToolStripButton = new ToolStripButton();
            this.toolStripButton3 = new ToolStripButton();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackColor = Color.MediumTurquoise;
            this.splitContainer1.Panel1.Controls.Add(this.tabControl2);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Resize += new EventHandler(this.OnPanelResize);
            // 
            // tabControl2
            // 
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = FixedPanel.Panel2;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.BackColor = SystemColors.Control;
            this.splitContainer2.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer2.Panel1.Paint += new PaintEventHandler(this.splitContainer2_Panel1_Paint);
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.BackColor = SystemColors.Control;
            this.splitContainer2.Panel2.Controls.Add(this.tabControl3);
            this.splitContainer2.SplitterMoved += new SplitterEventHandler(this.Splitter2Moved);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.DrawItem += new DrawItemEventHandler(this.OnDrawTabControl);
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.MouseClick += new MouseEventHandler(this.OnTabClick);
            // 
            // tabControl3
            // 
            resources.ApplyResources(this.tabControl3, "tabControl3");
            this.tabControl3.Controls.Add(this.tabPage1);
            this.tabControl3.Controls.Add(this.tabPage2);
            this.tabControl3.ImageList = this.imageOutput;
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.SelectedIndex = 0;
            this.tabControl3.SelectedIndexChanged += new EventHandler(this.tabOutputChange);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BorderStyle = BorderStyle.FixedSingle;
            this.tabPage1.Controls.Add(this.textOutput);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // textOutput
            // 
            resources.ApplyResources(this.textOutput, "textOutput");
            this.textOutput.BackColor = Color.FromArgb(192, 255, 192);
            this.textOutput.Name = "textOutput";
            this.textOutput.ReadOnly = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.listErreur);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // listErreur
            // 
            resources.ApplyResources(this.listErreur, "listErreur");
            this.listErreur.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2});
            this.listErreur.FullRowSelect = true;
            this.listErreur.GridLines = true;
            this.listErreur.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listErreur.MultiSelect = false;
            this.listErreur.Name = "listErreur";
            this.listErreur.UseCompatibleStateImageBehavior = false;
            this.listErreur.View = View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // imageOutput
            // 
            this.imageOutput.ImageStream = ((ImageListStreamer)(resources.GetObject("imageOutput.ImageStream")));
            this.imageOutput.TransparentColor = Color.Transparent;
            this.imageOutput.Images.SetKeyName(0, "info.ico");
            this.imageOutput.Images.SetKeyName(1, "error.ico");
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.fichierToolStripMenuItem,
                this.editToolStripMenuItem,
                this.générerToolStripMenuItem,
                this.executerToolStripMenuItem,
                this.configurationToolStripMenuItem,
                this.aProposToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fichierToolStripMenuItem
            // 
            resources.ApplyResources(this.fichierToolStripMenuItem, "fichierToolStripMenuItem");
            this.fichierToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.ouvrirToolStripMenuItem,
                this.sauvegarderToolStripMenuItem,
                this.sauvegarderSousToolStripMenuItem,
                this.toolStripSeparator10,
                this.courbeToolStripMenuItem1,
                this.toolStripSeparator1,
                this.fermerToolStripMenuItem,
                this.fermerToutToolStripMenuItem,
                this.toolStripSeparator4,
                this.importerToolStripMenuItem,
                this.importerCourbeToolStripMenuItem,
                this.toolStripSeparator2,
                this.imprimerToolStripMenuItem,
                this.toolStripSeparator7,
                this.quitterToolStripMenuItem});
            this.fichierToolStripMenuItem.Name = "fichierToolStripMenuItem";
            // 
            // ouvrirToolStripMenuItem
            // 
            resources.ApplyResources(this.ouvrirToolStripMenuItem, "ouvrirToolStripMenuItem");
            this.ouvrirToolStripMenuItem.Image = D_CorXcos.Properties.Resources.Ouvrir;
            this.ouvrirToolStripMenuItem.Name = "ouvrirToolStripMenuItem";
            this.ouvrirToolStripMenuItem.Click += new EventHandler(this.ouvrirToolStripMenuItem_Click);
            // 
            // sauvegarderToolStripMenuItem
            // 
            resources.ApplyResources(this.sauvegarderToolStripMenuItem, "sauvegarderToolStripMenuItem");
            this.sauvegarderToolStripMenuItem.Image = D_CorXcos.Properties.Resources.Sauvegarder;
            this.sauvegarderToolStripMenuItem.Name = "sauvegarderToolStripMenuItem";
            this.sauvegarderToolStripMenuItem.Click += new EventHandler(this.sauvegarderToolStripMenuItem_Click);
            // 
            // sauvegarderSousToolStripMenuItem
            // 
            resources.ApplyResources(this.sauvegarderSousToolStripMenuItem, "sauvegarderSousToolStripMenuItem");
            this.sauvegarderSousToolStripMenuItem.Name = "sauvegarderSousToolStripMenuItem";
            this.sauvegarderSousToolStripMenuItem.Click += new EventHandler(this.sauvegarderSousToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // courbeToolStripMenuItem1
            // 
            resources.ApplyResources(this.courbeToolStripMenuItem1, "courbeToolStripMenuItem1");
            this.courbeToolStripMenuItem1.Name = "courbeToolStripMenuItem1";
            this.courbeToolStripMenuItem1.Click += new EventHandler(this.courbeToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // fermerToolStripMenuItem
            // 
            resources.ApplyResources(this.fermerToolStripMenuItem, "fermerToolStripMenuItem");
            this.fermerToolStripMenuItem.Name = "fermerToolStripMenuItem";
            this.fermerToolStripMenuItem.Click += new EventHandler(this.Fermer);
            // 
            // fermerToutToolStripMenuItem
            // 
            resources.ApplyResources(this.fermerToutToolStripMenuItem, "fermerToutToolStripMenuItem");
            this.fermerToutToolStripMenuItem.Name = "fermerToutToolStripMenuItem";
            this.fermerToutToolStripMenuItem.Click += new EventHandler(this.FermerTout);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // importerToolStripMenuItem
            // 
            resources.ApplyResources(this.importerToolStripMenuItem, "importerToolStripMenuItem");
            this.importerToolStripMenuItem.Name = "importerToolStripMenuItem";
            this.importerToolStripMenuItem.Click += new EventHandler(this.importerToolStripMenuItem_Click);
            // 
            // importerCourbeToolStripMenuItem
            // 
            resources.ApplyResources(this.importerCourbeToolStripMenuItem, "importerCourbeToolStripMenuItem");
            this.importerCourbeToolStripMenuItem.Name = "importerCourbeToolStripMenuItem";
            this.importerCourbeToolStripMenuItem.Click += new EventHandler(this.importerCourbeToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // imprimerToolStripMenuItem
            // 
            resources.ApplyResources(this.imprimerToolStripMenuItem, "imprimerToolStripMenuItem");
            this.imprimerToolStripMenuItem.Name = "imprimerToolStripMenuItem";
            this.imprimerToolStripMenuItem.Click += new EventHandler(this.Imprimer);
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // quitterToolStripMenuItem
            // 
            resources.ApplyResources(this.quitterToolStripMenuItem, "quitterToolStripMenuItem");
            this.quitterToolStripMenuItem.Name = "quitterToolStripMenuItem";
            this.quitterToolStripMenuItem.Click += new EventHandler(this.quitterToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.couperToolStripMenuItem,
                this.copierToolStripMenuItem,
                this.collerToolStripMenuItem,
                this.toolStripSeparator6,
                this.clearOutputToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            // 
            // couperToolStripMenuItem
            // 
            resources.ApplyResources(this.couperToolStripMenuItem, "couperToolStripMenuItem");
            this.couperToolStripMenuItem.Image = D_CorXcos.Properties.Resources.Couper;
            this.couperToolStripMenuItem.Name = "couperToolStripMenuItem";
            this.couperToolStripMenuItem.Click += new EventHandler(this.Couper);
            // 
            // copierToolStripMenuItem
            // 
            resources.ApplyResources(this.copierToolStripMenuItem, "copierToolStripMenuItem");
            this.copierToolStripMenuItem.Image = D_CorXcos.Properties.Resources.copier;
            this.copierToolStripMenuItem.Name = "copierToolStripMenuItem";
            this.copierToolStripMenuItem.Click += new EventHandler(this.Copier);
            // 
            // collerToolStripMenuItem
            // 
            resources.ApplyResources(this.collerToolStripMenuItem, "collerToolStripMenuItem");
            this.collerToolStripMenuItem.Image = D_CorXcos.Properties.Resources.Coller;
            this.collerToolStripMenuItem.Name = "collerToolStripMenuItem";
            this.collerToolStripMenuItem.Click += new EventHandler(this.Coller);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // clearOutputToolStripMenuItem
            // 
            resources.ApplyResources(this.clearOutputToolStripMenuItem, "clearOutputToolStripMenuItem");
            this.clearOutputToolStripMenuItem.Name = "clearOutputToolStripMenuItem";
            this.clearOutputToolStripMenuItem.Click += new EventHandler(this.clearOutputToolStripMenuItem_Click);
            // 
            // générerToolStripMenuItem
            // 
            resources.ApplyResources(this.générerToolStripMenuItem, "générerToolStripMenuItem");
            this.générerToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.contruireToolStripMenuItem,
                this.toolStripSeparator3,
                this.toolStripMenuItem1,
                this.toolStripMenuItem2,
                this.loadBibliothequeToolStripMenuItem,
                this.genererFichierCToolStripMenuItem,
                this.compilationCorrecteurToolStripMenuItem,
                this.linkageCorrecteurToolStripMenuItem,
                this.buildToolStripMenuItem});
            this.générerToolStripMenuItem.Name = "générerToolStripMenuItem";
            // 
            // contruireToolStripMenuItem
            // 
            resources.ApplyResources(this.contruireToolStripMenuItem, "contruireToolStripMenuItem");
            this.contruireToolStripMenuItem.Name = "contruireToolStripMenuItem";
            this.contruireToolStripMenuItem.Click += new EventHandler(this.contruireToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Click += new EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Click += new EventHandler(this.toolStripMenuItem2_Click);
            // 
            // loadBibliothequeToolStripMenuItem
            // 
            resources.ApplyResources(this.loadBibliothequeToolStripMenuItem, "loadBibliothequeToolStripMenuItem");
            this.loadBibliothequeToolStripMenuItem.Name = "loadBibliothequeToolStripMenuItem";
            this.loadBibliothequeToolStripMenuItem.Click += new EventHandler(this.loadBibliothequeToolStripMenuItem_Click);
            // 
            // genererFichierCToolStripMenuItem
            // 
            resources.ApplyResources(this.genererFichierCToolStripMenuItem, "genererFichierCToolStripMenuItem");
            this.genererFichierCToolStripMenuItem.Name = "genererFichierCToolStripMenuItem";
            this.genererFichierCToolStripMenuItem.Click += new EventHandler(this.genererFichierCToolStripMenuItem_Click);
            // 
            // compilationCorrecteurToolStripMenuItem
            // 
            resources.ApplyResources(this.compilationCorrecteurToolStripMenuItem, "compilationCorrecteurToolStripMenuItem");
            this.compilationCorrecteurToolStripMenuItem.Name = "compilationCorrecteurToolStripMenuItem";
            this.compilationCorrecteurToolStripMenuItem.Click += new EventHandler(this.compilationCorrecteurToolStripMenuItem_Click);
            // 
            // linkageCorrecteurToolStripMenuItem
            // 
            resources.ApplyResources(this.linkageCorrecteurToolStripMenuItem, "linkageCorrecteurToolStripMenuItem");
            this.linkageCorrecteurToolStripMenuItem.Name = "linkageCorrecteurToolStripMenuItem";
            this.linkageCorrecteurToolStripMenuItem.Click += new EventHandler(this.linkageCorrecteurToolStripMenuItem_Click);
            // 
            // buildToolStripMenuItem
            // 
            resources.ApplyResources(this.buildToolStripMenuItem, "buildToolStripMenuItem");
            this.buildToolStripMenuItem.Name = "buildToolStripMenuItem";
            this.buildToolStripMenuItem.Click += new EventHandler(this.buildToolStripMenuItem_Click);
            // 
            // executerToolStripMenuItem
            // 
            resources.ApplyResources(this.executerToolStripMenuItem, "executerToolStripMenuItem");
            this.executerToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.dccaBoucleOuverteToolStripMenuItem,
                this.excuterDansDccaToolStripMenuItem});
            this.executerToolStripMenuItem.Name = "executerToolStripMenuItem";
            // 
            // dccaBoucleOuverteToolStripMenuItem
            // 
            resources.ApplyResources(this.dccaBoucleOuverteToolStripMenuItem, "dccaBoucleOuverteToolStripMenuItem");
            this.dccaBoucleOuverteToolStripMenuItem.Name = "dccaBoucleOuverteToolStripMenuItem";
            this.dccaBoucleOuverteToolStripMenuItem.Click += new EventHandler(this.dccaBoucleOuverteToolStripMenuItem_Click);
            // 
            // excuterDansDccaToolStripMenuItem
            // 
            resources.ApplyResources(this.excuterDansDccaToolStripMenuItem, "excuterDansDccaToolStripMenuItem");
            this.excuterDansDccaToolStripMenuItem.Name = "excuterDansDccaToolStripMenuItem";
            this.excuterDansDccaToolStripMenuItem.Click += new EventHandler(this.excuterDansDccaToolStripMenuItem_Click);
            // 
            // configurationToolStripMenuItem
            // 
            resources.ApplyResources(this.configurationToolStripMenuItem, "configurationToolStripMenuItem");
            this.configurationToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.répertoireToolStripMenuItem,
                this.scilabToolStripMenuItem,
                this.catalogueToolStripMenuItem,
                this.toolStripSeparator11,
                this.cibleToolStripMenuItem,
                this.editCibleToolStripMenuItem1,
                this.razCibleToolStripMenuItem,
                this.toolStripSeparator12,
                this.compilateurToolStripMenuItem,
                this.toolStripSeparator9,
                this.courbeToolStripMenuItem,
                this.toolStripSeparator8,
                this.buildAutoToolStripMenuItem,
                this.langueToolStripMenuItem});
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            // 
            // répertoireToolStripMenuItem
            // 
            resources.ApplyResources(this.répertoireToolStripMenuItem, "répertoireToolStripMenuItem");
            this.répertoireToolStripMenuItem.Name = "répertoireToolStripMenuItem";
            this.répertoireToolStripMenuItem.Click += new EventHandler(this.répertoireToolStripMenuItem_Click);
            // 
            // scilabToolStripMenuItem
            // 
            resources.ApplyResources(this.scilabToolStripMenuItem, "scilabToolStripMenuItem");
            this.scilabToolStripMenuItem.Name = "scilabToolStripMenuItem";
            this.scilabToolStripMenuItem.Click += new EventHandler(this.scilabToolStripMenuItem_Click);
            // 
            // catalogueToolStripMenuItem
            // 
            resources.ApplyResources(this.catalogueToolStripMenuItem, "catalogueToolStripMenuItem");
            this.catalogueToolStripMenuItem.Name = "catalogueToolStripMenuItem";
            this.catalogueToolStripMenuItem.Click += new EventHandler(this.catalogueToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // cibleToolStripMenuItem
            // 
            resources.ApplyResources(this.cibleToolStripMenuItem, "cibleToolStripMenuItem");
            this.cibleToolStripMenuItem.Name = "cibleToolStripMenuItem";
            this.cibleToolStripMenuItem.Click += new EventHandler(this.cibleToolStripMenuItem_Click);
            // 
            // editCibleToolStripMenuItem1
            // 
            resources.ApplyResources(this.editCibleToolStripMenuItem1, "editCibleToolStripMenuItem1");
            this.editCibleToolStripMenuItem1.Name = "editCibleToolStripMenuItem1";
            this.editCibleToolStripMenuItem1.Click += new EventHandler(this.editCibleToolStripMenuItem_Click);
            // 
            // razCibleToolStripMenuItem
            // 
            resources.ApplyResources(this.razCibleToolStripMenuItem, "razCibleToolStripMenuItem");
            this.razCibleToolStripMenuItem.Name = "razCibleToolStripMenuItem";
            this.razCibleToolStripMenuItem.Click += new EventHandler(this.razCibleToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // compilateurToolStripMenuItem
            // 
            resources.ApplyResources(this.compilateurToolStripMenuItem, "compilateurToolStripMenuItem");
            this.compilateurToolStripMenuItem.Name = "compilateurToolStripMenuItem";
            this.compilateurToolStripMenuItem.Click += new EventHandler(this.compilateurToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // courbeToolStripMenuItem
            // 
            resources.ApplyResources(this.courbeToolStripMenuItem, "courbeToolStripMenuItem");
            this.courbeToolStripMenuItem.Name = "courbeToolStripMenuItem";
            this.courbeToolStripMenuItem.Click += new EventHandler(this.courbeToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // buildAutoToolStripMenuItem
            // 
            resources.ApplyResources(this.buildAutoToolStripMenuItem, "buildAutoToolStripMenuItem");
            this.buildAutoToolStripMenuItem.Name = "buildAutoToolStripMenuItem";
            this.buildAutoToolStripMenuItem.Click += new EventHandler(this.buildAutoToolStripMenuItem_Click);
            // 
            // langueToolStripMenuItem
            // 
            resources.ApplyResources(this.langueToolStripMenuItem, "langueToolStripMenuItem");
            this.langueToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.francaisToolStripMenuItem,
                this.englaisToolStripMenuItem});
            this.langueToolStripMenuItem.Name = "langueToolStripMenuItem";
            // 
            // francaisToolStripMenuItem
            // 
            resources.ApplyResources(this.francaisToolStripMenuItem, "francaisToolStripMenuItem");
            this.francaisToolStripMenuItem.Name = "francaisToolStripMenuItem";
            this.francaisToolStripMenuItem.Click += new EventHandler(this.francaisToolStripMenuItem_Click);
            // 
            // englaisToolStripMenuItem
            // 
            resources.ApplyResources(this.englaisToolStripMenuItem, "englaisToolStripMenuItem");
            this.englaisToolStripMenuItem.Name = "englaisToolStripMenuItem";
            this.englaisToolStripMenuItem.Click += new EventHandler(this.englaisToolStripMenuItem_Click);
            // 
            // aProposToolStripMenuItem
            // 
            resources.ApplyResources(this.aProposToolStripMenuItem, "aProposToolStripMenuItem");
            this.aProposToolStripMenuItem.Name = "aProposToolStripMenuItem";
            this.aProposToolStripMenuItem.Click += new EventHandler(this.aProposToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabel1,
                this.toolStripScilab,
                this.toolStripSerie,
                this.toolStripProgressBar1});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // toolStripScilab
            // 
            resources.ApplyResources(this.toolStripScilab, "toolStripScilab");
            this.toolStripScilab.ForeColor = Color.Blue;
            this.toolStripScilab.Name = "toolStripScilab";
            this.toolStripScilab.Spring = true;
            // 
            // toolStripSerie
            // 
            resources.ApplyResources(this.toolStripSerie, "toolStripSerie");
            this.toolStripSerie.ForeColor = Color.MidnightBlue;
            this.toolStripSerie.Name = "toolStripSerie";
            // 
            // toolStripProgressBar1
            // 
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Overflow = ToolStripItemOverflow.Always;
            // 
            // toolBar
            // 
            resources.ApplyResources(this.toolBar, "toolBar");
            this.toolBar.Items.AddRange(new ToolStripItem[] {
                this.toolButtonOuvrir,
                this.toolButtonSauve,
                this.toolStripButton1,
                this.toolStripButton2,
                this.toolStripSeparator5,
                this.toolButtonCouper,
                this.toolButtonCopier,
                this.toolButtonColler,
                this.printToolStripButton,
                this.toolStripButton3});
            this.toolBar.Name = "toolBar";
            // 
            // toolButtonOuvrir
            // 
            resources.ApplyResources(this.toolButtonOuvrir, "toolButtonOuvrir");
            this.toolButtonOuvrir.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonOuvrir.Image = D_CorXcos.Properties.Resources.Ouvrir;
            this.toolButtonOuvrir.Name = "toolButtonOuvrir";
            this.toolButtonOuvrir.Click += new EventHandler(this.ouvrirToolStripMenuItem_Click);
            // 
            // toolButtonSauve
            // 
            resources.ApplyResources(this.toolButtonSauve, "toolButtonSauve");
            this.toolButtonSauve.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonSauve.Image = D_CorXcos.Properties.Resources.Sauvegarder;
            this.toolButtonSauve.Name = "toolButtonSauve";
            this.toolButtonSauve.Click += new EventHandler(this.Sauve);
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new EventHandler(this.importerToolStripMenuItem_Click);
            // 
            // toolStripButton2
            // 
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Tag = "Import curves...";
            this.toolStripButton2.Click += new EventHandler(this.importerCourbeToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolButtonCouper
            // 
            resources.ApplyResources(this.toolButtonCouper, "toolButtonCouper");
            this.toolButtonCouper.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonCouper.Image = D_CorXcos.Properties.Resources.Couper;
            this.toolButtonCouper.Name = "toolButtonCouper";
            this.toolButtonCouper.Click += new EventHandler(this.Couper);
            // 
            // toolButtonCopier
            // 
            resources.ApplyResources(this.toolButtonCopier, "toolButtonCopier");
            this.toolButtonCopier.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonCopier.Image = D_CorXcos.Properties.Resources.copier;
            this.toolButtonCopier.Name = "toolButtonCopier";
            this.toolButtonCopier.Click += new EventHandler(this.Copier);
            // 
            // toolButtonColler
            // 
            resources.ApplyResources(this.toolButtonColler, "toolButtonColler");
            this.toolButtonColler.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolButtonColler.Image = D_CorXcos.Properties.Resources.Coller;
            this.toolButtonColler.Name = "toolButtonColler";
            this.toolButtonColler.Click += new EventHandler(this.Coller);
            // 
            // printToolStripButton
            // 
            resources.ApplyResources(this.printToolStripButton, "printToolStripButton");
            this.printToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Click += new EventHandler(this.Imprimer);
            // 
            // toolStripButton3
            // 
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            // 
            // MainWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainWindow";
            this.Load += new EventHandler(this.MainWindow_Load);
            this.Shown += new EventHandler(this.MainWindow_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControl3.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        
        public MainWindow() {
            l_scilab = false;
            // Created before InitializeComponent, so the language object exists before any
            // resource is applied.
            ds_lang = new DScilLangage();
            InitializeComponent();
            // Reads the same resource set the designer uses, so strings like MainWindowString26
            // follow the current language.
            rm = new ResourceManager("D_CorXcos.MainWindow", typeof(MainWindow).Assembly);
            s_scil_path = "";
            s_arg = "";
            calcul_courbe = new CalculControl();
            cor = new Correcteur();
            consigne = new Consigne();
            c_xcos = new CourbeXcos();
            t_diag = new TreeDiagram();
            t_diag.Dock = DockStyle.Fill;
            // The tree tab must stay at index 0 and the curve tab at index 1 of tabControl2;
            // several handlers select these pages by index.
            TabPage tr_p = new TabPage("Scilab");
            tr_p.Controls.Add(t_diag);
            tabControl2.TabPages.Add(tr_p);
            
            c_param = new TreeCourbeParam();
            c_param.Dock = DockStyle.Fill;
            TabPage cb_p = new TabPage(rm.GetString("MainWindowString26"));
            cb_p.Controls.Add(c_param);
            tabControl2.TabPages.Add(cb_p);
            // Restores the automatic build choice and mirrors it in the menu check mark.
            genere_auto = D_CorXcos.Properties.Settings.Default.build_auto;
            if(genere_auto) {
                buildAutoToolStripMenuItem.Checked = true;
            }
            l_comp = new ListCompilateur();
            genere_etape = 0;
            run_etape = false;
            mode_eval = false;
            // The updater receives this form as its IEpUpdatable source.
            updater = new EpUpdater(this);
            l_p_dscil = new D_CorXcos.param.ListParamDCsil();
        }
        
        /// <summary>
        /// "/EVAL" turns on evaluation mode and is not kept as a file; any other argument becomes
        /// the file to import at first show. mode_eval is read in MainWindow_Load, so this must be
        /// called before the form loads for the license choice to see it.
        /// </summary>
        public void SetArgument(string s_a) {
            if (s_a == "/EVAL") {
                mode_eval = true;
                return;
            }
            this.s_arg = s_a;
        }
        
        /// <summary>
        /// Close and print commands need a selected tab, so they are enabled only while tabControl1
        /// holds at least one page.
        /// </summary>
        public void ActiveCommandFile() {
            if (this.tabControl1.TabCount > 0) {
                this.fermerToolStripMenuItem.Enabled = true;
                this.fermerToutToolStripMenuItem.Enabled = true;
                this.imprimerToolStripMenuItem.Enabled = true;
                this.printToolStripButton.Enabled = true;
                return;
            }
            this.fermerToolStripMenuItem.Enabled = false;
            this.fermerToutToolStripMenuItem.Enabled = false;
            this.imprimerToolStripMenuItem.Enabled = false;
            this.printToolStripButton.Enabled = false;
        }
        
        /// <summary>
        /// Public entry to allow the build: with automatic build on, it runs the whole pipeline
        /// through the Construire menu handler.
        /// </summary>
        public void Construire() {
            this.contruireToolStripMenuItem.Enabled = true;
            if (this.genere_auto) {
                contruireToolStripMenuItem.PerformClick();
            }
        }
        
        /// <summary>
        /// Runs one pipeline step per call and advances genere_etape; the progress bar goes 10, 30,
        /// 60, 80, 100 for steps 0 to 4. Step 0 removes splits only when the correcteur has some,
        /// but still advances. Without a target nothing runs and the step counter and progress bar
        /// return to 0.
        /// </summary>
        private void GenereAuto() {
            if (this.cor.cible != null) {
                this.contruireToolStripMenuItem.Enabled = false;
                this.run_etape = true;
                switch (this.genere_etape) {
                    case 0:
                        if (this.cor.IsSplit) {
                            this.toolStripMenuItem1.PerformClick();
                        }
                        this.genere_etape = (this.genere_etape + 1);
                        this.toolStripProgressBar1.Value = 10;
                        break;
                    case 1:
                        this.toolStripMenuItem2.PerformClick();
                        this.genere_etape = (this.genere_etape + 1);
                        this.toolStripProgressBar1.Value = 30;
                        break;
                    case 2:
                        this.loadBibliothequeToolStripMenuItem.PerformClick();
                        this.genere_etape = (this.genere_etape + 1);
                        this.toolStripProgressBar1.Value = 60;
                        break;
                    case 3:
                        this.genererFichierCToolStripMenuItem.PerformClick();
                        this.genere_etape = (this.genere_etape + 1);
                        this.toolStripProgressBar1.Value = 80;
                        break;
                    case 4:
                        // The counter is raised before the build click, so it already reads 5
                        // while the build dialogs run and the loop in
                        // contruireToolStripMenuItem_Click ends after this step.
                        this.genere_etape = (this.genere_etape + 1);
                        this.buildToolStripMenuItem.PerformClick();
                        this.toolStripProgressBar1.Value = 100;
                        break;
                }
            }
            else {
                this.genere_etape = 0;
                this.toolStripProgressBar1.Value = 0;
            }
            // Forces the status bar to repaint the new progress value between steps.
            statusStrip1.Invalidate();
        }
        
        /// <summary>
        /// Recomputes menu enabling from the correcteur state and the license. Needs license to be
        /// set, since the block test reads license.Dscil. A step already done is disabled:
        /// splitting only while IsSplit, ordering only until IsOrdonnance, library loading only
        /// until IsBiblio. Compile, link, build and run also need a chosen target.
        /// </summary>
        private void EnableCommand() {
            if (this.cor.cible == null) {
                this.contruireToolStripMenuItem.Enabled = false;
                this.buildToolStripMenuItem.Enabled = false;
            }
            else {
                this.compilateurToolStripMenuItem.Enabled = true;
                this.buildToolStripMenuItem.Enabled = true;
            }
            if (this.cor.IsBlock && license.Dscil) {
                this.cibleToolStripMenuItem.Enabled = true;
                if (this.cor.IsSplit) {
                    this.toolStripMenuItem1.Enabled = true;
                }
                else {
                    this.toolStripMenuItem1.Enabled = false;
                }
                if (!this.cor.IsOrdonnance) {
                    this.toolStripMenuItem2.Enabled = true;
                }
                else {
                    this.toolStripMenuItem2.Enabled = false;
                }
                if (!this.cor.IsBiblio) {
                    this.loadBibliothequeToolStripMenuItem.Enabled = true;
                }
                else {
                    this.loadBibliothequeToolStripMenuItem.Enabled = false;
                }
                this.genererFichierCToolStripMenuItem.Enabled = true;
                if (this.cor.cible != null) {
                    this.buildToolStripMenuItem.Enabled = true;
                    this.compilationCorrecteurToolStripMenuItem.Enabled = true;
                    this.linkageCorrecteurToolStripMenuItem.Enabled = true;
                    this.excuterDansDccaToolStripMenuItem.Enabled = true;
                }
                else {
                    this.buildToolStripMenuItem.Enabled = false;
                    this.compilationCorrecteurToolStripMenuItem.Enabled = false;
                    this.linkageCorrecteurToolStripMenuItem.Enabled = false;
                    this.excuterDansDccaToolStripMenuItem.Enabled = false;
                }
            }
            else {
                this.cibleToolStripMenuItem.Enabled = false;
                this.toolStripMenuItem1.Enabled = false;
                this.toolStripMenuItem2.Enabled = false;
                this.loadBibliothequeToolStripMenuItem.Enabled = false;
                this.genererFichierCToolStripMenuItem.Enabled = false;
                this.compilationCorrecteurToolStripMenuItem.Enabled = false;
                this.linkageCorrecteurToolStripMenuItem.Enabled = false;
                this.buildToolStripMenuItem.Enabled = false;
                this.excuterDansDccaToolStripMenuItem.Enabled = false;
            }
            // Without a Dscil license the compiler settings, open-loop run, automatic build and
            // both imports are turned off, whatever the branches above set.
            if (license == null || !license.Dscil) {
                this.compilateurToolStripMenuItem.Enabled = false;
                this.dccaBoucleOuverteToolStripMenuItem.Enabled = false;
                this.buildAutoToolStripMenuItem.Enabled = false;
                this.importerCourbeToolStripMenuItem.Enabled = false;
                this.importerToolStripMenuItem.Enabled = false;
                this.toolStripButton1.Enabled = false;
                this.toolStripButton2.Enabled = false;
                Console.WriteLine(rm.GetString("MainWindowString1"));
            }
        }
        
        /// <summary>
        /// Reads a CourbeXcos curve file and adds it to the curve tree. The reader is closed in
        /// finally, so a malformed file still releases the file before the exception leaves this
        /// method and nothing is added.
        /// </summary>
        private void ImportCourbe(string n_f) {
            if (File.Exists(n_f)) {
                string s_msg = String.Format(rm.GetString("MainWindowString2"), n_f);
                Console.WriteLine(s_msg);
                TextReader reader = new StreamReader(n_f);
                XmlSerializer sz = new XmlSerializer(typeof(Class_xcos_graph.CourbeXcos));
                Class_xcos_graph.CourbeXcos c_xcos = new Class_xcos_graph.CourbeXcos();
                try { c_xcos = ((Class_xcos_graph.CourbeXcos)(sz.Deserialize(reader))); }
                finally { reader.Close(); }
                this.c_param.Add(c_xcos);
                return;
            }
            // A missing file is only reported on the console.
            Console.WriteLine(("Le fichier " 
                            + (n_f + " n\'existe pas!")));
        }
        
        /// <summary>
        /// Imports a diagram export: resets the pipeline, deserializes an XCosScsM, takes its
        /// correcteur and consigne, names the correcteur after the file, clears editor tabs and
        /// curves, rebuilds the block tree and then opens the target dialog. When the file is
        /// missing, only the menus are refreshed and a message printed.
        /// </summary>
        private void ImporterXml(string n_f) {
            if (File.Exists(n_f)) {
                // Resetting progress, step and Construire here lets a new diagram go through the
                // whole pipeline again.
                this.toolStripProgressBar1.Value = 0;
                this.statusStrip1.Invalidate();
                this.genere_etape = 0;
                this.run_etape = false;
                this.contruireToolStripMenuItem.Enabled = true;
                string s_msg = String.Format(rm.GetString("MainWindowString3"), n_f);
                Console.WriteLine(s_msg);
                FileStream fs = File.Open(n_f, FileMode.Open, FileAccess.Read, FileShare.Read);
                XmlTextReader tr = new XmlTextReader(fs);
                // With no resolver, the XML reader does not fetch external resources the file
                // might refer to.
                tr.XmlResolver = null;
                Class_xcos_graph.XCosScsM x_scsm = new Class_xcos_graph.XCosScsM();
                XmlSerializer sz = new XmlSerializer(typeof(Class_xcos_graph.XCosScsM));
                try { x_scsm = ((Class_xcos_graph.XCosScsM)(sz.Deserialize(tr))); }
                finally {
                    tr.Close();
                    fs.Close();
                }
                this.cor = x_scsm.correcteur;
                this.consigne = x_scsm.consigne;
                // Pins are set before the name and display, and the tree is rebuilt from the new
                // correcteur and consigne after the old tabs are cleared.
                this.cor.SetPinIO(null);
                this.cor.SetName(Path.GetFileName(n_f));
                this.toolStripStatusLabel1.Text = string.Format(rm.GetString("MainWindowString25"), this.cor.Nom);
                this.t_diag.textBox1.Text = cor.Nom;
                this.c_param.RazCourbe();
                this.tabControl1.TabPages.Clear();
                this.cor.AfficheCorrecteur();
                this.t_diag.treeBlock.Nodes.Clear();
                this.t_diag.treeBlock.Nodes.Add(this.cor.TreeBlock);
                this.t_diag.treeBlock.Nodes.Add(this.consigne.TreeConsigne);
                this.EnableCommand();
                // The target dialog opens right after each import; with automatic build on,
                // choosing a target then runs the pipeline.
                cibleToolStripMenuItem.PerformClick();
                return;
            }
            this.EnableCommand();
            string s_msg2 = string.Format(rm.GetString("MainWindowString4"), n_f);
            Console.WriteLine(s_msg2);
        }
        private void importerToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenFileDialog o_file = new OpenFileDialog();
            o_file.Filter = "xcos import|*.xml";
            o_file.Title = rm.GetString("MainWindowString5");
            if (o_file.ShowDialog() == DialogResult.OK) {
                string s = o_file.FileName;
                // Cuts the path before the file name and its separator. Example: C:\w\m.xml with
                // SafeFileName m.xml gives index 5 and keeps C:\w, which becomes the current
                // directory so generated files named from the correcteur are found there.
                s = s.Substring(0, (s.IndexOf(o_file.SafeFileName )-1));
                Directory.SetCurrentDirectory(s);
                this.ImporterXml(o_file.FileName);
            }
        }
        
        /// <summary>
        /// Opens the target dialog on the current cible. On OK, the chosen target receives the
        /// consigne's Cons_dcca with its unit set from the target, its tree is redrawn and
        /// Construire is enabled; menus are refreshed even after Cancel.
        /// </summary>
        private void cibleToolStripMenuItem_Click(object sender, EventArgs e) {
            this.toolStripStatusLabel1.Text = rm.GetString("MainWindowString6");
            ConfCible cible = new ConfCible();
            cible.LoadCible(this.cor.cible);
            if (cible.ShowDialog() == DialogResult.OK) {
                this.cor.cible = cible.c_current;
                this.cor.cible.cons_dcca = this.consigne.Cons_dcca;
                this.cor.cible.cons_dcca.Unite = this.cor.cible.UniteDcca;
                this.t_diag.treeCible.Nodes.Clear();
                this.t_diag.treeCible.Nodes.Add(this.cor.cible.TreeCible);
                this.contruireToolStripMenuItem.Enabled = true;
                if (this.genere_auto) {
                    this.contruireToolStripMenuItem.PerformClick();
                }
            }
            this.EnableCommand();
        }
        /// <summary>
        /// Edits the target, library, include, lib and D_CCA folders; on OK the settings and
        /// parameter list are saved and every file in the working folder is deleted through
        /// RazFile.
        /// </summary>
        private void répertoireToolStripMenuItem_Click(object sender, EventArgs e) {
            Repertoire conf = new Repertoire();
            conf.textBox1.Text = D_CorXcos.Properties.Settings.Default.cible;
            conf.textBox2.Text = D_CorXcos.Properties.Settings.Default.bibliotheque;
            conf.textBox4.Text = D_CorXcos.Properties.Settings.Default.include;
            conf.textBox5.Text = D_CorXcos.Properties.Settings.Default.lib;
            conf.textBox6.Text = D_CorXcos.Properties.Settings.Default.D_CCA;
            if (conf.ShowDialog() == DialogResult.OK) {
                D_CorXcos.Properties.Settings.Default.cible = conf.textBox1.Text;
                D_CorXcos.Properties.Settings.Default.bibliotheque = conf.textBox2.Text;
                D_CorXcos.Properties.Settings.Default.include = conf.textBox4.Text;
                D_CorXcos.Properties.Settings.Default.lib = conf.textBox5.Text;
                D_CorXcos.Properties.Settings.Default.D_CCA = conf.textBox6.Text;
                D_CorXcos.Properties.Settings.Default.Save();
                l_p_dscil.SaveSetting();
                this.RazFile();
            }
        }
        
        private void MainWindow_Load(object sender, EventArgs e) {
             // Output is redirected first so that every message written during the rest of loading
             // appears in the output box.
             _tw = new TextBoxStreamWriter(textOutput);
            Console.SetOut(_tw);
            switch (ds_lang.Num) {
                case 0:
                    englaisToolStripMenuItem.Checked = true;
                    break;
                case 1:
                default:
                    francaisToolStripMenuItem.Checked = true;
                    break;
            }
            // Creates, when missing, the d_scil subfolder under both the per-user and the shared
            // application data folders; only the per-user one is kept in s_scil_path.
            s_scil_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            s_scil_path +="\\telvoro";
            if(!Directory.Exists (s_scil_path )) {
                Directory.CreateDirectory(s_scil_path);
            }
            s_scil_path +="\\d_scil";
            if(!Directory.Exists (s_scil_path )) {
                Directory.CreateDirectory(s_scil_path );
            }
            string s_d = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            s_d += "\\telvoro";
            if(!Directory.Exists (s_d )) {
                Directory.CreateDirectory(s_d);
            }
            s_d += "\\d_scil";
            if(!Directory.Exists (s_d )) {
                Directory.CreateDirectory(s_d);
            }

            // An empty license path is used in evaluation mode; a license without the Dscil right
            // also switches to evaluation mode, shown in the status bar instead of the serial
            // number.
            string c_license = "";
            if (!mode_eval) {
                c_license = Application.StartupPath;
                c_license += "\\license.dat";
            }
            license = new TelvoroControl.License(c_license);
            if (!mode_eval && !license.Dscil) {
                mode_eval = true;
            }
            if (!mode_eval) {
                toolStripSerie.Text = license.serie;
            }
            else {
                toolStripSerie.Text = "Version d'évaluation";
            }
            // The Scilab version comes from settings and is shown in the status bar.
            scilab = new Scilab();
            scilab.Version = D_CorXcos.Properties.Settings.Default.Scilab;
            toolStripScilab.Text = scilab.Version;

            
            string s_compil = D_CorXcos.Properties.Settings.Default.cible ;
            s_compil += "\\compilateur.xml";
            if(File.Exists (s_compil )) {
                TextReader reader = new StreamReader(s_compil );
                XmlSerializer sz = new XmlSerializer(typeof(Class_xcos_graph.ListCompilateur ));
                // The reader is closed only after a successful deserialize; on a missing file the
                // default compiler list is kept and a message printed.
                l_comp = ((Class_xcos_graph.ListCompilateur)(sz.Deserialize(reader )));
                reader.Close();
            }
            else {
                Console.WriteLine("Impossible d\'ouvrir le fichier " 
                                + (s_compil + " !"));
            }
            // First call of EnableCommand, made only once license exists.
            this.EnableCommand();
            l_comp.LoadConfCompilateur();
            l_comp.Affiche();
            Console.WriteLine("start path= " + Application.StartupPath);
            Console.WriteLine("D Scil path= " + s_scil_path);
            // The current parameter file wins; when it yields nothing, the two default files are
            // loaded instead, and settings are applied only when some parameters were found.
            l_p_dscil.LoadParam("d_scil_current.xml");
            if(l_p_dscil.IsEmpty ) {
                l_p_dscil.LoadParam("d_scil.xml");
                l_p_dscil.LoadParam("d_cca.xml");
            }
            if (!l_p_dscil.IsEmpty) {
                l_p_dscil.LoadSetting();
                l_p_dscil.Affiche();
            }
        }
        
        private void clearOutputToolStripMenuItem_Click(object sender, EventArgs e) {
            this.textOutput.Clear();
        }
        
        public Class_xcos_graph.Correcteur Cor {
            get {
                return cor;
            }
        }
        
        /// <summary>
        /// Lays the inner controls out by hand: each tab control sits at a small offset and is 12
        /// pixels narrower and 6 pixels shorter than its panel. The status label shows the right
        /// panel and output panel sizes.
        /// </summary>
        private void OnPanelResize(object sender, EventArgs e) {
            Size sz1 = this.splitContainer1.Panel2.ClientSize;
            this.splitContainer2.Size = sz1;
            Size sz = this.splitContainer2.Panel1.ClientSize;
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Size = new System.Drawing.Size((sz.Width - 12), (sz.Height - 6));
            this.tabControl2.Location = new System.Drawing.Point(3, 3);
            Size sz2 = this.splitContainer1.Panel1.ClientSize;
            this.tabControl2.Size = new System.Drawing.Size((sz2.Width - 12), (sz2.Height - 6));
            Size sz3 = splitContainer2.Panel2.ClientSize;
            this.toolStripStatusLabel1.Text = "size " + sz1.Width + " "+ sz1.Height + " ,panel "+ sz3.Width+" "+ sz3.Height;

            this.tabControl3.Location = new Point(2, 2);
            this.tabControl3.Size = new Size(sz3.Width - 12, sz3.Height - 6);
            Tab3Resize();
            
        }

        /// <summary>
        /// Only the control of the selected output page is resized, 12 pixels narrower and 28
        /// shorter than tabControl3, which is why tabOutputChange calls this again when the page
        /// changes.
        /// </summary>
        private void Tab3Resize() {
            if (this.tabControl3.SelectedIndex == 0) {
                this.textOutput.Location = new Point(1, 1);
                this.textOutput.Size = new Size(this.tabControl3.Width - 12, this.tabControl3.Height - 12-16);
            }
            else {
                this.listErreur.Location = new Point(1, 1);
                this.listErreur.Size = new Size(this.tabControl3.Width - 12, this.tabControl3.Height- 12 - 16);
            }
        }
        
        private void générerCodeToolStripMenuItem_Click(object sender, EventArgs e) {
            
        }
        
        /// <summary>
        /// Generates the header then the C file from the correcteur and opens each one that exists
        /// as an editor tab. Links, offsets and gains are initialised and Calcul run before the
        /// header; boolean variables are initialised only between the header and the C file. Files
        /// are looked up by correcteur name in the current directory set at import.
        /// </summary>
        private void genererFichierCToolStripMenuItem_Click(object sender, EventArgs e) {
            this.toolStripStatusLabel1.Text = rm.GetString("MainWindowString7");
            this.tabControl1.TabPages.Clear();
            this.cor.UpdateBiblioLiaison();
            this.cor.InitDecalIO();
            this.cor.InitGainIO();
            this.cor.Calcul();
            Console.WriteLine(rm.GetString("MainWindowString8"));
            this.cor.GenereCodeH();
            string s_file = (Cor.Nom + ".h");
            if (File.Exists(s_file)) {
                this.LoadSourceFile(s_file);
            }
            Console.WriteLine(rm.GetString("MainWindowString9"));
            this.cor.InitBoolVariable();
            this.cor.GenereCodeC();
            s_file = (this.cor.Nom + ".c");
            if (File.Exists(s_file)) {
                this.LoadSourceFile(s_file);
                // Close and print commands are refreshed only when the C file was found.
                this.ActiveCommandFile();
            }
            this.tabControl2.SelectedTab = this.tabControl2.TabPages[0];
        }
        
        private void loadBibliothequeToolStripMenuItem_Click(object sender, EventArgs e) {
            this.toolStripStatusLabel1.Text = rm.GetString("MainWindowString10");
            // Loads the library from the configured folder; on error the menus are left as they
            // were and the error list is shown instead.
            this.cor.LoadBiblio(D_CorXcos.Properties.Settings.Default.bibliotheque);
            if (!this.cor.IsErreur) {
                this.EnableCommand();
                return;
            }
            UpdateListErreur();
        }

        /// <summary>
        /// Removes split blocks, then redraws the block tree and refreshes menus, which disables
        /// this command once IsSplit is false.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e) {
            this.toolStripStatusLabel1.Text = rm.GetString("MainWindowString11");
            this.cor.SuprimeSplit();
            this.cor.AfficheCorrecteur();
            this.t_diag.treeBlock.Nodes.Clear();
            this.t_diag.treeBlock.Nodes.Add(this.cor.TreeBlock);
            this.t_diag.treeBlock.Nodes.Add(this.consigne.TreeConsigne);
            this.EnableCommand();
        }
        
        private void toolStripMenuItem2_Click(object sender, EventArgs e) {
            this.toolStripStatusLabel1.Text = rm.GetString("MainWindowString12");
            // Links are built first; ordering and link sizing run only when that gave no error,
            // otherwise the errors are listed.
            this.cor.InitLiaison();
            if (!this.cor.IsErreur) {
                this.cor.OrdonanceBlock();
                this.cor.TailleLiaison();
                this.cor.AfficheCorrecteur();
                this.t_diag.treeBlock.Nodes.Clear();
                this.t_diag.treeBlock.Nodes.Add(this.cor.TreeBlock);
                this.t_diag.treeBlock.Nodes.Add(this.consigne.TreeConsigne);
                this.EnableCommand();
                return;
            }
            this.UpdateListErreur();
            Console.WriteLine(rm.GetString("MainWindowString13"));
        }

        /// <summary>
        /// Copies the correcteur's error items into the list and switches the output area to the
        /// error page at index 1.
        /// </summary>
        private void UpdateListErreur() {
            listErreur.Items.Clear();
            foreach (ListViewItem item in cor.ListErreur) {
                listErreur.Items.Add(item);
            }
            tabControl3.SelectedIndex = 1;
        }

        private void LoadSourceFile(string name) {
            // Spaces after the name leave room for the close image drawn by OnDrawTabControl;
            // LineNumberText trims them when saving.
            TabPage page = new TabPage(Path.GetFileName(name) + "        ");
            LineNumberText textBox = new LineNumberText();
            textBox.Dock = DockStyle.Fill;
            textBox.Load(name);
            page.Controls.Add(textBox);
            this.tabControl1.TabPages.Add(page);
            this.tabControl1.SelectedTab = page;
            // In evaluation mode the save commands stay disabled.
            if (!mode_eval) {
                sauvegarderSousToolStripMenuItem.Enabled = true;
                toolButtonSauve.Enabled = true;
                sauvegarderToolStripMenuItem.Enabled = true;
            }
        }
        
        private void ouvrirToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenFileDialog o_file = new OpenFileDialog();
            o_file.Filter = "source c|*.c";
            o_file.Title = rm.GetString("MainWindowString14");
            if (o_file.ShowDialog() == DialogResult.OK) {
                this.LoadSourceFile(o_file.FileName);
                this.ActiveCommandFile();
            }
        }
        
        /// <summary>
        /// On OK the current compiler choice is stored and the edited list replaces l_comp and is
        /// saved.
        /// </summary>
        private void compilateurToolStripMenuItem_Click(object sender, EventArgs e) {
            ConfCompilateur l_co = new ConfCompilateur(this.l_comp);
            if ((DialogResult.OK == l_co.ShowDialog())) {
                l_co.SauveCurrent();
                this.l_comp = l_co.l_comp;
                this.l_comp.SaveConfCompilateur();
            }
        }
        
        /// <summary>
        /// Saves every editor tab when saving is enabled, configures the target compiler, then
        /// fills the compile command dialog. Example: name cor, option -O2, include folder C:\inc
        /// and board X give arguments cor.c -O2 -I"C:\inc\X". OK chains into linking.
        /// </summary>
        private void compilationCorrecteurToolStripMenuItem_Click(object sender, EventArgs e) {
            this.toolStripStatusLabel1.Text = string.Format(rm.GetString("MainWindowString15"), this.cor.Nom);
            RunCommand rc = new RunCommand();
            rc.Text = rm.GetString("MainWindowString16");
            if (this.toolButtonSauve.Enabled) {
                foreach (TabPage tp in this.tabControl1.TabPages) {
                    if (tp.Controls[0] is LineNumberText) {
                        LineNumberText lnt = (tp.Controls[0] as LineNumberText);
                        lnt.Save(tp.Text);
                    }
                }
            }
            this.cor.cible.ConfCompilateur(this.l_comp);
            rc.textBox1.Text = this.cor.cible.CompC.var_path;
            rc.textBox2.Text = this.cor.cible.CompC.GCCPath;
            rc.textBox3.Text = (this.cor.Nom + (".c " + this.cor.cible.CompC.c_option));
            string s = D_CorXcos.Properties.Settings.Default.include;
            if (s != "") {
                rc.textBox3.Text = (rc.textBox3.Text + (" -I\"" 
                            + (s + ("\\" 
                            + (this.cor.cible.CompC.Carte + "\"")))));
            }
            if ((DialogResult.OK == rc.ShowDialog())) {
                this.linkageCorrecteurToolStripMenuItem.PerformClick();
            }
            this.EnableCommand();
        }
        /// <summary>
        /// Builds the link command: output in the working folder named after the correcteur plus
        /// the target's link extension, then the object file and the libraries. Example: cor with
        /// extension .s19 gives -o "&lt;working folder&gt;\cor.s19" cor.o followed by the
        /// libraries. OK writes the user file and chains into the run.
        /// </summary>
        private void linkageCorrecteurToolStripMenuItem_Click(object sender, EventArgs e) {
            this.toolStripStatusLabel1.Text = string.Format(rm.GetString("MainWindowString17"), this.cor.Nom);
            RunCommand rc = new RunCommand();
            rc.Text = rm.GetString("MainWindowString18");
            rc.textBox1.Text = this.cor.cible.CompC.var_path;
            rc.textBox2.Text = this.cor.cible.CompC.GCCPath;
            rc.textBox3.Text = ("-o \"" 
                        + (this.D_Scil_Path + "\\" + this.cor.Nom 
                        + (this.cor.cible.CompC.ext_link + ("\" " 
                        + (this.cor.Nom + (".o " 
                        + this.cor.cible.CompC.Lib(D_CorXcos.Properties.Settings.Default.lib)))))));
            if ((DialogResult.OK == rc.ShowDialog())) {
                this.cor.GenereCorUserDcca();
                this.excuterDansDccaToolStripMenuItem.PerformClick();
            }
        }

        /// <summary>
        /// Runs the built file in D_CCA when it exists in the per-user d_scil folder. The previous
        /// result file is deleted first, so a file present after the dialog closes can only come
        /// from this run and is imported as curves.
        /// </summary>
        private void excuterDansDccaToolStripMenuItem_Click(object sender, EventArgs e) {
            toolStripStatusLabel1.Text = string.Format(rm.GetString("MainWindowString19"), cor.Nom);
            string f_abs = cor.NomAbs;
            string f_arg = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            f_arg +="\\telvoro\\d_scil\\";

            Console.WriteLine("f_abs="+ f_abs);
            if (File.Exists(f_arg+f_abs)) {
                string f_psrec = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                f_psrec += "\\telvoro\\d_cca\\d_cca_c.xml";

                if (File.Exists(f_psrec)) {
                    File.Delete(f_psrec);
                }
                RunDcca dcca = new RunDcca();
                dcca.textBox1.Text = D_CorXcos.Properties.Settings.Default.D_CCA;
                dcca.textBox2.Text = cor.Nom; 
                dcca.textBox3.Text = cor.cible.D_CCA;
                // The run button stays disabled when the license does not allow the target's
                // D_CCA.
                if(!license.TestCible (cor.cible.D_CCA ) ) {
                    dcca.button1.Enabled = false;
                }
                dcca.ShowDialog();
                if (File.Exists(f_psrec)) {
                    Console.WriteLine(rm.GetString("MainWindowString20"));
                    ImportCourbe(f_psrec);
                }
            }
            else {
                Console.WriteLine("Le fichier S-RECORD n'a pas été trouvé!");
            }
        }
        
        private void quitterToolStripMenuItem_Click(object sender, EventArgs e) {
            Application.Exit();
        }
        
        /// <summary>
        /// Same layout rule as OnPanelResize, applied to both panels of the inner split when its
        /// splitter moves.
        /// </summary>
        private void Splitter2Moved(object sender, SplitterEventArgs e) {
            Size sz = this.splitContainer2.Panel1.ClientSize;
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Size = new System.Drawing.Size((sz.Width - 12), (sz.Height - 6));
            Size sz2 = this.splitContainer2.Panel2.ClientSize;
            this.tabControl3.Location = new System.Drawing.Point(3, 3);
            this.tabControl3.Size = new System.Drawing.Size((sz2.Width - 12), (sz2.Height - 6));
            Tab3Resize();
        }
        
        /// <summary>
        /// TabControl.Controls holds the tab pages in order, so indexing it by SelectedIndex gives
        /// the selected page; only text tabs support cut.
        /// </summary>
        private void Couper(object sender, EventArgs e) {
            if (this.tabControl1.TabCount > 0) {
                TabPage tp = (this.tabControl1.Controls[this.tabControl1.SelectedIndex] as TabPage);
                if (tp.Controls[0] is LineNumberText) {

                    LineNumberText lnt = (tp.Controls[0] as LineNumberText);
                    lnt.Cut();
                }
            }
        }
        
        /// <summary>
        /// A curve tab copies its graph to the clipboard; a text tab copies the selected text.
        /// </summary>
        private void Copier(object sender, EventArgs e) {
            if (this.tabControl1.TabCount > 0) {
                TabPage tp = (this.tabControl1.Controls[this.tabControl1.SelectedIndex] as TabPage);
                if (tp.Controls[0] is CourbeControl) {
                    Console.WriteLine(rm.GetString("MainWindowString21"));
                    CourbeControl cb = (tp.Controls[0] as CourbeControl);
                    cb.zed_c.Copy(false);
                }
                else {
                    if (tp.Controls[0] is LineNumberText) {
                        LineNumberText lnt = (tp.Controls[0] as LineNumberText);
                        lnt.Copy();
                    }
                }
            }
        }

        private void Coller(object sender, EventArgs e) {
            if (this.tabControl1.TabCount > 0) {
                TabPage tp = (this.tabControl1.Controls[this.tabControl1.SelectedIndex] as TabPage);
                if (tp.Controls[0] is LineNumberText) {
                    LineNumberText lnt = (tp.Controls[0] as LineNumberText);
                    lnt.Paste();
                }
            }
        }
        
        /// <summary>
        /// Closing a curve tab also clears and refreshes the curve tree; ActiveCommandFile disables
        /// close and print when the last tab goes.
        /// </summary>
        private void Fermer(object sender, EventArgs e) {
            if (this.tabControl1.TabCount > 0) {
                if (this.tabControl1.SelectedTab.Controls[0] is CourbeControl) {
                    this.c_param.RazCourbe();
                    this.c_param.UpdateCourbe();
                }
                this.tabControl1.TabPages.Remove(this.tabControl1.SelectedTab);
                this.ActiveCommandFile();
            }
        }
        
        /// <summary>
        /// Clears the curve tree unconditionally, since all tabs, curve ones included, are removed.
        /// </summary>
        private void FermerTout(object sender, EventArgs e) {
            if (this.tabControl1.TabCount > 0) {
                this.c_param.RazCourbe();
                this.c_param.UpdateCourbe();
                this.tabControl1.TabPages.Clear();
                this.ActiveCommandFile();
            }
        }
        
        private void TextBoxChange(object sender, EventArgs e) {
            sauvegarderSousToolStripMenuItem.Enabled = true;
            toolButtonSauve.Enabled = true;
            sauvegarderToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Turns off the save menu items, then writes the selected text tab; the padded tab text is
        /// passed as is because LineNumberText.Save trims it.
        /// </summary>
        private void Sauve(object sender, EventArgs e) {
            sauvegarderSousToolStripMenuItem.Enabled = false;
            sauvegarderToolStripMenuItem.Enabled = false;
            if (tabControl1.TabCount > 0) {
                string n_fich = tabControl1.SelectedTab.Text;
                if(tabControl1.SelectedTab.Controls[0] is LineNumberText ) {
                    LineNumberText lnt = (tabControl1.SelectedTab.Controls[0] as LineNumberText);
                    Console.WriteLine("sauve:" + n_fich);
                    lnt.Save(n_fich);
                }
                else {
                    if(tabControl1.Controls[tabControl1.SelectedIndex ] is CourbeControl && !n_fich.Contains (".") ) {
                        n_fich = n_fich + ".xcb";
                    }
                }
            }
        }

        private void splitContainer2_Panel1_Paint(object sender, PaintEventArgs e) {

        }

        /// <summary>
        /// Prints the graph of a curve tab or the text of an editor tab; the print commands are
        /// enabled only while a tab exists.
        /// </summary>
        private void Imprimer(object sender, EventArgs e) {
            TabPage tp = (this.tabControl1.Controls[this.tabControl1.SelectedIndex] as TabPage);
            if (tp.Controls[0] is CourbeControl) {
                CourbeControl cb = (tp.Controls[0] as CourbeControl);
                cb.zed_c.DoPrint();
            }
            else {
                if (tp.Controls[0] is LineNumberText) {
                    LineNumberText lnt = (tp.Controls[0] as LineNumberText);
                    lnt.Print();
                }
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            ActiveCommandFile();
        }
        
        /// <summary>
        /// Closing the about box with OK starts an update check.
        /// </summary>
        private void aProposToolStripMenuItem_Click(object sender, EventArgs e) {
            AboutBox1 ba = new AboutBox1();
            if ((DialogResult.OK == ba.ShowDialog())) { 
                this.updater.DoUpdate();
            }
        }
        
        /// <summary>
        /// Calls GenereAuto until step 5 is reached or the correcteur reports an error, so a
        /// failing step stops the pipeline where it is.
        /// </summary>
        private void contruireToolStripMenuItem_Click(object sender, EventArgs e) {
            while ((this.genere_etape < 5)  && !(this.cor.IsErreur)) {
                this.GenereAuto();
            }
        }
        
        /// <summary>
        /// Flips automatic build and saves it in settings at once.
        /// </summary>
        private void buildAutoToolStripMenuItem_Click(object sender, EventArgs e) {
            if(!genere_auto) {
                buildAutoToolStripMenuItem.Checked = true;
                genere_auto = true;
            }
            else {
                buildAutoToolStripMenuItem.Checked = false;
                genere_auto = false;
            }
            D_CorXcos.Properties.Settings.Default.build_auto = genere_auto; 
            D_CorXcos.Properties.Settings.Default.Save();
        }
        
        private void importerCourbeToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenFileDialog o_file = new OpenFileDialog();
            o_file.Filter = "xcos courbe export|*.xml";
            o_file.Title = rm.GetString("MainWindowString22");
            if (o_file.ShowDialog() == DialogResult.OK) {
                this.ImportCourbe(o_file.FileName);
            }
        }
        
        /// <summary>
        /// Reacts to nothing.
        /// </summary>
        private void courbeToolStripMenuItem_Click(object sender, EventArgs e) {
            
        }
        
        /// <summary>
        /// On OK opens a curve tab for the edited parameters, selects it, switches the left pane to
        /// the curve tree, refreshes that tree with the new curves and records the control as the
        /// current curve display.
        /// </summary>
        private void courbeToolStripMenuItem1_Click(object sender, EventArgs e) {
            EditCourbe cb = new EditCourbe(this.c_param.A_Courbes);
            if ((DialogResult.OK == cb.ShowDialog())) { 
                TabPage tp = new TabPage(rm.GetString("MainWindowString26") + "      ");
                CourbeControl cb_c = new CourbeControl(cb.Courbes,rm.GetString("MainWindowString26"));
                cb_c.Dock = DockStyle.Fill;
                tp.Controls.Add(cb_c);
                tabControl1.TabPages.Add(tp);
                ActiveCommandFile();
                tabControl1.SelectedTab = tp;
                tabControl2.SelectedTab = tabControl2.TabPages[1];
                c_param.UpdateCourbe(null, cb.Courbes);
                c_param.courbe_current = cb_c;
            }
        }

        /// <summary>
        /// Owner-draws each editor tab: the caption gets the tab width minus 20 pixels, and the 20
        /// pixels on the right show a close image, blue text and one image for the selected tab,
        /// gray text and another image otherwise.
        /// </summary>
        private void OnDrawTabControl(object sender, DrawItemEventArgs e) {
            Graphics g = e.Graphics;
            Brush brush;
            TabPage tabPage = this.tabControl1.TabPages[e.Index];
            Rectangle tabBounds = this.tabControl1.GetTabRect(e.Index);
            Rectangle tabTextArea = new Rectangle(tabBounds.Location, new Size(tabBounds.Size.Width - 20, tabBounds.Size.Height));
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) {
                brush = new SolidBrush(Color.Blue);
                e.DrawBackground();
                Image img = D_CorXcos.Properties.Resources.close ;
                g.DrawImage(img, new Point(e.Bounds.Right - 20, e.Bounds.Top + 3));
            }
            else {
                brush = new SolidBrush(Color.Gray);
                e.DrawBackground();
                Image img = D_CorXcos.Properties.Resources.close_1;
                g.DrawImage(img, new Point(e.Bounds.Right - 20, e.Bounds.Top + 2));
            }
               
            // Use our own font.
            using (Font font = new Font("Arial",10, FontStyle.Bold,GraphicsUnit.Pixel))
            using (StringFormat stringFlags = new StringFormat()) {
                // Draw the tab caption, left aligned and vertically centered.
                stringFlags.Alignment = StringAlignment.Near;
                stringFlags.LineAlignment = StringAlignment.Center;
                g.DrawString(tabPage.Text, font, brush, tabTextArea, stringFlags);
            }
            brush.Dispose();
        }
        
        /// <summary>
        /// A click in the 16 by 16 area near the right edge of the selected tab closes it; any
        /// other click selects the matching left page. Example: a tab at x 100 and 80 wide gives m
        /// 67 and an area from x 167 to 183, 2 pixels below the tab top.
        /// </summary>
        private void OnTabClick(object sender, MouseEventArgs e)
        {
            TabControl tabControl = (TabControl)sender;
            Point p = e.Location;
            int m = this.tabControl1.GetTabRect(tabControl.SelectedIndex).Width - this._imgHitArea.X;
            Rectangle r = this.tabControl1.GetTabRect(tabControl.SelectedIndex);
            r.Offset(m, this._imgHitArea.Y);
            r.Width = 16;
            r.Height = 16;
            if (r.Contains(p)) {
                TabPage remove = tabControl.TabPages[tabControl.SelectedIndex];
                // Closing a curve tab also resets the curve tree, as in Fermer.
                if (remove.Controls[0] is CourbeControl) {
                    this.c_param.RazCourbe();
                    this.c_param.UpdateCourbe();
                }
                tabControl.TabPages.Remove(remove);
            }
            else {
                TabPage tp = tabControl.TabPages[tabControl.SelectedIndex];
                if (tp.Controls[0] is CourbeControl) {
                    this.tabControl2.SelectedTab = this.tabControl2.TabPages[1];
                }
                else {
                    this.tabControl2.SelectedTab = this.tabControl2.TabPages[0];
                }
            }
            this.ActiveCommandFile();
        }

        /// <summary>
        /// On OK, outside evaluation mode, installs the chosen Scilab version, saves it and shows
        /// it. On Cancel the version is reloaded from settings, undoing any change made in the
        /// dialog.
        /// </summary>
        private void scilabToolStripMenuItem_Click(object sender, EventArgs e) {
            CnfScilab cnf = new CnfScilab(scilab);
            if ((DialogResult.OK == cnf.ShowDialog())) {
                if (!mode_eval) {
                    scilab.Install();
                    D_CorXcos.Properties.Settings.Default.Scilab = scilab.Version ;
                    D_CorXcos.Properties.Settings.Default.Save();
                    l_p_dscil.SaveSetting();
                    toolStripScilab.Text = scilab.Version;
                }
            }
            else {
                scilab.Version = D_CorXcos.Properties.Settings.Default.Scilab;
            }
        }

        /// <summary>
        /// Open-loop run: the consigne is handed to the dialog only when there is no correcteur but
        /// a consigne exists. The old result file is deleted first, so curves are imported only
        /// when OK leaves a new one.
        /// </summary>
        private void dccaBoucleOuverteToolStripMenuItem_Click(object sender, EventArgs e) {
            D_CorXcos.b_dialog.DccaBo d_dialog = new D_CorXcos.b_dialog.DccaBo();
            if (this.cor.IsEmpty && !this.consigne.IsEmpty) {
                d_dialog.cons_cca = this.consigne.Cons_dcca;
            }
            string f_psrec = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            f_psrec += "\\telvoro\\d_cca\\d_cca_c.xml";

            if (File.Exists(f_psrec)) {
                File.Delete(f_psrec);
            }

            if (DialogResult.OK == d_dialog.ShowDialog()) {
                if (File.Exists(f_psrec)) {
                    Console.WriteLine(rm.GetString("MainWindowString22"));
                    ImportCourbe(f_psrec);
                }
            }
        }

        /// <summary>
        /// Deletes every file directly inside the working folder; before load, while the path is
        /// empty, nothing happens.
        /// </summary>
        private void RazFile() {
            if (s_scil_path.Length > 0) {
                Console.WriteLine("efface file in " + s_scil_path);
                string[] fil = Directory.GetFiles(s_scil_path);
                foreach (string f in fil) {
                    File.Delete(f);
                }
            }
        }

        public string D_Scil_Path {
            get {
                return s_scil_path;
            }
        }

        /// <summary>
        /// Prefixes the key with MainWindow, so "String3" reads MainWindowString3.
        /// </summary>
        public string GetString(string n_r) {
            return rm.GetString("MainWindow"+n_r);
        }

        /// <summary>
        /// Resizes the newly shown output page, since Tab3Resize handles only the selected one.
        /// </summary>
        private void tabOutputChange(object sender, EventArgs e) {
           Tab3Resize();
        }

        /// <summary>
        /// Deletes current_cible.xml in the working folder when it exists.
        /// </summary>
        private void razCibleToolStripMenuItem_Click(object sender, EventArgs e) {
            string f_f = D_Scil_Path;
            f_f += "\\current_cible.xml";
            if (File.Exists(f_f)) {
                Console.WriteLine(String.Format(rm.GetString("MainWindowString23"), f_f));
                File.Delete(f_f);
            }
        }

        /// <summary>
        /// Imports the command-line file, then the curve file beside it named with _g.xml. Example:
        /// C:\w\m.xml gives t_p at the last dot and C:\w\m_g.xml. In evaluation mode the matching
        /// .h and .c are opened when present and m_cca.xml is imported as curves. A path with no
        /// extension gives -1 and stops after the import.
        /// </summary>
        private void MainWindow_Shown(object sender, EventArgs e) {
            if (s_arg.Length > 0 && !l_scilab) {
                l_scilab = true;
                ImporterXml(s_arg);
                int t_p = Path.GetExtension(s_arg).Length > 0 ? s_arg.LastIndexOf('.') : -1;
                if (t_p > 0) {
                    string f_g = s_arg.Substring(0, t_p);
                    f_g += "_g.xml";
                    
                    Console.WriteLine(string.Format(rm.GetString("MainWindowString24"),f_g));
                    ImportCourbe(f_g);

                    if (mode_eval) {
                        string f_c = s_arg.Substring(0, t_p);
                        f_c += ".h";
                        if (File.Exists(f_c)) {
                            this.LoadSourceFile(f_c);
                        }
                        f_c = s_arg.Substring(0, t_p);
                        f_c += ".c";
                        if (File.Exists(f_c)) {
                            this.LoadSourceFile(f_c);
                        }
                        f_c = s_arg.Substring(0, t_p);
                        f_c += "_cca.xml";
                        this.ImportCourbe(f_c);
                    }
                }
            }
        }

        /// <summary>
        /// Culture 1 matches the French check in MainWindow_Load.
        /// </summary>
        private void francaisToolStripMenuItem_Click(object sender, EventArgs e) {
            this.ds_lang.SetCulture(1);
        }

        /// <summary>
        /// Culture 0 matches the English check in MainWindow_Load.
        /// </summary>
        private void englaisToolStripMenuItem_Click(object sender, EventArgs e) {
            this.ds_lang.SetCulture(0);
        }

        /// <summary>
        /// Saves editor tabs when saving is enabled, configures the target compiler and opens the
        /// build dialog; OK writes the user file and runs the result, like the link step.
        /// </summary>
        private void buildToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.toolButtonSauve.Enabled) {
                foreach (TabPage tp in this.tabControl1.TabPages) {
                    if (tp.Controls[0] is LineNumberText) {
                        LineNumberText lnt = (tp.Controls[0] as LineNumberText);
                        lnt.Save(tp.Text);
                    }
                }
            }
            this.cor.cible.ConfCompilateur(this.l_comp);
            D_CorXcos.b_dialog.BuildGcc b_build = new D_CorXcos.b_dialog.BuildGcc(this.cor);
            if ((DialogResult.OK == b_build.ShowDialog())) {
                this.cor.GenereCorUserDcca();
                this.excuterDansDccaToolStripMenuItem.PerformClick();
            }
        }

        /// <summary>
        /// Opens the target editor on its own; nothing from it is read back here.
        /// </summary>
        private void editCibleToolStripMenuItem_Click(object sender, EventArgs e) {
            D_CorXcos.b_dialog.EditCible edt_c = new D_CorXcos.b_dialog.EditCible();
            edt_c.ShowDialog();
        }

        /// <summary>
        /// Finds the notice PDF next to the install: the start path is cut at "bin", or at
        /// "D_SCIL." when there is no "bin". Example: C:\p\app\bin\Release becomes C:\p\app\ plus
        /// doc_pdf\Notice_D_Scil.pdf. When that file is missing, the notice setting is opened
        /// instead.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e) {
            string e_a = System.Windows.Forms.Application.StartupPath;
            int p_a = 0;
            Console.WriteLine("e_p=" + e_a);
            p_a = e_a.IndexOf("bin");
            if (p_a < 0) {
                p_a = e_a.IndexOf("D_SCIL.");
            }
            if (p_a > 0) {
                e_a = e_a.Substring(0, p_a);
            }
            e_a += @"doc_pdf\Notice_D_Scil.pdf";
            if (File.Exists(e_a)) {
                System.Diagnostics.Process.Start(e_a);
            }
            else {
                e_a= D_CorXcos.Properties.Settings.Default.notice;
                System.Diagnostics.Process.Start(e_a);
            }
            Console.WriteLine("fichier aide: " + e_a);
        }

        /// <summary>
        /// Saves the selected text tab under its own tab text; curve tabs are left alone.
        /// </summary>
        private void sauvegarderToolStripMenuItem_Click(object sender, EventArgs e) {
            if (tabControl1.SelectedTab.Controls[0] is LineNumberText) {

                LineNumberText lnt = (tabControl1.SelectedTab.Controls[0] as LineNumberText);
                lnt.Save(tabControl1.SelectedTab.Text);
            }
        }

        /// <summary>
        /// On OK the tab title becomes the full chosen path, and Save writes there because that
        /// name no longer matches the loaded file's bare name.
        /// </summary>
        private void sauvegarderSousToolStripMenuItem_Click(object sender, EventArgs e) {
            if (tabControl1.SelectedTab.Controls[0] is LineNumberText) {

                LineNumberText lnt = (tabControl1.SelectedTab.Controls[0] as LineNumberText);
                SaveFileDialog s_file = new SaveFileDialog();
                s_file.Filter = "source c|*.c";
                s_file.Title = "Save as...";
                s_file.FileName = tabControl1.SelectedTab.Text;
                if (DialogResult.OK == s_file.ShowDialog()) {
                    tabControl1.SelectedTab.Text = s_file.FileName;
                    lnt.Save(s_file.FileName);
                }
            }
        }
        /// <summary>
        /// The remaining properties give the updater the assembly, identifier, icon, name and
        /// owning form of the application.
        /// </summary>
        public System.Reflection.Assembly ApplicationAssembly {
            get {
                return System.Reflection.Assembly.GetExecutingAssembly();
            }
        }

        public string ApplicationID {
            get {
                return "d_scil";
            }
        }

        public System.Drawing.Icon ApplicationIcon {
            get {
                return this.Icon;
            }
        }

        public string ApplicationName {
            get {
                return "D_scil";
            }
        }

        public System.Windows.Forms.Form Context {
            get {
                return this;
            }
        }

        public Uri UpdateXmlLocation {
            get {
                // la liste des mises a jour n'est lue qu'en https, jamais en http simple
                Uri u = new Uri(D_CorXcos.Properties.Settings.Default.maj);
                return u.Scheme != Uri.UriSchemeHttp ? u : new UriBuilder(u) { Scheme = Uri.UriSchemeHttps, Port = u.IsDefaultPort ? -1 : u.Port }.Uri;
            }
        }

        /// <summary>
        /// Shows the function catalogue dialog; nothing from it is read back.
        /// </summary>
        private void catalogueToolStripMenuItem_Click(object sender, EventArgs e) {
            D_CorXcos.b_dialog.Catalogue_fct cat = new D_CorXcos.b_dialog.Catalogue_fct();
            cat.ShowDialog();
        }
    }
}
