/*
 * Holds encoder settings: point count, Tev period and a list of unit modes filled by XML
 * serialization. SetModeUnite picks the first stored mode whose Test accepts the given one. Unite
 * and Gain then follow that selection, falling back to "inc" and 1 when no mode is selected.
 * AjouteParamCCA reports type, Tev in seconds and point count, while GenereDDCA writes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Class_xcos_graph.cible
{
	/// <summary>
	/// MesureCodeur : mesure à l'aide d'un codeur.
	/// </summary>
	public class MesureCodeur : IMesureCCA
	{
		private enum type_mesure{UNDEF,VIT,POS};
		private int _codeur;
		private type_mesure _t_mes;
		private int _tev;
		private ArrayList a_mod;
		private ModeUnite _mu_current;

		public MesureCodeur()
		{
			_codeur = 1;
			_t_mes = type_mesure.UNDEF;
			_tev = 1;
			a_mod = new ArrayList();
			_mu_current = null;
		}
		[XmlIgnore]
		public string Unite
		{
			get{ if(_mu_current != null) return _mu_current.Unite; return "inc";}
			set{ if(_mu_current != null) _mu_current.Unite = value; }
		}
		[XmlElement("Point")]
		public int NbPoint
		{
			get{ return _codeur;} 
			set{ _codeur = value;}
		}
		[XmlElement("Codeur")]
		public float Gain
		{
			// The product 4*points*Tev is computed in int arithmetic before the division. For
			// example, with 1000 points and Tev 1: tr/mn gives 4000/60000 ≈ 0.0667, rad/s gives
			// 4000/6283.18 ≈ 0.637, and ° gives 360/4000 = 0.09. Other units give 1.
			get 
			{ 
				if(_mu_current != null)
				{
					switch(_mu_current.Unite)
					{
						case "tr/mn": return (float)(4*this._codeur*this._tev/60000.0); 
						case "rad/s": return (float)(4*this._codeur*this._tev/6283.18); 
						case "°": return (float)(360.0/(4*this._codeur));
					}
				}
				return 1.0F;
			}
		}
		[XmlElement("Tev")]
		public int Tev
		{
			get{ return _tev;}
			set{ _tev = value;}
		}
		[XmlElement("UniteMode")]
		public ModeUnite[] tabModCod
		{
			get
			{
				ModeUnite[] m_us = new ModeUnite[a_mod.Count];
				a_mod.CopyTo(m_us);
				return m_us;
			}
			set
			{
				if(value != null)
				{
					ModeUnite[] m_us = value;
					a_mod.Clear();
					foreach(ModeUnite m in m_us) a_mod.Add(m);
				}
			}
		}
	
		#region IMesureCCA Members

		public string Nom
		{
			get
			{
				return "Codeur";
			}
		}
		public void GenereDDCA(XmlTextWriter d_w)
		{
		}
		public void AjouteParamCCA(ListParamCCA lp)
		{
			lp.Ajoute("Type Mesure",Nom);
			// Tev is divided by 1000 for the seconds entry, so a Tev of 5 is listed as 0.005.
			Double d = _tev;
			d = d/1000.0;
			lp.Ajoute("Tev(s)",d.ToString());
			lp.Ajoute("Nb Points",_codeur.ToString());
		}
		public void SetModeUnite(ModeUnite m)
		{
			// If no stored mode matches, the previous selection stays in effect.
			foreach(ModeUnite m1 in a_mod)
			{
				if(m1.Test(m))
				{
					_mu_current = m1;
					break;
				}
			}
		}
		public void AjouteInfoCode(System.IO.StreamWriter sw)
		{
			sw.WriteLine("// Mesure par Codeur");
		}
		
		public float LitGain(string s)
		{
			// Same formulas as Gain, but for a unit passed in, independent of the selected mode.
			switch(s)
			{
				case "tr/mn": return (float)(4*this._codeur*this._tev/60000.0); 
				case "rad/s": return (float)(4*this._codeur*this._tev/6283.18); 
				case "°": return (float)(360.0/(4*this._codeur));
			}
			return 1.0F;
		}
		#endregion
	}
}
