using System;
using System.IO;

namespace D_CorXcos
{
    /// <summary>
    /// Version de Scilab utilisee : nom de son dossier d'installation dans Program Files, ou le
    /// catalogue lit les images des palettes Xcos.
    /// </summary>
    public class Scilab
    {
        string version;

        public Scilab()
        {
            version = "";
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public static string ProgramFiles
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles); }
        }

        /// <summary>
        /// Verifie que la version choisie est installee ; rend faux et le signale sinon.
        /// </summary>
        public bool Install()
        {
            bool ok = version != "" && Directory.Exists(Path.Combine(ProgramFiles, version));
            Console.WriteLine(ok ? "Scilab: " + version : "Scilab " + version + " n'est pas installé!");
            return ok;
        }
    }
}
