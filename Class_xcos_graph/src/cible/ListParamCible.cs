/*
 * Keeps an ordered list of target parameters, each tagged with an object name, serialized as
 * repeated ParamCible elements through param_cible. Output is grouped by object: ListObject gives
 * distinct object names in first-seen order, and LParamObject picks each object's parameters. Both
 * the CCA XML export and the tree view therefore list groups in that order, with parameters inside
 * a group keeping list order.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;

namespace Class_xcos_graph.cible
{
	[XmlRootAttribute("ListParamCible", IsNullable=false)]
	public class ListParamCible
	{
		private ArrayList a_pc;
		
		public ListParamCible()
		{
			a_pc = new ArrayList();
		}
		public void AddParam(ParamCible pc)
		{
			a_pc.Add(pc);
		}
		/// <summary>
		/// Takes the first parameter with that name. It returns 0 when none matches, which cannot
		/// be told apart from a stored 0.
		/// </summary>
		public int LitValParam(string s)
		{
			int v = 0;
			foreach(ParamCible p in a_pc)
			{
				if(p.Nom == s)
				{
					v = p.ValInt;
					break;
				}
			}
			return v;
		}
		public ParamCible[] LParamObject(string ob)
		{
			ArrayList a_param = new ArrayList();
			foreach(ParamCible p in a_pc)
			{
				if(p.Object == ob) a_param.Add(p);
			}
			ParamCible[] p_tab = new ParamCible[a_param.Count];
			a_param.CopyTo(p_tab);
			return p_tab;
		}
		public void ExportDcca(XmlTextWriter xml_cca)
		{
			// With an empty list, not even an empty CCA element is written.
			if(a_pc.Count > 0)
			{
				xml_cca.WriteStartElement("CCA");
				foreach(string s in ListObject)
				{	
					foreach(ParamCible pc in LParamObject(s))
					{
						pc.ExportDcca(xml_cca);
					}
				}
				xml_cca.WriteEndElement();
			}
		}
			
		public TreeNode TreeParamCible
		{
			get
			{
				TreeNode tn = new TreeNode("Paramètres Cible");
				tn.ForeColor = Color.Blue;
				foreach(string s in ListObject)
				{
					TreeNode ti = new TreeNode(s);
					foreach(ParamCible pc in LParamObject(s))
					{
						ti.Nodes.Add(pc.TreeParamCible);
					}
					tn.Nodes.Add(ti);
				}
				
				return tn;
			}
		}
		
		[XmlIgnore]
		public string[] ListObject
		{
			get
			{
				// Each parameter's object is compared against the names already collected. For
				// example, objects A, B, A give A, B.
				ArrayList a_object = new ArrayList();
				foreach(ParamCible pc in a_pc)
				{
					if(a_object.Count == 0)
					{
						a_object.Add(pc.Object);
					}
					else
					{
						bool exist = false;
						foreach(string s in a_object)
						{
							if(s == pc.Object)
							{
								exist = true;
								break;
							}
						}
						if(exist == false) a_object.Add(pc.Object);
					}
				}
				string[] t_s = new string[a_object.Count];
				a_object.CopyTo(t_s);
				return t_s;
			}
		}
		[XmlElement("ParamCible")]
		public ParamCible[] param_cible
		{
			get
			{
				ParamCible[] p_cibles = new ParamCible[a_pc.Count];
				a_pc.CopyTo(p_cibles);
				return p_cibles;
			}
			set
			{
				// A null value leaves the current list unchanged. Otherwise the list is fully
				// replaced by the array's contents.
				if (value != null)
				{
					ParamCible[] p_cibles = value;
					a_pc.Clear();
					foreach (ParamCible v in p_cibles)
						a_pc.Add(v);
				}
			}
		}
		[XmlIgnore]
		public bool IsParamCible
		{
			get
			{
				if(a_pc.Count > 0) return true;
				return false;
			}
		}
	}
}
