using System.Xml.Serialization;
using System.Windows.Forms;

namespace Class_xcos_graph
{
    ///<summary>
    /// Classe Generateur
    /// 
    /// Contient un diagramme ainsi que le nom du diagrame
    /// Definit les fonctions de lecture sauvegarde au format XML
    /// Vialisation de l'arborescence des blocks
    /// retourne la consigne compatible avec le telvoro
    /// </summary>
    [XmlRootAttribute("Generateur", IsNullable=false)]
    public class Generateur
    {
        private string name;
        private Diagram diag;

        public Generateur()
        {
            name = "";
            diag = new Diagram();
        }

        [XmlElement("Nom")]
        public string nom
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        [XmlElement("Diagram")]
        public Diagram diagram
        {
            get
            {
                return diag;
            }
            set
            {
                diag = value;
            }
        }

        /// <summary>
        /// Construction d'un tree view a partir d'un generateur
        /// Cette methode retourne un TreeNode
        /// </summary>
        /// <returns></returns>
        public TreeNode TreeGenerateur
        {
            get
            {
                TreeNode tn_g = new TreeNode(nom);
                foreach (Block b in diag.l_block)
                {
                    TreeNode tn_b = new TreeNode(b.sim_name);
                    tn_b.Nodes.Add(b.block_name);
                    tn_b.Nodes.Add(b.TreePin);
                    // premier niveau parametre
                    if (b.IsParam)
                    {
                        tn_b.Nodes.Add(b.TreeParam);
                    }
                    tn_g.Nodes.Add(tn_b);
                }
                return tn_g;
            }
        }

        /// <summary>
        /// Recherche les blocks suivant
        /// </summary>
        /// <returns></returns>
        public Class_xcos_graph.consigne.InterConsigne Cons_dcca
        {
            // Returns the first STEP or RAMP block that imports successfully, or null. A block
            // that fails ImportXcos does not stop the search.
            get
            {
                Class_xcos_graph.consigne.InterConsigne ic = null;
                foreach (Block b in diag.l_block)
                {
                    switch (b.block_name)
                    {
                        case "STEP":
                            ic = new consigne.Echelon();
                            if (!ic.ImportXcos(b)) ic = null;
                            break;
                        case "RAMP":
                            ic = new Class_xcos_graph.consigne.Rampe();
                            if (!ic.ImportXcos(b)) ic = null;
                            break;
                    }
                    // Stops at the first valid set-point, so any later generator blocks are
                    // ignored.
                    if (ic != null) break;
                }
                return ic;
            }
        }

    }
}
