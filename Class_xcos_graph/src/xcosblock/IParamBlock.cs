/*
 * Declares state-representation kinds and the contract for block parameter objects: setting
 * parameters, rewriting code text, counting parameters and building a display tree.
 */
using System.Windows.Forms;

namespace Class_xcos_graph.xcosblock
{
    public enum type_rep_etat { aucun,cont,discrete};

    interface IParamBlock
    {
        void SetType(int t);
        void SetRpar(int n, double[] rpar);
        void SetIpar(int n, int[] ipar);
        string Constant(string s);
        string Replace(string e);
        string AdaptGain(string e);
        int NbParam(string type);
        void Calcul(Cible c);
        string name { get;}
        bool IsParamBlock { get;}
        TreeNode TreeParam { get;}
    }
}
