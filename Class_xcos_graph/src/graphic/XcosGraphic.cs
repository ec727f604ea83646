using System;
using System.Xml.Serialization;
using System.Globalization;
using System.Xml;
using System.Drawing;

// Classe qui contient le mode de représentation graphique
// Taille du mots dans le document généré
// Position et épaisseur du texte dans le document généré

namespace Class_xcos_graph.graphic
{
    /// <summary>
    /// Position and size of a drawn object, read as "x y" text.
    /// </summary>
    class XcosGraphic
    {
        private PointF p_object;
        private SizeF s_object;

        /// <summary>
        /// Class  XcosGraphic constructor
        /// </summary>
        public XcosGraphic()
        {
            p_object = new PointF();
            s_object = new SizeF();
        }

        [XmlElement("Position")]
        public string Position
        {
            get
            {
                return p_object.X.ToString(CultureInfo.InvariantCulture) + " " + p_object.Y.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // format "x.x y.y"
                int s_pos_y = value.IndexOf(' ');
                string p_x = value.Substring(0, s_pos_y);
                p_object.X = (float)Convert.ToDecimal(p_x, CultureInfo.InvariantCulture);
                // The second part keeps the leading space, and Convert.ToDecimal accepts it.
                p_x = value.Substring(s_pos_y);
                p_object.Y = (float)Convert.ToDecimal(p_x, CultureInfo.InvariantCulture);
            }
        }

        [XmlElement("Taille")]
        public string Taille
        {
            get
            {
                return s_object.Width.ToString(CultureInfo.InvariantCulture) + " " + s_object.Height.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // format "x.x y.y"
                int s_pos_y = value.IndexOf(' ');
                string p_x = value.Substring(0, s_pos_y);
                s_object.Width = (float)Convert.ToDecimal(p_x, CultureInfo.InvariantCulture);
                p_x = value.Substring(s_pos_y);
                s_object.Height = (float)Convert.ToDecimal(p_x, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Graphic for display window
        /// </summary>
        /// <param name="g">graphic</param>
        public void Draw(Graphics g)
        {
            // Define color
            if (!s_object.IsEmpty && !p_object.IsEmpty)
            {
                using (Pen c_out = new Pen(Color.Gray, 1))
                    g.DrawRectangle(c_out, p_object.X, p_object.Y, s_object.Width, s_object.Height);
            }
        }

    }
}
