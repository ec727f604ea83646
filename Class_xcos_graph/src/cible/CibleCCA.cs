/*
 * Describes a control target for XML: bridge name and structure, process, measurement, motor and
 * load codes, sampling period, gain, unit and an IP part. A single _mesure field holds the
 * measurement object. The Frequence and Codeur properties each read it back only when it has their
 * type, so only the matching element is serialised, and Tev and Unite defer to it when it is set.
 * GenereDCCA, AjouteParamCCA and AjouteInfoCode write the same state out as XML, as a parameter
 * list and as comment lines.
 */
using System;
using System.Xml;
using Class_xcos_graph;
using System.IO;
using System.Globalization;
using System.Xml.Serialization;

namespace Class_xcos_graph.cible
{
    [XmlRoot("CCA", IsNullable = false)]
    public class CibleCCA
    {
        private string _nom;
        private string _nom_process;
        private string _nom_pont;
        private int _s_pont;
        private int _t_mesure;
        private int _t_moteur;
        private int _t_charge;
        private int _tev;
        private double _gain;
        private string _unite;
        private IpCCA _ip;
        private IMesureCCA _mesure;
        private string _info;
        private double _g_ip_c;

        /// <summary>
        /// Defaults are period 1, gain 1.0, unit inc, a new IP part and no measurement, so Tev and
        /// Unite return these stored values until a measurement is set.
        /// </summary>
        public CibleCCA()
        {
            _nom = "";
            _t_mesure = 0;
            _t_moteur = 0;
            _t_charge = 0;
            _tev = 1;
            _gain = 1.0;
            _unite = "inc";
            _ip = new IpCCA();
            _mesure = null;
            _info = "";
            _nom_pont = "";
            _s_pont = 0;
            _nom_process = "";
            _g_ip_c = 1.0;
        }

        [XmlElement("PONT")]
        public string NomPont
        {
            get { return _nom_pont; }
            set { _nom_pont = value; }
        }

        [XmlElement("S_PONT")]
        public int SPont
        {
            get { return _s_pont; }
            set { _s_pont = value; }
        }

        [XmlElement("process")]
        public string NomProcess
        {
            get { return _nom_process; }
            set { _nom_process = value; }
        }

        [XmlElement("CIBLE")]
        public string Cible
        {
            get { return _nom; }
            set { _nom = value; }
        }

        [XmlElement("Info")]
        public string Info
        {
            get { return _info; }
            set { _info = value; }
        }

        [XmlElement("IP")]
        public IpCCA IP
        {
            get { return _ip; }
            set { _ip = value; }
        }

        [XmlElement("Mesure")]
        public int TypeMesure
        {
            get { return _t_mesure; }
            set { _t_mesure = value; }
        }
        [XmlElement("Frequence")]
        public MesureFrequence MesFreq
        {
            get
            {
                // Returns null for a codeur measurement too. XmlSerializer skips null elements, so
                // at most one of Frequence and Codeur appears.
                if (_mesure == null) return null;
                if (_mesure is MesureFrequence) return _mesure as MesureFrequence;
                return null;
            }
            // Both setters replace the shared measurement, so reading both elements keeps
            // whichever was read last.
            set { _mesure = value; }
        }

        [XmlElement("Codeur")]
        public MesureCodeur MesCod
        {
            get
            {
                if (_mesure == null) return null;
                if (_mesure is MesureCodeur) return _mesure as MesureCodeur;
                return null;
            }
            set { _mesure = value; }
        }


        [XmlElement("Moteur")]
        public int TypeMoteur
        {
            get { return _t_moteur; }
            set { _t_moteur = value; }
        }

        [XmlElement("Charge")]
        public int Charge
        {
            get { return _t_charge; }
            set { _t_charge = value; }
        }


        [XmlElement("Tev")]
        public int Tev
        {
            get
            {
                // A set measurement overrides the stored period. The setter still writes _tev,
                // which shows only while no measurement is set.
                if (_mesure != null) return _mesure.Tev;
                return _tev;
            }
            set { _tev = value; }
        }

        [XmlElement("Gain_fv")]
        public string Gain_fv
        {
            get
            {
                return _gain.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // Parsed with the invariant culture, so "0.5" reads as one half on any locale.
                // Text that is not a number throws FormatException.
                _gain = System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        [XmlElement("Unite")]
        public string Unite
        {
            get
            {
                if (_mesure != null) return _mesure.Unite;
                return _unite;
            }
            set { _unite = value; }
        }

        [XmlElement("G_IP_COURANT")]
        public string Gain_IP_C
        {
            get {return _g_ip_c.ToString(CultureInfo.InvariantCulture); }
            set { _g_ip_c = System.Convert.ToDouble(value, CultureInfo.InvariantCulture); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public IpCCA Ipcca
        {
            get { return _ip; }
        }

        /// <summary>
        /// Exposes the parsed number for code and is ignored by XML, so the text form is the only
        /// one serialised.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double G_Ip_C { get { return _g_ip_c; } }

        public string NomStructure
        {
            get
            {
                // Only Hacheur gets a suffix: S_PONT 2 gives "Hacheur 2 quadrants réversible
                // courant". An S_PONT outside 1 to 4, or any other bridge name, returns the name
                // unchanged.
                string n_s = _nom_pont;
                if (n_s == "Hacheur")
                {
                    switch (_s_pont)
                    {
                        case 1:
                            n_s += " 1 quadrant";
                            break;
                        case 2:
                            n_s += " 2 quadrants réversible courant";
                            break;
                        case 3:
                            n_s += " 2 quadrants réversible tension";
                            break;
                        case 4:
                            n_s += " 4 quadrants";
                            break;


                    }
                }
                return n_s;
            }

        }
        private string Mesure
        {
            get
            {
                switch (_t_mesure)
                {
                    case 99: return "Codeur";
                    case 102: return "Fréquence";
                    default: return "Undef";
                }
            }
        }

        private string NomMoteur
        {
            get
            {
                // An empty result for code 0 or any unknown code makes AjouteParamCCA and
                // AjouteInfoCode leave the motor out.
                switch (_t_moteur)
                {
                    case 0: return "";
                    case 67: return "courant continu";
                }
                return "";
            }
        }

        private string NomCharge
        {
            get
            {
                // Codes outside 1 to 3 give Aucune, which is still written because the load line
                // is always emitted.
                switch (_t_charge)
                {
                    case 1: return "BICMAC";
                    case 2: return "BICSIN";
                    case 3: return "Banc 120W";
                    default: return "Aucune";
                }
            }
        }
        public void GenereDCCA(XmlTextWriter d_w)
        {
            // Only IP, measurement, S_PONT and Charge go into this element. Names, motor, period
            // and gain are not written here.
            d_w.WriteStartElement("CCA");
            // Generation de la partie Ip
            if (_ip != null) _ip.GenereDCCA(d_w);
            if (_mesure != null) _mesure.GenereDDCA(d_w);
            d_w.WriteStartElement("S_PONT");
            d_w.WriteValue(_s_pont);
            d_w.WriteEndElement();
            d_w.WriteStartElement("Charge");
            d_w.WriteValue(_t_charge);
            d_w.WriteEndElement();
            d_w.WriteEndElement();
        }

        /// <summary>
        /// Adds entries in a fixed order: IP, then measurement, then motor when known, then bridge
        /// structure when a bridge name is set, and the load in every case.
        /// </summary>
        public void AjouteParamCCA(ListParamCCA lp)
        {
            _ip.AjoutePAramCCA(lp);
            if (_mesure != null) _mesure.AjouteParamCCA(lp);
            if (NomMoteur.Length > 0) lp.Ajoute("Moteur", NomMoteur);
            if (!String.IsNullOrEmpty(_nom_pont)) lp.Ajoute("Structure pont", NomStructure);
            lp.Ajoute("Charge", NomCharge);
 
        }
        public void AjouteInfoCode(StreamWriter sw)
        {
            // Each line starts with //. The info line appears only when the info text is not
            // empty, and the load line is written every time.
            if (_info.Length > 0) sw.WriteLine("// " + _info);
            _ip.AjouteInfoCode(sw);
            if (!String.IsNullOrEmpty(_nom_pont))
                sw.WriteLine("// Structure du pont: " + NomStructure);
            if (NomMoteur.Length > 0) sw.WriteLine("// Moteur: " + NomMoteur);
            if (_mesure != null)  _mesure.AjouteInfoCode(sw);
             sw.WriteLine("// Charge: " + NomCharge);

        }

        public float LitGainMesure(string u)
        {

            // Picks the scale for a unit. inc gives 1. tr/mn and ° give the measurement gain when
            // a measurement is set, and otherwise fall through to 1. A and % go to the IP part,
            // and any other unit gives 1.
            switch (u)
            {
                case "inc": return 1.0f;
                case "tr/mn": if (_mesure != null) return LitGainVit();
                    break;
                case ("°"): if (_mesure != null) return _mesure.Gain;
                    return 1.0f;
                case ("A"):
                    return _ip.LitGainIp(u);
                case ("%"):
                    return _ip.LitGainIp(u);
            }
            return 1.0f;
        }
        private float LitGainVit()
        {
            if (_mesure != null) return _mesure.Gain;
            return 1.0f;
        }

        public void SetModUnite(ModeUnite m)
        {
            // Without a measurement the mode is dropped, because nothing is stored on the target
            // itself.
            if (_mesure != null) _mesure.SetModeUnite(m);
        }



    }
}
