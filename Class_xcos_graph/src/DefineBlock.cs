/*
 * Models a C #define line from a block template, parsed from a split line. SetNameBlock swaps BLK
 * in the macro name for a block name. ReplaceDefine and Ligne then emit the renamed macro.
 */
using System;
using System.Xml.Serialization;
namespace Class_xcos_graph
{
	public class DefineBlock : SectionBock
	{
		string s_define;
		string s_def_b;
		string s_valeur;
		string s_refparam;

		public DefineBlock(string s_d, string s_v)
		{
			s_define = s_d;
			// The output name starts equal to the parsed name, so ReplaceDefine changes nothing
			// until SetNameBlock runs.
			s_def_b = s_d;
			s_valeur = s_v;
			s_refparam = "";
		}
		public DefineBlock(string s)
		{
			s_define = "";
			s_def_b = "";
			s_valeur = "";
			s_refparam = "";
			
			DecoupeLigneC dec = new DecoupeLigneC(s);
			
			Init(dec);
		}
		public DefineBlock(DecoupeLigneC dl)
		{
			s_define = "";
			s_def_b = "";
			s_valeur = "";
			s_refparam = "";
			
			Init(dl);
		}

		/// <summary>
		/// Words before #define are skipped. The next word is the macro name. Later words overwrite
		/// the value until "//", and words after "//" overwrite the parameter reference. For
		/// example, "#define BLK_K 2 // Kp" gives name BLK_K, value 2 and reference Kp.
		/// </summary>
		public void Init(DecoupeLigneC dl)
		{
			int t_counter = 0;
			foreach(string s in dl.t_mot)
			{
				switch(t_counter)
				{
					case 0 : if(s == "#define")t_counter++; break;
					case 1 : s_define = s;s_def_b = s;t_counter++; break;
					case 2 : if(s == "//") {t_counter++;break;} else s_valeur = s;break;
					case 3 : s_refparam = s;break;
				}			
			}
		}
		public void SetNameBlock(string n_b)
		{
			// The original name is always the starting point, so calling this again with another
			// block name does not compound. For example, BLK_K with B1 gives B1_K.
			s_def_b = s_define.Replace("BLK",n_b);
		}
		public string ReplaceDefine(string l)
		{
			return l.Replace(s_define,s_def_b);
		}
		public bool IsDefValeur
		{
			get
			{
				if(s_valeur.Length > 0) return true;
				return false;
			}
		}
		public string def_b
		{
			get{return s_def_b;}
		}
		public string RefParam
		{
			get{return s_refparam;}
		}
		public string define
		{
			get{return s_define;}
		}
		public string Ligne
		{
			get
			{
				return "#define "+s_def_b+" "+s_valeur;
			}
		}
		public string valeur
		{
			get{return s_valeur;}
			set{s_valeur = value;}
		}
		public string nom_section
		{
			get{ return "DEFINE";}
		}
	}
}
