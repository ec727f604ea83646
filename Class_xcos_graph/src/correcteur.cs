/*
 * Extends the block list with a target and a name, and drives C generation from them. The target
 * must be assigned before InitGainIO, InitDecalIO, GenereCodeC, GenereCorUserDcca and NomAbs,
 * which use it without a null check. GenereCodeH and InitNbIoCible skip target-specific work when
 * it is null. The name set through SetName names the .h and .c files written to the current
 * directory and the XML file written under the user's application data folder.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Text;

namespace Class_xcos_graph
{
	/// <summary>
	/// La classe correcteur
	/// sauvegarde et construction en C du schema
	/// </summary>
	[XmlRootAttribute("Correcteur", IsNullable=false)]
	public class Correcteur : ListBlock
	{
		private Cible c_cor;
		private string name;
		public Correcteur() 
		{
			name = "";
			c_cor = null;
		}
		public void SetName(string s)
		{
			int ix = s.IndexOf('.');
			// Cuts at the first dot. For example, schema.xcos gives schema and a.b.c gives a; a
			// name without a dot is kept whole.
			name = ix >= 0 ? s.Substring(0,ix) : s;
		}
		// gestion des gains
		public void InitGainIO()
		{
			Console.WriteLine("Gain block IO...\n");
			// The target's InitGainVC runs once before any block sees its variables. Every
			// top-level block is then offered every target variable.
			c_cor.InitGainVC();
			foreach(Block b in l_block)
			{
				foreach(VariableCible v in c_cor.v_cible)
				{	
					b.InitGainPin(v);
				}
			}
		}
		public void InitDecalIO()
		{
			int decal = this.cible.DecalIO;
			Console.WriteLine("Decalage io="+decal);
			foreach(Block b in l_block)
			{	
				b.InitDecalIO(decal);
			}
		}
		/// <summary>
		/// Calcul : boucle sur les blocks
		/// avec parametres et diagram 
		/// </summary>
		public void Calcul()
		{
			Console.WriteLine("Calcul...");
			Calcul(l_block);
		}
		/// <summary>
		/// Recurses depth first: a block's own parameters are computed before those of its
		/// sub-diagram, all with the same target.
		/// </summary>
		void Calcul(System.Collections.ArrayList l)
		{
			foreach(Block b in l)
			{
				b.ListParam.Calcul(c_cor);
				if(b.IsDiagram)
					Calcul(b.DIAGRAM.l_block);
			}
		}
		// affichage sur l'arborecence
		public TreeNode TreeBlock
		{
			get
			{
				// Only top-level blocks are listed directly. Nested blocks appear through each
				// block's TreeDiagram, and links are added after the blocks.
				TreeNode nc = new TreeNode("Correcteur");
				TreeNode n_block = new TreeNode("Blocks");
				TreeNode n_titre;
				foreach(Block b in l_block)
				{
					n_titre = new TreeNode(b.sim_name);
					n_titre.Nodes.Add(b.block_name);
					n_titre.Nodes.Add(b.TreePin);
					if(b.IsParam)
						n_titre.Nodes.Add(b.TreeParam);
					if(b.IsDiagram)
						n_titre.Nodes.Add(b.TreeDiagram);
					n_block.Nodes.Add(n_titre);
				}
				nc.Nodes.Add(n_block);
				nc.Nodes.Add(treeliaison);
				return nc;
			}
		}
		// affichage depuis c
		public void AfficheCorrecteur()
		{
			Console.WriteLine("correcteur("+name+")");
			foreach(Block b in l_block)
			{
				b.AfficheBlock();
			}
			AfficheListBlock();
		}
	
		public void GenereCodeH()
		{
			// Creates or overwrites the header. The include guard is built from the name, so a
			// name of pid gives __pid_h.
			StreamWriter src_c = new StreamWriter(name+".h");
			src_c.WriteLine("#ifndef __"+name+"_h");
			src_c.WriteLine("#define __"+name+"_h");
			src_c.WriteLine();
			src_c.WriteLine("// le "+ DateTime.Now.ToString("g"));
			src_c.WriteLine();
			if(c_cor != null)
			{
				c_cor.CompC.AjouteIncludeh(src_c);
				src_c.WriteLine();
				c_cor.GenereDefineH(src_c);
			}
			src_c.WriteLine ("// Declaration des fonctions du correcteur");
			src_c.WriteLine("void "+name+"_Init();");
			src_c.WriteLine("void "+name+"_Cor();");
			src_c.WriteLine();
			// Fills a Cor_User initializer with the generated init and correction functions,
			// followed by NULL.
			src_c.WriteLine("Cor_User CUser={");
			src_c.WriteLine(name+"_Init,");
			src_c.WriteLine(name+"_Cor,");
			src_c.WriteLine("NULL};");
			src_c.WriteLine();
			src_c.WriteLine("#endif");
			src_c.Close();
		}

		public void GenereCodeC()
		{			
			StreamWriter src_c = new StreamWriter(name+".c");
			src_c.WriteLine("// correcteur utilisateur : "+name);
			src_c.WriteLine("// Importation de scilab/xcos");
			src_c.WriteLine("// pour logiciel D_CCA");
			c_cor.AjouteInfoCode(src_c);
			src_c.WriteLine("// le "+ DateTime.Now.ToString("g"));
			src_c.WriteLine();			
			// Sections follow C declaration order: includes, defines, constants and variables come
			// before the Init and Cor bodies that use them.
			src_c.WriteLine("#include <stdio.h>");
			src_c.WriteLine("#include \""+name+".h\"");
			src_c.WriteLine();
			src_c.WriteLine("// Define");
			GenereDefine(src_c);
			src_c.WriteLine();
			src_c.WriteLine("// Constante");
			GenereConstante(src_c);
			src_c.WriteLine();
			src_c.WriteLine("// variable locale");
			DeclareBoolVariable(src_c);
			GenereVariable(src_c);
			src_c.WriteLine();
			src_c.WriteLine("// variable block");
			GenereVariableBlock(src_c);
			src_c.WriteLine();
			src_c.WriteLine("// Fonction initialisation");
			src_c.WriteLine();
			src_c.WriteLine("void "+name+"_Init()");
			src_c.WriteLine("{");
			src_c.WriteLine ("// init variable link");
			GenereInitVariableLink(src_c);
			src_c.WriteLine ("// init variable block");
			GenereInitVariableBlock(src_c);
			src_c.WriteLine("}");
			src_c.WriteLine();src_c.WriteLine();src_c.WriteLine();
			src_c.WriteLine ("// Fonction de correction");
			src_c.WriteLine();
			src_c.WriteLine("void "+name+"_Cor()");
			src_c.WriteLine("{");
			GenereCalcul(src_c);
			src_c.WriteLine("}");
			src_c.WriteLine();
			src_c.Close();
		}

		/// <summary>
		/// Génère correcteur utilisateur
		/// correction par D_CCA
		/// </summary>
		public void GenereCorUserDcca()
		{
			// The XML goes to a fixed subfolder of the application data folder, as name plus
			// "_scil.xml". This method does not create that folder.
			string path = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			path += @"\telvoro\d_scil\";
			XmlTextWriter xml_c = new XmlTextWriter(path+this.name+"_scil.xml",Encoding.UTF8);
			xml_c.Formatting = Formatting.Indented;
			xml_c.WriteStartDocument();
			xml_c.WriteStartElement("CorUser");
			xml_c.WriteStartElement("Nom");xml_c.WriteString(name);xml_c.WriteEndElement();
			
			c_cor.GenereDCCA(xml_c);
			xml_c.WriteEndElement();
			xml_c.WriteEndDocument();
			xml_c.Close();
		}
		public void InitNbIoCible()
		{
			// The values NbBlockNom returns for IN_f, CLKINV_f and OUT_f are passed to the target
			// under IN_f, EVIN and OUT_f. Nothing is done without a target.
			if(c_cor != null)
			{
				int n_in = NbBlockNom("IN_f");
				c_cor.SetVariable("IN_f",n_in);
				n_in = NbBlockNom("CLKINV_f");
				c_cor.SetVariable("EVIN",n_in);
				n_in = NbBlockNom("OUT_f");
				c_cor.SetVariable("OUT_f",n_in);
			}
		}
		/// <summary>
		///  Nom du correcteur
		/// </summary>
		[XmlIgnore]
		public string Nom
		{
			get{return name;}
		}
		/// <summary>
		/// Nom du correcteur affecté de l'extension du linker
		/// </summary>
		[XmlIgnore]
		public string NomAbs
		{
			// Throws when no target is set. Otherwise it appends the target compiler's link
			// extension to the name.
			get{return name+c_cor.CompC.ext_link;}
		}
		// accesseurs
		[XmlIgnore]
		public Cible cible
		{
			get{ return c_cor;}
			set{ c_cor = value;}
		}
		[XmlIgnore]
		public bool IsEmpty
		{
			get
			{
				// Reflects only whether a target is set, not whether any blocks exist.
				if(c_cor == null)return true;
				return false;
			}
		}
	}
}
