/*
 * Implements IParamBlock as a lookup table. The real parameters are split into X and Y halves.
 * Code lines are rewritten by expanding tab_x(:) or tab_y(:) into comma-separated integer lists,
 * and TAILLE gives the table length.
 */
using System;
using System.Windows.Forms;

namespace Class_xcos_graph.xcosblock
{
    class Interpolation:IParamBlock
    {
        double[] tabX;
        double[] tabY;

        public Interpolation()
        {
            tabX = null;
            tabY = null;
        }

        public void SetType(int t)
        {

        }

        public void Calcul(Cible c)
        {

        }

        public void SetRpar(int n, double[] rpar)
        {
            // The first half of rpar holds X and the second half holds Y. With n = 6, X takes
            // rpar[0..2] and Y takes rpar[3..5]. An odd n drops the last value, so n = 5 gives two
            // pairs and rpar[4] is unused.
            tabX = new double[n / 2];
            tabY = new double[n / 2];
            for (int i = 0; i < n/2; i++)
            {
                tabX[i] = rpar[i];
                tabY[i] = rpar[i + n/2];
            }
        }

        public void SetIpar(int n, int[] ipar)
        {

        }

        public string AdaptGain( string e)
        {
            return e;
        }
        public string Constant(string s)
        {
            if (s == "TAILLE")
            {
                if (tabX != null) return tabX.GetLength(0).ToString();
                else return "0";
            }
            return "";
        }

        public string Replace(string e)
        {
            // Only the first matching placeholder is handled per call, tab_x before tab_y. Each
            // value is rounded to an int, so 2.5 and 3.7 become "2 ,4 ," with a trailing comma.
            if (e.Contains("tab_x(:)"))
            {
                string t_val = "";
                foreach (double r in tabX)
                {
                    int val = System.Convert.ToInt32(r);
                    t_val += val.ToString() + " ,";
                }
              return e.Replace("tab_x(:)", t_val);
            }
            if (e.Contains("tab_y(:)"))
            {
                string t_val = "";
                foreach (double r in tabY)
                {
                    int val = System.Convert.ToInt32(r);
                    t_val += val.ToString() + " ,";
                }
                return e.Replace("tab_y(:)", t_val);
            }
                return e;
        }

        public int NbParam(string type)
        {
            if (type == "TAILLE")
            {
                if (tabX != null) return tabX.GetLength(0);
                else return 0;
            }
            return 0;
        }

        public string name
        {
            get { return "Interpolation"; }
        }

        /// <summary>
        /// A table counts as present once SetRpar has run, even when n below 2 leaves both arrays
        /// empty.
        /// </summary>
        public bool IsParamBlock
        {
            get
            {
                if (tabX != null) return true;
                return false;
            }
        }

        public TreeNode TreeParam
        {
            get 
            {
                TreeNode t1 = new TreeNode("Interpolation");
                return t1; 
            }
        }
    }
}
