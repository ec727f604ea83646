/*
 * Builds the block catalogue dialog. It loads the block library from the configured folder for the
 * configured Scilab version and adds one 32x32 icon per block to the image list. It then lists the
 * blocks returned for the search text, rebuilding the list on every change of that text. Selecting
 * a block fills a read-only monospace box with that block's lines, looked up by the item's text.
 */
using System.Drawing;
using System.Windows.Forms;
using Class_xcos_graph.catalogue;
using D_CorXcos.Properties;

namespace D_CorXcos.b_dialog
{
    /// <summary>
    /// Catalogue des blocs de la bibliotheque : recherche par debut de nom, code C du bloc choisi.
    /// </summary>
    public class Catalogue_fct : Dialogue
    {
        public ListBlockFct l_fct;
        public TextBox textRecherche;
        public ListView listView1;
        public TextBox textCode;

        public Catalogue_fct() : base("Catalogue")
        {
            l_fct = new ListBlockFct();
            l_fct.Load(Settings.Default.bibliotheque, Settings.Default.Scilab);
            textRecherche = Ligne("Recherche", new TextBox());
            listView1 = Zone(new ListView { LargeImageList = new ImageList { ImageSize = new Size(32, 32) }, MultiSelect = false }, 160);
            textCode = Zone(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Font = new Font(FontFamily.GenericMonospace, 9) }, 200);
            block_fct[] t = l_fct.tab_bfct;
            for (int i = 0; i < t.Length; i++)
            {
                // Each block's position is stored here, and it is the same position its image
                // takes in the image list on the next line.
                t[i].Index = i;
                listView1.LargeImageList.Images.Add(t[i].Image);
            }
            textRecherche.TextChanged += delegate { Affiche(); };
            listView1.SelectedIndexChanged += delegate
            {
                // Changing the selection also fires this handler with nothing selected, so the
                // code box keeps its last content.
                if (listView1.SelectedItems.Count > 0)
                    textCode.Lines = l_fct.LiBlock(listView1.SelectedItems[0].Text);
            };
            Affiche();
            Boutons();
        }

        void Affiche()
        {
            // The list is cleared and refilled from scratch each time, so hidden items are not
            // kept.
            listView1.Items.Clear();
            foreach (block_fct b in l_fct.Recheche(textRecherche.Text))
                listView1.Items.Add(b.lvitem);
        }
    }
}
