/*
 * Declares the empty marker interface IConditionBlock and the DecSection class, which holds a
 * string array and a bool array.
 */
using Class_xcos_graph;
using Class_xcos_graph.xcosblock;
using Class_xcos_graph.cible;
using Class_xcos_graph.consigne;

namespace Class_xcos_graph
{
    interface IConditionBlock { }

    /// <summary>
    /// declaration statique des variables
    /// </summary>
    class DecSection
    {
        string[] statVarBlock;
        bool[] statVarB;

        public DecSection(IConditionBlock i, Cible c)
        {
            
        }


    }
}
