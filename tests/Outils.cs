/*
 * Finds the repository root by walking up from the test binaries until D_Scil.sln is found, and
 * builds paths under D_CorXcos/data from it. It also creates unique temporary folders. It repeats
 * the window's own steps for importing a diagram and reading a target, so tests can build the same
 * objects without going through the UI.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Class_xcos_graph;

namespace D_Scil.Tests
{
    /// <summary>
    /// Chemins des donnees livrees et lecture d'un diagramme comme le fait la fenetre.
    /// </summary>
    static class Outils
    {
        public static string Racine
        {
            get
            {
                // The walk restarts from the base directory on every access and climbs one parent
                // per loop.
                string d = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(d, "D_Scil.sln"))) d = Path.GetDirectoryName(d);
                return d;
            }
        }

        public static string Data(string s)
        {
            return Path.Combine(Racine, "D_CorXcos", "data", s);
        }

        public static string Temp()
        {
            // The "N" format writes the Guid as 32 hex digits without hyphens, so each call gives
            // a new folder name. The folder is created before the path is returned.
            string d = Path.Combine(Path.GetTempPath(), "dscil_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        public static XCosScsM Importe(string fichier)
        {
            using (XmlTextReader tr = new XmlTextReader(fichier))
            {
                // With no resolver, the reader does not fetch external DTDs or entities that the
                // diagram file refers to.
                tr.XmlResolver = null;
                XCosScsM x = (XCosScsM)new XmlSerializer(typeof(XCosScsM)).Deserialize(tr);
                // The name passed is the file name with its extension, for example "exemple.xml",
                // without the folder.
                x.correcteur.SetPinIO(null);
                x.correcteur.SetName(Path.GetFileName(fichier));
                return x;
            }
        }

        public static Cible LitCible(string nom)
        {
            // The whole cible/cible.xml catalogue is deserialized again on every call, and
            // ListCible.LitCible picks the entry by name.
            using (TextReader r = new StreamReader(Data("cible/cible.xml")))
                return ((ListCible)new XmlSerializer(typeof(ListCible)).Deserialize(r)).LitCible(nom);
        }

        /// <summary>
        /// Cible de l'exemple avec E1, E2, S1, S2 associees, comme apres la boite Cible.
        /// </summary>
        public static Cible CibleExemple()
        {
            Cible c = LitCible("EID210_TP");
            // Each call binds one program variable to a channel, here E1, E2, S1 and S2, always
            // with "inc" as the third argument.
            c.SetVariable("I_Consigne_BF", "E1", "inc");
            c.SetVariable("I_Mesure_BF", "E2", "inc");
            c.SetVariable("S_Reg_SCor", "S1", "inc");
            c.SetVariable("S_Ecart", "S2", "inc");
            return c;
        }
    }
}
