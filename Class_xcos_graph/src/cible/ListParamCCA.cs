/*
 * Ordered list of name and value pairs, filled by Ajoute, editable by name and exported as an
 * array.
 */
using System;
using System.Collections;

namespace Class_xcos_graph.cible
{
	/// <summary>
	/// Description of ListParamCCA.
	/// </summary>
	public class ListParamCCA
	{
		private ArrayList a_param;
		public ListParamCCA()
		{
			a_param=new ArrayList();
		}
		public void Raz()
		{
			a_param.Clear();
		}
		public void Ajoute(string p , string v)
		{
			a_param.Add(new ParamCCA(p,v));
		}
		/// <summary>
		/// Only the first entry with that name changes; an unknown name changes nothing and adds
		/// nothing.
		/// </summary>
		public void UpdateValeur(string p, string v)
		{
			foreach (ParamCCA pa in a_param)
			{
				if (pa.nom==p)
				{
					pa.valeur=v;
					break;
				}
			}
		}

		public ParamCCA[] tab_param
		{
			get
			{
				ParamCCA[] t=new ParamCCA[a_param.Count];
				a_param.CopyTo(t);
				return t;
			}
		}
	}
}
