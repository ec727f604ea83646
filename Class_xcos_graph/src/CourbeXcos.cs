using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;



namespace Class_xcos_graph
{
    /// <summary>
    /// Classe CourbeXcos.cs
    /// 
    /// Classe Courbe a un format XML
    /// 
    /// Contient une liste de ListPoint et les informations pour les afficher
    /// </summary>
    [XmlRootAttribute("courbe", IsNullable = false)]
    public class CourbeXcos
    {
        private string s_sources;           //  <--  xml balise--
        private string s_titre;             //   ^
        /// <summary>
        /// Time step in seconds. It defaults to 1 so the time axis is not all zeros.
        /// </summary>
        private float f_te;                 //   ^

        private ArrayList a_courbe;         //  <-- balise --

        public CourbeXcos()
        {
            s_sources = "";
            s_titre = "";
            f_te = 1;
            a_courbe = new ArrayList();
        }

        // Source de la courbe
        [XmlElement("source")]
        public string source
        {
            get
            {
                return s_sources;
            }
            set
            {
                s_sources = value;
            }
        }

        // Titre de la courbe
        [XmlElement("titre")]
        public string titre
        {
            get
            {
                return s_titre;
            }
            set
            {
                s_titre = value;
            }
        }

        // pas de temps en seconde
        [XmlElement("PasTemps")]
        public string PasTemps
        {
            get
            {
                // The en-US format keeps the decimal point in the XML whatever the machine
                // culture, so "0.01" reads back the same.
                NumberFormatInfo provider = new CultureInfo("en-US", false).NumberFormat;
                string s = f_te.ToString(provider);
                return s;
            }
            set
            {
                if (value != null)
                {
                    string s = value;
                    NumberFormatInfo provider = new CultureInfo("en-US", false).NumberFormat;
                    // Throws if the text is not a number in en-US format.
                    f_te = float.Parse(s, provider);
                }
            }
        }

        // Liste des courbes
        [XmlElement("colonne")]
        public ListPoint[] l_pt
        {
            get
            {
                ListPoint[] lp = new ListPoint[a_courbe.Count];
                a_courbe.CopyTo(lp);
                return lp;
            }
            set
            {
                if (value != null)
                {
                    ListPoint[] lp = value;
                    a_courbe.Clear();
                    foreach (ListPoint l_p in lp)
                    {
                        a_courbe.Add(l_p);
                    }
                }
            }
        }

        /// <summary>
        /// Nombre de courbe contenue dans le ArrayList de l'objet CourbeXcos
        /// </summary>
        [XmlIgnore]
        public int NbCourbe
        {
            get
            {
                return a_courbe.Count;
            }
        }
        /// <summary>
        /// Calcul le nombre d'unité parmi les courbes
        /// 
        /// le type de courbe "input seul" a une unité
        /// Le nombre d'unité present dans le ArrayList
        /// </summary>
        [XmlIgnore]
        public int NbUnite
        {
            get
            {
                // Counts curves, not distinct units, so two curves in "V" count as 2.
                int i = 0;
                // Recherche une unité dans la liste des courbes
                foreach (ListPoint l_p in a_courbe)
                {
                    // Courbe contenant une unité
                    // les courbes d'erreur ou tous type de courbe ne contienne pas d'unité
                    if (l_p.Unite.Length > 0)
                    {
                        i++;
                    }
                }
                return i;
            }
        }

        /// <summary>
        /// Retourne un tableau de toutes les unités contenue dans le ArrayList
        /// </summary>
        [XmlIgnore]
        public string[] TabUnite
        {
            get
            {
                // Duplicates are kept, one entry for each curve that has a unit.
                ArrayList a_unite = new ArrayList();
                // Recherche une unité dans la liste des courbes
                foreach (ListPoint l_p in a_courbe)
                {
                    // Courbe contenant une unité
                    // les courbes d'erreur ou tous type de courbe ne contienne pas d'unité
                    if (l_p.Unite.Length > 0)
                    {
                        a_unite.Add(l_p.Unite);
                    }
                }
                string[] s_u = new string[a_unite.Count];
                a_unite.CopyTo(s_u);
                return s_u;
            }
        }

        /// <summary>
        /// Recherche un liste point suivant le nom
        /// </summary>
        /// <param name="num">Nom du numero associé à la liste point</param>
        /// <returns>liste point associé au numero</returns>
        public ListPoint LitListP(string num)
        {
            ListPoint l_point = null; // retour par defaut
            foreach (ListPoint l_p in a_courbe)
            {
                // Si on trouve un nom similaire au pm passé en argument
                // On renvoi la liste
                if (l_p.numero == num)
                {
                    l_point = l_p;
                    break;
                }
            }
            return l_point; // Retourne la liste associé
        }

        /// <summary>
        /// Efface un liste point à partir du nom (nom dans la fenêtre)
        /// </summary>
        /// <param name="nom">nom de la liste point à effacer</param>
        /// <param name="source">source Xcos ou Telvoro</param>
        /// <returns>"true" si ok</returns>
        public bool EffacerListPoint(string nom, string source)
        {
            int i = -1;  // Valeur non reconnue!
            int j = 0;
            if (source == s_sources)
            {
                foreach (ListPoint l_p in a_courbe)
                {
                    if (l_p.Nom == nom)
                    {
                        i = j;
                        break;
                    }                
                    j++;
                }
                // On arrive a trouver l'element
                if (i>=0)
                {
                    a_courbe.RemoveAt(i);
                    return true;
                }
            }
            // Type de source non reconnue!
            return false;
        }

        /// <summary>
        /// Calcul le nombre de points d'une courbe
        /// </summary>
        [XmlIgnore]
        public int NbPoint
        {
            // Returns the length of the longest curve, so shorter curves do not fill the whole
            // time axis.
            get
            {
                // Test le nombre de list_point
                if (a_courbe.Count > 0)
                {
                    int n = -1;
                    foreach (ListPoint l_p in a_courbe)
                    {
                        // Ajoute nb_point pour la list
                        if (n < 0)
                        {
                            n = l_p.NbPoint;
                        }
                        else if (n < l_p.NbPoint)
                        {
                            n = l_p.NbPoint;
                        }
                    }
                    return n;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Construit l'axe en temps en fonction de là source 
        /// Telvoro debute en 0 pour le graphique
        /// Xcos debute à te pour le graphique
        /// </summary>
        [XmlIgnore]
        public float[] AxeTemps
        {
            get
            {
                int n = NbPoint;
                float[] t = new float[n];
                for (int k = 0; k < n; k++)
                {
                    // "xcos" data starts at one step: with te=0.5 the axis is 0.5, 1.0, 1.5. Any
                    // other source starts at 0.
                    if (source == "xcos")
                    {
                        t[k] = f_te * (k + 1);
                    }
                    else
                    {
                        t[k] = f_te * k;
                    }
                }
                return t;
            }
        }

        /// <summary>
        /// Nouvelle liste point contenue dans la liste de points
        /// </summary>
        /// <param name="l_p">liste point</param>
        public void AddListPoint(ListPoint l_p)
        {
            a_courbe.Add(l_p);
        }
    }
}
