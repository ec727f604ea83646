/*
 * Picks a scaling gain for a target variable: its own Gain when its unit is "%", otherwise 1.
 */
using System.Xml;

namespace Class_xcos_graph
{
	/// <summary>
	/// Description of Irpi.
	/// </summary>
	public class Irpi
	{
		string p_o;
		public Irpi()
		{
			p_o="";
		}
		
		public float LitGainUnite(VariableCible vc)
		{
			float rv=1;
			if (vc.Unite=="%") rv=vc.Gain;
			return rv;
		}
		public void GenereDCCA(XmlTextWriter d_w)
		{
		}
	}
}
