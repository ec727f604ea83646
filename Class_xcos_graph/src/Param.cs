using System;
using System.Xml.Serialization;
using System.Globalization;
using System.Xml;

namespace Class_xcos_graph
    {
	/// <summary>
	/// Spécialisation des paramètres pour la transformation en Entier pour la compilation
	/// </summary>
	public class Param
	{
		private string n_p,v_p;
		private type_par t_par;
		private int p_frac,p_frac_current;
		private bool _div;
		/// <summary>
		/// constructeur basique
		/// </summary>
		public Param()
		{
			n_p = "";
			v_p = "";
			p_frac_current = 1;
			p_frac=1;
			t_par = type_par.undef;
			_div = true;
		}
		/// <summary>
		/// Nom du paramètre
		/// </summary>
		[System.Xml.Serialization.XmlElement("nom")]
		public string nom_p
			{
			get { return n_p; }
			set 
				{
				n_p = value;
				// Only names containing "rpar" or "ipar" get a type; other names stay undef, so
				// rpar and ipar read 0.
				if(n_p.Contains("rpar"))
					t_par = type_par.rpar;
				else if(n_p.Contains("ipar"))
					t_par = type_par.ipar;
				}
			}
		/// <summary>
		/// Autorise la division par la fraction du paramètre
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool EnableDiv
			{
			get { return _div; }
			set { _div = value; }
			}
        /// <summary>
        /// Valeur du paramètre
        /// </summary>
		[System.Xml.Serialization.XmlElement("value")]
		public string value_p
			{
			get { return v_p; }
			set 
				{
				v_p = value;
				// The value must parse in invariant culture ('.' decimals) or the setter throws;
				// values above 1 start with a denominator of 256.
				double dval = System.Convert.ToDouble(v_p,CultureInfo.InvariantCulture);
				if(dval > 1.0)
					p_frac = 256;
				}
			}
		/// <summary>
		/// Renvoi le string du paramètre pour l'affichage des informations
		/// </summary>
		public string p_string
			{
			get 
				{
				string Param = n_p+"= "+v_p;
				return Param;
				}
			}
		/// <summary>
		/// Type du paramètre
		/// </summary>
		public type_par Type
			{
			get { return t_par; }
			}
		/// <summary>
		/// Affichage du paramètre
		/// </summary>
		public void Affiche()
			{
			System.Console.WriteLine("param : "+n_p+"= "+v_p);
			}

		/// <summary>
		/// Renvoi vrai si la valeur du paramètre n'a pas de partie décimale
		/// </summary>
		private bool IsEntier
			{
			get 
				{
				bool b = false;
				double val = System.Convert.ToDouble(v_p,CultureInfo.InvariantCulture);
				double f = val - Math.Floor(val);
				if(f == 0.0)
					b = true;
				return b;
				}
			}
        /// <summary>
        /// valeur double du paramètre
        /// </summary>
		public double ValeurDouble
			{
			get
				{
				return System.Convert.ToDouble(v_p,CultureInfo.InvariantCulture);
				}
			}
		/// <summary>
		/// Valeur du paramètre pour la compilation
		/// </summary>
		public int ValeurParam
			{
			get 
				{
				int iv = 0;
				if(v_p.Contains("."))
					{
					// Fractions update both denominators; p_frac_current keeps the denominator
					// only when the value is below 1.
					math.FracValue f_val = new Class_xcos_graph.math.FracValue(v_p);
					iv = f_val.Num;
					p_frac = f_val.Den;
					if(f_val.Valeur < 1.0)
						p_frac_current = f_val.Den;
					else
						p_frac_current = 1;
					}
				else
					iv = System.Convert.ToInt32(v_p);
				return iv;
				}
			}
		/// <summary>
		/// Remplace le nom du paramètre par la valeur de celui-ci
		/// </summary>
		/// <param name="l">ligne de calcul</param>
		/// <param name="ld">liaison qui contient éventuellement le paramètre</param>
		/// <returns></returns>
		public string ReplaceParam(string l,Class_xcos_graph.ListLiaisonDiv ld)
			{
			string l2;
			// Values like "2.0" are whole numbers, so the /65536 scale is dropped and the integer
			// is put in directly.
			if(v_p.Contains(".") && IsEntier)
				{
				l2 = l.Replace("/65536","");
				return l2.Replace(n_p,ValeurParam.ToString());
				}
			else
				{		
				int iv = ValeurParam;
				string l1;
				// The /65536 scale becomes the fraction denominator, or is dropped when division
				// is turned off for integers and for values not above 1.
				if(_div || (v_p.Contains(".") && ValeurDouble > 1.0))
					l1 = l.Replace("/65536","/"+p_frac);
				else
					l1 = l.Replace("/65536","");
				string l3;
				// A value of 1 removes "name*" instead of writing a "1*" multiply.
				if(iv == 1)
					{
					l3 = this.n_p+"*";
					l1 = l1.Replace(l3,"");
					}
				else
					l1 = l1.Replace(n_p,iv.ToString());				
				// Folds the index "[1-1]" into "[0]".
				return l1.Replace("[1-1]","[0]");
				}			
			}
		/// <summary>
		/// Retour la valeur de la fraction correspondant à la valeur du paramètre
		/// </summary>
		public int Frac
			{
			get { return p_frac_current; }
			}

		/// <summary>
		/// valeur de rpar
		/// </summary>
		public double rpar
			{
			get
				{
				double val = 0.0;
				if(Type == type_par.rpar)
					val = System.Convert.ToDouble(v_p,CultureInfo.InvariantCulture);
				return val;
				}
			}

		/// <summary>
		/// valeur de ipar
		/// </summary>
		public int ipar
			{
			get
				{
				int val = 0;
				if(Type == type_par.ipar)
					val = System.Convert.ToInt32(v_p);
				return val;
				}
			}
		}
}
