/*
 * Lets the user pick a control target, map each Xcos I/O block of the current corrector to a
 * target variable and unit, and set the target's process parameters before saving them. The known
 * targets come from cible.xml under the configured target folder; the last choice is restored from
 * current_cible.xml when no target is passed in. Choosing a name in comboBox1 swaps c_current,
 * reloads its default CCA configuration and rebuilds both the I/O rows in listView1 and the
 * parameter panel listParam1. Edits go into the rows and into c_current through parameter events,
 * and OK writes the row mappings and the parameter values back into c_current and saves it. The
 * context menu loads CCA files, either a default one, a picked file or a catalogue entry, and
 * refreshes the CCA constants and the units of the loop signals.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DidalabControl;
using Class_xcos_graph;
using D_CorXcos.Properties;
using D_CorXcos.b_dialog;
using System.IO;
using System.Globalization;
namespace D_CorXcos
{
    public partial class ConfCible : Form
    {
        /// <summary>
        /// All targets deserialized from cible.xml; it stays an empty ListCible when that file is
        /// absent.
        /// </summary>
        ListCible l_cible;
        ImageList image_list;
        /// <summary>
        /// Target being edited; null means none is chosen yet, and most handlers do nothing in that
        /// case.
        /// </summary>
        public Cible c_current;

        public ConfCible()
        {
            InitializeComponent();
            image_list = new ImageList();
            // Images are 1 pixel wide and 20 high.
            image_list.ImageSize = new System.Drawing.Size(1,20);//resize horizontal forbiden beacause leaf must be height of items
            image_list.TransparentColor = Color.Transparent;            
            l_cible = new ListCible();
            LoadCible();
            c_current = null;


            // listParam1.OnParam already calls listParam1_OnParam from InitializeComponent, so
            // each parameter change runs that handler first and then this one.
            listParam1.OnParam += new ListParam.EventParamHandler(OnUpdateParam);


        }

        /// <summary>
        /// Echoes each change to the console; a "Mode" change also refills the "Unité" combo with
        /// the units of the newly chosen process, then the value is stored on c_current with
        /// SetParamCible.
        /// </summary>
        private void OnUpdateParam(object p,EventParam ep)
        {
            Console.WriteLine("param " + ep.Param + " =" + ep.Valeur);
            if(ep.Param=="Mode")
            {
                string[] l_u=c_current.ListUniteProcess(ep.Valeur);
                listParam1.UpdateList("Unité", l_u);
            }
            //il faut maj la cible courante
            if (c_current != null)
            {
                c_current.SetParamCible(ep.Param, ep.Valeur);
            }
           
        }
        /// <summary>
        /// Reads the target catalogue with XmlSerializer; the finally block closes the reader even
        /// when deserialization throws.
        /// </summary>
        private void LoadCible()
        {
            string path = Settings.Default.cible + "\\cible.xml";
            if (File.Exists(path))
            {
                TextReader reader = new StreamReader(path);
                XmlSerializer ser = new XmlSerializer(typeof(ListCible));
                try { l_cible = (ListCible)ser.Deserialize(reader); }
                finally { reader.Close(); }
            }
            
           
                       
        }
        /// <summary>
        /// Sets c_current to c, or rebuilds it from the saved context file when c is null, then
        /// refreshes it through UpdateCurrent.
        /// </summary>
        public void LoadCible(Cible c)
        {

            c_current = c;
            //on va tenter de mettre a jour c_current d'apres le context
            if (c_current == null && File.Exists(Program._mainwindow.D_Scil_Path + "\\current_cible.xml"))
            {
                XmlTextReader reader2 = new XmlTextReader(Program._mainwindow.D_Scil_Path + "\\current_cible.xml");
                // With no resolver, DTDs or external resources named in the file are not fetched.
                reader2.XmlResolver = null;
                // Name of the last element opened; each text node is handled by that name, and it
                // is reset after use so only the first text after an element counts.
                String prev_name = "";
                // Variable chosen by the last "cca" element; following "n_cor" and "unite" values
                // apply to it.
                VariableCible v_cible=null;
                try
                {
                    while (reader2.Read())
                    {
                        XmlNodeType nType2 = reader2.NodeType;
                        if (nType2 == XmlNodeType.Element)
                        {
                            prev_name = reader2.Name;
                        }
                        else if (prev_name != "" && nType2 == XmlNodeType.Text)
                        {

                            // Order in the file matters: "nom" must come first, since the other
                            // cases skip while c_current is null. For example, nom X then cca V
                            // then n_cor 3 selects target X, looks up V on it and sets its n_cor
                            // to "3".
                            switch (prev_name)
                            {
                                case "nom":
                                    foreach (Cible c2 in l_cible.a_cible)
                                    {
                                        if (c2.Nom == reader2.Value)
                                        {
                                            c_current = c2;
                                            // Only leaves the foreach; the break below leaves the
                                            // switch. If no name matches, c_current stays null.
                                            break;
                                        }
                                    }
                                    break;
                                case "process":
                                    if (c_current == null) break;
                                    c_current.process_current = reader2.Value;
                                    break;
                                case "ip":
                                    if (c_current == null) break;
                                    c_current.Nom_ip = reader2.Value;
                                    break;
                                case "Te":
                                    if (c_current == null) break;
                                    // Invariant culture makes "0.01" parse with a dot whatever the
                                    // user's locale.
                                    c_current.Periode_Echant = System.Convert.ToDouble(reader2.Value, CultureInfo.InvariantCulture);
                                    break;

                                case "Tev":             
                                if(c_current!=null && c_current.servo!=null)
                                    c_current.servo.Tev = reader2.Value;
                                break;
                           
                                case "cca":
                                    if (c_current == null) break;
                                    v_cible = c_current.LitVar(reader2.Value);
                                    break;
                                case "n_cor":
                                    if (v_cible == null) break;
                                    v_cible.n_cor = reader2.Value;                              
                                    break;
                                case "unite":
                                    if (v_cible == null) break;
                                    v_cible.Unite = reader2.Value;
                                    break;
                                case "Unite":
                                    if (c_current == null) break;
                                    c_current.UniteDcca = reader2.Value;
                                    break;
                            
                                default:
                                    Console.WriteLine("n_element=" + reader2.Value);
                                    break;
                            }
                            prev_name = "";
                        }

                    }
                }
                finally { reader2.Close(); }
            }
            

            UpdateCurrent();
            
        }
        /// <summary>
        /// Rebuilds the I/O rows and the parameter panel from the corrector of the main window.
        /// Each row holds the block name, then the pin name, the target variable, the block type
        /// and the unit, at SubItems 1 to 4. Conf_IO, button1_Click and UpdateUniteIO depend on
        /// these positions.
        /// </summary>
        private void LoadIOxcos()
        {
            
            listView1.Items.Clear();
            listParam1.Raz();
            if(c_current==null)
                c_current=new Cible();

            Correcteur Cor = Program._mainwindow.Cor;
            // A corrector without a target adopts c_current and has its I/O counts set up from it.
            if (Cor.cible == null)
            {                
               
                Cor.cible = c_current;
                Cor.InitNbIoCible();
            }
            string[] l_in = Cor.LBlockNom("IN_f");
            foreach (string s in l_in)
            {
                ListViewItem Item = new ListViewItem(s);
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
                ListViewItem.ListViewSubItem subItem_t = new ListViewItem.ListViewSubItem();
                ListViewItem.ListViewSubItem subItem_n = new ListViewItem.ListViewSubItem();
                subItem_t.Text = "IN_f";
                string u = "";
                if (Cor.cible != null)
                {
                    subItem.Text = Cor.cible.LitVariable(s, "IN_f");
                    u = Cor.cible.LitUnite(s);
                    subItem_n.Text = Cor.LitNomPinIO(s);
                }
                Item.SubItems.Add(subItem_n);
                Item.SubItems.Add(subItem);
                Item.SubItems.Add(subItem_t);
                Item.SubItems.Add(u);
                listView1.Items.Add(Item);
            }
            // Clock input blocks get type "EVIN" and an empty unit column.
            string[] l_clkin = Cor.LBlockNom("CLKINV_f");
            foreach (string s in l_clkin)
            {
                ListViewItem Item = new ListViewItem(s);
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
                ListViewItem.ListViewSubItem subItem_t = new ListViewItem.ListViewSubItem();
                ListViewItem.ListViewSubItem subItem_n = new ListViewItem.ListViewSubItem();
                subItem_t.Text = "EVIN";
                if (Cor.cible != null)
                {
                    subItem.Text = Cor.cible.LitVariable(s, "EVIN");                    
                    subItem_n.Text = Cor.LitNomPinIO(s);
                }
                Item.SubItems.Add(subItem_n);
                Item.SubItems.Add(subItem);
                Item.SubItems.Add(subItem_t);
                Item.SubItems.Add("");
                listView1.Items.Add(Item);
            }
            string[] l_out = Cor.LBlockNom("OUT_f");
            foreach (string s in l_out)
            {
                ListViewItem Item = new ListViewItem(s);
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
                ListViewItem.ListViewSubItem subItem_t = new ListViewItem.ListViewSubItem();
                ListViewItem.ListViewSubItem subItem_n = new ListViewItem.ListViewSubItem();
                subItem_t.Text = "OUT_f";
                string u = "";
                if (Cor.cible != null)
                {
                    subItem.Text = Cor.cible.LitVariable(s, "OUT_f");
                    u = Cor.cible.LitUnite(s);
                    subItem_n.Text = Cor.LitNomPinIO(s);
                }
                Item.SubItems.Add(subItem_n);
                Item.SubItems.Add(subItem);
                Item.SubItems.Add(subItem_t);
                Item.SubItems.Add(u);
                listView1.Items.Add(Item);
            }
            
            // The parameter panel is filled in a fixed order: Mode, Unité, power interface, Te,
            // Tev, then any extra constants the target needs.
            string[] l;
            ComboBox cb;
            if (c_current != null)
            {
                cb = new ComboBox();
                l = c_current.liste_process;
                foreach (string s in l)
                    cb.Items.Add(s);
                
              


                // The saved process is selected when there is one; otherwise the first process is
                // used. The Mode row is only added when the target lists at least one process.
                if (Cor.cible != null && l.Length > 0 && Cor.cible.process_current.Length > 0)
                    cb.SelectedItem = Cor.cible.process_current ;
                else
                    if (l.Length > 0) cb.SelectedIndex = 0;
                if(cb.Items.Count>0)
                    listParam1.AjouteParam("Mode", cb);

                //on reconstitue la liste d'unite en fonction du process courant
                
                if (c_current.process_current.Length > 0)
                {
                    cb = new ComboBox();
                    l = c_current.ListUniteProcess(c_current.process_current);
                    if (l != null)
                    {
                        foreach (string s in l)
                            cb.Items.Add(s);
                        if (cb.Items.Count > 0)
                        {
                            // FindStringExact returns -1 when UniteDcca is not among the units,
                            // which leaves the combo with no selection.
                            cb.SelectedIndex = cb.FindStringExact(c_current.UniteDcca);                            
                            listParam1.AjouteParam("Unité", cb);                            
                        }
                    }
                }
                
                l = c_current.IP;
                if (l != null)
                {
                    cb = new ComboBox();
                    
                    foreach (string s in l)
                        cb.Items.Add(s);
                    cb.SelectedItem = Cor.cible.Nom_ip;
                    listParam1.AjouteParam("Interface Puissance", cb);
                }
                //on ajoute Te
                NumericUpDown numeric = new NumericUpDown();
                numeric.DecimalPlaces = 3;
                numeric.Increment = 0.010M;
                numeric.Minimum = 0.005M;
                numeric.Maximum = 65.000M;
                numeric.Value = Convert.ToDecimal(c_current.Periode_Echant);
                listParam1.AjouteParam("Te(s)", numeric);
               
                if (c_current.servo != null)
                {
                    //on ajoute Tev
                    numeric = new NumericUpDown();
                    numeric.DecimalPlaces = 3;
                    numeric.Increment = 0.010M;
                    numeric.Minimum = 0.005M;
                    numeric.Maximum = 65.000M;
                    // Tev is stored as text and parsed with the invariant culture; values below
                    // the minimum are raised to it, so "0.001" shows as 0.005.
                    decimal valeur = decimal.Parse(c_current.servo.Tev, CultureInfo.InvariantCulture);
                    if (valeur < numeric.Minimum) valeur = numeric.Minimum;
                    numeric.Value = valeur;
                    listParam1.AjouteParam("Tev(s)", numeric);
                }

                 
                //il faut tester si la c cible a besoin de param supp
                if (c_current.list_param_cible.IsParamCible)
                {
                    foreach (Class_xcos_graph.cible.ParamCible pc in c_current.list_param_cible.param_cible)
                    {
                        listParam1.AjouteConstant(pc.Nom, pc.Valeur);
                    }
                }

            }
            
        }

        /// <summary>
        /// Replaces the panel content with the constants of the loaded CCA configuration and shows
        /// its info text, or an error text when there is no target.
        /// </summary>
        private void UploadParam()
        {
            listParam1.Raz();
            if (c_current != null)
            {
                //construction a partir de c_current.l_cca
                foreach (Class_xcos_graph.cible.ParamCCA pcca in c_current.l_cca.tab_param)
                {
                    listParam1.AjouteConstant(pcca.nom, pcca.valeur);
                }
                if (c_current.cca != null)
                    textInfo.Text = c_current.cca.Info;
                
            }
            else
            {
                 textInfo.Text="Probème de Cible!";                
            }
        }

        /// <summary>
        /// Fills the target combo in the same order as l_cible.a_cible. Setting SelectedIndex there
        /// raises comboBox1_SelectedIndexChanged, and a name not in the list gives index -1, which
        /// clears the selection. LoadIOxcos then runs again in every case.
        /// </summary>
        private void ConfCible_Load(object sender, EventArgs e)
        {
            //mettre a jour avec les cibles possibles
            if (l_cible.a_cible.Count > 0)
            {

                foreach (Cible s in l_cible.a_cible)
                {
                    comboBox1.Items.Add(s.Nom);
                }
                if (c_current != null && !string.IsNullOrEmpty(c_current.Nom))
                {
                    comboBox1.SelectedIndex = comboBox1.Items.IndexOf(c_current.Nom);
                }
            }
       
            listView1.Items.Clear();
            LoadIOxcos();
            
        }
        
        /// <summary>
        /// Selects c's name in the combo by its position in l_cible.a_cible. This relies on the
        /// combo holding the names in that order, as ConfCible_Load adds them. A selection change
        /// then runs the combo handler.
        /// </summary>
        public void SetCible(Cible c)
        {
            c_current = c;
            if (c_current != null)
            {
                //il faut mettre la combobox a jour ici
               
                int i = 0;
                foreach (Cible c2 in l_cible.a_cible)
                {
                    if (c2.Nom == c.Nom)
                    {
                        comboBox1.SelectedIndex = i;
                        break;
                    }
                    i++;
                }
            }
        }
        /// <summary>
        /// The file-load entry follows IsCibleCCA. The default-configuration entry, which runs
        /// button3_Click, is only enabled when an .xml file named after the target exists in the
        /// d_cca folder under the user's application data.
        /// </summary>
        private void EnableImportCCA()
        {
            if (c_current != null)
            {
                chargerConfToolStripMenuItem.Enabled = c_current.IsCibleCCA;

                //configuration par default
                String folder=System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                String fichier=folder+"\\telvoro\\d_cca\\"+c_current.Nom+".xml";
                
                if (System.IO.File.Exists(fichier))
                {
                    toolStripMenuItem1.Enabled=true;
                }
                else
                    toolStripMenuItem1.Enabled=false;

            }
            else
            {
                toolStripMenuItem1.Enabled = false;
                chargerConfToolStripMenuItem.Enabled = false;
            }
        }
        /// <summary>
        /// Lists each *.xconf file in the target's own subfolder as a catalogue entry, named
        /// without the extension; for example "PID.xconf" appears as "PID". The menu stays empty
        /// when there is no target or no such folder.
        /// </summary>
        private void RechercheCatalogue()
        {
            //construit la liste des CCA pour la cible courante
            catalogueToolStripMenuItem.DropDown.Items.Clear();
            if (c_current != null)
            {
                String path = Settings.Default.cible + "\\" + c_current.Nom;
                if (System.IO.Directory.Exists(path))
                {
                    System.IO.DirectoryInfo d = new System.IO.DirectoryInfo (path);
                    string s;
                    foreach (System.IO.FileInfo f in d.GetFiles("*.xconf"))
                    {
                        s=f.Name.Substring(0, f.Name.IndexOf(".xconf"));
                        this.catalogueToolStripMenuItem.DropDown.Items.Add(s);
                    }                  
                    
                }
            }
        }
        /// <summary>
        /// Rebuilds the path from the entry name, loads that CCA file, enables Save, and pushes its
        /// constants and units into the view. The power interface unit goes to S_Reg_SCor, and the
        /// CCA unit goes to the error, setpoint and measurement rows.
        /// </summary>
        private void LoadFileCatalogue(string n_f)
        {
            if (c_current != null)
            {
                String path = Settings.Default.cible + "\\" + c_current.Nom + "\\" + n_f+".xconf";
                if (System.IO.File.Exists(path))
                {
                    c_current.LoadCCA(path);
                    this.sauvegarderToolStripMenuItem.Enabled = true;
                    UploadParam();
                    UpdateUniteIO("S_Reg_SCor", c_current.cca.IP.Unite);
                    UpdateUniteIO("S_Ecart", c_current.UniteDcca);
                    UpdateUniteIO("I_Consigne_BF", c_current.UniteDcca);
                    UpdateUniteIO("I_Mesure_BF", c_current.UniteDcca);
                }
            }
        }
       
        /// <summary>
        /// Replaces c_current only when the selected name differs, so selecting the same target
        /// again keeps the object already edited.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //mise a jour suivant la cible selectionne
            if (comboBox1.SelectedIndex >= 0)
            {
                if (c_current == null || c_current.Nom != comboBox1.SelectedItem.ToString())
                {
                    c_current = l_cible.LitCible(comboBox1.SelectedItem.ToString());
                    
                }
                
                // UpdateCurrent loads the default CCA into c_current. LoadIOxcos then clears and
                // rebuilds the rows and the parameter panel, so what is shown afterwards comes
                // from LoadIOxcos.
                UpdateCurrent();              
                textInfo.Text = "";
                LoadIOxcos();               
                EnableImportCCA();
               
                // Only these two targets have the extra configuration dialogs opened by OnConf.
                if (comboBox1.SelectedItem.ToString() == "EP660" || comboBox1.SelectedItem.ToString() == "SyNum3")
                    bt_conf.Enabled = true;
                else
                    bt_conf.Enabled = false;
                
                // Called last so the catalogue lists files for the newly chosen target.
                RechercheCatalogue();
                
            }
        }

        /// <summary>
        /// Opens AjouteVariable for the double-clicked row. It offers the variables valid for the
        /// row's block type, with the current one preselected, and the units valid for the current
        /// variable. On OK only the row's variable and unit cells change; c_current is updated
        /// later by button1_Click.
        /// </summary>
        private void Conf_IO(object sender, EventArgs e)
        {
            if (comboBox1.SelectedItem == null) return;
            ListViewItem sendi = listView1.SelectedItems[0];

            string u=sendi.SubItems[3].Text;
            string[] t = c_current.TabVar(u);
            
            AjouteVariable d = new AjouteVariable();
            d.c_current = c_current;
            d.textCible.Text = comboBox1.SelectedItem.ToString();
            d.textXcos.Text = sendi.Text;
            int n = 0;
            foreach (string s in t)
            {
                d.comboBox1.Items.Add(s);
                if (s == sendi.SubItems[2].Text)
                    d.comboBox1.SelectedIndex = n;
                n++;
            }
            string[] l = c_current.TabUnite(sendi.SubItems[2].Text);
            if (l != null)
            {
                string s = sendi.SubItems[4].Text;
                n = 0;
                d.comboBox2.Items.Clear();
                foreach (string sl in l)
                {
                    d.comboBox2.Items.Add(sl);
                    if (s == sl)
                        d.comboBox2.SelectedIndex = n;
                    n++;
                }
            }
            if (DialogResult.OK == d.ShowDialog())
            {
                sendi.SubItems[2].Text = d.comboBox1.SelectedItem.ToString();
                if (d.comboBox2.SelectedItem != null)
                {
                    sendi.SubItems[4].Text = d.comboBox2.SelectedItem.ToString();
                }
            }
            
        }

        /// <summary>
        /// button1 has DialogResult OK, so the form closes after this runs. The target's variables
        /// are reset and rebuilt from every row: block name, mapped variable and unit. Then each
        /// panel parameter is applied, and the target is saved as the current one.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            c_current.InitVariable();
            foreach (ListViewItem item in listView1.Items)
            {
                string n = item.Text;
                string v = item.SubItems[2].Text;
                string u = item.SubItems[4].Text;
                c_current.SetVariable(v, n,u);
            }
            //mise a jour des parametres                       
            foreach (ParamValue pv in listParam1.tab_param)
            {
                c_current.SetParam(pv.tab_param);
            }
            //on sauvegarde la cible courante
            c_current.SauveCurrent();
        }

        /// <summary>
        /// Opens the settings dialog that belongs to the selected target, passing the target's
        /// parameter list to it. The dialog result is not used.
        /// </summary>
        private void OnConf(object sender, EventArgs e)
        {
            switch (comboBox1.SelectedItem.ToString())
            {
                case "EP660":
                    ConfEp660 f = new ConfEp660 (c_current.list_param_cible);
                    if (DialogResult.OK == f.ShowDialog())
                    {
                    }
                    break;
                case "SyNum3":
                    //on gere les parametres du SyNum3
                    ChargeSynum3 f2=new ChargeSynum3(c_current.list_param_cible);
                    f2.ShowDialog();
                    break;
                default:
                    break;
            }

        }

        private void Event_Changed_Mode(object sender, EventArgs e)
        {
            Console.WriteLine("change mode");
            ComboBox cb = (ComboBox)sender;
            string s = (string)cb.SelectedItem ;
            
            
        }
        /// <summary>
        /// Loads the target's default CCA. When one exists, its constants and units are shown as in
        /// LoadFileCatalogue, and Save is enabled in either case.
        /// </summary>
        private void UpdateCurrent()
        {
            if (c_current != null)
            {
                c_current.LoadCCA();
                sauvegarderToolStripMenuItem.Enabled = true;
                if (c_current.cca != null)
                {                  
                    UploadParam();
                    UpdateUniteIO("S_Reg_SCor", c_current.cca.IP.Unite);
                    UpdateUniteIO("S_Ecart", c_current.UniteDcca);
                    UpdateUniteIO("I_Consigne_BF", c_current.UniteDcca);
                    UpdateUniteIO("I_Mesure_BF", c_current.UniteDcca);
                }
            }
        }

        /// <summary>
        /// Handler of the default-configuration menu entry; it does the same steps as
        /// UpdateCurrent.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (c_current != null)
            {
                c_current.LoadCCA();
                sauvegarderToolStripMenuItem.Enabled = true;
                if (c_current.cca != null)
                {
                    UploadParam();
                    UpdateUniteIO("S_Reg_SCor", c_current.cca.IP.Unite);
                    UpdateUniteIO("S_Ecart", c_current.UniteDcca);
                    UpdateUniteIO("I_Consigne_BF", c_current.UniteDcca);
                    UpdateUniteIO("I_Mesure_BF", c_current.UniteDcca);
                }
            }
        }

        /// <summary>
        /// Sets the unit cell (SubItems[4]) of every row whose mapped variable (SubItems[2]) equals
        /// nom. For example, if UniteDcca is "rad", each row mapped to S_Ecart shows "rad".
        /// </summary>
        private void UpdateUniteIO(string nom,string u)
        {
            foreach (ListViewItem item in listView1.Items)
            {
                string n = item.SubItems[2].Text;
                if (n == nom)
                    item.SubItems[4].Text = u;
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Writes the CCA configuration of c_current to the chosen file; the dialog adds ".xml"
        /// when no extension is typed.
        /// </summary>
        private void sauvegarderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == saveConfCible.ShowDialog())
            {
                //il faut sauvegarder tout simplement
                if (c_current != null)
                {
                    c_current.SaveCCA(saveConfCible.FileName);
                }
             
            }
        }

        /// <summary>
        /// Loads a CCA file picked by the user, then refreshes the constants and the loop-signal
        /// units the same way as a catalogue load.
        /// </summary>
        private void chargerConfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == Chargerconf.ShowDialog())
            {
                c_current.LoadCCA(Chargerconf.FileName);
                UploadParam();
                UpdateUniteIO("S_Reg_SCor", c_current.cca.IP.Unite);
                UpdateUniteIO("S_Ecart", c_current.UniteDcca);
                UpdateUniteIO("I_Consigne_BF", c_current.UniteDcca);
                UpdateUniteIO("I_Mesure_BF", c_current.UniteDcca);
            }
        }

        /// <summary>
        /// Loads the clicked catalogue entry, then marks it as the only checked entry.
        /// </summary>
        private void catalogueToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            LoadFileCatalogue(e.ClickedItem.Text);
            CatalogueCheck(e.ClickedItem.Text);
        }

        /// <summary>
        /// Checks the item whose text equals s and unchecks the rest. The exact type test skips
        /// separators and any other item kinds.
        /// </summary>
        private void CatalogueCheck(string s)
        {
            foreach (object o in this.catalogueToolStripMenuItem.DropDown.Items)
            {
                if (o.GetType().Equals(typeof(ToolStripMenuItem)))
                {
                    ToolStripMenuItem item=(ToolStripMenuItem)o;
                    if (item.Text == s)
                        item.Checked = true;
                    else
                        item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Runs before OnUpdateParam for the same event and stores the value through SetParam,
        /// while OnUpdateParam uses SetParamCible.
        /// </summary>
        private void listParam1_OnParam(object sender, EventParam ep)
        {
            //mise a jour de c_current
            if (c_current != null)
                c_current.SetParam(ep.Param, ep.Valeur);
        }

    }
}
