/*
 * Read-only sample of a named curve: X holds the time, Y the sampled value and Nom the curve it
 * belongs to.
 */
namespace Class_xcos_graph.courbes
{
	/// <summary>
	/// Description of PointSonde.
	/// </summary>
	public class PointSonde
	{
		private float _x; // temps
		private float _y;
		private string _nom_courbe;
		public PointSonde(float x, float y, string n)
		{
			_x=x;
			_y=y;
			_nom_courbe=n;
		}
		public float X
		{
			get {return _x;}
		}
		public float Y
		{
			get {return _y;}
		}
		public string Nom
		{
			get {return _nom_courbe;}
		}
	}
}
