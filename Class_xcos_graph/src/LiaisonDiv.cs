/*
 * Pairs a link name with an integer divisor, read-only after construction; the parameterless
 * constructor gives an empty name and divisor 1.
 */
namespace Class_xcos_graph
{
	/// <summary>
	/// Description of LiaisonDiv.
	/// </summary>
	public class LiaisonDiv
	{
		private string _n_l;
		private int _div;
		public LiaisonDiv()
		{
			_n_l="";
			_div=1;
		}
		public LiaisonDiv(string l, int d)
		{
			_n_l=l;
			_div=d;
		}
		public string NomLiaison
		{
			get {return _n_l;}
		}
		public int Div
		{
			get {return _div;}
		}
	}
}
