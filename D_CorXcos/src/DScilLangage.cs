/*
 * Keeps the program's UI culture choice between runs by storing the culture name in a small XML
 * file in per-user, per-domain isolated storage. The constructor reads that file and makes the
 * stored culture the thread's UI culture, or else adopts the thread's current UI culture.
 * SetCulture picks an entry by index from a two-entry list and writes it back, and Num maps the
 * current culture back to that index.
 */
using System.Text;
using System.Threading;
using System.Globalization;
using System.IO.IsolatedStorage;

using System.Xml;
using System.IO;

namespace D_CorXcos
{
    class DScilLangage{
        System.Globalization.CultureInfo _culture;
        /// <summary>
        /// The order matters: SetCulture and Num both treat index 0 as English and index 1 as
        /// French (France).
        /// </summary>
        static string[] _support_cul = {"en","fr-FR"};
        public DScilLangage(){
            _culture = null;
            LoadSetting();
            if(_culture == null)
            { 
                _culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            }else{
                System.Threading.Thread.CurrentThread.CurrentUICulture = _culture;
            }
        }
        void LoadSetting(){
            IsolatedStorageFile IsoFile = IsolatedStorageFile.GetUserStoreForDomain();

            // On the first run there is no file yet, so _culture stays null and the constructor
            // falls back to the thread culture.
            bool Exist= (IsoFile.GetFileNames("D_scil_culture.xml").Length>0);
            if(Exist){
                //Load
                StreamReader InFile = new StreamReader(new IsolatedStorageFileStream("D_scil_culture.xml", FileMode.Open, IsoFile));
                XmlTextReader ReadXml = new XmlTextReader(InFile);
                ReadXml.XmlResolver = null;
                while (ReadXml.Read())
                {
                    switch (ReadXml.Name)
                    {
                        // Every Culture element overwrites _culture, so the last one read wins.
                        case "Culture":
                            string culture_name = ReadXml.ReadString();
                            _culture = new System.Globalization.CultureInfo(culture_name);
                            break;
                    }
                }
                ReadXml.Close();
                InFile.Close();
            }
            IsoFile.Close();
        }


        void SaveSetting(){
            IsolatedStorageFile IsoFile = IsolatedStorageFile.GetUserStoreForDomain();
            // FileMode.Create replaces any earlier file, so only the latest choice is kept.
            IsolatedStorageFileStream OutFile = new IsolatedStorageFileStream("D_scil_culture.xml", FileMode.Create, IsoFile);

            System.Xml.XmlTextWriter SaveXml = new System.Xml.XmlTextWriter(OutFile, System.Text.Encoding.UTF8);    

            SaveXml.WriteStartDocument();

            SaveXml.WriteStartElement("CultureSettings");
            SaveXml.WriteStartElement("Culture");
            SaveXml.WriteString(_culture.Name);
            SaveXml.WriteEndElement();
            SaveXml.WriteEndElement();
            SaveXml.Flush();
            SaveXml.Close();
            IsoFile.Close();

            
        }
        public void SetCulture(int num){
            // An index at or past the list length is ignored, and both the culture and the stored
            // file stay unchanged. The thread's UI culture is not changed here; only the
            // constructor assigns it.
            if(num < _support_cul.Length ) { 
                _culture = new System.Globalization.CultureInfo(_support_cul[num]);
                SaveSetting();
            }
        }

        /// <summary>
        /// Matches the exact culture name, so "fr-FR" gives 1.
        /// </summary>
        public int Num{
            get{
                if(_culture != null){
                    for(int count=0;count<_support_cul.Length;count++){
                        // Unmatched cultures, such as a system culture of "en-US" or "fr-CA", fall
                        // through to 0, the English entry.
                        if(_support_cul[count] == _culture.Name){
                            return count;
                        }
                    }
                }
                return 0;
            }
        }
    }
}
