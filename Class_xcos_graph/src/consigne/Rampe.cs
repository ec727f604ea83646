/*
 * Ramp setpoint imported from an Xcos RAMP block and written out as a Consigne element. ImportXcos
 * reads slope, delay and rest value from rpar_1, rpar_2 and rpar_3. The final value is not read
 * from the block; it comes from SetDelta as rest plus a step. SetDecal shifts both levels, and
 * only the rest value is divided by the gain on export.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace Class_xcos_graph.consigne
{
	internal class Rampe : InterConsigne
	{
		private double retard;
		private double v_repos;
		private double v_final;
		private double v_rampe;
		private double gain;
		private string _unite;
		
		public Rampe()
		{
			retard = 0.0;
			v_repos = 0.0;
			v_final = 0.0;
			v_rampe = 1.0;
			gain = 1.0;
			_unite = "inc";
		}
		#region InterConsigne
		public bool ImportXcos(Block b)
		{
			// Blocks of any other type are left untouched and reported with false.
			if(b.block_name == "RAMP")
			{
				Param[] p =  b.ListParam.param;
				foreach(Param pe in p)
				{
					switch(pe.nom_p)
					{
						case "rpar_1" : v_rampe = pe.ValeurDouble; break;
						case "rpar_2" : retard = pe.ValeurDouble; break;
						case "rpar_3" : v_repos = pe.ValeurDouble; break;
					}
				}
				return true;
			}
			return false;
		}
		public void SetGain(float g)
		{
			gain = g;
		}
		public void SetDecal(float d)
		{
			// The result does not depend on whether SetDecal or SetDelta runs first. For example,
			// rest 0, delta 3 and decal 1 give rest 1 and final 4 in either order.
			v_repos += d;
			v_final +=d;
		}
		public void SetDelta(float d)
		{
			v_final = v_repos + d;
		}
		public string Unite
		{
			get { return _unite; }
			set { _unite = value; }
		}
		public void ExportDcca(XmlTextWriter x_w)
		{
			x_w.WriteStartElement("Consigne");
			x_w.WriteStartElement("Retard");x_w.WriteValue(retard);x_w.WriteEndElement();
			// With the default gain 1.0 the rest value is written unchanged. A zero gain would
			// write an infinite value.
			x_w.WriteStartElement("Repos");x_w.WriteValue(v_repos/gain);x_w.WriteEndElement();
			x_w.WriteStartElement("Rampe");x_w.WriteValue(v_rampe);x_w.WriteEndElement();
			x_w.WriteStartElement("Final");x_w.WriteValue(v_final);x_w.WriteEndElement();
			x_w.WriteEndElement();
		}
		public string Type
		{
			get{ return "Rampe";}
		}
		public float Retard
		{
			get{ return (float)retard;}
			set{ retard = value;}
		}

		public float VRepos
		{
			get{ return (float)v_repos;}
			set{ v_repos = value;}
		}
		
		public TreeNode Tree
		{
			get
			{
				TreeNode tn = new TreeNode("Rampe");
				string ligne = "Retard ="+String.Format("{0:0.000}",retard)+ " s";
				tn.Nodes.Add(ligne);			
				ligne = "Valeur Repos ="+v_repos.ToString();
				tn.Nodes.Add(ligne);
				ligne = "rampe ="+v_rampe.ToString();
				tn.Nodes.Add(ligne);
				ligne = "Valeur final ="+v_final.ToString();
				tn.Nodes.Add(ligne);
				return tn;
			}
		}
		#endregion
	}
}
