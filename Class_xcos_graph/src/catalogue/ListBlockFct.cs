using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Class_xcos_graph.catalogue
{
    /// <summary>
    /// Liste des blocks de fonction du catalogue
    /// </summary>
    public class ListBlockFct
    {
        ArrayList a_block;  // block de fonction
        string p_lib;       // Chemin des blocks Xcos
        string p_palette;   // chemin des icônes xcos

        List<block_fct> ToList()
        {
            List<block_fct> output = new List<block_fct>(a_block.Count);
            foreach (var element in a_block) output.Add((block_fct)element);
            return output;

        }
        public ListBlockFct()
        {
            a_block = new ArrayList();
            p_lib = "";
            p_palette = "";
        }


        /// <summary>
        /// Charge le fichier XML de catalogue block point
        /// </summary>
        public void Load(string p, string p_scilab)
        {
            // Icon folder under Program Files for the given version folder. It is cleared when
            // missing so that no bad path is used.
            p_palette = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles), p_scilab, @"modules\xcos\images\palettes");

            if (!Directory.Exists(p_palette)) p_palette = "";
            if (Directory.Exists(p))
            {
                p_lib = p;
                Console.WriteLine("catalogue path=" + p_lib);
                // Each file in the folder becomes one catalogue entry, and an entry is created
                // even for unrelated files.
                string[] fileList = Directory.GetFiles(p);
                // The list is cleared only when the folder exists, so a missing folder keeps the
                // previous catalogue.
                a_block.Clear();
                foreach (String f in fileList)
                {
                    block_fct b;
                    b = new block_fct(f);
                    Console.WriteLine(b.ToString());
                    // Ajoute dans la liste
                    a_block.Add(b);
                }
            }
            else
            {
                Console.WriteLine("pas de catalogue!");
            }
        }

        public block_fct[] tab_bfct
        {
            get
            {
                block_fct[] b_f = new block_fct[a_block.Count];
                a_block.CopyTo(b_f);
                return b_f;
            }
            set
            {

                if (value != null)
                {
                    block_fct[] b_f = value;
                    a_block.Clear();
                    foreach (block_fct b in b_f)
                    {
                        a_block.Add(b);
                    }
                }
            }
        }

        /// <summary>
        /// Crée une liste d'image bitmap à partir d'une liste de block
        /// </summary>
        public Bitmap[] tab_bitmap
        {
            get
            {
                Bitmap[] bm = new Bitmap[a_block.Count];
                ArrayList ab_m = new ArrayList();
                foreach (block_fct b in a_block)
                {
                    ab_m.Add(b.Image);
                }
                ab_m.CopyTo(bm);
                return (bm);
            }
            // pas de set!
        }

        /// <summary>
        /// Retourne une liste de ListViewItem obtenue à partir de la liste des block
        /// </summary>
        public ListViewItem[] tablistitem
        {
            get
            {
                ListViewItem[] l_item = new ListViewItem[a_block.Count];
                int i = 0;
                foreach (block_fct b in a_block)
                {
                    ListViewItem item = new ListViewItem(b.Nom);
                    // The image index comes from the block itself, so it has to match the order of
                    // the image list.
                    item.ImageIndex = b.Index;
                    item.ForeColor = Color.Blue;
                    l_item[i++] = item;
                }
                return l_item;
            }

        }


        /// <summary>
        /// Recherche sur le nom de fonction
        /// </summary>
        /// <param name="s"> debut du nom de la fonction</param>
        /// <returns></returns>
        public block_fct[] Recheche(string s)
        {
            List<block_fct> blocks = new List<block_fct>();
            foreach (block_fct b in a_block)
            {
                // Prefix match that ignores case. A null or empty string returns every block.
                if (string.IsNullOrEmpty(s) || b.Nom.StartsWith(s, StringComparison.OrdinalIgnoreCase))
                {
                    blocks.Add(b);
                }
            }

            return blocks.ToArray();
        }

        /// <summary>
        /// recherche d'un fonction dans la liste des block
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        private block_fct RechercheBlock(string n)
        {
            foreach (block_fct b in a_block)
            {
                if (b.Nom == n)
                {
                    return b;
                }
            }
            return null;

        }
        // Recherche un block à partir du nom
        // et retourne un tableau code C correspondant à la lecture du bloc associé
        public string[] LiBlock(string nom)
        {
            foreach (block_fct b in a_block)
            {
                if (b.Nom == nom)
                {
                    return b.ReadBlock(p_lib);
                }
            }
            // An unknown name returns this three-line message instead of null.
            return new string[] { "Nom n'existe pas:", nom, "pas de visu" };
        }

        public Bitmap LitImage(string nom)
        {
            // Lecture du block suivant le nom et retourne une image bitmap
            block_fct b = RechercheBlock(nom);
            if (b != null)
            {
                return b.Image;
            }
            // An unknown name returns an empty 32x32 bitmap.
            return new Bitmap(32, 32);
        }
    }
}
