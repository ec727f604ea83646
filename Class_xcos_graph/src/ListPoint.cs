/*
 * Holds one curve: a number, a display name, a unit, a colour and its float samples. XmlSerializer
 * reads and writes it through string or array properties. The colour travels as hex text in
 * couleur while the Color itself is XmlIgnore. CourbeXcos reads NbPoint and Unite from it to size
 * its time axis and gather units.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Xml.Serialization;
using System.Drawing;
using System.Collections;
using System.Xml;


namespace Class_xcos_graph
{
    /// <summary>
    /// Classe ListPoint
    /// 
    /// Contient une liste de float correspondant à des points d'une courbe
    /// </summary>
    public class ListPoint
    {
        private Color _color;
        private int num;
        /// <summary>
        /// Holds boxed float values. Only the point property fills it.
        /// </summary>
        private ArrayList a_point;
        //-- Test -- Unité -- //
        private string s_unite;
        private string s_nom;

        public ListPoint()
        {
            num = 0;
            s_unite = "";
            s_nom = "";
            _color = Color.Gray;
            a_point = new ArrayList();
        }

        // Retourne la couleur associé à la courbe
        [XmlIgnore]
        public Color color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }


        // Numero de la courbe
        [XmlElement("numero")]
        public string numero
        {
            get
            {
                return num.ToString();
            }
            set
            {
                // int.Parse throws on text that is not a whole number. When no name is set yet,
                // one is made up from the number, for example "courbe 5". A nom element read
                // afterwards replaces it.
                string i = value;
                num = int.Parse(i);
                if (s_nom == "")
                {
                    s_nom = "courbe " + num.ToString();
                }
            }
        }

        // Nom de la courbe text affiché
        [XmlElement("nom")]
        public string Nom
        {
            get
            {
                return s_nom;
            }
            set
            {
                s_nom = value;
            }
        }

        // Unité de la courbe
        [XmlElement("unite")]
        public string Unite
        {
            get
            {
                return s_unite;
            }
            set
            {
                s_unite = value;
            }
        }

        // Couleur lu a partir du fichier xml
        // la couleur est en hexa en text
        [XmlElement("couleur")]
        public string couleur
        {
            get
            {
                // ToArgb includes the alpha byte, so an opaque colour gives eight hex digits. The
                // default Gray gives "FF808080". "X6" only sets a minimum width.
                return _color.ToArgb().ToString("X6");
            }
            set
            {
                if (value != null)
                {
                    string c = value;
                    // Reads the text as hex and keeps only the low 24 bits, so any alpha digits
                    // are dropped and the colour is rebuilt opaque. For example, "FF0000" gives
                    // R=255, G=0, B=0, and "FF808080" gives gray again.
                    int iColorSelect = int.Parse(c, System.Globalization.NumberStyles.AllowHexSpecifier);
                    int RR = (iColorSelect & 0x00FF0000) >> 16;
                    int GG = (iColorSelect & 0x0000FF00) >> 8;
                    int BB = (iColorSelect & 0x000000FF);
                    _color = Color.FromArgb(RR, GG, BB);
                }
            }
        }

        // tableau des points
        [XmlElement("point")]
        public float[] point
        {
            get
            {
                float[] p_value = new float[a_point.Count];
                // Unboxes the stored floats into a new array, so callers get a copy.
                a_point.CopyTo(p_value);
                return p_value;
            }
            set
            {
                if (value != null)
                {
                    float[] p_value = value;

                    // A null value keeps the existing points. An array replaces them all, in
                    // order.
                    a_point.Clear();
                    foreach (float val in p_value)
                    {
                        a_point.Add(val);
                    }
                }
            }
        }

        // Retourne le nombre de point
        [XmlIgnore]
        public int NbPoint
        {
            get
            {
                return a_point.Count;
            }
        }


        // Retourne isolemment la couleur r,g,b pour le graphique
        [XmlIgnore]
        public byte c_r
        {
            get
            {
                // These three getters read the colour channels one at a time from the same Color
                // property.
                return color.R;
            }
        }

        [XmlIgnore]
        public byte c_g
        {
            get
            {
                return color.G;
            }
        }

        [XmlIgnore]
        public byte c_b
        {
            get
            {
                return color.B;
            }
        }
    }

}
