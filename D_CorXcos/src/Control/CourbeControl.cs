/*
 * Shows the curves of a CourbesParam in a ZedGraph control that fills this user control, with time
 * in seconds on the x axis. Assigning Params is what redraws: the setter stores the value and
 * calls AddCourbe, which clears and rebuilds the whole curve list each time.
 */
using System.Windows.Forms;
using Class_xcos_graph;
using ZedGraph;

namespace D_CorXcos.Control
{
    /// <summary>
    /// Trace des courbes d'un CourbesParam (ZedGraph) en fonction du temps.
    /// </summary>
    public class CourbeControl : UserControl
    {
        public ZedGraphControl zed_c;
        CourbesParam c_p;
        string nom;

        public CourbeControl(CourbesParam p, string n)
        {
            nom = n;
            zed_c = new ZedGraphControl();
            zed_c.Dock = DockStyle.Fill;
            Controls.Add(zed_c);
            // Assigned last because the Params setter draws at once and needs zed_c to exist
            // already.
            Params = p;
        }

        public CourbesParam Params
        {
            get { return c_p; }
            set
            {
                c_p = value;
                AddCourbe();
            }
        }

        /// <summary>
        /// Retrace toutes les courbes de Params.
        /// </summary>
        public void AddCourbe()
        {
            GraphPane g = zed_c.GraphPane;
            g.CurveList.Clear();
            // A title still equal to the literal "titre" is replaced by the name given to the
            // constructor.
            g.Title.Text = c_p.titre == "titre" ? nom : c_p.titre;
            g.XAxis.Title.Text = "t (s)";
            g.YAxis.Title.Text = c_p.axey;
            foreach (CourbeParam cp in c_p.a_c)
            {
                // Every ListPoint of a CourbeParam is plotted against this one time array,
                // converted to double for ZedGraph.
                double[] t = System.Array.ConvertAll(cp.courbe.AxeTemps, x => (double)x);
                foreach (ListPoint lp in cp.courbe.l_pt)
                {
                    double[] y = System.Array.ConvertAll(lp.point, x => (double)x);
                    g.AddCurve(lp.Nom, new PointPairList(t, y), lp.color, SymbolType.None);
                }
            }
            // AxisChange recomputes the axis ranges for the new curves before Invalidate asks for
            // a repaint.
            zed_c.AxisChange();
            zed_c.Invalidate();
        }
    }
}
