using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace Class_xcos_graph.cible
    {
	/// <summary>
	/// definition de cible (PS, codeur..)
	/// </summary>
	public class Process
    {
		private string name,dcca_param;
		private char code_p;
		private ArrayList a_ip,a_param,a_unite;
		/// <summary>
		/// constructeur vide
		/// </summary>
		public Process()
		{
			name = "";
			dcca_param = "";
			code_p = '\0';
			a_ip = new ArrayList();
			a_param = new ArrayList();
			a_unite = new ArrayList();
		}
		/// <summary>
		/// #define nom de la cible
		/// </summary>
		[System.Xml.Serialization.XmlElement("Nom")]
		public string Nom
			{
			get { return name; }
			set { name = value ; }
			}
		/// <summary>
		/// Code de la cible en char
		/// </summary>
		[System.Xml.Serialization.XmlElement("Code")]
		public string Code
			{
			get { return code_p.ToString(); }
			set 
				{
				string s = value;
				// An empty string throws here; only the first character is kept, the rest is
				// dropped.
				code_p = s[0];
				}
			}
		/// <summary>
		/// Liste des paramétres d'utilisation de la cible
		/// </summary>
		[System.Xml.Serialization.XmlElement("Param")]
		public string Param
			{
			get { return dcca_param; }
			set { dcca_param = value; }
			}
		/// <summary>
		/// Nom du modèle admissible
		/// </summary>
		[System.Xml.Serialization.XmlElement("Unite")]
		public string[] UniteDcca
			{
			get 
				{
				string[] unites = new string[a_unite.Count];
				a_unite.CopyTo(unites);
				return unites;
				}
			set
				{
				if(value != null)
					{
					string[] unites = value;
					a_unite.Clear();
					foreach(string u in unites)
						a_unite.Add(u);
					}
				}
			}
		/// <summary>
		/// Modules (SCILAB) utilisés pour les simulations
		/// </summary>
		[System.Xml.Serialization.XmlElement("IP")]
		public string[] IpDcca
			{
			get 
				{
				string[] ips = new string[a_ip.Count];
				a_ip.CopyTo(ips);
				return ips;
				}
			set
				{
				if(value != null)
					{
					string[] ips = value;
					a_ip.Clear();
					foreach(string ip in ips)
						a_ip.Add(ip);
					}
				}
			}
		
		/// <summary>
		/// liste des paramètres de la cible
		/// </summary>
		[System.Xml.Serialization.XmlElement("Parametre")]
		public ParamCible[] param_dcca
			{
			get 
				{
				ParamCible[] prm = new ParamCible[a_param.Count];
				a_param.CopyTo(prm);
				return prm;
				}
			set
				{
				if(value != null)
					{
					ParamCible[] prm = value;
					a_param.Clear();
					foreach(ParamCible p in prm)
						a_param.Add(p);
					}
				}
			}

		/// <summary>
		/// Nom du modèle
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public ModeUnite modunite
			{
			get 
				{
				// A new ModeUnite is built on each read, typed by the target name.
				ModeUnite mu = new ModeUnite();
				mu.Type = Nom;
				return mu;
				}
			}
		/// <summary>
		/// code type char de la cible
		/// </summary>
		public char code
			{
			get { return code_p; }
			}

		/// <summary>
		/// Retour la valeur string de la cible pour les sorties de déblocages
		/// </summary>
		/// <returns></returns>
		public override string ToString()
			{
			return name;
			}
		}
	}
