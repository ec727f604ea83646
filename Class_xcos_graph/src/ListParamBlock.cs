/*
 * Holds a block's Param objects and turns them into text for generated code. SetParam picks a
 * block-specific IParamBlock helper from the block's interface name and loads it from the
 * parameters present at that moment, so it must run after the list is filled. ValeurParam and
 * RemplaceValeur then substitute values into template lines, NbParam answers count queries and
 * TreeParam builds the display tree. When a helper is set it takes over the replacement, the tree
 * and the counts that are not tied to a parameter prefix. The param property is the XML
 * serialization view of the list.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_xcos_graph.xcosblock;

namespace Class_xcos_graph
{
	/// <summary>
	/// Description of ListParamBlock.
	/// </summary>
	public class ListParamBlock
	{
		/// <summary>
		/// Param objects in insertion order; every lookup scans the whole list and matches on nom_p
		/// by substring or prefix.
		/// </summary>
		private ArrayList a_par;
		private int _div_current;
		/// <summary>
		/// Helper chosen by SetParam. When it is null, NbParam, RemplaceValeur and TreeParam fall
		/// back to working directly on the list.
		/// </summary>
		private IParamBlock i_param_bloc;
		
		public ListParamBlock()
		{
			_div_current=1;
			i_param_bloc=null;
			a_par=new ArrayList();
		}
		public int DivCurrent
		{
			get {return _div_current;}
		}
		/// <summary>
		/// Runs every parameter's substitution over l. DivCurrent ends up holding the Frac of the
		/// last parameter that the line uses, or 1 when it uses none.
		/// </summary>
		public string ValeurParam(string l, ListLiaisonDiv ld)
		{
			string r=l;
			_div_current=1;
			foreach (Param p in a_par)
			{
				// The use test is made before this parameter's own replacement, but on text
				// already rewritten by earlier parameters, so a value inserted by an earlier
				// parameter can count as a use.
				bool utilise=r.Contains(p.nom_p);
				r=p.ReplaceParam(r, ld);
				if (utilise) _div_current=p.Frac;
			}
			// The helper's gain adaptation runs once, after all plain parameter substitutions.
			if (i_param_bloc!=null) r=i_param_bloc.AdaptGain(r);				
			
			return r;
		}
		public void DisableDiv()
		{
			foreach (Param p in a_par)
			{
				p.EnableDiv=false;
			}
		}
		public void Calcul(Cible c)
		{
			if (i_param_bloc!=null)
			{
				i_param_bloc.Calcul(c);
			}
		}
		
		/// <summary>
		/// An unlisted name clears the helper. Example: for "DLR", the values of every parameter
		/// whose name contains "a_" go in as set 1 and those containing "b_" as set 2.
		/// </summary>
		public void SetParam(string s)
		{
			int nb=0;
			switch (s)
			{
				case "CLR" :
					{
					i_param_bloc=new RepEtat();					
					i_param_bloc.SetType(1);
					// Counting uses the name prefix while Rpar picks by Type; "state" does not
					// match "dstate" names.
					nb=NbTypeParametre("state");					
					i_param_bloc.SetRpar(nb,Rpar);
					break;
					}
				case "DLR" :
					{
					i_param_bloc=new FctZ();
					i_param_bloc.SetRpar(1,TabParam("a_"));
					i_param_bloc.SetRpar(2,TabParam("b_"));
					break;
					}
				case "BIGSOM_f" :
					{
					// BIGSOM_f hands its rpar values to the Summation helper, while SUMMATION
					// below hands it ipar values instead.
					i_param_bloc=new Summation();
					nb=NbTypeParametre("rpar");
					i_param_bloc.SetRpar(nb,Rpar);
					break;
					}
					
				case "SUMMATION":
					{
					i_param_bloc=new Summation();
					nb=NbTypeParametre("ipar");
					i_param_bloc.SetIpar(nb,Ipar);
					break;
					}
				
				case "LOOKUP_f":
				case "INTRPLBLK_f":
					{
					// Both lookup-table block names share the same interpolation helper, fed with
					// the rpar values.
					i_param_bloc=new Interpolation();
					nb=NbTypeParametre("rpar");
					i_param_bloc.SetRpar(nb,Rpar);
					break;
					}
				default :
					i_param_bloc=null;
					break;
			}
		}
		public ListParamBlock(ArrayList a_p)
		{
			a_par=a_p;
		}
		
		/// <summary>
		/// Collects ValeurDouble of each parameter whose name contains s, in list order; with no
		/// match the array is empty.
		/// </summary>
		private double[] TabParam(string s)
		{
			ArrayList ar=new ArrayList();
			foreach (Param p in a_par)
			{
				if (p.nom_p.Contains(s))
				{
					ar.Add(p.ValeurDouble);
				}
			}
			double[] t=new double[ar.Count];
			ar.CopyTo(t);
			return t;
		}
		
		/// <summary>
		/// Rpar and Ipar size their arrays with this prefix count but fill them by Type, so every
		/// parameter whose name starts with rpar or ipar must carry the matching Type.
		/// </summary>
		private int NbTypeParametre(string s)
		{
			int nb=0;
			foreach (Param p in a_par)
			{
				if (p.nom_p.StartsWith(s)) nb++;
			}
			return nb;
		}
		/// <summary>
		///  retourne le nombre de paramètres du type demandé
		/// </summary>
		public int NbParam(string type)
		{
			int nb=0;
			// Tests run in this order; DSTATE is checked before STATE because "DSTATE" also
			// contains "STATE", so "NB_DSTATE" counts only names starting with "dstate".
			if (type=="NB_PARAM")
			{
				return Nb;
			}
			else if (type.Contains("RPAR"))
			{
				nb=NbTypeParametre("rpar");
			}
			else if (type.Contains("IPAR"))
			{
				nb=NbTypeParametre("ipar");
			}
			else if (type.Contains("DSTATE"))
			{
				nb=NbTypeParametre("dstate");
			}
			else if (type.Contains("STATE"))
			{
				nb=NbTypeParametre("state");
			}
			else if (i_param_bloc!=null)
			{
				// Any other type text goes to the helper if one is set, otherwise counts
				// parameters whose name contains it.
				nb=i_param_bloc.NbParam(type);
			}
			else
			{
				foreach (Param p in a_par)
				{
					if (p.nom_p.Contains(type)) nb++;
				}
			}
			return nb;
		}
		
		
		/// <summary>
		/// With a helper, the helper does the whole replacement and param is ignored. Otherwise
		/// only the three placeholders below are expanded into a comma-separated list: two rpar
		/// values 1 and 2 turn "rpar(:)" into "1, 2". Any other placeholder is replaced by an empty
		/// string.
		/// </summary>
		public string RemplaceValeur(string remplace, string param)
		{
			string sortie="";
			if (i_param_bloc!=null)
			{
				// gestion particulière des bloques i_param_block
				return i_param_bloc.Replace(remplace);
			}
			else if (param=="opar(:)")
			{	
				foreach (Param p in a_par)
				{
					if (p.nom_p.Contains("opar")) 
					{
						if (sortie!="") sortie+=", ";
						sortie+=p.ValeurParam;
					}
				}
			}
			else if (param=="rpar(:)")
			{	
				foreach (Param p in a_par)
				{
					if (p.nom_p.Contains("rpar")) 
					{
						if (sortie!="") sortie+=", ";
						sortie+=p.ValeurParam;
					}
				}
			}
			else if (param=="dstate(:)")
			{	
				foreach (Param p in a_par)
				{
					if (p.nom_p.Contains("dstate")) 
					{
						if (sortie!="") sortie+=", ";
						sortie+=p.ValeurParam;
					}
				}
			}
			return remplace.Replace(param,sortie);
		}
		
		/// <summary>
		/// Each match is followed by ", ", so the result ends with a separator; it is empty when
		/// nothing matches.
		/// </summary>
		public string LitValeur(string nom)
		{
			string s="";
			foreach (Param p in a_par)
			{
				if (p.nom_p.Contains(nom)) s+=p.ValeurParam+", ";
			}
			return s;
		}
		
		public void AfficheParam()
		{
			foreach (Param p in a_par)
			{
				p.Affiche();
			}	
		}
		public int Nb
		{
			get {return a_par.Count;}
		}
		
		/// <summary>
		/// Get returns a new array built from the list. Set replaces the list contents, and a null
		/// value leaves them unchanged.
		/// </summary>
		[XmlElement("Param")]
		public Param[] param
		{
			get
			{
				Param[] ap=new Param[a_par.Count];
				a_par.CopyTo(ap);
				return ap;
			}
			set
			{
				if (value!=null)
				{
					Param[] ap=value;
					a_par.Clear();
					foreach (Param p in ap)
					{
						a_par.Add(p);
					}
				}
			}
		}
		
		public bool IsParam
		{
			get
			{
				if (a_par.Count>0)
					return true;
				return false;
			}
		}
		public bool IsParamBlock
		{
			get
			{
				return i_param_bloc!=null && i_param_bloc.IsParamBlock;
			}
		}
		/// <summary>
		/// The helper's own tree takes precedence. Otherwise the heading is plural only when there
		/// is more than one parameter.
		/// </summary>
		public TreeNode TreeParam
		{
			get
			{
				if (i_param_bloc!=null)
				{
					return i_param_bloc.TreeParam;
				}
				string sortie="Parametre";
				if (a_par.Count>1) sortie+="s";
				TreeNode tr=new TreeNode(sortie);
				foreach (Param p in a_par)
				{
					tr.Nodes.Add(p.p_string);
				}
				return tr;
			}
		}
		
		/// <summary>
		/// Values come from parameters whose Type is rpar, in list order; Ipar below does the same
		/// for ipar.
		/// </summary>
		private double[] Rpar
		{
			get
			{
				double[] dbl=new double[NbTypeParametre("rpar")];
				int i=0;
				foreach (Param p in a_par)
				{
					if (p.Type==type_par.rpar) 
					{
						dbl[i]=p.rpar;
						i++;
					}				
				}
				return dbl;
			}
		}
		private int[] Ipar
		{
			get
			{
				int[] ent=new int[NbTypeParametre("ipar")];
				int i=0;
				foreach (Param p in a_par)
				{
					if (p.Type==type_par.ipar) 
					{
						ent[i]=p.ipar;
						i++;
					}				
				}
				return ent;
			}
		}
	}
}
