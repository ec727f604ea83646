/*
 * Describes a target's power interface: a numeric type code mapped to a label, a set-point unit
 * and a gain. The gain is serialized as invariant-culture text. The same data is written to DCCA
 * XML, to a parameter list and as a line of generated code.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;

namespace Class_xcos_graph.cible
{
	/// <summary>
	/// Description of IpCCA.
	/// </summary>
	public class IpCCA
	{
		private int _type; // 84 -> Tension ou 67 -> Courant
		private string _unite;  // normalisé
				
		/// <summary>
		/// The gain applies only when the requested unit equals _unite; see LitGainIp.
		/// </summary>
		private double _gain;
		public IpCCA()
		{
			_type=0;
			_unite="inc";
			_gain=1;
		}
		[XmlElement("Type")]
		public int Type
		{
			get {return _type;}
			set {_type=value;}
		}
		/// <summary>
		/// indique l'unité en consigne. Ex : V,A,%
		/// 
		/// </summary>
		[XmlElement("Unite")]
		public string Unite
		{
			get {return _unite;}
			set {_unite=value;}
		}

		[XmlElement("Gain")]
		public string Gain
		{
			get {return _gain.ToString(CultureInfo.InvariantCulture);}
			set {_gain=Convert.ToDouble(value, CultureInfo.InvariantCulture);}
		}
		[XmlIgnore]
		public double gain
		{
			get {return _gain;}
		}
		
		[XmlIgnore]
		public string NomIp
		{
			get
			{
				// Any code other than 67 or 84, including the default 0, gives "UNDEF".
				switch (_type)
				{
					case 67: return "Courant";
					case 84: return "Tension";
				}
				return "UNDEF";
			}
		}
		
		public void GenereDCCA (XmlTextWriter d_w)
		{
			d_w.WriteStartElement("IP");
			d_w.WriteString(NomIp);
			d_w.WriteEndElement();
			
			d_w.WriteStartElement("UniteIP");
			d_w.WriteString(_unite);
			d_w.WriteEndElement();
		}
		
		public void AjoutePAramCCA(ListParamCCA lp)
		{
			lp.Ajoute("Interface de Puissance", NomIp);
			lp.Ajoute("Unite IP", _unite);
		}
		
		public void AjouteInfoCode(StreamWriter sw)
		{
			sw.WriteLine("// Interface de puissance: "+NomIp+" en "+_unite);
		}
		
		/// <summary>
		/// Example: with _unite "V" and gain 2, LitGainIp("V") returns 2 and any other unit returns
		/// 1.
		/// </summary>
		public float LitGainIp(string u)
		{
			if (u==_unite) return (float)_gain;
			return 1;
		}
	}
}
