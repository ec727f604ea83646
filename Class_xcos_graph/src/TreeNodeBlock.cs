/*
 * Tree node subclass adding four private fields and an empty constructor.
 */
using System;
using System.Windows.Forms;

namespace Class_xcos_graph
{
	internal class TreeNodeBlock : TreeNode
	{
		private String m_groupName;
		private Object m_value;
		private Object m_item;
		private int m_position;
		
		public TreeNodeBlock()
		{
		}
	}
}
