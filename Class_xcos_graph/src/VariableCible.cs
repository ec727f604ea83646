/*
 * Models one variable that links a name in the target (n_cca) to a name in the graph (cor), with a
 * direction, a C type, a list of possible units and a number and group rank. XML serialisation
 * goes through string properties that map the direction and type enums to text. The selected unit
 * v_unite is shared by the gain properties, GainVariable and the DCCA export. The Unite setter
 * only picks from l_unite, so the unit list has to be filled before a unit can be selected.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml.Serialization;
using System.IO;
using System.Xml;


namespace Class_xcos_graph
{
	/// <summary>
	/// Description of VariableCible.
	/// </summary>
	public class VariableCible
	{
		private string n_cca; // nom de la variable dans la cible
		private string cor; // nom de la variable dans le graphe
		private DirectionVar d_var;
		private TypeVar t_var;
		/// <summary>
		/// Starts as its own "inc" unit outside l_unite and stays so until the Unite setter finds a
		/// matching name.
		/// </summary>
		private Unite v_unite;
		private ArrayList l_unite;
		private int num;
		private int _rang; // rang du group

		public VariableCible()
		{
			num=0;
			_rang=0;
			n_cca="";
			cor="";
			v_unite=new Unite();v_unite.Nom="inc";
			d_var=DirectionVar.NonDef;
			t_var=TypeVar.VOID;
			l_unite=new ArrayList();
		}
		
		/// <summary>
		/// Writes one line that makes the graph name an alias of the target name; for example, cor
		/// "consigne" and n_cca "var1" give "#define consigne var1".
		/// </summary>
		public void GenereDefineCible(StreamWriter sw)
		{
			// "Te" is never #defined, and a side with no name gives no line.
			if (cor!="" && n_cca!="" && n_cca!="Te")
			{
				sw.WriteLine("#define "+cor+" "+n_cca);
			}
		}
		
		/// <summary>
		/// Writes nothing when cor is empty. Otherwise it writes a Variable element with children
		/// nom, num, cca, type, unite and optional Rang, in that order; type is the T_Var text, so
		/// VOID is written as "void".
		/// </summary>
		public void GenereDCCA(XmlTextWriter d_w)
		{
			if (cor!="")
			{
				d_w.WriteStartElement("Variable");
				d_w.WriteStartElement("nom");
				d_w.WriteString(cor);
				d_w.WriteEndElement();
				d_w.WriteStartElement("num");
				d_w.WriteValue(num);
				d_w.WriteEndElement();
				d_w.WriteStartElement("cca");
				d_w.WriteString(n_cca);
				d_w.WriteEndElement();
				d_w.WriteStartElement("type");
				d_w.WriteString(T_Var);
				d_w.WriteEndElement();
				d_w.WriteStartElement("unite");
				d_w.WriteString(v_unite.Nom);
				d_w.WriteEndElement();
				// Rang is written only for ranks above 0; 0 means no group.
				if (_rang>0)
				{
					d_w.WriteStartElement("Rang");
					d_w.WriteValue(_rang);
					d_w.WriteEndElement();
				}
				d_w.WriteEndElement();
			}
		}
		[XmlElement("direction")]
		public string Direction
		{
			get
			{
				// NonDef and any enum value not listed give an empty string.
				string r="";
				switch (d_var)
				{
					case DirectionVar.input: r="IN_f";break;
					case DirectionVar.output: r="OUT_f";break;
					case DirectionVar.inpute: r="EVIN";break;
					case DirectionVar.outpute: r="EVOUT";break;
				}
				return r;
			}
			set
			{
				string val=value;
				if (val=="IN_f") {d_var=DirectionVar.input;return;}
				if (val=="OUT_f") {d_var=DirectionVar.output;return;}
				if (val=="EVIN") {d_var=DirectionVar.inpute;return;}
				if (val=="EVOUT") {d_var=DirectionVar.outpute;return;}
				// Any other text, including empty or null, sets NonDef, so an empty direction
				// reads back as NonDef.
				d_var=DirectionVar.NonDef;return;
			}
		}
		
		[XmlElement("type")]
		public string T_Var
		{
			get
			{
				string r="";
				switch (t_var)
				{
					case TypeVar.BOOL: r="bool";break;
					case TypeVar.VOID: r="void";break;
					case TypeVar.CHAR: r="char";break;
					case TypeVar.UCHAR: r="unsigned char";break;
					case TypeVar.SHORT: r="short";break;
					case TypeVar.USHORT: r="unsigned short";break;
					case TypeVar.INT: r="int";break;
					case TypeVar.UINT: r="unsigned int";break;
				}
				return r;
			}
			// An unknown string leaves t_var unchanged.
			set
			{
				string val=value;
				if (val=="bool") 	{t_var=TypeVar.BOOL;return;}
				if (val=="void") 	{t_var=TypeVar.VOID;return;}
				if (val=="char") 	{t_var=TypeVar.CHAR;return;}
				if (val=="unsigned char") 	{t_var=TypeVar.UCHAR;return;}
				if (val=="short") 	{t_var=TypeVar.SHORT;return;}
				if (val=="unsigned short") 	{t_var=TypeVar.USHORT;return;}
				if (val=="int") 	{t_var=TypeVar.INT;return;}
				if (val=="unsigned int") 	{t_var=TypeVar.UINT;return;}
			}
		}
		
		[XmlElement("Nom_d_cca")]
		public string cca
		{
			get {return n_cca;}
			set {n_cca=value;}
		}
		
		[XmlElement("Unite")]
		public Unite[] unite
		{
			get
			{
				Unite[] t=new Unite[l_unite.Count];
				l_unite.CopyTo(t);
				return t;
			}
			set
			{
				// A null value keeps the current unit list.
				if (value!=null)
				{
					Unite[] a=value;
					l_unite.Clear();
					foreach (Unite b in a)
					{
						l_unite.Add(b);
					}
				}
			}
		}
		[XmlElement("num")]
		public int Num
		{
			get {return num;}
			set {num=value;}
		}
		
		[XmlElement("Rang")]
		public int Rang
		{
			get {return _rang;}
			set {_rang=value;}
		}
		
		[XmlIgnore]
		public string n_cor
		{
			get {return cor;}
			set {cor=value;}
		}
		[XmlIgnore]
		public string Unite
		{
			get
			{
				return v_unite.Nom;
			}
			// Only a unit already in l_unite can be selected; an unknown name keeps the current
			// unit.
			set
			{
				if (value!=null)
				{
					string nom=value;
					foreach (Unite u in l_unite)
					{
						if (u.Nom==nom)
						{
							v_unite=u;
							break;
						}
					}
				}
			}
		}
		
		[XmlIgnore]
		public string gain
		{
			get
			{
				// A gain of "1" is shown as empty text.
				if (v_unite.Gain!="1") return v_unite.Gain;
				return "";
			}
		}
		[XmlIgnore]
		public float Gain
		{
			get
			{
				// Returns the numeric gain, while the lowercase gain property gives its text form.
				return v_unite.gain;
			}
			set
			{
				// v_unite can be an entry of l_unite, so this also changes that listed unit.
				v_unite.gain=value;
			}
		}
		
		public ListViewItem l_view_i
		{
			get
			{
				// First column is the target name, second is the direction text.
				return new ListViewItem(n_cca){SubItems={Direction}};
			}
		}
		
		public string[] t_unite
		{
			get
			{
				ArrayList al=new ArrayList();
				foreach (Unite u in l_unite)
				{
					al.Add(u.Nom);			
				}
				string[] t=new string[al.Count];
				al.CopyTo(t);
				return t;
			}
		}
		
		public string GainVariable(string s_in)
		{
			// Plain substring replace: every occurrence of cor is scaled, including inside longer
			// names that contain it.
			if (s_in.Contains(cor))
			{
				// The test uses the numeric gain but inserts the text form; for example, cor "v"
				// with gain "2" turns "v+1" into "v*2+1".
				if (v_unite.gain!=1)
				{
					string nv_c=cor+"*"+v_unite.Gain;
					return s_in.Replace(cor,nv_c);
				}
				else return s_in;
			}
			else return s_in;
		}
		
		public void SetGainUnite(string n_g, float v_g)
		{
			// Every listed unit gets the call, so each Unite decides from n_g whether the new gain
			// applies to it.
			foreach (Unite u in l_unite)
			{
				u.SetGain(n_g,v_g);
			}
			// v_unite may be one of the objects in l_unite, so SetGain can be applied to it twice.
			v_unite.SetGain(n_g,v_g);
		}
		public TreeNode TreeVariable
		{
			get
			{
				TreeNode r= new TreeNode(n_cca);
				// Only input and output get their own colours; event directions and NonDef are
				// shown in gray.
				switch (d_var)
				{
					case DirectionVar.input: r.ForeColor=System.Drawing.Color.DarkGreen;break;
					case DirectionVar.output: r.ForeColor=System.Drawing.Color.DarkBlue;break;
					default : r.ForeColor=System.Drawing.Color.Gray;break;
				}
				r.Nodes.Add(Direction);
				r.Nodes.Add("Type : "+T_Var);
				if (l_unite.Count>0)
				{
					TreeNode tr=new TreeNode("Unité");
					foreach (Unite u in l_unite)
					{
						tr.Nodes.Add(u.Nom+" ("+u.Gain+")");	
					}
					r.Nodes.Add(tr);
				}
				return r;
			}
		}
	}
}
