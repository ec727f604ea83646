/*
 * Models one link between blocks and turns it into C source lines. InitPin must run first: it sets
 * the link kind (data calculation or event) from a pin type and copies the pin's row and column
 * sizes. SetBool supplies the event word and bit, and AddParent records the blocks the link
 * belongs to. GenereVariable writes the declaration and GenereInitVariable writes the zeroing
 * code, both only while Calcul is true. Both name the variable "Link" + parent number + "_" + link
 * number.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using Class_xcos_graph.xcosblock;

namespace Class_xcos_graph
{
    /*
     * Classe Liaison.cs
     * 
     * Contient une liaison entre 2 blocks
     * 
     * Contient les infos de taille d'un vecteur
     * 
     * Test si une liaison est active !
     */
    public class Liaison
    {
        /// <summary>
        /// Stays undef until SetTypeLiaison or InitPin sets it. It decides which code the
        /// generators write and which label TreeLiaison shows.
        /// </summary>
        private type_liaison t_l;   // Type de liaison

        private int num;             // Numéro de la liaison
        /// <summary>
        /// Holds the Block objects passed to AddParent, duplicates included. Only TreeLiaison reads
        /// it, and it casts every entry to Block.
        /// </summary>
        private ArrayList l_parent;  // ensemble des blocks associé a une liaison
        /// <summary>
        /// Only SetActive sets this to true, and no member of this class sets it back to false.
        /// </summary>
        private bool active;        // Les blocks sont sélectionné par un click souris 
        
        /// <summary>
        /// Acts as a gate: when false, GenereVariable and GenereInitVariable write nothing for this
        /// link.
        /// </summary>
        private bool calcul;

        // -- Section Xcos --
        private int num_w;
        /// <summary>
        /// Together with num_w, gives the event word and bit used in the generated macro
        /// EV&lt;num_w&gt;.bit.b&lt;poids&gt;.
        /// </summary>
        private int poids;
        /// <summary>
        /// Used as a text prefix in the generated names. For example, parent "3" and link 7 give
        /// Link3_7 and Ev3_7.
        /// </summary>
        private string num_parent;

        /// <summary>
        /// Row and column counts of the data carried by the link. Both stay 0 until InitPin or the
        /// setters change them, and the generators use them to choose a scalar, 1D or 2D C
        /// variable.
        /// </summary>
        private int _taille_l;
        private int _taille_c;

        // -- Pour Telvoro -- //
        private int _div;

        /// <summary>
        /// n becomes the link number and np the parent prefix. The link starts untyped with zero
        /// sizes, Calcul true and Div 1.
        /// </summary>
        public Liaison(int n, string np)
        {
            t_l = type_liaison.undef;
            num = n;
            active = false;
            calcul = true;
            num_w = 0;
            poids = 0;
            num_parent = np;
            l_parent = new ArrayList();
            _taille_l = 0;
            _taille_c = 0;

            _div = 1;

        }

        public void AddParent(Block bp)
        {
            l_parent.Add(bp);
        }

        public int n_link
        {
            get
            {
                return num;
            }
        }

        /// <summary>
        /// Définition des bits True et False pour les variables Ev
        /// </summary>
        /// <param name="n"></param>
        /// <param name="p"></param>
        public void SetBool(int n, int p)
        {
            // For example, SetBool(2, 5) on link 3_7 later produces "#define Ev3_7  EV2.bit.b5".
            num_w = n;
            poids = p;
        }

        /// <summary>
        /// Définition du type de liaison calcul ou evenement
        /// </summary>
        /// <param name="tp">Type de pin pour définir le type de liaison</param>
        public void SetTypeLiaison(type_pin tp)
        {
            // Any pin type not listed below leaves t_l as it was.
            switch (tp)
            {
                case type_pin.IN_F:
                case type_pin.OUT_F:
                case type_pin.INPUT_F:
                case type_pin.OUTPUT_F:
                    t_l = type_liaison.calcul;
                    break;
                case type_pin.INPUT_E:
                case type_pin.OUTPUT_E:
                case type_pin.IN_E:
                case type_pin.OUT_E:
                    t_l = type_liaison.ev;
                    break;
            }
        }

        public void InitPin(Pin p)
        {
            // The type is set before the sizes. IN_E and OUT_E make the link 1x1. INPUT_E and
            // OUTPUT_E are typed as event links here but keep their previous sizes, 0 on a fresh
            // link. Data inputs take pin_in/pin_in2 and data outputs take pin_out/pin_out2.
            SetTypeLiaison(p.Type);

            switch (p.Type)
            {
                case type_pin.IN_E:
                case type_pin.OUT_E:
                    _taille_l = 1;
                    _taille_c = 1;
                    break;
                case type_pin.INPUT_F:
                case type_pin.IN_F:
                    _taille_l = p.pin_in;
                    _taille_c = p.pin_in2;
                    break;
                case type_pin.OUT_F:
                case type_pin.OUTPUT_F:
                    _taille_l = p.pin_out;
                    _taille_c = p.pin_out2;
                    break;
            }
        }

        public type_liaison Type
        {
            get
            {
                return t_l;
            }
        }


        public int taille_l
        {
            get
            {
                return _taille_l;
            }
            set
            {
                _taille_l = value;
            }
        }

        public int taille_c
        {
            get
            {
                return _taille_c;
            }
            set
            {
                _taille_c = value;
            }
        }

        // La liaison est associé à des Blocks active
        public bool Active
        {
            get
            {
                return active;
            }
        }

        public string NomLink
        {
            get
            {
                // Gives "Link_7" for link 7, which differs from both the generated C name
                // (Link3_7) and the tree label (liaison_7).
                return "Link_" + num.ToString();
            }
        }

        // La liaison peut être inactive si le type de pin n'est pas un pin de calcul
        // pin of data or pin d'event
        public bool Calcul
        {
            get
            {
                return calcul;
            }
            set
            {
                calcul = value;
            }
        }

        // Nouveau membre qui permet d'appliquer une division avant un gain
        // pas besoin de solver les calcul avec des type UInt32
        public int Div
        {
            get
            {
                return _div;
            }
            set
            {
                _div = value;
            }
        }

        /// <summary>
        /// A call for any other link number leaves the flag as it is.
        /// </summary>
        public void SetActive(int n)
        {
            // Compare le numero de lien avec celui demandé
            // Si similaire rend le lien actif
            if (num == n) active = true;
        }

        public void Affiche()
        {
            Console.WriteLine("l_num="+num+", taille=["+_taille_l+","+_taille_c+"]");
        }

        public TreeNode TreeLiaison
        {

            get
            {
                TreeNode tnlink = new TreeNode("liaison_" + num.ToString());
                switch (t_l)
                {
                    case type_liaison.calcul:
                        tnlink.Nodes.Add("type: calcul");
                        break;
                    case type_liaison.ev:
                        tnlink.Nodes.Add("type: ev");
                        break;
                    case type_liaison.undef:
                        tnlink.Nodes.Add("type: undef");
                        break;
                }
                tnlink.Nodes.Add("taille_l="+_taille_l.ToString());
                tnlink.Nodes.Add("taille_c="+_taille_c.ToString());

                tnlink.Nodes.Add("Div=" + _div.ToString());
                // The "Parent" subtree is added only when AddParent has been called at least once.
                if (l_parent.Count > 0)
                {
                    TreeNode tnparent = new TreeNode("Parent");
                    foreach (Block b in l_parent)
                    {
                        tnparent.Nodes.Add(b.block_name);
                    }
                    tnlink.Nodes.Add(tnparent);
                }
                return tnlink;
            }
        }

        public void GenereVariable(StreamWriter sw)
        {
            // seul les blocks l'utilisent
            // blocks event
            if (calcul)
            {
                switch (t_l)
                {
                    case type_liaison.calcul:
                        // The size pair chooses the shape. With 1 column and several rows it
                        // writes a 1D array of rows, for example 4x1 gives "int Link3_7[4];". With
                        // 1 row and several columns it writes a 1D array of columns. When both are
                        // above 1 it writes a 2D array. Every other pair, including 1x1 and any
                        // zero size, gives a scalar.
                        if ((_taille_c == 1) && (_taille_l > 1))
                            sw.WriteLine("int Link" + num_parent + "_" + num + "[" + _taille_l + "];");
                        else if ((_taille_l == 1) && (taille_c > 1))
                            sw.WriteLine("int Link" + num_parent + "_" + num + "[" + _taille_c + "];");
                        else if ((_taille_c > 1) && (_taille_l > 1))
                            sw.WriteLine("int Link" + num_parent + "_" + num + "[" + _taille_l + "][" + _taille_c + "];");
                        else
                            sw.WriteLine("int Link" + num_parent + "_" + num + ";");
                        break;
                    case type_liaison.ev:
                        // An event link gets no storage of its own. It is written as a macro alias
                        // onto one bit of an EV word set by SetBool.
                        sw.WriteLine("#define Ev" +num_parent+"_"+num+"  EV"+num_w.ToString()+".bit.b"+poids.ToString());
                        break;
                }
            }
        }

        public void GenereInitVariable(StreamWriter sw)
        {
            if (calcul)
            {
                switch (t_l)
                {
                    case type_liaison.calcul:
                        // The zeroing follows the same shape tests as GenereVariable, one line per
                        // element. For example, 2x3 writes six lines from Link3_7[0][0]=0; to
                        // Link3_7[1][2]=0;.
                        if ((_taille_c == 1) && (_taille_l > 1))
                            for (int i = 0; i < _taille_l; i++)
                            {
                                sw.WriteLine("Link" + num_parent + "_" + num + "[" + i + "]=0;");
                            }
                        else if ((_taille_l == 1) && (_taille_c > 1))
                            for (int i = 0; i < _taille_c; i++)
                            {
                                sw.WriteLine("Link" + num_parent + "_" + num + "[" + i + "]=0;");
                            }
                        else if ((_taille_c > 1) && (_taille_l > 1))
                            for (int i = 0; i < _taille_l; i++)
                            {
                                for (int j = 0; j < _taille_c; j++)
                                {
                                    sw.WriteLine("Link" + num_parent + "_" + num + "[" + i + "][" + j + "]=0;");
                                }
                            }
                        else
                            sw.WriteLine("Link" + num_parent + "_" + num + "=0;");
                        break;
                    case type_liaison.ev:
                        // The assignment goes through the Ev macro, so it clears the mapped bit of
                        // the EV word.
                        sw.WriteLine("Ev" + num_parent + "_" + num + "=FALSE;");
                        break;
                }
            }
        }
    }
}
