using System.Reflection;
using System.Windows.Forms;

namespace D_CorXcos
{
    /// <summary>
    /// A propos de D_Scil ; OK recherche une mise a jour.
    /// </summary>
    public class AboutBox1 : Dialogue
    {
        public AboutBox1() : base("A propos de D_Scil")
        {
            Assembly a = Assembly.GetExecutingAssembly();
            Zone(new Label { Text = "D_Scil " + a.GetName().Version + "\nImport Scilab/Xcos, génération C, D_CCA" }, 40);
            Boutons("Mise à jour", true);
        }
    }
}
