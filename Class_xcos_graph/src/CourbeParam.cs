/*
 * Holds a CourbeXcos curve with two text fields that start out empty.
 */
namespace Class_xcos_graph
{
    public class CourbeParam
    {
        public string num;
        public string nom;
        public CourbeXcos courbe;

        public CourbeParam()
        {
            num = "";
            nom = "";
            courbe = new CourbeXcos();
        }
    }
}
