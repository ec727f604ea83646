using System.Windows.Forms;

namespace D_CorXcos
{
    /// <summary>
    /// Controle de calcul sur les courbes ; la fenetre le cree sans l'afficher.
    /// </summary>
    public class CalculControl : UserControl
    {
    }
}
