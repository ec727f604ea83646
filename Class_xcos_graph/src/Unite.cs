/*
 * Holds a unit name and its gain, kept both as serialized text and as a float. Numeric gain text
 * is parsed into the float with en-US formatting. One of five symbolic names instead leaves the
 * float unchanged, so SetGain can supply the value later when called with that same name.
 */
using System;
using System.Xml.Serialization;
using System.Globalization;

namespace Class_xcos_graph
{
    public class Unite
    {
        private string nom;
        /// <summary>
        /// Starts at 1 and keeps that value until a numeric gain or SetGain replaces it.
        /// </summary>
        private float g;
        private string s_calcul;


        public Unite()
        {
            nom = "";
            g = 1.0f;
        }

        [XmlElement("nom")]
        public string Nom
        {
            get
            {
                return(nom);
            }

            set
            {
                nom = value;
            }
        }

        [XmlElement("gain")]
        public string Gain
        {
            get
            {
                return (s_calcul);
            }

            set
            {
                if (value != null)
                {
                    s_calcul = value;

                    // The symbolic names are kept as text only; anything else must be a number
                    // such as 2.5, or parsing throws.
                    if (s_calcul != "\u00B5v" &&
                        s_calcul != "\u00B5p" &&
                        s_calcul != "\u00B5a" &&
                        s_calcul != "gip" &&
                        s_calcul != "G_IP_COURANT")
                    {
                        NumberFormatInfo culture = new CultureInfo("en-US", false).NumberFormat;

                        g = float.Parse(s_calcul,culture);
                    }
                }
            }
        }

        [XmlIgnore]
        public float gain
        {
            get
            {
                return (g);
            }

            set
            {
                g = value;
            }
        }

        /// <summary>
        /// Updates the gain only when the gain text is exactly n_g, such as G_IP_COURANT.
        /// </summary>
        public void SetGain(string n_g, float v_g)
        {
            if (n_g == s_calcul)
            {
                g = v_g;
            }
        }

        /// <summary>
        /// True for any text containing the micro sign, or for gip; G_IP_COURANT does not count.
        /// </summary>
        public bool IsGainProcess()
        {
            if (s_calcul != null && (s_calcul.Contains("\u00B5") || s_calcul=="gip"))
            {
                return (true);
            }

            return (false);
        }

        public string GainProcess
        {
            get
            {
                return (s_calcul);
            }
        }
    }
}
