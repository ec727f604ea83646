/*
 * Holds the configuration of one target board and turns it into generated output: its name,
 * sampling period, command limits, I/O variables, process list and compiler, plus one of three
 * regulation back-ends (servo, regulator or CCA). The back-end properties and the CCA loaders set
 * m_cca. That mode then decides which back-end supplies the unit, the gains and the XML block in
 * GenereDCCA, GenereConf_DCCA, InitGainVC and the tree views. Variables are found either by their
 * cca name or by their assigned n_cor plus direction, and an empty n_cor means unassigned. The
 * current target choice is saved to and reloaded from an XML file in the user's application-data
 * folder, and CCA descriptions come from separate XML files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Collections;
using System.Windows.Forms;
using Class_xcos_graph.cible;
using Class_xcos_graph.consigne;
using System.IO;
using System.Xml;

namespace Class_xcos_graph
{

    /// <summary>
    /// Description résumée de Cible.
    /// </summary>
	public class Cible
	{

		/// <summary>
		/// Selects the active back-end. The servo and irpi setters and the CCA loaders each
		/// overwrite it, so the last one assigned wins.
		/// </summary>
		private mode_dcca m_cca;
		private string n_cible;
		private string n_dcca;
		private string n_process;
		private string n_type_bin;
		
		private ServoMeca s_meca;
		private Irpi s_irpi;
		private CibleCCA s_cca;
		/// <summary>
		/// Serialized through v_cible instead, so the variables appear only once in the XML.
		/// </summary>
		[XmlIgnore]
		public ArrayList l_variable;
		private ArrayList l_process;

		private Compilateur comp;

		private int max_cmd, min_cmd;
		private int max_mes;

		/// <summary>
		/// Written as DECAL_IO into the generated header.
		/// </summary>
		private int decal;

		private double te;

		private InterConsigne cons;

		private ListParamCible l_pc;

		private bool _e_cca;

		/// <summary>
		/// Filled only by InitListParam and read back through tab_param.
		/// </summary>
		ArrayList a_param;

		/// <summary>
		/// Defaults give a symmetric command range of -100 to 100, a 10 ms sampling period, the abs
		/// binary type and no active back-end (mode AUCUN).
		/// </summary>
		public Cible()
		{
			s_cca = null;
			s_meca = null;
			s_irpi = null;

			m_cca = mode_dcca.AUCUN;

			n_cible = "";
			n_dcca = "";
			n_process = "";

			n_type_bin = "abs";

			max_cmd = 100;
			min_cmd = -max_cmd;
			max_mes = 100;

			te = 0.010;

			decal = 1;

			l_variable = new ArrayList();
			l_process = new ArrayList();
			comp = new Compilateur();

			l_pc = new ListParamCible();

			_e_cca = false;

			a_param = new ArrayList();

		}

		/// <summary>
		/// Looks for the target's name plus .xml in the application-data CCA folder, with SyNum3
		/// mapped to SYNUM.xml, and does nothing when the file is absent. The unit mode is captured
		/// from process_current and UniteDcca before deserializing, so it reflects the mode in
		/// force before this load.
		/// </summary>
		public void LoadCCA()
		{
			String nom = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

			if (n_cible == "SyNum3")
			{
				nom += "\\telvoro\\d_cca\\SYNUM.xml";
			}
			else
			{
				nom += "\\telvoro\\d_cca\\" + n_cible + ".xml";
			}

			if (File.Exists(nom))
			{
				ModeUnite m_u = new ModeUnite();

				m_u.Type = process_current;
				m_u.Unite = UniteDcca;

				XmlTextReader reader = new XmlTextReader(nom);
				// Stops the reader from resolving external DTDs or entities referenced by the
				// file.
				reader.XmlResolver = null;
				XmlSerializer sm = new XmlSerializer(typeof(CibleCCA));

				try { s_cca = (CibleCCA)sm.Deserialize(reader); }
				finally { reader.Close(); }

				// For SyNum3 the file only supplies the current gain, which is passed to every
				// variable through UpdateGainVC. The mode and the servo are left as they were.
				if (n_cible == "SyNum3")
				{
					UpdateGainVC("G_IP_COURANT", (float)s_cca.G_Ip_C);

				}
				else
				{
					// Other targets apply the captured mode and unit, switch to CCA mode and let
					// an existing servo take the new description.
					s_cca.SetModUnite(m_u);

					m_cca = mode_dcca.CCA;

					// liste des unités

					if (s_meca != null)
					{
						s_meca.UpdateCCA(s_cca);
					}
				}
			}
		}

		/// <summary>
		/// Loads a CCA description from an explicit path. Unlike the parameterless overload, it
		/// takes the process name from the file, always switches to CCA mode and copies the CCA
		/// unit into the servo's regulation unit.
		/// </summary>
		public void LoadCCA(String nom_f)
		{
			XmlTextReader reader = new XmlTextReader(nom_f);
			reader.XmlResolver = null;
			XmlSerializer sm = new XmlSerializer(typeof(CibleCCA));

			try { s_cca = (CibleCCA)sm.Deserialize(reader); }
			finally { reader.Close(); }

			m_cca = mode_dcca.CCA;

			process_current = s_cca.NomProcess;

			// liste des unités

			if (s_meca != null)
			{
				s_meca.UpdateCCA(s_cca);
			}

			if (servo != null)
			{
				servo.UniteRegul = s_cca.Unite;

			}
		}

		/// <summary>
		/// SaveCCA
		/// </summary>
		public void SaveCCA(String nom)
		{
			// Nothing is written unless a CCA description is the active back-end.
			if (m_cca == mode_dcca.CCA)
			{
				XmlTextWriter writer = new XmlTextWriter(nom, System.Text.Encoding.UTF8);
				XmlSerializer sm = new XmlSerializer(typeof(CibleCCA));
				sm.Serialize(writer, s_cca);
				writer.Close();
			}
		}

		/// <summary>
		/// Reads back only the nom, process and ip elements written by SauveCurrent; other text
		/// values are echoed to the console. Nom_ip only takes effect when a servo is present, and
		/// nothing happens if the file is missing.
		/// </summary>
		public void LoadCurrent(ListCible l_c)
		{
			String nom = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			nom += "\\telvoro\\d_scil\\current_cible.xml";

			if (File.Exists(nom))
			{
				XmlTextReader reader = new XmlTextReader(nom);
				reader.XmlResolver = null;
				String n_element = "";

				while (reader.Read())
				{
					XmlNodeType node = reader.NodeType;

					if (node == XmlNodeType.Element)
					{
						// Remembers the element whose text value comes next.
						n_element = reader.Name;
					}
					else
					{
						if (n_element != "")
						{
							if (node == XmlNodeType.Text)
							{
								// Affiche la valeur
								switch (n_element)
								{
									case "nom":
										Nom = reader.Value;
										
										break;
									case "process":
										process_current = reader.Value;
										break;
									case "ip":
										Nom_ip = reader.Value;
										break;
									default:
										Console.WriteLine("n_element=" + reader.Value);
										break;
								} // switch

								// Reset so that only the first text node following an element
								// start is taken as its value.
								n_element = "";
							}
						}
					}
				}

				reader.Close();
			}
		}

		[XmlIgnore]
		public InterConsigne cons_dcca
		{
			get
			{
				return cons;
			}
			set
			{
				cons = value;
			}

		}

		/// <summary>
		/// Rewrites the file from scratch. The root CCA holds Mode, then the process code, then the
		/// power interface name in servo mode only, then the set-point export when set-points are
		/// attached.
		/// </summary>
		public void GenereConf_DCCA(string n_f, int mode)
		{
			if (File.Exists (n_f))
				File.Delete (n_f);

			XmlTextWriter writer = new XmlTextWriter(n_f, System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			writer.WriteStartElement("CCA");

			writer.WriteStartElement("Mode");
			writer.WriteValue(mode);
			writer.WriteEndElement();

			writer.WriteStartElement("CodeProcess");
			writer.WriteString(this.CodeProcess);
			writer.WriteEndElement();

			if (m_cca == mode_dcca.SERVO)
			{
				writer.WriteStartElement("IP");
				writer.WriteString(s_meca.Nom_ip);
				writer.WriteEndElement();
			}

			if (cons != null)
			{
               cons.ExportDcca(writer);
			}

			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Close();
		}

		/// <summary>
		/// Saves the current target choice only when it has a name. Te uses the invariant culture,
		/// so 0.01 is written as 0.01 on any locale. Only variables with an assigned n_cor are
		/// listed, each with its cca name, assignment and unit.
		/// </summary>
		public void SauveCurrent()
		{
			if (Nom != "")
			{
				String nom = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

				nom += "\\telvoro\\d_scil\\current_cible.xml";

				XmlTextWriter writer = new XmlTextWriter(nom, System.Text.Encoding.UTF8);
				writer.Formatting = Formatting.Indented;

				writer.WriteStartDocument();

				writer.WriteStartElement("cible_current");

				writer.WriteStartElement("nom");
				writer.WriteString(this.Nom);
				writer.WriteEndElement();

				writer.WriteStartElement("Unite");
				writer.WriteString(UniteDcca);
				writer.WriteEndElement();

				writer.WriteStartElement("process");
				writer.WriteString(process_current);
				writer.WriteEndElement();

				writer.WriteStartElement("ip");
				writer.WriteString(Nom_ip);
				writer.WriteEndElement();

				writer.WriteStartElement("Te");
				writer.WriteString(Convert.ToString(te, System.Globalization.CultureInfo.InvariantCulture));
				writer.WriteEndElement();

				// Tev only exists on a servo back-end.
				if (servo != null)
				{
					writer.WriteStartElement("Tev");
					writer.WriteValue(this.servo.Tev);
					writer.WriteEndElement();
				}

				// Variables !

				writer.WriteStartElement("l_vc");
				foreach (VariableCible v in l_variable)
				{
					if (v.n_cor != "")
					{
						writer.WriteStartElement("VariableCible");

						writer.WriteStartElement("cca");

						writer.WriteString(v.cca);

						writer.WriteEndElement();

						writer.WriteStartElement("n_cor");

						writer.WriteString(v.n_cor);

						writer.WriteEndElement();

						writer.WriteStartElement("unite");

						writer.WriteString(v.Unite);

						writer.WriteEndElement();

						writer.WriteEndElement();
					}

				}


				writer.WriteEndElement();

				writer.WriteEndElement();

				writer.WriteEndDocument();

				writer.Close();

			}
		}



		public Cible(string n)
		{
			n_cible = n;

			l_variable = new ArrayList();
		}

		/// <summary>
		/// Emits C preprocessor defines: one block per variable, then the command limits, DECAL_IO,
		/// and TE as the period scaled by 65536 and rounded. With te = 0.010, 655.36 becomes 655.
		/// </summary>
		public void GenereDefineH(StreamWriter sw)
		{
			int v_n;

			sw.WriteLine("// define IO vers D_CCA");
			// Génération des define des mesures analogiques

			foreach (VariableCible v in l_variable)
			{
				v.GenereDefineCible(sw);

			}
			sw.WriteLine();

			sw.WriteLine("#define MAX_CMD  " + max_cmd.ToString());
			sw.WriteLine();
			
			sw.WriteLine("#define MIN_CMD  " + min_cmd.ToString());
			sw.WriteLine();

			sw.WriteLine("#define DECAL_IO   " + decal.ToString());
			sw.WriteLine();

			v_n =Convert.ToInt32(65536*te);

			sw.WriteLine("#define TE  " + v_n);
			sw.WriteLine();

		}

		/// <summary>
		/// Applied to every variable without filtering; LoadCCA uses it for the SyNum3 current
		/// gain.
		/// </summary>
		public void UpdateGainVC(String nom, float v)
		{
			foreach (VariableCible vc in l_variable)
			{
				vc.SetGainUnite(nom, v);

			}

		}

		/// <summary>
		/// Writes the CCA comment block first when a CCA description exists. The mode line that
		/// follows includes the CCA unit only in that case.
		/// </summary>
		public void AjouteInfoCode(StreamWriter sw)
		{
			// cas d'un Process CCA

			if (s_cca != null)
			{
				s_cca.AjouteInfoCode(sw);
			}

			if (s_cca != null)
			{
				sw.WriteLine("// Mode: " + process_current + " en " + s_cca.Unite);
			}
			else
			{
				sw.WriteLine("// Mode: " + process_current);
			}
		}

		/// <summary>
		/// Writes the target section in a fixed order: Bin, Cible, Process, then the back-end block
		/// chosen by m_cca (none for AUCUN), Unite, TE, every variable, the target parameters and
		/// finally the set-points.
		/// </summary>
		public void GenereDCCA(XmlTextWriter d_w)
		{

			d_w.WriteStartElement("Bin");
			d_w.WriteString(n_type_bin);
			d_w.WriteEndElement();

			// le nom de la cible pour le D_CCA

			d_w.WriteStartElement("Cible");
			d_w.WriteString(n_dcca);
			d_w.WriteEndElement();

			d_w.WriteStartElement("Process");
			d_w.WriteString(n_process);
			d_w.WriteEndElement();

			switch (m_cca)
			{
				case mode_dcca.SERVO:
					servo.GenereDCCA(d_w);
					break;
				case mode_dcca.REGUL:
					irpi.GenereDCCA(d_w);
					break;
				case mode_dcca.CCA:
					s_cca.GenereDCCA(d_w);
					break;
			}

			d_w.WriteStartElement("Unite");
			d_w.WriteString(UniteDcca);
			d_w.WriteEndElement();

			// le Te

			d_w.WriteStartElement("TE");

			d_w.WriteValue(te);
			d_w.WriteEndElement();

			// on génère toutes les variables asscociées

				d_w.WriteStartElement("ListeVariable");

				foreach (VariableCible v in l_variable)
				{
					v.GenereDCCA(d_w);
				}

				d_w.WriteEndElement();

			list_param_cible.ExportDcca(d_w);

			float g_dac;

			// The set-point gain defaults to 1. Only in servo mode does it become the servo's gain
			// for its regulation unit on the compiler's board, and it must be set before the
			// export.
			if (cons != null)
			{
				g_dac = 1.0f;

				if (m_cca == mode_dcca.SERVO)
				{
					g_dac = servo.LitGainUnite(servo.UniteRegul, comp.Carte);
				}

				cons.SetGain(g_dac);
                cons.ExportDcca(d_w);

			}
		}

		/// <summary>
		/// Returns the unit list of the first process named s_p, or null when no process matches.
		/// </summary>
		public string[] ListUniteProcess(string s_p)
		{
			string[] t_unite=null;

			foreach (Class_xcos_graph.cible.Process p in l_process)
			{
				if (p.Nom == s_p)
				{
					t_unite = p.UniteDcca;

					break;
				}
			}

			return (t_unite);
		}

		/// <summary>
		/// Builds the editing tree. Servo mode shows the servo subtree in place of the process
		/// list, and all variables are shown, assigned or not.
		/// </summary>
		public TreeNode TreeCibleEdit
		{
			get
			{
				TreeNode t_node = new TreeNode(n_cible);

				t_node.ForeColor = System.Drawing.Color.Red;

				t_node.Nodes.Add("D_CCA: " + n_dcca);

				TreeNode t_te = new TreeNode("Te =" + te.ToString() + " s");

				t_node.Nodes.Add(t_te);

				t_node.Nodes.Add("Max cmd=" + max_cmd.ToString());

				t_node.Nodes.Add("Max mes=" + max_mes.ToString());

				if (m_cca == mode_dcca.SERVO)
				{
					t_node.Nodes.Add(servo.TreeServo);
				}
				else
				{
					TreeNode l_t_process = new TreeNode("Process");

					l_t_process.ForeColor = System.Drawing.Color.Blue;

					foreach (Class_xcos_graph.cible.Process p in l_process)
					{
						l_t_process.Nodes.Add(p.Nom);
					}

					t_node.Nodes.Add(l_t_process);
				}

				TreeNode l_t_vars = new TreeNode("Variables");

				l_t_vars.ForeColor = System.Drawing.Color.Blue;

				foreach (VariableCible v in l_variable)
				{
					l_t_vars.Nodes.Add(v.TreeVariable);
				}

				t_node.Nodes.Add(l_t_vars);

				if (l_pc.IsParamCible)
				{
					t_node.Nodes.Add(l_pc.TreeParamCible);
				}

				t_node.Nodes.Add(comp.TreeComp);

				return(t_node);
			}
		}

		/// <summary>
		/// Builds the summary tree, which shows only assigned variables, each with its assignment
		/// and direction.
		/// </summary>
		public TreeNode TreeCible
		{
			get
			{
				TreeNode t_node = new TreeNode(n_cible);

				if (cons != null)
				{
					t_node.Nodes.Add(cons.Tree);
				}
				
				TreeNode t_te = new TreeNode("Te =" + te.ToString() + " s");

				t_node.Nodes.Add(t_te);

				t_node.Nodes.Add("Mode: " +this.process_current);


				if (servo != null)
				{
					TreeNode t_tev = new TreeNode("Tev =" + servo.Tev + " s");

					t_node.Nodes.Add(t_tev);
				}

				t_node.Nodes.Add("Unité: " + this.UniteDcca);

				foreach (VariableCible v in l_variable)
				{
					if (v.n_cor != "")
					{
						TreeNode t_v = new TreeNode(v.cca);

						t_v.Nodes.Add(v.n_cor);

						t_v.Nodes.Add(v.Direction);

						t_node.Nodes.Add(t_v);
					}
				}

				if (l_pc.IsParamCible)
				{
					t_node.Nodes.Add(l_pc.TreeParamCible);
				}

				return (t_node);
			}
		}

		/// <summary>
		/// Assigns the first variable with the given cca name; an unknown name changes nothing.
		/// </summary>
		public void SetVariable(String n_cca, String n_cor, String unite)
		{
			foreach (VariableCible v in l_variable)
			{
				if (v.cca == n_cca)
				{
					v.n_cor = n_cor;
					v.Unite = unite;
					break;
				}
			}
		}

		public VariableCible LitVar(string n_cca)
		{
			VariableCible v_c = null;

			foreach (VariableCible v in l_variable)
			{
				if (v.cca == n_cca)
				{
					v_c = v;
					break;
				}
			}

			return (v_c);
		}

		/// <summary>
		/// Clears every assignment, leaving all variables unassigned.
		/// </summary>
		public void InitVariable()
		{
			foreach (VariableCible v in l_variable)
			{
				if (v.n_cor != "")
				{
					v.n_cor = "";
				}
			}
		}

		/// <summary>
		/// Applies one edited parameter by its displayed label, and ignores unknown labels. Te is
		/// parsed with the current culture, and Tev goes through the servo back-end.
		/// </summary>
		public void SetParamCible(string n_p, string p)
		{
			switch (n_p)
			{

				case "Mode":
					process_current = p;
					break;
				case "Unité":
					UniteDcca = p;
					break;
				case "Interface Puissance":
					Nom_ip = p;
					break;
				case "Te(s)":
					Periode_Echant = Convert.ToDouble(p);
					break;
				case "Tev(s)":
					servo.Tev = p;
					break;
			}

		}

		/// <summary>
		/// Same handling as SetParamCible, but from a label and value pair; arrays of any other
		/// length are ignored.
		/// </summary>
		public void SetParam(string[] t_p)
		{
			if (t_p.Length == 2)
			{
				switch (t_p[0])
				{
					case "Mode":
						process_current = t_p[1];
						break;
					case "Unité":
						UniteDcca = t_p[1];
						break;
					case "Interface Puissance":
						Nom_ip = t_p[1];
						break;
					case "Te(s)":
						Periode_Echant = Convert.ToDouble(t_p[1]);
						break;
					case "Tev(s)":
						servo.Tev = t_p[1];
						break;
				}
			}
		}

		/// <summary>
		/// Only the Mode and Unité labels are handled here.
		/// </summary>
		public void SetParam(string n_p, string v)
		{
			switch (n_p)
			{
				case "Mode":
					process_current = v;
					break;
				case "Unité":
					UniteDcca = v;
					break;
			}
		}

		/// <summary>
		/// Keeps at most nb assigned variables of direction n, in list order, and clears the
		/// assignment of the rest; an nb of 0 clears them all. For example, with nb = 2 and three
		/// assigned inputs, the counter reaches 1, 2 and then 3, so only the third is cleared.
		/// Unassigned variables do not advance the counter.
		/// </summary>
		public void SetVariable(string n, int nb)
		{
			int cpt=0;

			foreach (VariableCible v in l_variable)
			{

				if (v.Direction == n)
				{
					Console.Write(v.n_cor + " " + v.Direction);
					if (v.n_cor != "")
						cpt = cpt + 1;

					if (cpt>nb ||nb==0)
					{
						if (v.n_cor != "")
						{
							v.n_cor = "";

							Console.WriteLine(" Raz...");
						}
						else
						{
							Console.WriteLine();
						}
					}
					else
					{
						Console.WriteLine();
					}
				}
			}
		}

		/// <summary>
		/// Returns the cca name of the first variable with this assignment and direction, or an
		/// empty string when none matches.
		/// </summary>
		public string LitVariable(string n_cor, string d)
		{
			string n_cca = "";

			foreach (VariableCible v in l_variable)
			{
				if (v.n_cor == n_cor && v.Direction==d)
				{
					n_cca = v.cca;
					break;
				}
			}

			return (n_cca);
		}

		/// <summary>
		/// Returns that variable's Num as text, or an empty string when none matches.
		/// </summary>
		public string LitNumIO(string n_cor, string d)
		{
			string n; 

			n = "";

		    foreach (VariableCible v in l_variable)
			{
				if (v.n_cor == n_cor && v.Direction==d)
				{
					n = v.Num.ToString();
					break;
				}
			}

			return (n);
		}

		/// <summary>
		/// Matches on the assignment alone, whatever the direction.
		/// </summary>
		public string LitUnite(string n_cor)
		{
			string n_u;

			n_u = "";

			foreach (VariableCible v in l_variable)
			{
				if (v.n_cor == n_cor)
				{
					n_u = v.Unite;
					break;
				}
			}

			return (n_u);
		}

		/// <summary>
		/// Lists the cca names of the given direction in list order, or returns an empty array when
		/// none match.
		/// </summary>
		public string[] TabVar(string type)
		{
			ArrayList a_v = new ArrayList();

			foreach (VariableCible v in l_variable)
			{
				if (v.Direction == type)
				{
					a_v.Add(v.cca);
				}
			}

			// Conversion en tableau

			string[] t = new string[a_v.Count];

			a_v.CopyTo(t);

			return t;
		}

		/// <summary>
		/// Returns the first matching variable's t_unite, or null when none matches.
		/// </summary>
		public string[] TabUnite(string n_cca)
		{
			string[] t = null;

			foreach (VariableCible v in l_variable)
			{
				if (v.cca == n_cca)
				{
					t = v.t_unite;
					break;
				}
			}

			return (t);

		}

		public void AjouteVar(ListView lv)
		{
			foreach (VariableCible v in l_variable)
			{
				lv.Items.Add(v.l_view_i);
			}
		}

		/// <summary>
		/// Finds the compiler for the current compiler's board and initialises the current compiler
		/// from it.
		/// </summary>
		public void ConfCompilateur (ListCompilateur l_comp)
		{
         Compilateur c=l_comp.Recherche(comp.Carte, ListCompilateur.TypeRecheche.Carte);

		 comp.InitCibleCompilateur(c);

		}

		[XmlElement ("Nom")]
		public string Nom
		{
			get
			{
				return n_cible;
			}
			set
			{
				n_cible = value;
			}
		}

		[XmlElement("Bin")]
		public string T_Bin
		{
			get
			{
				return n_type_bin;
			}
			set
			{
				n_type_bin = value;
			}
		}

		/// <summary>
		/// Serialized as the text True or False. Any value other than exactly True sets false.
		/// </summary>
		[XmlElement("CCA")]
		public string CCA
		{
			get
			{
				if (_e_cca)
					return ("True");
				else
					return ("False");
			}
			set
			{
				if (value.Equals("True"))
				{
					_e_cca = true;
				}
				else
				{
					_e_cca = false;
				}
			}

		}

		[XmlElement("D_CCA")]
		public string D_CCA
		{
			get
			{
				return n_dcca;
			}
			set
			{
				n_dcca = value;
			}
		}

		[XmlElement("MaxCmd")]
		public int MaxCmd
		{
			get
			{
				return max_cmd;
			}
			set
			{
				max_cmd = value;
			}
		}

		[XmlElement("MinCmd")]
		public int MinCmd
		{
			get
			{
				return min_cmd;
			}
			set
			{
				min_cmd = value;
			}
		}

		[XmlElement("MaxMesure")]
		public int MaxMes
		{
			get
			{
				return max_mes;
			}
			set
			{
				max_mes = value;
			}
		}

		[XmlElement("Periode_Echantillonnage")]
		public double Periode_Echant
		{
			get
			{
				return te;
			}
			set
			{
				te = value;
			}
		}

		[XmlElement("Compilateur")]
		public Compilateur CompC
		{
			get
			{
				return comp;
			}
			set
			{
				comp = value;
			}
		}

		/// <summary>
		/// Assigning a servo, even a null one, also switches the mode to SERVO.
		/// </summary>
		[XmlElement("ServoMeca")]
		public ServoMeca servo
		{
			get
			{
				return s_meca;
			}
			set
			{
				m_cca = mode_dcca.SERVO;
				s_meca = value;
			}
		}

		/// <summary>
		/// Assigning a regulator also switches the mode to REGUL.
		/// </summary>
		[XmlElement("Irpi")]
		public Irpi irpi
		{
			get
			{
				return s_irpi;
			}
			set
			{
				m_cca = mode_dcca.REGUL;
				s_irpi = value;
			}
		}

		/// <summary>
		/// Read-only, so XmlSerializer skips it. Only the CCA loaders fill it.
		/// </summary>
		public CibleCCA cca
		{
			get
			{
				return s_cca;
			}
		}

		[XmlElement ("ListParamCible")]
		public ListParamCible list_param_cible
		{
			get
			{
				return l_pc;
			}

			set
			{
				l_pc = value;
			}
		}

		/// <summary>
		/// Array copies let XmlSerializer read and write the process list. Setting null leaves the
		/// list untouched; any other value replaces its contents.
		/// </summary>
		[XmlElement("Process")]
		public Class_xcos_graph.cible.Process[] LProcess
		{
			get
			{
				Class_xcos_graph.cible.Process[] t_p = new Class_xcos_graph.cible.Process[l_process.Count];
				l_process.CopyTo(t_p);

				return (t_p);
			}

			set
			{
				if (value != null)
				{
					Class_xcos_graph.cible.Process[] t_p = value;
					l_process.Clear();

					foreach (Class_xcos_graph.cible.Process p in t_p)
					{
						l_process.Add(p);
					}
				}

			}
		}

		/// <summary>
		/// Serialized form of l_variable, with the same copy-in and copy-out rules as LProcess.
		/// </summary>
		[XmlElement("VarCible")]
		public VariableCible[] v_cible
		{
			get
			{
				VariableCible[] val_v = new VariableCible[l_variable.Count];
				l_variable.CopyTo(val_v);
				return val_v;
			}

			set
			{
				if (value != null)
				{
					VariableCible[] val_v = value;
					l_variable.Clear();

					foreach (VariableCible vc in val_v)
					{
						l_variable.Add(vc);
					}
				}

			}
		}

		[XmlElement("DecalIO")]
		public int DecalIO
		{
			get { return decal; }
			set { decal = value; }
		}

		/// <summary>
		/// Display strings from each process's ToString, in list order.
		/// </summary>
		[XmlIgnore]
		public string[] liste_process
		{
			get
			{
				ArrayList lp = new ArrayList();

				foreach (Class_xcos_graph.cible.Process p in l_process)
				{
					lp.Add(p.ToString());
				}

				string[] ls_p = new string[l_process.Count];

				lp.CopyTo(ls_p);

				return (ls_p);
			}
		}

		/// <summary>
		/// The power interface choices come from the servo, and this is null without one.
		/// </summary>
		[XmlIgnore]
		public string[] IP
		{

			get
			{
				if (servo != null)
				{
					return (servo.IP);
				}

				return (null);
			}

		}


		[XmlIgnore]
		public string process_current
		{
			get
			{
				return n_process;
			}
			set
			{
				n_process = value;
			}
		}

		[XmlIgnore]
		public bool IsCibleCCA
		{
			get
			{
				return (_e_cca);
			}
		}

		/// <summary>
		/// In regulator mode the code is that of the process named n_process. The three D_CCA names
		/// below then replace it with a fixed letter, whatever the mode, and in every other case it
		/// stays empty.
		/// </summary>
		public string CodeProcess
		{
			get
			{
				string cod="";

				if (m_cca == mode_dcca.REGUL)
				{
					if (n_process.Length > 0)
					{
						foreach (Class_xcos_graph.cible.Process p in l_process)
						{
							if (n_process == p.Nom)
							{
								cod = p.Code;
								break;
							}

						}
					}
				}

				switch (n_dcca)
				{
					case "D_SYN":
						cod = "S";
						break;
					case "D_AXNUM":
						cod = "X";
						break;
					case "D_EP660":
						cod = "O";
						break;
				}

				return cod;
			}
		}

		/// <summary>
		/// Appends the editable parameters only when a process is selected. a_param is never
		/// cleared, so each call adds another set. The power interface entry uses n_ip and appears
		/// only when IP choices exist. Te is offered from 0.01 to 65 s in 0.005 steps, and Tev in
		/// servo mode is parsed with the invariant culture.
		/// </summary>
		public void InitListParam(String n_ip)
		{
			if (!string.IsNullOrEmpty(n_process))
			{
				// Process

				a_param.Add(new ParamCCA("Mode", n_process, liste_process));

				// ListUnite

				a_param.Add(new ParamCCA("Unite", this.UniteDcca, ListUniteProcess(n_process)));

                // Ip

				if (IP != null)
				{
					a_param.Add(new ParamCCA("Interface de puissance", n_ip, IP));
				}

				// Te

				a_param.Add(new ParamCCA("Te(s)", (decimal)Periode_Echant, (decimal)0.01, (decimal)65.00, (decimal)0.005));
				if (m_cca == mode_dcca.SERVO)
				{
					// Tev

					a_param.Add(new ParamCCA("Tev(s)", decimal.Parse(servo.Tev, System.Globalization.CultureInfo.InvariantCulture), (decimal)0.01, (decimal)60.00, (decimal)0.005));
				}
			}
		}

		[XmlIgnore]
		public ParamCCA[] tab_param
		{
			get
			{
				ParamCCA[] t = new ParamCCA[a_param.Count];

				a_param.CopyTo(t);

				return (t);
			}
		}

		/// <summary>
		/// The unit follows the back-end: the servo's regulation unit, % for the regulator, and in
		/// CCA mode the servo unit when a servo exists or % otherwise. With no active back-end it
		/// is inc, and setting it has effect only in servo mode.
		/// </summary>
		[XmlIgnore]
		public string UniteDcca
		{
				get
				{
					switch (m_cca)
					{
						case mode_dcca.SERVO:
							return(servo.UniteRegul);
				
						case mode_dcca.REGUL:
							return("%");
							
						case mode_dcca.CCA:

							if (servo != null)
							{
							    return (servo.UniteRegul);
							}
							return "%";
						
						default:
							return ("inc");

					}
				}
				set
				{
					 switch (m_cca)
					 {
						 case mode_dcca.SERVO:
							 servo.UniteRegul = value;
							 break;
					
					 }
				}
		}

		/// <summary>
		/// Empty when there is no servo, and assignments are ignored in that case.
		/// </summary>
		[XmlIgnore]
		public string Nom_ip
		{
			get
			{
				if (servo != null)
				{
					return (servo.Nom_ip);
				}

				return ("");
			}
			set
			{
				if (servo != null)
				{ 
					servo.Nom_ip = value;
				}
			}
		}

		/// <summary>
		/// Sets the gains of assigned variables. Inputs (IN_f) take the back-end's measurement gain
		/// for their unit when a servo or regulator exists, and outputs (OUT_f) take the CCA
		/// measurement gain when a CCA description is loaded.
		/// </summary>
		public void InitGainVC()
		{
         // Positionner le gain des VC Entrée AD comme la mesure

		 if (servo != null || irpi != null)
		 {

			 foreach (VariableCible v in l_variable)
			 {
				 if (v.n_cor != "")
				 {
					 if (v.Direction == "IN_f")
					 {
						 switch (m_cca)
						 {
							 case mode_dcca.SERVO:
								 v.Gain = servo.LitGainUnite(v.Unite, comp.Carte);
								 break;
							 case mode_dcca.REGUL:
								 v.Gain = irpi.LitGainUnite(v);
								 break;
							 case mode_dcca.CCA:
								 v.Gain = s_cca.LitGainMesure(v.Unite);
								 break;

							 default:
								 v.Gain = 1.0f;
								 break;

						 }
					 }
				 }
			 }
		 }

		 if (s_cca!=null)
		 {
			 foreach (VariableCible v in l_variable)
			 {
				 if (v.n_cor != "")
				 {
					 if (v.Direction == "OUT_f")
					 {
						 v.Gain = s_cca.LitGainMesure(v.Unite);
					 }
				 }
			 }
		 }

		}

		/// <summary>
		/// Builds a new list on each read, holding Mode, Unite, the CCA parameters in CCA mode, and
		/// then Te.
		/// </summary>
		public ListParamCCA l_cca
		{
			get
			{
				ListParamCCA l_p = new ListParamCCA();

				l_p.Ajoute("Mode", process_current);
				l_p.Ajoute("Unite", UniteDcca);

				switch (m_cca)
				{
					case mode_dcca.CCA:
						s_cca.AjouteParamCCA(l_p);
						break;
				}

				l_p.Ajoute("Te(s)", Periode_Echant.ToString());

				return (l_p);
			}
		}
	}
}
