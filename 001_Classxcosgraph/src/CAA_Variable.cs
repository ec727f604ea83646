using System;
using System.Xml.Serialization;

namespace Class_xcos_graph
{
    public enum DirectionVar { NonDef, input, output, inpute, outpute };
    public enum TypeVar {VOID, SHORT, USHORT, CHAR, UCHAR, INT, UINT, BOOL};

    /// <summary>
    /// Common shape for the define, constant and variable entries of a block.
    /// </summary>
    interface SectionBock
    {
        void SetNameBlock(string n_b);
        string nom_section { get;}
        string Ligne { get; }

    }

    /// <summary>
    /// Decoupe la ligne:nom var,type var, numero liaison
    /// </summary>
    public class DecoupeLigneC
    {
        private string nom_var;
        private string type_var;
        private int n_liaison;
        /// <summary>
        /// Expects at least three space-separated fields: a name, a type and an integer. Fewer
        /// fields throw an index error, and a non-integer third field throws a format error.
        /// </summary>
        public DecoupeLigneC(string ligne)
        {
            string[] tabLi = ligne.Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            nom_var = tabLi[0];
            type_var = tabLi[1];
            n_liaison = System.Convert.ToInt32(tabLi[2]);
            
        }

        public string NomVariable
        {
            get { return nom_var; }
        }
        public string TypeVariable
        {
            get { return type_var;}
        }

        public int NumLiaison
        {
            get { return n_liaison; }
        }





    }

    public class DefineBlock:SectionBock
    {
        private string nom_define;
        private string valeur_define;

        /// <summary>
        /// The integer third field becomes the define value. The type field is ignored.
        /// </summary>
        public DefineBlock(DecoupeLigneC d)
        {
            nom_define = d.NomVariable;
            valeur_define = d.NumLiaison.ToString();
        }

        public DefineBlock(string n, string v)
        {
            nom_define = n;
            valeur_define = v;
        }

        /// <summary>
        /// Prefixes the block name each time it is called. Calling it twice prefixes it twice.
        /// </summary>
        public void SetNameBlock(string n_b)
        {
            nom_define = n_b + "_" + nom_define;
        }
        public string NomDefine
        {
            get { return nom_define; }
        }

        public string ValDefine
        {
            get { return valeur_define; }
        }
        public string nom_section
        { get { return "DEFINE"; } }

        public string Ligne
        {
            get {
                 string ligne = "#define " + nom_define + " " + valeur_define+"\r\n"; 
                 return ligne; 
                }
        }

    }

    public class ConstantBlock:SectionBock
    {
        protected string nom_cte;
        protected string type_cte;
        protected string val_cte;

        public ConstantBlock(DecoupeLigneC d)
        {
            nom_cte = d.NomVariable;
            type_cte = d.TypeVariable;
            val_cte = d.NumLiaison.ToString();
        }

        /// <summary>
        /// Takes the first parameter as the value, as text, and always declares the type as const
        /// int.
        /// </summary>
        public ConstantBlock(Block b)
        {
            nom_cte = b.sim_name + "_c";
            type_cte = "const "+"int";
            val_cte = b.ListParam.param[0].valeur_p;
        }

        public void SetNameBlock(string n_b)
        {
            nom_cte = n_b + "_" + nom_cte;
        }

        public string NomCte
        {
            get { return nom_cte; }
        }

        public string TypeCte
        {
            get { return type_cte; }
        }
        public string valCte
        {
            get { return val_cte; }
        }
        public string nom_section
        {get { return "CONST"; }}

        public string Ligne
        {
            get
            {
                // Emits a C declaration. For example, const int B1_c = 3; followed by CRLF.
                string ligne = type_cte+" "+nom_cte + " = " + val_cte + ";"+"\r\n";
                return ligne;
            }
        }

    }

    public class VariableBlock:SectionBock
    {
        private string nom_var;
        private string type_var;
        private DirectionVar direction_var;
        private int num_liaison;

        public VariableBlock(DecoupeLigneC d)
        {
            nom_var = d.NomVariable;
            type_var = d.TypeVariable;
            num_liaison = d.NumLiaison;
        }

        public int NumLiaison
        {
            get { return num_liaison; }
        }

        public string NomVariable
        {
            get { return nom_var; }
        }
        public string TypeVariable
        {
            get { return type_var; }
        }
        public DirectionVar Direction { get { return direction_var; } }
        public string nom_section
        { get { return "VARIABLE"; } }

        public void SetNameBlock(string n_b)
        {
            nom_var = n_b + "_" + nom_var;
        }

        public string Ligne
        {
            get
            {
                // Gives back the source line format: name, type and link number.
                string ligne = nom_var + " " + type_var + " " + num_liaison;
                return ligne;
            }
        }


    }




}
