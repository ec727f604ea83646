using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_xcos_graph;

namespace D_CorXcos.courbe
{
    /// <summary>
    /// Courbes importees (exports Xcos, enregistrements D_CCA) ; enregistree en XML (.lcx).
    /// Une courbe est reperee par son nom et la source de son import.
    /// </summary>
    [XmlRoot("ListCourbes")]
    public class ListCourbes
    {
        ArrayList a_courbes;

        public ListCourbes()
        {
            a_courbes = new ArrayList();
        }

        [XmlIgnore]
        public ArrayList list_courbes
        {
            get { return a_courbes; }
        }

        [XmlElement("courbe")]
        public CourbeXcos[] courbes
        {
            get
            {
                CourbeXcos[] t = new CourbeXcos[a_courbes.Count];
                a_courbes.CopyTo(t);
                return t;
            }
            set
            {
                if (value != null)
                {
                    a_courbes.Clear();
                    a_courbes.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Courbe nom de la source : un CourbeXcos qui ne porte qu'elle (meme objet ListPoint),
        /// ou null.
        /// </summary>
        public static CourbeParam LitCP(ArrayList l, string nom, string source)
        {
            foreach (CourbeXcos cx in l)
                if (cx.source == source)
                    foreach (ListPoint lp in cx.l_pt)
                        if (lp.Nom == nom)
                        {
                            CourbeParam cp = new CourbeParam();
                            cp.num = lp.numero;
                            cp.nom = nom;
                            cp.courbe.source = cx.source;
                            cp.courbe.titre = cx.titre;
                            cp.courbe.PasTemps = cx.PasTemps;
                            cp.courbe.AddListPoint(lp);
                            return cp;
                        }
            return null;
        }

        public CourbeParam LitCP(string nom, string source)
        {
            return LitCP(a_courbes, nom, source);
        }

        /// <summary>
        /// Enleve la courbe ; un import qui n'a plus de courbe disparait.
        /// </summary>
        public void EffaceCourbe(string nom, string source)
        {
            foreach (CourbeXcos cx in a_courbes)
                if (cx.EffacerListPoint(nom, source))
                {
                    if (cx.NbCourbe == 0) a_courbes.Remove(cx);
                    break;
                }
        }

        /// <summary>
        /// Une ligne par courbe : numero, nom, source, dans la couleur de la courbe.
        /// </summary>
        public void UpdateList(ListView lv)
        {
            lv.Items.Clear();
            foreach (CourbeXcos cx in a_courbes)
                foreach (ListPoint lp in cx.l_pt)
                {
                    ListViewItem item = new ListViewItem(lp.numero);
                    item.SubItems.Add(lp.Nom);
                    item.SubItems.Add(cx.source);
                    item.ForeColor = lp.color;
                    lv.Items.Add(item);
                }
        }
    }
}
