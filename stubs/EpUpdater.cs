// Stand-in for EP_update, the maker's updater. DoUpdate reads the update list at the
// application's UpdateXmlLocation (a file on this machine, set by the program's settings) and
// says whether a newer version than the running assembly is listed there.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace EP_update
{
    public interface IEpUpdatable
    {
        Assembly ApplicationAssembly { get; }
        string ApplicationID { get; }
        Icon ApplicationIcon { get; }
        string ApplicationName { get; }
        Form Context { get; }
        Uri UpdateXmlLocation { get; }
    }

    public class EpUpdater
    {
        IEpUpdatable application;

        public EpUpdater(IEpUpdatable app)
        {
            application = app;
        }

        /// <summary>
        /// Version listed for the application in the update file, or null when none is found.
        /// The file lists &lt;application id="..."&gt;&lt;version&gt;x.y.z&lt;/version&gt;&lt;/application&gt;.
        /// </summary>
        public Version VersionDisponible(string fichier)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fichier);
            XmlNode n = doc.SelectSingleNode("//application[@id='" + application.ApplicationID + "']/version");
            return n == null ? null : new Version(n.InnerText.Trim());
        }

        public bool DoUpdate()
        {
            Uri u = application.UpdateXmlLocation;
            string fichier = u.IsFile ? u.LocalPath : "";
            if (!System.IO.File.Exists(fichier))
            {
                Console.WriteLine("Mise a jour : pas de fichier de mise a jour");
                return false;
            }
            Version v = VersionDisponible(fichier);
            Version courante = application.ApplicationAssembly.GetName().Version;
            bool nouvelle = v != null && v > courante;
            Console.WriteLine(application.ApplicationName + " " + courante + (nouvelle ? " : version " + v + " disponible" : " : a jour"));
            return nouvelle;
        }
    }
}
