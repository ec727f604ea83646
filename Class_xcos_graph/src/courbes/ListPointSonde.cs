/*
 * Collects probe points in insertion order; points are added one at a time or all cleared
 * together.
 */
using System.Windows.Forms;
using System.Collections;
using System.Xml.Serialization;

namespace Class_xcos_graph.courbes
{
	public class ListPointSonde
	{
		private ArrayList a_ps;
		public ListPointSonde()
		{
			a_ps = new ArrayList();
		}
		public void AddPoint(PointSonde ps)
		{
			a_ps.Add(ps);
		}
		public void Clear()
		{
			a_ps.Clear();
		}
	}
}
