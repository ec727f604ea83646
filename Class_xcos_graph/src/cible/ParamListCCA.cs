/*
 * Implements IParamCCA as a list of allowed strings. tabValeur copies the list out and replaces it
 * on assignment, ignoring null. Min, Max and pas always read zero and discard any assigned value.
 */
using System;
using System.Collections.Generic;

namespace Class_xcos_graph.cible
{
	public class ParamListCCA : IParamCCA
	{
		private System.Collections.ArrayList a_param;
		public ParamListCCA()
		{
			a_param = new System.Collections.ArrayList();
			
		}
		public string[] tabValeur
		{
			get
			{
				string[] tabs = new string[a_param.Count];
				a_param.CopyTo(tabs);
				return tabs;
			}
			set
			{
				if(value != null)
				{
					string[] sts = value;
					a_param.Clear();
					foreach(string s in sts)
						a_param.Add(s);
				}
			}
		}
		public Decimal Min
		{
			get{ return new Decimal(0);}
			set{}
		}
		public Decimal Max
		{
			get{ return new Decimal(0);}
			set{}
		}
		public Decimal pas
		{
			get{ return new Decimal(0);}
			set{}
		}
	}
}
