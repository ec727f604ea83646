using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Class_xcos_graph.consigne;
using D_CorXcos.Properties;

namespace D_CorXcos.b_dialog
{
    /// <summary>
    /// D_CCA en boucle ouverte : la consigne (cons_cca) est ecrite dans D_Scil_Path\dcca_bo.xml
    /// et D_CCA est lance avec /BO sur ce fichier.
    /// </summary>
    public class DccaBo : Dialogue
    {
        public InterConsigne cons_cca;

        public DccaBo() : base("D_CCA boucle ouverte")
        {
            Boutons("Exécuter", false).Click += delegate { if (Lance()) DialogResult = DialogResult.OK; };
        }

        public bool Lance()
        {
            string f = Program._mainwindow.D_Scil_Path + "\\dcca_bo.xml";
            XmlTextWriter x = new XmlTextWriter(f, Encoding.UTF8);
            x.Formatting = Formatting.Indented;
            x.WriteStartDocument();
            x.WriteStartElement("BoucleOuverte");
            if (cons_cca != null) cons_cca.ExportDcca(x);
            x.WriteEndElement();
            x.WriteEndDocument();
            x.Close();
            return RunDcca.Dcca(Settings.Default.D_CCA, "/BO \"" + f + "\"");
        }
    }
}
