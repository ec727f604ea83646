/*
 * Holds the user-scoped settings of D_Scil through the .NET settings base class, always reached
 * through the one shared Default instance. The folder and file settings store an empty string
 * until the user picks a path. While the stored value is empty, their getters turn it into a path
 * under the executable's folder. The setters store the raw value, so writing an empty string
 * brings back the shipped location on the next read.
 */
using System.Configuration;
using System.IO;

namespace D_CorXcos.Properties
{
    /// <summary>
    /// Parametres utilisateur de D_Scil. Un chemin vide designe celui livre avec le programme
    /// (dossiers data et doc_pdf a cote de l'executable).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that concurrent reads and writes of settings are
        /// serialized. Every caller shares this single object.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Returns valeur unchanged unless it is exactly the empty string. Otherwise it joins the
        /// program's base directory with the default parts: ("", "data", "cible") gives
        /// &lt;base&gt;/data/cible, and ("", "data", "d_cca", "D_CCA.exe") gives
        /// &lt;base&gt;/data/d_cca/D_CCA.exe.
        /// </summary>
        static string Dossier(string valeur, params string[] defaut)
        {
            if (valeur != "") return valeur;
            // Path.Combine(defaut) first joins the parts into one relative path, which is then
            // appended to the base directory.
            return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, Path.Combine(defaut));
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool build_auto
        {
            get { return (bool)this["build_auto"]; }
            set { this["build_auto"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string cible
        {
            get { return Dossier((string)this["cible"], "data", "cible"); }
            set { this["cible"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string bibliotheque
        {
            get { return Dossier((string)this["bibliotheque"], "data", "bibliotheque"); }
            set { this["bibliotheque"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string include
        {
            get { return Dossier((string)this["include"], "data", "include"); }
            set { this["include"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string lib
        {
            get { return Dossier((string)this["lib"], "data", "lib"); }
            set { this["lib"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string D_CCA
        {
            get { return Dossier((string)this["D_CCA"], "data", "d_cca", "D_CCA.exe"); }
            set { this["D_CCA"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string maj
        {
            get { return Dossier((string)this["maj"], "data", "maj", "db_maj.xml"); }
            set { this["maj"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string notice
        {
            get { return Dossier((string)this["notice"], "doc_pdf", "Notice_D_Scil.pdf"); }
            set { this["notice"] = value; }
        }

        // Mono enregistre vide une valeur par defaut jamais changee : vide designe "Scilab 6.1"
        [UserScopedSetting, DefaultSettingValue("")]
        public string Scilab
        {
            // Only the getter maps empty to the default. Setting "Scilab 6.1" or "" gives the same
            // reading.
            get { string s = (string)this["Scilab"]; return s != "" ? s : "Scilab 6.1"; }
            set { this["Scilab"] = value; }
        }
    }
}
