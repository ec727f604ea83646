using System.Windows.Forms;
using Class_xcos_graph.cible;

namespace D_CorXcos.b_dialog
{
    /// <summary>
    /// Parametres propres a la cible (ListParamCible) : une valeur par parametre ; OK les enregistre.
    /// </summary>
    public class ConfEp660 : Dialogue
    {
        ListParamCible l_pc;
        public TextBox[] valeurs;

        public ConfEp660(ListParamCible l) : this(l, "EP660")
        {
        }

        protected ConfEp660(ListParamCible l, string titre) : base(titre)
        {
            l_pc = l;
            ParamCible[] t = l_pc.param_cible;
            valeurs = new TextBox[t.Length];
            for (int i = 0; i < t.Length; i++)
                valeurs[i] = Ligne(t[i].ToString().Split('=')[0], new TextBox { Text = t[i].Valeur });
            Boutons().Click += delegate { Valide(); };
        }

        public void Valide()
        {
            ParamCible[] t = l_pc.param_cible;
            for (int i = 0; i < t.Length; i++)
                t[i].Valeur = valeurs[i].Text;
        }
    }

    /// <summary>
    /// Parametres de charge de la cible SyNum3.
    /// </summary>
    public class ChargeSynum3 : ConfEp660
    {
        public ChargeSynum3(ListParamCible l) : base(l, "SyNum3")
        {
        }
    }
}
