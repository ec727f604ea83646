/*
 * Wraps a ListBlock as a named diagram. SetNumParent stamps every block at this level with a
 * parent number. TreeBlock builds a WinForms tree with one node per block, holding its block name,
 * its pin tree and, when IsParam is set, its parameter tree.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Class_xcos_graph
{
	/// <summary>
	/// Description of Diagram.
	/// </summary>
	public class Diagram:ListBlock
	{
		private string name;
		
		public Diagram():base()
		 {
		 name="";
		  }
		
		public void SetNumParent(string n_parent)
		{
			foreach(Block b in l_block)
				b.NumParent=n_parent;
		}
		
		public string nom
    	{
    		get{return name;}
    		set{name=value;}
    	}
		
		public bool IsDiagram
		{
			get
			{
				if(l_block.Count>0) return true; else return false;
			}
		}
		
		public TreeNode TreeBlock
		{
			get{
				TreeNode tr1=new TreeNode("Diagram");
				foreach(Block b in l_block)
				{
					TreeNode tr2=new TreeNode(b.sim_name);
					tr2.Nodes.Add(b.block_name);
					tr2.Nodes.Add(b.TreePin);
					if(b.IsParam)
						tr2.Nodes.Add(b.TreeParam);
					tr1.Nodes.Add(tr2);
				}
				return tr1;
			}
		}
		
		
	}//Diagram
}//namespace
