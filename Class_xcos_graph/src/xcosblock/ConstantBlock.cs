using System;

namespace Class_xcos_graph.xcosblock
{
    /// <summary>
    /// Constant section block, built either from a CONST_m diagram block or from a split C
    /// declaration line.
    /// </summary>
    public class ConstantBlock : SectionBock
    {
        // Valeur constante correspondante au block "CONST_m"
        // valeur correspondant à un block effacé dans le model
        string n_cte;           // Nom de la constante generer en C
        string n_type;          // Type de la contante Int, Float...
        string n_b;             // Nom du block associé

        DecoupeLigneC dec_ligne;

        /// <summary>
        /// For any other block type the names stay null and the line list stays empty.
        /// </summary>
        public ConstantBlock(Block b)
        {
            dec_ligne = new DecoupeLigneC();
            if (b.block_name == "CONST_m")
            {
                n_type = "int";
                n_b = b.block_name;
                n_cte = b.sim_name;
                int l_opar = b.ListParam.NbParam("opar");
                // The {opar(:)} placeholder is left in the line for a later substitution with the
                // values.
                dec_ligne.AjouteLigne("const int " + b.sim_name + "[" + l_opar.ToString() + "]={opar(:)};");
            }
        }

        // Initialisation pour un générateur
        // on passe en paragraph une ligne decoupée contenant le type le nom de la variable et `assignation
        public ConstantBlock(DecoupeLigneC dl)
        {
            n_b = "";
            n_cte = "";
            n_type = "";
            dec_ligne = dl;
            Init();
        }

        // Initialisation d'un pseudo const obtenu avec génération C normale
        public void Init()
        {
            // Word 1 is taken as the type and word 2 as the name, so word 0 is skipped.
            int i = 0;
            foreach (string s in dec_ligne.t_mot)
            {
                switch (i++)
                {
                    case 1:
                        n_type = s; // au format char*
                        break;
                    case 2:
                        n_cte = s; // au format char*
                        break;
                }
            }
        }

        // Definition du nom généré dans le modèle
        public void SetNameBlock(string nb)
        {
            n_b = nb;
        }

        public string nom_section
        {
            get
            {
                return "CONST";
            }
        }

        // Remplace la valeur dans la ligne par le nom généré 
        // et non le # du block
        public string Replace(string ligne)
        {
            // Plain text substitution, so any other name that contains n_cte is also changed.
            return ligne.Replace(n_cte, n_b);
        }

        public string type
        {
            get
            {
                return n_type;
            }
        }
        public string nom
        {
            get
            {
                return n_cte;
            }
        }

        public string Ligne
        {
            get
            {
                return dec_ligne.Ligne;
            }
        }

        public DecoupeLigneC mots
        {
            get
            {
                return dec_ligne;
            }
        }
    }
}
