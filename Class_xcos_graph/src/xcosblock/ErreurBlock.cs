/*
 * Pairs a diagram block with an error code and gives the block's diagram name and a French message
 * for that code.
 */
namespace Class_xcos_graph.xcosblock
{
    public class ErreurBlock
    {
        Block b_e;
        int num_erreur;


        // Gestion des erreurs
        public ErreurBlock(Block b, int n_e)
        {
            b_e = b;
            num_erreur = n_e;
        }

        /// <summary>
        /// Retourne le nom du block dans le diagramme
        /// </summary>
        public string NomBlock
        {
            get
            {
                return b_e.sim_name;
            }
        }

        public string texte_erreur
        {
            get
            {
                string txt_erreur = "";
                // Code 1 means links are missing and code 2 means a library was not found. Any
                // other code gives an empty string.
                switch(num_erreur)
                {
                    case 1:
                        txt_erreur = "Il manque des liaisons!";
                        break;
                    case 2:
                        txt_erreur = "Bibliothèque non trouvée!";
                        break;
                }
                return txt_erreur;
            }
        }
    }
}
