/*
 * Holds a list of curve parameters, a title and a Y-axis label whose unit sits between
 * parentheses. Adding a curve whose unit list has exactly one entry rewrites that unit in the
 * label, for example "Y (unite)" with unit V becomes "Y (V)". Curves are looked up again by name
 * together with source.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Windows.Forms;

namespace Class_xcos_graph
{
	public class CourbesParam
	{
		public string titre;
		public string axey;
		public ArrayList a_c;
		
		public CourbesParam()
		{
			titre = "titre";
			axey = "Y (unite)";
			a_c = new ArrayList();
		}
		public void AddCourbe(CourbeParam cp)
		{
			if(cp != null)
			{
				a_c.Add(cp);
				// extraction unité
				string[] t_u = cp.courbe.TabUnite;
				if(t_u.Length == 1 && Unite.Length > 0)
				{
					axey = axey.Replace("("+Unite+")","("+t_u[0]+")");
				}
			}
		}
		public void Remove(CourbeParam cp_r)
		{
			a_c.Remove(cp_r);
		}
		public CourbeParam Recherche(string nom, string source)
		{
			CourbeParam cp = null;
			foreach(CourbeParam cl in a_c)
			{
				if (cl.nom == nom && cl.courbe.source == source)
				{
					cp = cl;
					break;
				}
			}
			return cp;
		}
		public string Unite
		{
			get
			{
				int ix1 = axey.IndexOf("(");
				int ix2 = axey.IndexOf(")");
				// Both parentheses must be present and "(" must not be at index 0; otherwise the
				// unit is empty and AddCourbe leaves the label unchanged.
				if(ix1 >0 && ix2 > 0)
				{
					return axey.Substring(ix1+1,ix2-ix1-1);
				}
				return "";
			}
		}
	}
}
