/*
 * Holds a command and its option, serialized as cmd and option XML elements. Enable is true for
 * any non-empty command.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Class_xcos_graph
{
	public class ObjCopy
	{
		private string n_cmd;
		private string n_option;
		
		public ObjCopy()
		{
			n_cmd = "";
			n_option = "";
		}
		
		[System.Xml.Serialization.XmlElement("cmd")]
		public string cmd
		{
			get{ return n_cmd;}
			set{ n_cmd = value;}
		}
		[System.Xml.Serialization.XmlElement("option")]
		public string option
		{
			get{ return n_option;}
			set{ n_option = value;}
		}
		public bool Enable
		{
			get
			{
				if(n_cmd == "") return false;
				return true;
			}
		}
	}
}
