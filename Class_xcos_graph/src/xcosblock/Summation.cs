/*
 * Keeps the sign of each summation input and uses it to rewrite generated expressions, turning a
 * numbered ipar_ or rpar_ token into "+" or "-". SetRpar or SetIpar fills the sign table from the
 * first n parameters, replacing any earlier table. Until one of them is called, Replace returns
 * its input unchanged and IsParamBlock is false. The remaining interface members pass their input
 * through or do nothing, and NbParam reports no parameters.
 */
using System;
using System.Windows.Forms;

namespace Class_xcos_graph.xcosblock
{
    public class Summation : IParamBlock
    {
        int[] tab_signe;

        public Summation()
        {
            tab_signe = null;
        }

        #region IParamBlock Membres

        public void SetType(int t)
        {
        }

        public void Calcul(Cible c)
        {
        }

        public string AdaptGain(string e)
        {
            return e;
        }

        /// <summary>
        /// Convert.ToInt32 rounds each double to an integer, so 1.0 gives 1 and -1.0 gives -1. rpar
        /// must hold at least n values.
        /// </summary>
        public void SetRpar(int n, double[] rpar)
        {
            tab_signe = new int[n];
            int i;
            for (i = 0; i < n; i++)
            {
                tab_signe[i] = Convert.ToInt32(rpar[i]);
            }
        }

        /// <summary>
        /// Copies the first n integer parameters as signs, so ipar must hold at least n values.
        /// </summary>
        public void SetIpar(int n, int[] ipar)
        {
            tab_signe = new int[n];
            int i;
            for (i = 0; i < n; i++)
            {
                tab_signe[i] = ipar[i];
            }
        }

        public string Constant(string s)
        {
            return s;
        }

        public int NbParam(string type)
        {
            // pas de constante multiplicatrice
            return 0;
        }

        /// <summary>
        /// Token numbers start at 1, so ipar_1 reads tab_signe[0]. With the table {1,-1}, "a ipar_2
        /// b" reads the digits "2", finds -1 at index 1 and returns "a - b". An ipar_ token is
        /// checked before rpar_, and only one token number is handled per call.
        /// </summary>
        public string Replace(string e)
        {
            if (tab_signe != null)
            {
                if (e.Contains("ipar_"))
                {
                    int debut = e.IndexOf("ipar_");
                    debut += 5;
                    int fin;
                    for (fin = debut; fin < e.Length; fin++)
                    {
                        if (Char.IsDigit(e[fin]) == false) break;
                    }
                    // If no digit follows the prefix, s_num is empty and Convert.ToInt32 throws.
                    string s_num = e.Substring(debut, fin-debut);
                    int num = Convert.ToInt32(s_num);
                    string s = "ipar_";
                    s += num;
                    string sgn = "+";
                    // Only -1 gives a minus sign. Any other value, including 0, gives "+".
                    if (tab_signe[num - 1] == -1)
                        sgn = "-";
                    return e.Replace(s, sgn);
                }
                else if (e.Contains("rpar_"))
                {
                    // Same parsing as the ipar_ branch, used only when the text has no ipar_
                    // token.
                    int debut = e.IndexOf("rpar_");
                    debut += 5;
                    int fin;
                    for (fin = debut; fin < e.Length; fin++)
                    {
                        if (Char.IsDigit(e[fin]) == false) break;
                    }
                    string s_num = e.Substring(debut, fin - debut);
                    int num = Convert.ToInt32(s_num);
                    string s = "rpar_";
                    s += num;
                    string sgn = "+";
                    if (tab_signe[num - 1] == -1)
                        sgn = "-";
                    return e.Replace(s, sgn);
                }
                else
                    return e;
            }
            else
                return e;
        }

        public bool IsParamBlock
        {
            get {
                if (tab_signe != null)
                    return true;
                else
                    return false;
            }
        }

        public string name
        {
            get
            {
                return "Summation";
            }
        }

        public TreeNode TreeParam
        {
            // Needs SetRpar or SetIpar to have run first, since the loop walks the sign table.
            // Labels are numbered from 1, and only a value of exactly 1 shows "+": the table
            // {1,-1,0} gives "1:+", "2:-", "3:-".
            get
            {
                TreeNode param;
                param = new TreeNode("Signe");
                int i=0;
                string s;
                foreach (int n in tab_signe)
                {
                    i++;
                    s = i.ToString() + ":";
                    if (n == 1)
                        s += "+";
                    else
                        s += "-";
                    param.Nodes.Add(s);
                }
                return param;
            }
        }

        #endregion
    }
}
