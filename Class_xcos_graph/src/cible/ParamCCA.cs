/*
 * Pairs a parameter name with its text value. It can attach either a list of allowed values or a
 * decimal range with min, max and step through an IParamCCA helper. The two-string constructor
 * attaches neither.
 */
using System;
using System.Windows.Forms;

namespace Class_xcos_graph.cible
{
	public class ParamCCA
	{
		public string nom;
		public string valeur;
		private IParamCCA _i_param;
		public ParamCCA()
		{
			nom = "Undef";
			valeur = "Undef";
			_i_param = null;
		}
		public ParamCCA(string p, string v)
		{
			nom = p;
			valeur = v;
			_i_param = null;
		}
		public ParamCCA(string p, string v , string[] t_v)
		{
			nom = p;
			valeur = v;
			_i_param = new ParamListCCA();
			_i_param.tabValeur = t_v;
		}
		/// <summary>
		/// A value below min is stored as min.
		/// </summary>
		public ParamCCA(string p, Decimal v, Decimal min , Decimal max , Decimal pas)
		{
			nom = p;
			if(v < min) v = min;
			valeur = v.ToString();
			_i_param = new ParamPlageCCA();
			_i_param.Min = min;
			_i_param.Max = max;
			_i_param.pas = pas;
		}
	}
}
