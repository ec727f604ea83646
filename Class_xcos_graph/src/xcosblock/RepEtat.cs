/*
 * Models a single-input single-output state-space block (matrices A, B, C and scalar D of order
 * taille) that is filled from a flat parameter array or from XML strings. Calcul must run before
 * Replace or AdaptGain. It discretizes a continuous system, sets the fixed-point scaling of the
 * matrices and picks the divisor for D. Replace and AdaptGain then put those integer coefficients
 * into code template lines.
 */
using System;
using System.Windows.Forms;
using Class_xcos_graph.matrice;

namespace Class_xcos_graph.xcosblock
{
	/// <summary>
	/// Description of RepEtat.
	/// </summary>
	public  class RepEtat :IParamBlock
	{
		private type_rep_etat t_re;
		private int taille;
		private Matrice m_A;
		private Matrice m_B;
		private Matrice m_C;
		private float mat_d;
		private int div_d;
		private float _te;
		/// <summary>
		/// Without SetRpar or Taille, taille stays 0 and the matrices stay null, so IsParamBlock is
		/// false.
		/// </summary>
		public RepEtat()
		{
			t_re=type_rep_etat.aucun;
			taille=0;
			m_A=null;
			m_B=null;
			m_C=null;
			div_d=1;
			mat_d=0.0f;
			_te=1f;
		}
     	/// <summary>
		/// XMl element
		/// </summary>
		[System.Xml.Serialization.XmlElement("t_mat")]
		public int Taille
		{
			get{return taille;}
			set{taille=value;}
		}
		
		/// <summary>
		/// XMl element
		/// </summary>
		[System.Xml.Serialization.XmlElement("A_mat")]
		public string A_mat
		{
			get{
				return m_A==null?"":m_A.ToString();
			}
			set{
				// Taille must be set before this setter runs; otherwise the string is ignored and
				// m_A stays as it was.
				if(value!=null && taille>0)
				{
					string s=value;
					m_A=new Matrice(taille);
					m_A.Initialise(s);
				}
			}
		}
		/// <summary>
		/// XMl element
		/// </summary>
		[System.Xml.Serialization.XmlElement("B_mat")]
		public string B_mat
		{
			get{
				return m_B==null?"":m_B.ToString();
			}
			set{
				if(value!=null && taille>0)
				{
					string s=value;
					m_B=new Matrice(taille,1);
					m_B.Initialise(s);
				}
			}
		}
		/// <summary>
		/// XMl element
		/// </summary>
		[System.Xml.Serialization.XmlElement("C_mat")]
		public string C_mat
		{
			get{
				return m_C==null?"":m_C.ToString();
			}
			set{
				if(value!=null && taille>0)
				{
					string s=value;
					m_C=new Matrice(1,taille);
					m_C.Initialise(s);
				}
			}
		}
		/// <summary>
		/// XMl element
		/// </summary>
		[System.Xml.Serialization.XmlElement("D_mat")]
		public string D_mat
		{
			get{
				return mat_d.ToString();
			}
			set{
				string s=value;
				// float.Parse throws on null or badly formatted text and follows the current
				// culture's decimal separator.
				mat_d=float.Parse(s);
			}
		}

		public void SetType(int t)
		{		
			switch (t) 
			{
				case 1:
					t_re=type_rep_etat.cont;
					break;
				case 2:
					t_re=type_rep_etat.discrete;
					break;
				default:
					t_re=type_rep_etat.aucun;
					break;
			}
		}
			
		/// <summary>
		/// rpar is laid out as A row data, then B, C and D. For n=2, A is rpar[0..3], B is
		/// rpar[4..5], C is rpar[6..7] and D is rpar[8], so at least n*n+2n+1 values are required.
		/// A, C and D pass through float, so their precision is reduced.
		/// </summary>
		public void SetRpar(int n,double[] rpar)
		{
			taille=n;
			// lecture de A
			m_A=new Matrice(taille);
			double[] d=new double[(taille*taille)];
			int i;
			for(i=0;i<(taille*taille);i++)
			{
				d[i]=(float)rpar[i];
			}
			m_A.Initialise(d);
			Console.WriteLine("m_A=["+m_A.ToString()+"]");
			d=new double[taille];
			for(i=0;i<taille;i++)
			{
				d[i]=rpar[i+(taille*taille)];
			}
			m_B=new Matrice(taille,1);
			m_B.Initialise(d);
			Console.WriteLine("m_B=["+m_B.ToString()+"]");
			double[] d1=new double[taille];
			for(i=0;i<taille;i++)
			{
				d1[i]=(float)rpar[i+(taille+taille*taille)];
			}
			m_C=new Matrice(1,taille);
			m_C.Initialise(d1);
			Console.WriteLine("m_C=["+m_C.ToString()+"]");
			mat_d=(float)rpar[(taille+taille+taille*taille)];
			Console.WriteLine("m_D="+mat_d);
		}
		public void SetIpar(int n,int[] ipar)
		{
		}
		/// <summary>
		/// A continuous block is discretized with sampling period Te: F=exp(Te*A) and
		/// G=sum(A^n*Te^(n+1)/(n+1)!)*B, which is A^-1*(F-I)*B and holds for a singular A too
		/// (an integrator). The type then becomes discrete, so a second call only rescales and
		/// does not discretize again.
		/// </summary>
		public void Calcul(Cible c)
		{
			if(t_re==type_rep_etat.cont)
			{
				// eA=exp(te*A)
				Matrice mFTe=m_A*c.Periode_Echant;
				Console.WriteLine("F=["+mFTe.ToString()+"]");
				mFTe=mFTe.Exp;
				Console.WriteLine("F=["+mFTe.ToString()+"]");
				// G=somme(A^n.Te^(n+1)/(n+1)!).B, pris sur le A continu avant que m_A devienne F
				Matrice terme=new MatriceI(m_A.NbColonnes)*c.Periode_Echant;
				Matrice mGTe=terme;
				// Each pass multiplies the previous term by A and by Te/(n+1), so term n equals
				// A^n*Te^(n+1)/(n+1)!. For example, term 1 is A*Te^2/2. The series stops after the
				// A^29 term.
				for(int n=1;n<30;n++)
				{
					terme=(terme*m_A)*(c.Periode_Echant/(n+1));
					mGTe=mGTe+terme;
				}
				mGTe*=m_B;
				Console.WriteLine("G=["+mGTe.ToString()+"]");
				m_A=mFTe;
				m_B=mGTe;
				t_re=type_rep_etat.discrete;
			}
			// Requires m_A, m_B and m_C to be set. B takes the same integer coefficient as A, and
			// C is scaled with argument 0.
			m_A.InitDecimal();
			m_B.C_Int=m_A.C_Int;
			m_C.InitCoef(0);
			//D
			
			if(mat_d>=1)
			{
				if(mat_d<2000)
				{
					div_d=256;
				}
				else if(mat_d<4000)
				{
					div_d=16;
				}
				else
				{
					div_d=1;
				}
			}
			else
			{
				div_d=2048;
			}

		}
		public void SetEtat(int ty,int t,double[] t_valeur)
		{
			switch (ty) {
				case 1:
					t_re=type_rep_etat.cont;
					break;
				case 2:
					t_re=type_rep_etat.discrete;
					break;
				default:
					t_re=type_rep_etat.aucun;
					break;
			}			
			SetRpar(t,t_valeur);
		}
		public string name{get{return "RepEtat";}}
		public bool IsParamBlock{get{return taille>0?true:false;}}
		[System.Xml.Serialization.XmlIgnore]
		public bool IsRepEtat{get{return taille>0?true:false;}}
		public int NbParam(string type)
		{
			int n=0;
			if(type=="MAX_VALUE")
			{
				n=m_A.C_Int;
			}
			return n;
		}
		public TreeNode TreeParam 
		{
			get{
				TreeNode tn=new TreeNode("Rep Etat");
				string s="taille="+ taille.ToString();
				tn.Nodes.Add(s);
				s="A=["+m_A.ToString()+"]";
				tn.Nodes.Add(s);
				s="B=["+m_B.ToString()+"]";
				tn.Nodes.Add(s);
				s="C=["+m_C.ToString()+"]";
				tn.Nodes.Add(s);
				// Shows D multiplied by the divisor, which stays 1 until Calcul has run.
				int d=Convert.ToInt32(mat_d*div_d);
				s="D="+d.ToString();
				tn.Nodes.Add(s);
				return (tn);
			}
		}
		public string Constant(string s)
		{
			if(s=="TAILLE") return taille.ToString();
			return "";
		}
		public string AdaptGain(string e)
		{
			if(e.Contains("Mat_D"))
			{
				// Puts "/div_d" before the last semicolon, so "y=Mat_D*u;" becomes
				// "y=Mat_D*u/2048;". A line with no semicolon, or one only at index 0, is returned
				// unchanged.
				int d=e.LastIndexOf(";");
				if(d>0)
				{
					return e.Insert(d,"/"+div_d);
				}
				else
					return e;
			}
			return e;
		}
		public string Replace(string e)
		{
			// Only the first matching placeholder in this chain is replaced per call.
			if(e.Contains("mat_A(:)"))
			{
				string s="";
				for(int i=0;i<m_A.NbLignes;i++)
				{
					for(int t=0;t<m_A.NbColonnes;t++)
					{
						s+=m_A.V_Int(i,t)+"";
						// Values are listed row by row, with no comma after the last one. The test
						// assumes m_A is taille by taille.
						if(i*m_A.NbColonnes+t<(taille*taille-1)) s+=",";
					}
				}
				
				return e.Replace("mat_A(:)",s);
			}
			else if(e.Contains("mat_B(:)"))
			{
				string s="";
				for(int i=0;i<taille;i++)
				{
					s+=m_B.V_Int(i,0)+"";
					if(i<taille-1) s+=",";
				}
				return e.Replace("mat_B(:)",s);
			}
			else if(e.Contains("mat_C(:)"))
			{
				string s="";
				for(int i=0;i<taille;i++)
				{
					s+=m_C.V_Int(0,i)+"";
					if(i<taille-1) s+=",";
				}
				return e.Replace("mat_C(:)",s);
			}
			else if(e.Contains("adap_C(:)"))
			{
				string s="";
				for(int i=0;i<taille;i++)
				{
					s+=m_C.V_Adap(0,i)+"";
					if(i<taille-1) s+=",";
				}
				return e.Replace("adap_C(:)",s);
			}
			else if(e.Contains("mat_D"))
			{
				int d;
				if(div_d==1)
				{
					d=Convert.ToInt32(mat_d);
				}
				else
				{
					// With D=0.5 and a divisor of 2048, the integer written is 1024.
					d=Convert.ToInt32(mat_d*div_d);
				}
				string s=d.ToString();
				return e.Replace("mat_D",s);
			}
			return e;
		}
	}
}
