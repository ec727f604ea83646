using System;

namespace Class_xcos_graph
{
    /// <summary>
    /// Classe Split => split block
    /// </summary>
    public class Split
    {
        /* -- Split link --
         * input => expliciter
         * output => 1 ou plusieurs liaisons en sortie
         */
        public int input;
        public int[] output;

        /// <summary>
        /// A split has one input link and exactly two output links.
        /// </summary>
        public Split(int e, int s1, int s2)
        {
            input = e;
            output = new int[2];
            output[0] = s1;
            output[1] = s2;
        }
        
        // remplacer 1 lien par un autre !!! on supprimera le lien qui sera doublon
        public bool Remplace(int o, int n)
        {
            bool status = false;
            if (input == o)
            {
                input = n;
                status = true;
            }
            return status;
        }

        public void Affiche()
        {
            Console.WriteLine("split e=" + input + " output=[" + output[0] + " ," + output[1] + "]");
        }
    }
}
