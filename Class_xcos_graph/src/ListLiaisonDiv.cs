/*
 * Keeps an ordered list of link name and divisor pairs, filled through Add, and looks up a divisor
 * by name.
 */
using System.Collections;

namespace Class_xcos_graph
{
	/// <summary>
	/// Description of ListLiaisonDiv.
	/// </summary>
	public class ListLiaisonDiv
	{
		private ArrayList a_ld;
		public ListLiaisonDiv()
		{
			a_ld=new ArrayList();
		}
		public void Clear()
		{
			a_ld.Clear();
		}
		public void Add(LiaisonDiv ld)
		{
			a_ld.Add(ld);
		}
		public void Add(string n, int d)
		{
			a_ld.Add(new LiaisonDiv(n,d));
		}
		
		/// <summary>
		/// Returns the divisor of the first entry whose name equals n exactly, so later duplicates
		/// are ignored; an unknown name gives 1.
		/// </summary>
		public int LitDivLiason(string n)
		{
			foreach (LiaisonDiv ld in a_ld)
			{
				if (ld.NomLiaison==n) return ld.Div;				
			}
			return 1;
		}
		
	}
}
