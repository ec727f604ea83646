/*
 * Holds a name and a unit, both set to empty strings.
 */
namespace Class_xcos_graph
{
    class PartieOperative
    {
        private string nom;
        private string unite;

        public PartieOperative()
        {
            nom = "";
            unite = "";
        }
    }
}
