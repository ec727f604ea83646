/*
 * Stores one code-generator setting as three strings: an owning object, a name and a value. The
 * value is read or written as plain text, as an int or as a float, and every form goes through the
 * same string. Only Nom, Valeur and Object are serialized to XML; ValInt and ValFloat are marked
 * XmlIgnore. The setting can be shown in a TreeView as "name=value", written as
 * "object.name=value", or exported as an XML element named after the setting.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Class_xcos_graph.cible
{
    /// <summary>
    /// Rôle: paramètrage du générateur de code
    /// </summary>
    public class ParamCible
    {
        string _object;
        string _nom;
        string _valeur;

        public ParamCible()
        {
            _nom = "";
            _valeur = "";
            _object = "";
        }

        /// <summary>
        /// Writes one element whose tag is the setting's name and whose text is its value, into
        /// whatever element the writer has open: name "N" with value "5" gives
        /// &lt;N&gt;5&lt;/N&gt;.
        /// </summary>
        public void ExportDcca(System.Xml.XmlTextWriter xml_cca)
        {
            xml_cca.WriteStartElement(_nom);
            xml_cca.WriteString(_valeur);
            xml_cca.WriteEndElement();
        }

        #region Accesseurs et Mutateurs


        /// <summary>
        /// Nom
        /// </summary>
        [System.Xml.Serialization.XmlElement("Nom")]
        public String Nom
        {
            get
            {
                return _nom;
            }
            set
            {
                _nom = value;
            }
        }


        /// <summary>
        /// Valeur
        /// </summary>
        [System.Xml.Serialization.XmlElement("Valeur")]
        public String Valeur
        {
            get
            {
                return _valeur;
            }
            set
            {
                _valeur = value;
            }
        }

        [System.Xml.Serialization.XmlElement("Object")]
        public String Object
        {
            get
            {
                return _object;
            }
            set
            {
                _object = value;
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public int ValInt
        {
            get
            {
                // int.Parse throws FormatException when the stored text is empty or not a whole
                // number, for example "2.5".
                return int.Parse(_valeur);
            }
            set
            {
                _valeur = value.ToString();
            }

        }

        [System.Xml.Serialization.XmlIgnore]
        public double ValFloat
        {
            get
            {
                double d;
                // The invariant culture makes "0.5" parse the same whatever the machine's locale.
                // Empty text throws FormatException.
                d = Convert.ToDouble(_valeur, CultureInfo.InvariantCulture);
                return d;
            }
            set
            {
                // The value is cut down to single precision before it is formatted, so only about
                // seven significant digits are kept in the stored text.
                _valeur = ((float)value).ToString(CultureInfo.InvariantCulture);
            }
        }


        /// <summary>
        /// Fourni les informations sous forme de noeud pour l'afficher dans TreeView
        /// </summary>
        public TreeNode TreeParamCible
        {
            get
            {
                TreeNode noeud;
                noeud = new TreeNode(_nom+"="+_valeur);
                return noeud;
            }
        }

        /// <summary>
        /// Fournit les informations sous forme d'Objet.Variable=Valeur
        /// </summary>
        public override string ToString()
        {
            // With object "A", name "B" and value "3" this returns "A.B=3".
            return _object+"."+_nom+"="+_valeur;
        }

        #endregion

    }
}
