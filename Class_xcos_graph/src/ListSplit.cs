/*
 * Keeps a list of Split objects and simplifies their links in repeated passes. For each split, its
 * two output numbers are each paired with its input and handed to every split's Remplace. Passes
 * repeat until one full pass reports no change.
 */
using System.Collections;
using Class_xcos_graph.xcosblock;
using Class_xcos_graph.cible;

namespace Class_xcos_graph
{
    public class ListSplit
    {
        public ArrayList l_split;
        public ListSplit()
        {
            l_split = new ArrayList();
        }

        public void Affiche()
        {
            foreach (Split S in l_split) S.Affiche();
        }
        public bool IsEmpty
        {
            get 
            {
 if(l_split.Count > 0) return false;
return true; }
        }

        /// <summary>
        /// Tells whether any split's input was replaced.
        /// </summary>
        private bool remplace(int o, int n)
        {
            bool n1 = false;
            foreach (Split S in l_split)
            {
                // Remplace is called before the OR, so every split still gets the call after an
                // earlier one has reported a change.
                n1 = S.Remplace(o, n) || n1;
            }
            return n1;
        }
        /// <summary>
        /// Keeps going while any replacement of a full pass reports a change.
        /// </summary>
        public void SimplyLiaison()
        {
            bool modif = true;
            while (modif)
            {
                modif = false;
                foreach (Split S in l_split)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        modif = remplace(S.output[i], S.input) || modif;
                    }
                }
            }
        }


    }
}
