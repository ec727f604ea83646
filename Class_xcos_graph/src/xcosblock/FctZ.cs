/*
 * Receives two coefficient arrays through SetRpar and records the largest magnitude in each. From
 * that it picks an integer scale factor C_div. Replace then rewrites a line containing coef_A(:)
 * or coef_B(:) into comma-separated integers, each coefficient multiplied by C_div. NbParam
 * exposes the coefficient counts and the factor. The other IParamBlock members leave their input
 * unchanged or do nothing.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Class_xcos_graph.xcosblock
{
    public class FctZ : IParamBlock
    {
        float[] _coef_a;
        float[] _coef_b;
        
        float _max_a;
        float _max_b;

        
        public FctZ()
        {
            _coef_a = null;
            _coef_b = null;
            _max_a = 1;
            _max_b = 1;
        }

        public void SetType(int t)
        {
        }
        
        /// <summary>
        /// n chooses the array: 1 fills A and 2 fills B, and any other value is ignored. max starts
        /// at 1.0, so the recorded maximum is at least 1.
        /// </summary>
        public void SetRpar(int n, double[] rpar)
        {
            int l = rpar.Length;
            double max = 1.0;
            // coef_a
            if (n == 1)
            {
                int i = 0;

                _coef_a = new float[l];
                foreach (double d in rpar)
                {
                    if (Math.Abs(d) > max) max = Math.Abs(d);
                    _coef_a[i++] = (float)d;
                }
                _max_a = (float)max;
            }
            // coef_b
            else if( n == 2)
            {
                int i = 0;
                _coef_b = new float[l];
                foreach (double d in rpar)
                {
                    if (Math.Abs(d)>max) max = Math.Abs(d);
                    _coef_b[i++] = (float)d;
                }
                _max_b = (float)max;
            }
        }

        /// <summary>
        /// Works from the larger of the two maxima. For example, 500 gives 1024, 1500 gives 16, and
        /// 2000 or more gives 1.
        /// </summary>
        public int C_div
        {
            get
            {
                float max = Math.Max(_max_a, _max_b);

                if (max < 1)
                {
                    return 2048; // 1/2^11
                }
                else if (max <= 1000)
                {
                    return 1024;
                }
                else if (max < 2000)
                {
                    return 16;  // 1/2^4
                }
                else
                {
                    return 1;
                }
            }
        }

        public void SetIpar(int n, int[] ipar) { }

        // fonction qui retourne la constante à utiliser dans gain
        public string Constant(string e)
        {
            return e;
        }
        
        // fonction qui doit remplacer
        // coef_A(:) coef_B(:)
        public string Replace(string e)
        {
            string t_coef;
            double c;
            int val;


            // Only one placeholder is handled per call. A is tested first, so a line holding both
            // placeholders gets only coef_A(:) replaced.
            if (e.Contains("coef_A(:)"))
            {
                t_coef = "";
                foreach (float f in _coef_a)
                {
                    c = f;
                    // Convert.ToInt32 rounds the scaled double to the nearest integer, ties to
                    // even. For example, coefficients 0.5 and -0.25 with C_div 1024 give
                    // "512,-256".
                    val = System.Convert.ToInt32(c * C_div);
                    if (t_coef=="")
                    {
                        t_coef += val.ToString();
                    }
                    else
                    {
                        t_coef = t_coef + "," + val.ToString();
                    }
                
                }
                return e.Replace("coef_A(:)", t_coef);
            }
            else if (e.Contains("coef_B(:)"))
            {
                t_coef = "";
                foreach (float f in _coef_b)
                {
                    c = f;
                    val = System.Convert.ToInt32(c * C_div);
                    if (t_coef == "")
                    {
                        t_coef += val.ToString();
                    }
                    else
                    {
                        t_coef = t_coef + "," + val.ToString();
                    }
                }
                return e.Replace("coef_B(:)", t_coef);
            }
            return e;
        }

        // Retourne les calcul à faire sur la constante gain
        public string AdaptGain(string e)
        {
            return e;
        }
        
        public int NbParam(string type)
        {
            // "NB_COEF_A" and "NB_COEF_B" give 0 while their array is unset, "DIV" gives the
            // current C_div, and any other key gives 0.
            if ((_coef_a != null) && type == "NB_COEF_A")
            {
                return _coef_a.Length;
            }
            else if ((_coef_b != null) && type == "NB_COEF_B")
            {
                return _coef_b.Length;
            }
            else if (type == "DIV")
            {
                return C_div;
            }
            return 0;
        }
        public void Calcul(Cible c)
        {
        }

        public string name
        {
            get
            {
                return "FctZ";
            }
        }

        public bool IsParamBlock
        {
            get
            {
                // True only after SetRpar has filled both arrays.
                if ((_coef_a != null) &&
                    (_coef_b != null))
                    return true;
                else
                    return false;
            }
        }
        public TreeNode TreeParam
        {
            get
            {
                // The node has no children, so no coefficients are shown in the tree.
                TreeNode tn = new TreeNode("FctZ");
                return tn;
            }
        }
    }
}
