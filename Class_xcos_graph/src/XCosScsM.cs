/*
 * Root "XCos" XML document holding one set-point and one controller; the constructor creates both
 * so a new instance already has each part.
 */
using System.Xml.Serialization;

namespace Class_xcos_graph
{
	/// <summary>
	/// Description of XCosScsM.
	/// </summary>
	[XmlRootAttribute("XCos", IsNullable=false)]
	public class XCosScsM
	{
		private Correcteur cor;
		private Consigne cons;
		public XCosScsM()
		{
			cor=new Correcteur();
			cons= new Consigne();
		}
		[XmlElement("Consigne")]
		public Consigne consigne
		{
			get {return cons;}
			set {cons=value;}
		}
		[XmlElement("Correcteur")]
		public Correcteur correcteur
		{
			get {return cor;}
			set {cor=value;}
		}
	}
}
