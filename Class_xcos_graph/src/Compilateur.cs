using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace Class_xcos_graph 
{
	/// <summary>
	/// Configuration des variables de compilation
	/// </summary>
	public class Compilateur
    {
        private ObjCopy objcopy;

		private string s_module,s_linklib,name,n_exe,o_compile,o_link,i_cible,r_carte,path,rep_gcc,s_script,s_section;
		private ArrayList a_link,a_rep_gcc,a_lib;
		private type_comp t_c;
        private string rep_obj;

		/// <summary>
		/// constructeur basique
		/// </summary>
		public Compilateur()
		{
			// Starts at NULL; only the Carte setter assigns a compiler type, so ext_link and
			// AjouteIncludeh fall back to their defaults until a board is set.
			t_c = type_comp.NULL;
            objcopy = new ObjCopy();
			name = "";
			n_exe = "";
			r_carte = "";
			o_compile = "";
			o_link = "";
			i_cible = "";
			path = "";
			rep_gcc = "";
			s_script = "";
			s_linklib = "";
			s_module = "";
			s_section = "";
            rep_obj = "";
			a_link = new ArrayList();
			a_rep_gcc = new ArrayList();
			a_lib = new ArrayList();
		}
		/// <summary>
		/// Ajoute le fichier .h de la Cible PS 
		/// </summary>
		/// <param name="sw">Strem du fichier .c</param>
		public void AjouteIncludeh(StreamWriter sw)
		{
			// The header order is fixed: the data-structures header first, the board registers
			// next, then the user corrections, and the target header last so it can use all of
			// them.
			sw.WriteLine("// bibliothèque "+r_carte);
			sw.WriteLine("#include \"Structures_donnees.h\"");
			switch (t_c)
				{
				// Only the M68KGCC board gets register headers; MBGCC and ARMGCC add nothing here.
				case type_comp.M68KGCC:
					sw.WriteLine("#include \"EID210_reg.h\"");
					sw.WriteLine("#include \"Cpu_reg.h\"");
					break;
				case type_comp.MBGCC:
					break;
				}
			sw.WriteLine("#include \"correct_user.h\"");
			if(i_cible != "")
				{
				sw.WriteLine();
				sw.WriteLine("#include \""+i_cible+"\"");
				}			
		}
		/// <summary>
		/// Procédure de sauvegarde
		/// </summary>
		/// <param name="x_tw">fichier de sauvegarde</param>		
		public void SauveConf(XmlTextWriter x_tw)
			{
			// Nothing is written when no path is set, so an unconfigured compiler leaves no
			// element in the save file.
			if(this.path != "")
				{
				x_tw.WriteStartElement("Compilateur");
					x_tw.WriteStartElement("Name");
					x_tw.WriteString(this.name);
					x_tw.WriteEndElement();
					x_tw.WriteStartElement("Path");
					x_tw.WriteString(this.path);
					x_tw.WriteEndElement();
				x_tw.WriteEndElement();
				}
			}
		/// <summary>
		/// Lecture du fichier de sauvegarde
		/// </summary>
		/// <param name="x_tw">fichier de sauvegarde</param>
		public void LoadConf(XmlTextReader x_tw)
			{
			}
		/// <summary>
		/// Initialise le compilateur pour une cible qui utilisera a priori le même compilateur
		/// </summary>
		/// <param name="c">Compilateur utilisé</param>
		public void InitCibleCompilateur(Compilateur c)
			{
			if(c != null)
				{
				Path = c.Path;
				// Compile and link options already set on this target are kept; only empty ones
				// take the shared compiler's values.
				if(o_compile == "")
					o_compile = c.c_option;
				if(l_option == "")
					l_option = c.l_option;
				// Directories, gcc path, libraries, script and objcopy settings are always
				// overwritten by the shared compiler's values.
				repertoire_gcc = c.repertoire_gcc;
				PathGcc = c.PathGcc;
				lib = c.lib;
				s_script = c.s_script;
                objcopy.cmd = c.objcopy.cmd;
			    objcopy.option = c.objcopy.option;
				}
			}
		/// <summary>
		/// Nom du compilateur
		/// </summary>
		[System.Xml.Serialization.XmlElement("Name")]
		public string Name
			{
			get { return name; }
			set { name = value; }
			}
		/// <summary>
		/// Type de carte Utilisés par le compilateurs
		/// </summary>
		[System.Xml.Serialization.XmlElement("Carte")]
		public string Carte
			{
			get { return r_carte; }
			set
				{
				r_carte = value;
				// An unknown board name keeps the previous compiler type, so the type can describe
				// an earlier board.
				switch(r_carte)
					{
					case "EID210":
						t_c = type_comp.M68KGCC;
						break;
					case "EID510":
						t_c = type_comp.MBGCC;
						break;
					case "EID220":
						t_c = type_comp.ARMGCC;
						break;
					}				
				}
			}
		/// <summary>
		/// Pas trés significatif
		/// </summary>
		[System.Xml.Serialization.XmlElement("Path")]
		public string Path
			{
			get { return path; }
			set { path = value; }
			}
		/// <summary>
		/// Nom de l'exécutable du compilateur
		/// </summary>
		[System.Xml.Serialization.XmlElement("Nom")]
		public string Nom
			{
			get { return n_exe; }
			set { n_exe = value; }
			}
		/// <summary>
		/// Nom de la section pour les variables en dur. section prédéfini dans les scripts
		/// </summary>
		[System.Xml.Serialization.XmlElement("Section")]
		public string Section
			{
			get { return s_section; }
			set { s_section = value; }
			}
		/// <summary>
		/// liste des fichiers *.o à linker pour l'ensemble des cibles
		/// </summary>
		[System.Xml.Serialization.XmlElement("linklib")]
		public string linklib
			{
			get { return s_linklib; }
			set { s_linklib = value ; }
			}
		/// <summary>
		/// option de compilation par défaut
		/// </summary>
		[System.Xml.Serialization.XmlElement("c_option")]
		public string c_option
			{
			get { return o_compile; }
			set { o_compile = value; }
			}
		/// <summary>
		/// Options du linker
		/// </summary>
		[System.Xml.Serialization.XmlElement("l_option")]
		public string l_option
			{
			get { return o_link; }
			set { o_link = value; }
			}
		/// <summary>
		/// Scripts utilisés (*.ld)
		/// </summary>
		[System.Xml.Serialization.XmlElement("script")]
		public string script
			{
			get { return s_script; }
			set { s_script = value; }
			}

		/// <summary>
		/// Fichier .h de la cible quand il y en a un
		/// </summary>
		[System.Xml.Serialization.XmlElement("include")]
		public string include
			{
			get { return i_cible; }
			set { i_cible = value; }
			}
		/// <summary>
		/// Chemin du compilateur (contient les répertoires gcc)
		/// </summary>
		[System.Xml.Serialization.XmlElement("PathGcc")]
		public string PathGcc
			{
			get { return rep_gcc; }
			set { rep_gcc = value; }
			}
		/// <summary>
		/// Repertoire de la libraire pour la compilation
		/// </summary>
		[System.Xml.Serialization.XmlElement("Module")]
		public string Module
			{
			get { return s_module; }
			set { s_module = value; }
			}

        /// <summary>
        /// Repertoire des fichiers gcc de la bibliothèque pour la compilation
        /// </summary>
        [System.Xml.Serialization.XmlElement("RepObj")]
        public string RepObj
        {
            get { return rep_obj; }
            set { rep_obj = value; }
        }

	    
		/// <summary>
		/// Liste des répertoires utiles pour la compilation rendus accessibles si l'EV soit propagé
		/// </summary>
		[System.Xml.Serialization.XmlElement("Repertoire_gcc")]
		public string[] repertoire_gcc
			{
			get 
				{
				// Each getter returns a copy, so changing the returned array leaves the stored
				// list unchanged.
				string[] repertoires = new string[a_rep_gcc.Count];
				a_rep_gcc.CopyTo(repertoires);
				return repertoires;
				}
			set
				{
				// A null value is ignored and the current list is kept, so it cannot be emptied by
				// assigning null.
				if(value != null)
					{
					string[] repertoires = value;
					a_rep_gcc.Clear();
					foreach(string rep in repertoires)
						a_rep_gcc.Add(rep);
					}
				}
			}
		/// <summary>
		/// Liste des fichiers (.o) à linkers
		/// </summary>
		[System.Xml.Serialization.XmlElement("link")]
		public string[] liste_link
			{
			get 
				{
				string[] link = new string[a_link.Count];
				a_link.CopyTo(link);
				return link;
				}
			set
				{
				if(value != null)
					{
					string[] link = value;
					a_link.Clear();
					foreach(string lk in link)
						a_link.Add(lk);
					}
				}
			}
		/// <summary>
		/// Liste des libraries *.a 
		/// </summary>
		[System.Xml.Serialization.XmlElement("lib")]
		public string [] lib
			{
			get 
				{
				string[] list = new string[a_lib.Count];
				a_lib.CopyTo(list);
				return list;
				}
			set
				{
				if(value != null)
					{
					string[] list = value;
					a_lib.Clear();
					foreach(string l in list)
						a_lib.Add(l);
					}
				}			}

        /// <summary>
        /// options de d'objcopy
        /// </summary>
        [System.Xml.Serialization.XmlElement("ObjCopy")]
        public ObjCopy obj
        {
            get { return objcopy; }
            set { objcopy = value; }
        }

		/// <summary>
		/// Chemin complet du compilateur
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string gcc
			{
			// Plain concatenation with no separator, so rep_gcc must end with one for the result
			// to be a valid path.
			get { return rep_gcc + name ; }
			}
		/// <summary>
		/// attribut de section de variables pour préciser une section particulière
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string SectionVariable
			{
			get
				{
				// An empty section gives no attribute, so variables stay in the default section.
				if(s_section.Length > 0)				
					return " __attribute__((section(\""+s_section+"\")))";
				return "";
				}
			}
		/// <summary>
		/// variables d'environnement pour le répertoire de compilation
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string var_path
			{
			get
				{
				string v_path = "";
				// Each directory is prefixed with path and joined with ';', e.g. path "C:\\t\\"
				// and dirs "bin","lib" give "C:\\t\\bin;C:\\t\\lib".
				foreach(string rep in a_rep_gcc)
					{
					if(v_path == "")
						v_path = path+rep;
					else
						v_path = v_path+";"+path+rep;
					}
				return v_path;
				}
			}
		/// <summary>
		/// Adresse complete du compilateur éxécutable
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string GCCPath
			{
			get 
				{
				// Unlike gcc, this adds the backslash and ".exe" itself, e.g. "C:\\t\\" +
				// "m68k\\bin" + "\\" + "gcc" + ".exe".
				return path + rep_gcc + "\\"+ n_exe +".exe";
				}
			}
		/// <summary>
		/// Extension du fichier linké
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string ext_link
			{
			get
				{
				switch(t_c)
					{
					case type_comp.M68KGCC:
						return "_scil.abs";
					case type_comp.MBGCC:
					case type_comp.ARMGCC:
						return "_scil.elf";
					}
				// Types with no known image format, NULL included, get a text extension.
				return "_scil.txt";
				}
			}
		/// <summary>
		/// Type de compilateur
		/// </summary>
		public type_comp T_Comp
			{
			get { return t_c; }
			}

        [System.Xml.Serialization.XmlIgnore]
        public string ObjCopy
        {
            get 
            {
                string cmd="";
                // Empty when objcopy is disabled; callers can treat an empty command as "skip this
                // step".
                if (objcopy.Enable)
                    cmd = path + rep_gcc + "\\" + objcopy.cmd;
                return cmd;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string ObjCopyOption
        {
            get 
            {
                return objcopy.option; 
            }
        }

        /// <summary>
        /// liste des fichiers gcc compilés du répertoire
        /// </summary>
        /// <param name="path_lib">Emplacement de la bibliothèque</param>
        /// <returns></returns>
        public string l_obj(string path_lib)
        {
            string lk = "", s_rep = path_lib + "\\" + this.Carte + "\\" + rep_obj;
            // A missing object directory gives an empty string instead of an exception.
            if (Directory.Exists(s_rep))
            {
                string[] f_list = Directory.GetFiles(s_rep,"*.o");
                foreach (string f in f_list)
                    lk += "\"" + f + "\" ";
            }
            return lk;
        }

		/// <summary>
		/// Renvoi les répertoire de librairies s'il y en a
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public string LibCarte(string path)
			{
			string s_carte = "", s_path =  path + "\\" + this.Carte;
			// GetFiles throws if the board directory does not exist; the -L flag is added only
			// when it holds at least one .a file.
			if(Directory.GetFiles(s_path,"*.a").Length > 0)
				s_carte = " -L\"" + s_path+"\"";
			return s_carte;
			}
		/// <summary>
		/// renvoie l'ensemble des fichiers *.o, *. * qui doivent être linkés
		/// </summary>
		/// <param name="path_lib"></param>
		/// <returns></returns>
		public string Lib(string path_lib)
			{
			// Link arguments follow a fixed order: prebuilt objects, linker options, the -T
			// script, listed objects, library directories, then the extra link libraries last.
			string lk = l_obj(path_lib) + " " +o_link+" ";
			lk += " -T\""+path_lib + "\\" + Carte + "\\" + s_script + "\" ";			
			foreach(string link in a_link)
				{
				// With a module set, listed objects are looked up in that module's subdirectory of
				// the board directory.
				if(s_module == "")
					lk += " \""+path_lib + "\\" + Carte + "\\" +link + "\"";
				else
					lk += " \""+path_lib + "\\" + Carte + "\\"+this.Module+"\\" +link + "\"";
				}
			lk += LibCarte(path_lib);
			foreach(string s_lib in a_lib)
				{
				lk += " -L\""+path_lib + "\\" + Carte + "\\" +s_lib + "\" ";
				}
			if(s_linklib != "")
				lk = lk + " " + s_linklib ;
			return lk;
			}
		/// <summary>
		/// Affiche les variables du compilateur dans la console
		/// </summary>
		public void Affiche()
			{
			System.Console.WriteLine("nom = "+name+", carte = "+Carte+" v_p="+var_path);
			}

		/// <summary>
		/// Construit le node string de la liste des paramètres du compilateur
		/// </summary>
		public TreeNode TreeComp
			{
			get 
				{
				TreeNode tn = new TreeNode("Compilateur");
				tn.ForeColor = System.Drawing.Color.Blue;
				tn.Nodes.Add("Nom: "+n_exe);
				tn.Nodes.Add("Carte: "+r_carte);
				if(s_module.Length > 0)
					tn.Nodes.Add("Module: " + s_module);
				if(s_section.Length > 0)
					tn.Nodes.Add("Section variable: " + s_section);
				return tn;
				}
			}

		}
	}
