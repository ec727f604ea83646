/*
 * Describes a block variable parsed from a split C line whose first word is the type and second
 * the name. Later words are not examined. DeclareVariable and Replace substitute the block name
 * for BLK. NomVariable and InitVariable join a block name with the suffix taken from the variable
 * name.
 */
using System;
using System.Xml.Serialization;


namespace Class_xcos_graph
{
	public class VariableBlock : SectionBock
	{
		string n_v;
		string t_v;
		string i_v;
		string n_b;
		
		DecoupeLigneC dec_ligne;
		
		public VariableBlock(string n)
		{
			n_v = "";
			t_v = "";
			i_v = "";
			n_b = "";
			
			dec_ligne = new DecoupeLigneC(n);
			Init();
		}
		public VariableBlock(DecoupeLigneC dl)
		{
			n_v = "";
			t_v = "";
			i_v = "";
			n_b = "";
			
			dec_ligne = dl;
			Init();
		}
		public void Init()
		{
			int t_counter = 0;
			int ix;
			foreach(string s in dec_ligne.t_mot)
			{
				switch(t_counter)
				{
					case 0 : t_v = s;t_counter++; break;
					// Splits at the first "y_" when it is not at index 0. For example, "BLKy_1"
					// gives prefix "BLKy" and suffix "_1", so InitVariable("B2") yields "B2_1=0;".
					// Without a split, the suffix stays empty.
					case 1 : 
						ix = s.IndexOf("y_");
						if(ix > 0)
						{
							n_v = s.Substring(0,ix+1);
							i_v = s.Substring(ix+1);
						}
						else n_v = s;
						t_counter++; 
						break;
				}
			}
		}
		public string NomVariable(string s_b)
		{
			return s_b+i_v;
		}
		public string DeclareVariable(string n_b)
		{
			string ligne = dec_ligne.Ligne;
			return ligne.Replace("BLK",n_b);
		}
		public string InitVariable(string n_b)
		{
			return NomVariable(n_b)+"=0;";
		}
		public string Replace(string ligne, string n_b)
		{
			return ligne.Replace("BLK",n_b);
		}
		public void SetNameBlock(string nb)
		{
			n_b = nb;
			dec_ligne.Replace("BLK",n_b);
		}
		public string Ligne
		{
			get
			{
				return "";
			}
		}
		public string nom_section
		{
			get{ return "VARIABLE";}
		}
	}
}
