/*
 * Describes the mechanical chain of a servo: encoder value, sampling period tev in seconds,
 * reduction ratio and pinion. GainPosition, GainVitesse and LitGainUnite turn these into scaling
 * factors for a unit and a card. For speed units, GainVitesse and LitGainUnite are reciprocals of
 * each other. For position units, GainPosition and LitGainUnite give the same value in the same
 * direction. Numeric settings are serialized as strings. UpdateCCA copies tev, the interface name
 * and the regulation unit from a target configuration.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;

namespace Class_xcos_graph
{
	/// <summary>
	/// Description of ServoMeca.
	/// </summary>
	public class ServoMeca
	{
		private string n_ip;
		private ArrayList l_ip;
		/// <summary>
		/// codeur and tev enter every gain as a factor or a divisor, so either one at zero yields
		/// infinite float gains.
		/// </summary>
		private float codeur;
		private float tev;
		
		private float reducteur; // gain reducteur
		private float nb_dents;
		private float module; // pour transformateur rotation translation
		
		// variables utile pour la gainteur
		private string unite_regul;
		
	public ServoMeca()
		{
			n_ip="";
			codeur=500;
			l_ip=new ArrayList();
			tev=0.005f; // en seconde
			
			reducteur=1; // par défaut le rapport est égal a 1	
			nb_dents=1; // nombre de dents du pignon
			module=1; // taille d'un module
			
			// par défaut l'unité de régulation est l'increment
			unite_regul="inc";
		}
		/// <summary>
		/// Formatted with invariant culture and parsed as en-US after commas become dots, so "2,5"
		/// reads as 2.5; null keeps the current value.
		/// </summary>
		[XmlElement("Reducteur")]
		public string Reducteur
		{
			get {return reducteur.ToString(CultureInfo.InvariantCulture);}
			set
			{
				if (value!=null)	
				{
					string val=value;
					// Like Tev, a decimal comma is read as a dot.
					if (val.Contains(",")) val=val.Replace(",",".");
					NumberFormatInfo nfi=new CultureInfo("en-US", false).NumberFormat;
					reducteur=float.Parse(val,nfi);
				}
			}
		}
		/// <summary>
		/// NbDents and Module parse with the en-US format and do no comma-to-dot replacement,
		/// unlike Reducteur and Tev.
		/// </summary>
		[XmlElement("NbDents")]
		public string NbDents
		{
			get {return nb_dents.ToString(CultureInfo.InvariantCulture);}
			set
			{
				if (value!=null)	
				{
					string val=value;
					NumberFormatInfo nfi=new CultureInfo("en-US", false).NumberFormat;
					nb_dents=float.Parse(val,nfi);
				}
			}
		}
		[XmlElement("Module")]
		public string Module
		{
			get {return module.ToString(CultureInfo.InvariantCulture);}
			set
			{
				if (value!=null)	
				{
					string val=value;
					NumberFormatInfo nfi=new CultureInfo("en-US", false).NumberFormat;
					module=float.Parse(val,nfi);
				}
			}
		}
		[XmlElement("IP")]
		public string [] IP
		{
			get 
			{
				string[] rg=new string[l_ip.Count];
				l_ip.CopyTo(rg);
				return rg;
			}
			set
			{
				if (value!=null)
				{
					string[] ip=value;
					l_ip.Clear();
					foreach (string g in ip)
					{
						l_ip.Add(g);
					}
				}
			}
		}
		[XmlElement("tev")]
		public string Tev
		{
			get
			{
				return Convert.ToString(tev, CultureInfo.InvariantCulture);
			}
			set
			{
				if (value!=null)
				{
					string val=value;
					if (val.Contains(",")) val=val.Replace(",",".");
					tev=float.Parse(val,CultureInfo.InvariantCulture);
				}
			}
		}
		/// <summary>
		/// Unlike the other numeric elements, codeur is formatted and parsed with the current
		/// culture.
		/// </summary>
		[XmlElement("Codeur")]
		public string Codeur
		{
			get {return codeur.ToString();}
			set
			{
				if (value!=null)
				{
					string val=value;
					codeur=float.Parse(val);
				}
			}
		}
		[XmlIgnore]
		public string UniteRegul
		{
			get {return unite_regul;}
			set {unite_regul=value;}
		}
		
		
		[XmlIgnore]
		public string Nom_ip
		{
			get{return n_ip;}
			set{n_ip=value;}
		}
		/// <summary>
		/// Calcul de la distance parcourue sur un tour de roue
		/// </summary>
		private float d_tour
		{
			get 
			{
				// Pitch circumference of the pinion, π·teeth·module: the defaults give π, and 20
				// teeth of module 1 give about 62.83 mm.
				float ri=(float)(Math.PI*nb_dents*module);
				return ri;
			}
		}
		
		
		//Le gain position est dédinit par l'encodeur plus le réducteur
		// car on en tire directement des degré ou des millimètres
		public float GainPosition(string unite, string carte)
        {
            // The degree gain depends on the card, 360/codeur for "EID210" and 90/codeur
            // otherwise. The mm gain divides the pinion travel by reducteur·codeur.
            float rv = 1;
            if (unite == "°")
            {
                if ( carte== "EID210")
                    rv = 360 / codeur;
                else
                    rv = 90 / codeur; 
            }
            else if (unite == "mm")
            {
                rv = d_tour / (reducteur * codeur); // gain en mm
            }
            return rv;// sinon c'est un gain de 1 qui s'applique.
        }

        public float GainVitesse(string unite, string carte)
        {
            // For "EID210" the period is scaled by 0.9765. Example with codeur 500 and tev 0.005:
            // tr/mn gives 4·500·0.005/60 ≈ 0.167, and rad/s gives 10/6.28318 ≈ 1.59.
            float rv = 1;
            float t;
            if (carte == "EID210")
                t = tev * 0.9765f;
            else
                t = tev;
			if (unite=="tr/s²") rv=4*codeur*t*t;
			else if (unite=="tr/mn") rv=4*codeur*t/60;
			else if (unite=="rad/s") rv=(4*codeur*t)/6.28318f;
			else if (unite=="mm/s") rv=(4*codeur*t*reducteur)/d_tour;
			return rv;
		}
		public float LitGainUnite(string unite, string carte)
		{
			// Speed entries are reciprocals of GainVitesse, so the same example gives 6 for tr/mn.
			// Off the card, "°" is 360/(4·codeur), equal to GainPosition's 90/codeur. "rad"
			// mirrors "°" with 6.28318 in place of 360. "tr/s²" is not handled here and yields 1.
			float rv=1;
			float t;
            if (carte == "EID210")
                t = tev * 0.9765f;
            else
                t = tev;

			if (unite=="tr/mn") rv=60/(4*codeur*t);
			else if (unite=="rad/s") rv=6.28318f/(4*codeur*t);
			else if (unite=="mm/s") rv=d_tour/(4*codeur*t*reducteur);
			else if (unite=="°") 
			{
                if (carte == "EID210")
                {
                    rv= 360f/ codeur;
                }
				else
				{
					rv=(360f)/(4*codeur);
				}
			}
			else if (unite=="rad") 
			{
                if (carte == "EID210")
                {
                    rv = 6.28318f / codeur;
                }
				else
				{
					rv=6.28318f/(4*codeur);
				}
			}
			else if (unite=="mm") rv=d_tour/(reducteur*codeur);
			return rv;
		}
		
		
		public void GenereDCCA(XmlTextWriter d_w)
		{
			// Writes two sibling elements into whatever element the caller has open; tev goes out
			// in seconds as a decimal.
			d_w.WriteStartElement("IP");
			d_w.WriteString(n_ip);
			d_w.WriteEndElement();
					
			d_w.WriteStartElement("tev");
			d_w.WriteValue(Convert.ToDecimal(tev));
			d_w.WriteEndElement();
		}
		
		public void UpdateCCA(cible.CibleCCA cca)
		{
			// cca.Tev is in milliseconds, so 5 becomes 0.005 here.
			tev=cca.Tev;tev/=1000; // trasnforme en seconde
			n_ip=cca.Ipcca.NomIp;
			unite_regul=cca.Unite;
		}
		
		public TreeNode TreeServo
		{
			get
			{
				// The reduction line appears only when the ratio is not 1, and the pinion line
				// only for more than one tooth.
				TreeNode noeud=new TreeNode("Servo Mécanisme");noeud.ForeColor=System.Drawing.Color.Blue;
				TreeNode t_ip=new TreeNode("Interface de Puissance");
				foreach (string ip in l_ip)
				{
					t_ip.Nodes.Add(ip);
				}
				noeud.Nodes.Add(t_ip);
				noeud.Nodes.Add("Codeur= "+codeur);
				noeud.Nodes.Add("Tev= "+tev+" s");
				if (reducteur!=1)
				{
					noeud.Nodes.Add("Rapport réduction="+reducteur);
				}
				if (nb_dents>1)
				{
					noeud.Nodes.Add("Pignon (nb_dents="+nb_dents+",module="+module+")");
				}
				return noeud;
			}
		}
	}
}
