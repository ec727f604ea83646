using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using D_CorXcos.Properties;

namespace D_CorXcos.param
{
    /// <summary>
    /// Parametres de D_Scil (dossiers, version de Scilab) lus et ecrits dans le dossier commun
    /// telvoro\d_scil : d_scil.xml et d_cca.xml a l'installation, d_scil_current.xml a la sauvegarde.
    /// </summary>
    [XmlRoot("ListParam")]
    public class ListParamDCsil
    {
        static readonly string[] noms = { "cible", "bibliotheque", "include", "lib", "D_CCA", "Scilab" };
        ArrayList a_param;

        public ListParamDCsil()
        {
            a_param = new ArrayList();
        }

        public static string Dossier
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\telvoro\\d_scil";
            }
        }

        [XmlElement("Param")]
        public Param[] param
        {
            get
            {
                Param[] t = new Param[a_param.Count];
                a_param.CopyTo(t);
                return t;
            }
            set
            {
                if (value != null)
                {
                    a_param.Clear();
                    a_param.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Ajoute les parametres du fichier ; un parametre deja present prend la nouvelle valeur.
        /// </summary>
        public void LoadParam(string n_f)
        {
            string f = Dossier + "\\" + n_f;
            if (!File.Exists(f)) return;
            ListParamDCsil l;
            using (TextReader r = new StreamReader(f))
                l = (ListParamDCsil)new XmlSerializer(typeof(ListParamDCsil)).Deserialize(r);
            foreach (Param p in l.a_param)
            {
                Param p2 = Lit(p.Nom);
                if (p2 == null) a_param.Add(p); else p2.Valeur = p.Valeur;
            }
        }

        Param Lit(string nom)
        {
            foreach (Param p in a_param)
                if (p.Nom == nom) return p;
            return null;
        }

        [XmlIgnore]
        public bool IsEmpty
        {
            get { return a_param.Count == 0; }
        }

        /// <summary>
        /// Applique aux reglages du programme les parametres qui en portent le nom.
        /// </summary>
        public void LoadSetting()
        {
            foreach (Param p in a_param)
                if (Array.IndexOf(noms, p.Nom) >= 0)
                    Settings.Default[p.Nom] = p.Valeur;
        }

        /// <summary>
        /// Ecrit les reglages courants dans d_scil_current.xml.
        /// </summary>
        public void SaveSetting()
        {
            a_param.Clear();
            foreach (string n in noms)
                a_param.Add(new Param(n, (string)Settings.Default[n]));
            Directory.CreateDirectory(Dossier);
            using (TextWriter w = new StreamWriter(Dossier + "\\d_scil_current.xml"))
                new XmlSerializer(typeof(ListParamDCsil)).Serialize(w, this);
        }

        public void Affiche()
        {
            foreach (Param p in a_param)
                Console.WriteLine(p.Nom + "=" + p.Valeur);
        }
    }
}
