/*
 * Frequency-based speed measurement: stores a gain labelled Hz per 1000 tr/mn, a unit, and a
 * sampling period in milliseconds. It writes these to DCCA XML, to a parameter list and to a
 * comment in generated code. Gain and LitGain both return the inverse scale 1000/gain_fv.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Globalization;

namespace Class_xcos_graph.cible
{
	/// <summary>
	/// Description of MesureFrequence.
	/// </summary>
	public class MesureFrequence : IMesureCCA
	{
		private double _gain_fv;
		private string _unite;
		private int _tev; // en ms
		public MesureFrequence()
		{
			_gain_fv=1;
			_unite="inc";
			_tev=1; // en ms
		}
		
		public float Gain
		{
			// Example: gain_fv 50 gives 20; gain_fv 0 gives float infinity.
			get {return (float)(1000/_gain_fv);} // retourne la valeur inverse
		}
		
		[XmlElement("Unite")]
		public string Unite
		{
			get {return _unite;}
			set {_unite=value;}
		}
		
		[XmlElement("Gain_fv")]
		public string gain_fv
		{
			get {return _gain_fv.ToString(CultureInfo.InvariantCulture);}
			set {_gain_fv=Convert.ToDouble(value, CultureInfo.InvariantCulture);}
		}
		[XmlElement("Tev")]
		public int Tev
		{
			get {return _tev;}
			set {_tev=value;}
		}
		
		public string Nom
		{
			get {return "Fréquence";}
		}
		
		public void GenereDDCA(XmlTextWriter d_w)
		{
			d_w.WriteStartElement("TypeMesure");
			d_w.WriteValue("f");
			d_w.WriteEndElement();
			
			d_w.WriteStartElement("Tev");
			// Tev is written as plain integer text in milliseconds, and gain_fv through its
			// invariant-formatted property.
			d_w.WriteValue(_tev.ToString());
			d_w.WriteEndElement();
						
			d_w.WriteStartElement("Gain_fv");
			d_w.WriteValue(gain_fv);
			d_w.WriteEndElement();
			
			d_w.WriteStartElement("Unite");
			d_w.WriteValue(_unite);
			d_w.WriteEndElement();
		}
		
		public void AjouteParamCCA(ListParamCCA lp)
		{
			lp.Ajoute("Type Mesure",Nom);
			// Milliseconds become seconds for display, so 5 shows as 0.005 in the current
			// culture's format.
			double tps=_tev;tps/=1000;
			lp.Ajoute("Tev(s)",tps.ToString());
			lp.Ajoute("Gain",_gain_fv.ToString()+" Hz /1000 tr/mn");
		}
		
		public void SetModeUnite(ModeUnite m)
		{
			_unite=m.Unite;
		}
		
		public void AjouteInfoCode(StreamWriter sw)
		{
			sw.WriteLine("// Mesure Vitesse  par mesure frequence");
		}
		
		/// <summary>
		/// Only "tr/mn" receives the inverse gain; every other unit yields 1.
		/// </summary>
		public float LitGain(string u)
		{
			switch (u)
			{
			case "tr/mn": return (float)(1000/_gain_fv);
			}
			return 1;
		}
	}
}
