/*
 * Supplies the menu and tab images as properties that each build a new blank 16x16 bitmap. Nothing
 * is cached, so two reads of the same property never return the same object.
 */
using System.Drawing;

namespace D_CorXcos.Properties
{
    /// <summary>
    /// Images des menus et des onglets : images vides (16x16).
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Every property getter below goes through here, so each read allocates a separate bitmap.
        /// </summary>
        static Bitmap Vide()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap Ouvrir { get { return Vide(); } }
        internal static Bitmap Sauvegarder { get { return Vide(); } }
        internal static Bitmap Couper { get { return Vide(); } }
        internal static Bitmap copier { get { return Vide(); } }
        internal static Bitmap Coller { get { return Vide(); } }
        internal static Bitmap close { get { return Vide(); } }
        internal static Bitmap close_1 { get { return Vide(); } }
    }
}
