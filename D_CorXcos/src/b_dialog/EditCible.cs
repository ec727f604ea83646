/*
 * Edits the targets stored in cible.xml. The file is read once, when the dialog is built. A
 * drop-down lists the target names in file order, and the property grid edits the chosen Cible
 * object in place. Enregistrer serializes the whole in-memory list back over the same file.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_xcos_graph;
using D_CorXcos.Properties;

namespace D_CorXcos.b_dialog
{
    /// <summary>
    /// Edition des cibles de cible.xml : choix d'une cible, ses proprietes, puis enregistrement.
    /// </summary>
    public class EditCible : Dialogue
    {
        public ListCible l_cible;
        public ComboBox comboBox1;
        public PropertyGrid propertyGrid1;

        public static string Fichier
        {
            // The path is joined with a backslash whatever the platform.
            get { return Settings.Default.cible + "\\cible.xml"; }
        }

        public EditCible() : base("Edit cible")
        {
            l_cible = new ListCible();
            // Without the file, the list starts empty, the combo box has no items and nothing is
            // selected.
            if (File.Exists(Fichier))
                using (TextReader r = new StreamReader(Fichier))
                    l_cible = (ListCible)new XmlSerializer(typeof(ListCible)).Deserialize(r);
            comboBox1 = Ligne("Cible", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            propertyGrid1 = Zone(new PropertyGrid(), 300);
            foreach (Cible c in l_cible.a_cible)
                comboBox1.Items.Add(c.Nom);
            // Combo indices match list positions because the items were added in list order.
            comboBox1.SelectedIndexChanged += delegate { propertyGrid1.SelectedObject = l_cible.a_cible[comboBox1.SelectedIndex]; };
            // Selecting index 0 fires the handler, so the grid shows the first target as soon as
            // the dialog opens.
            if (comboBox1.Items.Count > 0) comboBox1.SelectedIndex = 0;
            Boutons("Enregistrer", true).Click += delegate { Sauve(); };
        }

        public void Sauve()
        {
            using (TextWriter w = new StreamWriter(Fichier))
                new XmlSerializer(typeof(ListCible)).Serialize(w, l_cible);
        }
    }
}
