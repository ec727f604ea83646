using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace Class_xcos_graph
    {
	/// <summary>
	/// Représente un pin d'un bloc
	/// </summary>
	public class Pin
	{
		private string nom,s_name,id,s_gain,_num_p;
		private type_pin type_p;
		private int liaison,_in,_in2,_out,_out2,decal_io,decal_g,_div;
		private float f_gain;
		private ArrayList a_var_cible;
		/// <summary>
		/// constructeur basique
		/// </summary>
		public Pin()
		{
			nom = "";
			s_gain = "";
			s_name = "";
			id = "";
			liaison = -1;
			f_gain = 1;
			// Defaults of 1 leave DecalIO and gain scaling unchanged until the name marks a
			// corrector pin.
			decal_io = 1;
			decal_g = 1;
			type_p = type_pin.NULL;
			_in = _in2 = _out = _out2 = 0;
			_div = 1;
			_num_p = "";
			a_var_cible = new ArrayList();
		}
	    /// <summary>
		/// SetDecalG change le décalage pour les sorties DCCA avec un Upsample
		/// </summary>
		/// <param name="d">valeur de l'UpSample</param>
		public void SetDecalg(int d)
			{
			// Only corrector pins take the upsample factor; it is ignored for other kinds.
			if(type_p == type_pin.INPUT_F || type_p == type_pin.OUTPUT_F)
				decal_g = d;
			}
		/// <summary>
		/// Modifie le valeur du pointeur vers a liaison (erreur de calcul dans xcos)
		/// </summary>
		/// <param name="o">link initial</param>
		/// <param name="n">Nouvelle liaison</param>
		public void ChangeLink(int o,int n)
			{
			if(o == liaison)
				liaison = n;
			}
		/// <summary>
		/// Fonction pour le tri des pins dans l'ordre de leurs apparitions
		/// </summary>
		public int NumPort
			{
			get 
				{
				int num = 0;
				// The number after the first '_' is the port; a name starting with '_' or without
				// one gives 0, and a non-numeric suffix throws.
				int ind = nom.IndexOf("_");
				if(ind > 0)
					{
					ind++;
					switch(this.type_p)
						{
						case type_pin.INPUT_F:
						case type_pin.OUTPUT_F:
						case type_pin.INPUT_E:
						case type_pin.OUTPUT_E:
							num = System.Convert.ToInt32(nom.Substring(ind));
							break;
						}				
					}
				return num;
				}
			}
		/// <summary>
		/// valeur de l'enable
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public int Div
			{
			get { return _div; }
			set { _div = value; }
			}
		/// <summary>
		/// Id du pin
		/// </summary>
		[System.Xml.Serialization.XmlElement("id")]
		public string Id
			{
			get { return id; }
			set { id = value; }
			}
		/// <summary>
		/// taille du vecteur pour un pin d'entrée
		/// </summary>
		[System.Xml.Serialization.XmlElement("in")]
		public int pin_in
			{
			get { return _in; }
			set { _in = value; }
			}
		/// <summary>
		/// taille de la deuxième dimension d'un vecteur d'entrée
		/// </summary>
		[System.Xml.Serialization.XmlElement("in2")]
		public int pin_in2
			{
			get { return _in2; }
			set { _in2 = value; }
			}
		/// <summary>
		/// corespond la taille du vecteur pour un pin de sortie
		/// </summary>
		[System.Xml.Serialization.XmlElement("out")]
		public int pin_out
			{
			get { return _out; }
			set { _out = value; }
			}
		/// <summary>
		/// corespond la taille de la deuxième dimension du pin de sortie pour les vecteurs
		/// </summary>
		[System.Xml.Serialization.XmlElement("out2")]
		public int pin_out2
			{
			get { return _out2; }
			set { _out2 = value; }
			}
		/// <summary>
		/// Nom complet du pin dxcos (peut avoir des informations spécifiques)
		/// </summary>
		[System.Xml.Serialization.XmlElement("name")]
		public string name
			{
			get { return nom; }
			set 
				{
				nom = value;

				// The kind is guessed from the name only once; later renames keep the first type.
				if(type_p == type_pin.NULL)
					{					
					// The order of the tests matters because the markers overlap: "pin" matches
					// before "input", and "pout" before "output" or "peout".
					if(nom.IndexOf("pin") >= 0) //Entree F
						type_p = type_pin.IN_F;
					else if(nom.IndexOf("pout") >= 0) //Sortie F
						type_p = type_pin.OUT_F;
					else if(nom.IndexOf("inclk")>= 0) //Entre Ev
						type_p = type_pin.INPUT_E;
					else if(nom.IndexOf("outclk")>= 0) //Sortie Ev
						type_p = type_pin.OUTPUT_E;
					else if(nom.IndexOf("input")>=0) //entree correcteur
						{
						type_p = type_pin.INPUT_F;
						// Corrector inputs are scaled by 2048 and outputs by 1024 in the generated
						// integer code.
						decal_io = 2048;
						}
					else if(nom.IndexOf("output")>=0) //sortie correcteur
						{
						type_p = type_pin.OUTPUT_F;
						decal_io = 1024;
						}
					else if(nom.IndexOf("pein") >= 0) //Entre Ev
						type_p = type_pin.IN_E;
					else if(nom.IndexOf("peout")>= 0) //Sortie Ev
						type_p = type_pin.OUT_E;				
					}
				}
			}
		/// <summary>
		/// Lien pour la connexion scicos
		/// </summary>
		[System.Xml.Serialization.XmlElement("link")]
		public int link
			{
			get { return liaison; }
			set { liaison = value; }
			}
		/// <summary>
        /// taille c du pin in ou out
        /// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public int Taille_l
			{
			get 
				{
				// Takes the input size when set, otherwise the output size; 0 means scalar.
				if(_in!= 0)
					return _in;
				if(_out != 0)
					return _out;
				return 0;
				}
			}
        /// <summary>
        /// taille c du pin in2 ou out2
        /// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public int Taille_c
		{
			get 
				{
				if(_in2 != 0)
					return _in2;
				if(_out2 != 0)
					return _out2;
				return 0;
				}
		}
        /// <summary>
        /// Rensoi les nom des variables pour les vecteurs
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string[] Vecteur
        {
            get
            {
                ArrayList a_index = new ArrayList();
                // Only corrector inputs with more than one element get indexed names, e.g. _out=3
                // gives _i0,_i1,_i2.
                if ((type_p == type_pin.INPUT_F) && (_out > 1))
                {
                    for (int l = 0; l < _out; l++)
                    {
                        string s_var = string.Format("_i{0}", l);
                        a_index.Add(s_var);
                    }
                }
                string[] s_index = new string[a_index.Count];
                a_index.CopyTo(s_index);
                return s_index;
            }
        }
        /// <summary>
        /// Renvoi vrai si le pin n'a aucune dimension de vecteur
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsScalaire
        {
            get
            {
                if (_in == 0 && _in2 == 0 && _out == 0 && _out2 == 0)
                    return true;
                else
                    return false;
                }
        }
        /// <summary>
        /// Renvoi pour les pins de type évènements le repertoire du bloc
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Num_Parent
        {
            get { return _num_p;  }
            set { _num_p = value;  }
        }
        /// <summary>
        /// Renvoi/définit le nom de la variable SCILAB
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Sim_Name
        {
            get { return s_name; }
            set { s_name = value;  }
        }
		/// <summary>
		/// Nom des variables Scilab dans le cas où le pin serait un vecteur 
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string[] t_sim_name
			{
			get
				{
				// Vectors give one name per element, e.g. s_name "u" with _out=3 gives
				// u_i0,u_i1,u_i2; otherwise just the single name.
				if(_out > 1)
					{
					string[] s_result = new string[_out];
					for(int l=0;l < _out;l++)
						s_result[l] = s_name+"_i"+l;
					return s_result;
					}
				else
					{
					string[] s = new string[1];
					s[0] = s_name;
					return s;
					}
				}
			}
		/// <summary>
		/// Renvoi vrai si le pin a un problème de connexion
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool IsErreurLiaison
			{
			get
				{
				// Link 0 counts as a connection fault for any typed pin; the default -1 does not.
				if(link==0)
					{
					switch(Type)
						{
						case type_pin.IN_F:
						case type_pin.OUT_F:
						case type_pin.INPUT_F:
						case type_pin.OUTPUT_F:
						case type_pin.INPUT_E:
						case type_pin.OUTPUT_E:
						case type_pin.IN_E:
						case type_pin.OUT_E:
							return true;
					}
				}
				return false;
				}
			}
		/// <summary>
		/// type du pin
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public type_pin Type
			{
			get { return type_p; }
			}
		/// <summary>
		/// décalage de la valeur du pin (pour les UpSample dans les sorties DCCA)
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public int DecalIO
			{
			get
				{
				int n=1;
				// Inputs divide by the upsample factor and outputs multiply, e.g. an input with
				// 2048 and upsample 4 gives 512, an output with 1024 gives 4096.
				if(type_p== type_pin.INPUT_F)
					n = decal_io/decal_g;
				else if(type_p== type_pin.OUTPUT_F)
					n = decal_io*decal_g;
				return n;
				}
			}
		/// <summary>
		/// Lecture du gain en fonction du nom de la variable
		/// </summary>
		/// <param name="vc"></param>
		public void	 SetGainIO(VariableCible vc)
			{
				foreach(string s in t_sim_name)
				{
					// Only the first matching variable is stored; a variable whose name matches
					// none of this pin's names is ignored.
					if(s == vc.n_cor)
					{
						a_var_cible.Add(vc);
						return;
					}
				}
			}
		/// <summary>
		/// gain du pin pour les sorties DCCA correcteurs
		/// </summary>
		/// <param name="s">Nom de la variable Scilab</param>
		/// <returns></returns>
		private float LitGain(string s)
			{
			// With no matching variable the gain is 1, so the value is left unscaled.
			float f = 1f;
			foreach(VariableCible vc in a_var_cible)
				{
				if(vc.n_cor == s)
					{
					f = vc.Gain;
					break;
					}
				}
			return f;
			}
		/// <summary>
		/// Construit un node pour l'arbre "Outils/Information"
		/// </summary>
		public TreeNode TreePin
			{
			get
				{
				TreeNode tn = new TreeNode("Nom:"+nom);
				tn.Nodes.Add(p_string);
				if(id.Length > 0)
					tn.Nodes.Add("Id:"+id);
				if(_in != 0)
					tn.Nodes.Add("in="+_in);
				if(_in2 != 0)
					tn.Nodes.Add("in2="+_in2);
				if(_out != 0)
					tn.Nodes.Add("out="+_out);
				if(_out2 != 0)
					tn.Nodes.Add("out2="+_out2);
				if(liaison >= 0)
					tn.Nodes.Add("Liaison:"+liaison);
				return tn;
				}
			}
		/// <summary>
		/// string pour l'affichage de la liaison dans l'arbre
		/// </summary>
		public string p_string
			{
			get
				{
				string s = "Type: ";

				switch(type_p)
					{
					case type_pin.IN_F:
						s += "Entrée ";
						break;
					case type_pin.OUT_F:
						s += "Sortie ";
						break;
					case type_pin.INPUT_F:
						s+= "Entrée Correcteur "+ liaison;
						break;
					case type_pin.OUTPUT_F:
						s+= "Sortie Correcteur "+liaison;
						break;
					case type_pin.INPUT_E:
						s+= "entree Ev Correcteur"+liaison;
						break;
					case type_pin.OUTPUT_E:
						s+= "Sortie Ev"+liaison;
						break;
					case type_pin.IN_E:
						s+= "Entree Evenement "+liaison;
						break;
					case type_pin.OUT_E:
						s+= "Sortie Evenement "+liaison;
						break;
					case type_pin.NULL:
						s += " Erreur!";
						break;
					}
				if(type_p == type_pin.IN_F || type_p == type_pin.OUT_F)
					s += "= "+liaison;
				return s;
				}
			}
		/// <summary>
		/// Affiche le pin
		/// </summary>
		public void Affiche()
			{
			System.Console.WriteLine("pin : "+nom+"= "+liaison);
			}
		/// <summary>
		/// nom du pin (SCILAB)
		/// </summary>
		public string nom_liaison
			{
			get
				{
				string s = "";
				switch(type_p)
					{
					case type_pin.IN_F:
					case type_pin.OUT_F:
						s = "Link"+_num_p+"_"+liaison;
						break;
					case type_pin.IN_E:
					case type_pin.OUT_E:
						s = "Ev"+_num_p+"_"+liaison;
						break;
					}
				return s;
				}
			}
		/// <summary>
		/// change le nom des pin pour la simulation ((num bloc)Link{liaison})
		/// </summary>
		/// <param name="ligne">ligne complete du bloc</param>
		/// <param name="n_p">Préfix de la liaison pour le bloc</param>
		/// <param name="ld">Défintion pour la liaison de division</param>
		/// <returns></returns>
		public string ModifyNom(string ligne,string n_p,ListLiaisonDiv ld)
			{
			string new_name = "Link"+n_p+"_"+liaison;
			if(type_p == type_pin.IN_E || type_p == type_pin.OUT_E)
				{
				//Cas particulier des liaison à 0 avec division ou pas
				if(type_p == type_pin.OUT_E && liaison == 0)
					new_name = "//Ev"+n_p+"_"+liaison.ToString();
				else
					new_name = "Ev"+n_p+"_"+liaison;
				return ligne.Replace(nom,new_name);
				}
			if(type_p == type_pin.INPUT_E || type_p == type_pin.OUTPUT_E)
				{
				new_name = "Ev"+n_p+"_"+liaison;
				string l = ligne.Replace("name",s_name);
				return l.Replace("ev_",new_name);
				}
			if(type_p == type_pin.INPUT_F)
				{
				int index = ligne.IndexOf(s_name);
				string s_ins = s_name;
				// Uses the text from the variable name up to the next ';' (or the line's end), so
				// the indexed vector element is read with its gain.
				if(index > 0)
					{			
					int end = ligne.IndexOf(";", index);
					if(end < 0) end = ligne.Length;
					s_ins = ligne.Substring(index,end-index);
					}
				float f_gain = LitGain(s_ins);
				string tmp;
				if(f_gain != 1)
					{
					float f2 = f_gain - (float) Math.Floor(f_gain);
					// Whole gains are written as a plain multiply; fractional ones use fixed
					// point, e.g. gain 0.5 with decal 2048 gives (x*1024)/2048.
					if(f2 == 0.0)  
						{
						//Simplification de l'écriture
						tmp = s_ins+"*"+System.Convert.ToInt32(f_gain);
						}
					else
						{
						double t = f_gain * decal_io;
						tmp = "("+s_ins+"*"+System.Convert.ToInt32(t)+")/"+decal_io;
						}
					}
				else
					tmp = s_ins;
				string l1 = "";
				if(ligne.Contains("name"))
					l1 = ligne.Replace("name",tmp);
				else if(ligne.Contains(s_ins))
					l1 = ligne.Replace(s_ins,tmp);
				return l1.Replace("link_",new_name);
				}
			if(type_p == type_pin.IN_F)
				{
				if(ld != null)
					{
					// Only the operand holding the pin name is wrapped in the division, e.g.
					// "Link3_7" with div 4 becomes "(Link3_7)/4"; a space also ends an operand,
					// as before a sign that a block's parameter writes later.
					string[] s_link = ligne.Split(new char[] { '=','+','-',';',' '});
					string l2 = new_name,l3 = "";
					foreach(string l in s_link)
						{
						if(l.Contains(nom))
							{
							l2 = l.Replace(nom,new_name);
							l3 = l;
							break;
							}
						}
					int div = ld.LitDivLiason(new_name);
					if(div > 1)
						l2 = "("+l2+")/"+div;
					if(l3.Length > 0)
						return ligne.Replace(l3,l2);
					return ligne;
					}
				return ligne.Replace(nom,new_name);
				}
            if (type_p == type_pin.OUT_F)
                {
                    return ligne.Replace(nom, new_name);
                }
			if(type_p == type_pin.OUTPUT_F)
				{
				float f_gain = LitGain(s_name);
				if(ld != null)
					{
					int div = ld.LitDivLiason(new_name);
					// A division on the link is folded into the gain, e.g. gain 1 and div 4 give
					// 0.25, which becomes an integer fraction.
					if(div != 1)
						f_gain = f_gain / div;
					}
				math.FracValue f_val = new Class_xcos_graph.math.FracValue(f_gain);
				new_name = f_val.LigneC(new_name);
				string l = ligne.Replace("name",s_name);
				return l.Replace("link_",new_name);
				}
			return ligne;
			}
		}
    }
