using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using Class_xcos_graph.xcosblock;


namespace Class_xcos_graph
{
    /// <summary>
    /// Role => Contient les informations d'un Block du schema
    /// </summary>
    public class Block
    {
        string nom;         // nom
        string nom_sim;     // nom pour la simulation
        int ordre;          // Ordre de calcul    
        string n_parent;    // numero du parent du block
        Diagram diagram;    // contient le diagramme si c'est un superblock
        BilbliothequeXcos b_xcos;
        public ArrayList l_pin;
        ListParamBlock list_param;
        string _var_out_current;

        public string VarOutCurrent
        {
            get { return _var_out_current; }
        }

        public Block()
        {
            _var_out_current = "";
            nom = "";
            nom_sim = "";
            ordre = -1;
            n_parent = "";
            b_xcos = null;
            diagram = new Diagram();
            l_pin = new ArrayList();
            list_param = new ListParamBlock();
        }


        /// <summary>
        /// Gives each define its block name and, when it has no fixed value, the count of the
        /// referenced parameter; then replaces define names inside every value so defines that
        /// refer to other defines get expanded.
        /// </summary>
        public void InitDefineBlock()
        {
            foreach (DefineBlock db in b_xcos.ListDefine)
            {
                db.SetNameBlock(nom_sim);
                if (db.IsDefValeur == false)
                {
                    int n_param = list_param.NbParam(db.RefParam);
                    db.valeur = n_param.ToString();
                }
            }
            // The pairwise pass does one substitution round per define, so a chain of references
            // deeper than the define list length stays partly unexpanded.
            foreach (DefineBlock db2 in b_xcos.ListDefine)
            {
                foreach (DefineBlock db3 in b_xcos.ListDefine)
                {
                    db3.valeur = db3.valeur.Replace(db2.define, db2.def_b);
                }
            }
        }

        /// <summary>
        /// Recupere les informations relatives à la fonction utilisé dans le bloc
        /// </summary>
        /// <param name="path">path BiblioXcos</param>
        public bool LoadBibliXcos(string path)
        {
            bool r = false;
            if (b_xcos != null)
            {
                b_xcos.Dispose();
                b_xcos = null;
            }
            if (nom != "")
            {
                 string f = path + @"\" + nom + ".c";
                 if (r = File.Exists(f))
                 {
                     Console.WriteLine("load " + f);
                     b_xcos = new BilbliothequeXcos(f);
                     list_param.SetParam(nom);
                 }
                 else if (nom.Contains("CONST"))
                 {
                     b_xcos = new BilbliothequeXcos(this);
                     r = true;
                 }
            }
            return r;
        }

        /// <summary>
        /// Met à jour les paramètres des liaisons du bloc
        /// </summary>
        /// <param name="t_l"></param>
        public void UpdateLiaison(Liaison[] t_l)
        {
            foreach (Liaison l in t_l)
            {
                foreach (Pin p in l_pin)
                {
                    if ((l.n_link == p.link) && (p.Type == type_pin.INPUT_F))
                        b_xcos.UpdateLiaison(l, p);
                }
            }
        }


        public void SetPinDiv(int num, int d)
        {
            foreach (Pin p in l_pin)
            {
                if (p.link == num)
                    p.Div = d;
            }
        }

        /// <summary>
        /// Retourne la liste des numeros de liaison OUT_F
        /// </summary>
        public int[] TabNumInput_F
        {
            get
            {
                ArrayList l = new ArrayList();
                foreach (Pin p in l_pin)
                {
                    if (p.Type == type_pin.OUT_F)
                        l.Add(p.link);
                }
                if (l.Count > 0)
                    list_param.DisableDiv();
                int[] ln = new int[l.Count];
                l.CopyTo(ln);
                return ln;
            }
        }

        /// <summary>
        /// Retourne le pin Exe
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        Pin RecherchePinIO(type_pin t,int r)
        {
            Pin p = null;
            int n = 0;
            foreach (Pin p2 in l_pin)
            {
                if (p2.Type == t)
                {
                    n++;
                    if (r == n)
                    {
                        p = p2;
                        break;
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Utiliser pour les blocs (IN | OUT)
        /// </summary>
        /// <param name="bp">bloc parent, si bp=null alors on obtient OUT</param>
        public void SetPinIO(Block bp)
        {
            if (l_pin.Count == 1)
            {
                Pin p1 = (Pin)l_pin[0];
                if (
                    (p1.Type == type_pin.INPUT_F) ||
                    (p1.Type == type_pin.INPUT_E) ||
                    (p1.Type == type_pin.OUTPUT_F) ||
                    (p1.Type == type_pin.OUTPUT_E)
                   )
                {
                    if (bp == null)
                    {
                        p1.Sim_Name = this.nom_sim;
                    }
                    else
                    {
                        type_pin p2 = type_pin.NULL;
                        switch (p1.Type)
                        {
                            case type_pin.INPUT_E:
                                p2 = type_pin.IN_E;
                                break;
                            case type_pin.INPUT_F:
                                p2 = type_pin.IN_F;
                                break;
                            case type_pin.OUTPUT_E:
                                p2 = type_pin.OUT_E;
                                break;
                            case type_pin.OUTPUT_F:
                                p2 = type_pin.OUT_F;
                                break;
                        }
                        Pin p = bp.RecherchePinIO(p2, p1.NumPort);
                        if(p!=null)
                            p1.Sim_Name = p.nom_liaison;
                    }
                }
            }
        }
          
        /// <summary>
        /// Permet de changer l'identifiant du link
        /// </summary>
        /// <param name="o">Ancien numero du link</param>
        /// <param name="n">Nouveau numero du link</param>
        public void ChangePin(int o,int n)
        {
            if (nom != "SPLIT_f")
            {
                foreach (Pin p in l_pin)
                {
                    p.ChangeLink(o, n);
                }
            }
        }

        /// <summary>
        /// Génère le nom correpondant au Block Define
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        string NomDefine(String l)
        {
            string li = l;
            foreach (DefineBlock db in b_xcos.ListDefine)
            {
                li = db.ReplaceDefine(li);
            }
            return li;
        }


        /// <summary>
        /// Also records the last OUT_F link name as the current output; a pin that empties the line
        /// stops further renaming.
        /// </summary>
        string NomLink(string l, ListLiaisonDiv ld)
        {
            string li = l;
            _var_out_current = "";
            foreach (Pin p in l_pin)
            {
                if (p.Type == type_pin.OUT_F)
                    _var_out_current = p.nom_liaison;
                li = p.ModifyNom(li, this.n_parent, ld);
                if (li.Length == 0)
                    break;
            }
            return li;
        }

        /// <summary>
        /// Génère le nom des variables du bloc
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        string VarBlock(string l)
        {
            string li = l;
            VariableBlock[] vb = b_xcos.ListeVarBlock;
            if (vb.Length > 0)
                li = vb[0].Replace(li, nom_sim);
            return li;
        }

        #region Generation du code
        /// <summary>
        /// Ecrit les déclarations define 
        /// </summary>
        /// <param name="sw"></param>
        public void GenereDefine(StreamWriter sw)
        {
            if (b_xcos != null)
            {
                DefineBlock[] ld = b_xcos.ListDefine;
                foreach (DefineBlock d in ld)
                {
                    string s = d.Ligne;
                    if (s.Length > 0)
                        sw.WriteLine(s);
                }
            }
        }

        /// <summary>
        /// Ecrit les initiallisations des constantes
        /// </summary>
        /// <param name="sw"></param>
        public void GenereConstante(StreamWriter sw)
        {
            if (b_xcos != null)
            {
                foreach (ConstantBlock s in b_xcos.ListCte)
                {
                    string l = s.Ligne;
                    string v = s.mots.Valeur_init("{", "}");
                    l = list_param.RemplaceValeur(l, v);
                    if (l.Contains("BLK"))
                        l = l.Replace("BLK", nom_sim);
                    if (l.Length > 0)
                        sw.WriteLine(l);
                }
            }
        }

        /// <summary>
        /// Ecrit les déclarations des variables
        /// </summary>
        /// <param name="sw"></param>
        public void GenereVariable(StreamWriter sw)
        {
            if (b_xcos != null)
            {
                VariableBlock[] vb = b_xcos.ListeVarBlock;
                foreach (VariableBlock v in vb)
                {
                    string l = v.DeclareVariable(nom_sim);

                    foreach (DefineBlock db in b_xcos.ListDefine)
                    {
                        l = db.ReplaceDefine(l);
                    }
                    sw.WriteLine(l);
                }
            }
        }

        /// <summary>
        /// Ecrit les initialisation du code de calcul
        /// </summary>
        /// <param name="sw"></param>
        public void GenereInitVariable(StreamWriter sw)
        {
            if (b_xcos != null)
            {
                VariableBlock[] vb = b_xcos.ListeVarBlock;
                foreach (VariableBlock v in vb)
                {
                    string l = v.InitVariable(nom_sim);
                    sw.WriteLine(l);
                }
            }
        }

        /// <summary>
        /// Génère la déclaration d'une boucle POUR
        /// </summary>
        /// <param name="t_calcul">Ligne de calcul</param>
        /// <param name="rang">Rang de la déclaration POUR</param>
        /// <param name="l_ld"></param>
        /// <param name="sw"></param>
        /// <returns>nouveau rang</returns>
        public int GenereCalculPour(string[] t_calcul,int rang,ListLiaisonDiv l_ld,StreamWriter sw)
        {
            int n = rang;
            if (t_calcul[n].Contains("//POUR"))
            {
                int n_fin = 0;
                int d_fin = 0;
                int d1 = t_calcul[n].IndexOf("//POUR");
                string s = t_calcul[n].Substring(d1+6);

                int d_eq = s.IndexOf("=");
                string index = s.Substring(0, d_eq).Trim();
                int d2 = s.IndexOf("TO");
                d_eq++;
                string sd_fin = s.Substring(d_eq, d2 - d_eq);
                d_fin = Convert.ToInt32(sd_fin);
                s = s.Substring(d2 + 2).Trim();
                n_fin = list_param.NbParam(s);

                n++;
                int nid = n;
                int nd = n;
                for (int j = d_fin; j <= n_fin;j++)
                {
                    nid = nd;
                    bool fin = false;
                    while(fin == false)
                    {
                        s = t_calcul[nid++];
                        if (s.Contains("//END_POUR"))
                        {
                            fin = true;
                        }
                        else 
                        {

                            string id = "<"+index+">";
                            s = s.Replace(id, j.ToString());
                            s = NomLink(s, l_ld);
                            if (list_param.IsParam)
                                s = list_param.RemplaceValeur(s, "");
                            else
                                s = list_param.ValeurParam(s, l_ld);
                            s = VarBlock(s);
                            s = NomDefine(s);
                            // "-1*x" becomes "-x" first; a "1*" that ends a name or a number stays.
                            s = s.Replace("-1*", "-");
                            s = System.Text.RegularExpressions.Regex.Replace(s, @"(?<![\w.])1\*", "");
                            sw.WriteLine(s);
                        }
                    }
                }
                // Points at END_POUR; the caller's loop increment then goes to the next line.
                n = nid - 1;
            }
            return n;
        }

        /// <summary>
        /// Ecrit les lignes de code de calcul d'initialisation
        /// </summary>
        /// <param name="sw"></param>
        public void GenereInit(StreamWriter sw)
        {
            sw.WriteLine("// init block "+nom_sim+" ( "+nom+")");
            if (b_xcos != null)
            {
                string[] t_calcul = b_xcos.ListInit;
                foreach (string sc in t_calcul)
                {
                        string s = NomLink(sc, null);
                        s = list_param.ValeurParam(s, null);
                        s = VarBlock(s);
                        s = NomDefine(s);
                        sw.WriteLine(s);
                }
            }
        }


        /// <summary>
        /// Drops the indexing on signals whose link is a 1x1 scalar, so "y[0]=a[0];" can become
        /// "y=a;".
        /// </summary>
        string LiaisonAdjust(string l,Liaison[] t_l)
        {
            string n = l;
            string[] n_sig = l.Split(new string[]{"=",";"},StringSplitOptions.None);
            foreach(string s in n_sig)
            {
                string[] n_c = s.Split(new string[] { "[", "]" }, StringSplitOptions.RemoveEmptyEntries);
                if (n_c.Length > 1)
                {
                    foreach (Liaison li in t_l)
                    {
                        if (li.NomLink == n_c[0])
                        {
                            if ((li.taille_c != 1) || (li.taille_l != 1))
                                break;
                            n = n.Replace(s, n_c[0]);
                            break;
                        }
                    }
                }
            }
            return n;
        }

        public LiaisonDiv LD_Current
        {
            get
            {
                return new LiaisonDiv(_var_out_current, list_param.DivCurrent);
            }
        }

        /// <summary>
        /// Ecrit les lignes de code de calcul
        /// </summary>
        /// <param name="sw"></param>
        public void GenereCalcul(Liaison[] t_l, ListLiaisonDiv l_ld, StreamWriter sw)
        {
            sw.WriteLine("// block "+nom_sim+" ( "+nom+")");
            if (b_xcos != null)
            {
                string[] t_calcul = b_xcos.ListCalcul;
                for (int i = 0; i < t_calcul.Length; i++)
                {
                    string sc = t_calcul[i];
                    int n = GenereCalculPour(t_calcul, i, l_ld, sw);
                    // A loop block was consumed, so the index jumps past it instead of handling
                    // the line normally.
                    if (n == i)
                    {
                        string s = NomLink(sc, l_ld);
                        s = list_param.ValeurParam(s, l_ld);
                        s = LiaisonAdjust(s, t_l);
                        s = VarBlock(s);
                        s = NomDefine(s);
                        sw.WriteLine(s);
                    }
                    else
                        i = n;
                }
            }
            else
                sw.WriteLine("// Block non défini!");
        }
        #endregion

        /// <summary>
        /// Retourne le num de pin p de type t
        /// </summary>
        /// <param name="t"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public Pin ReadPin(type_pin t,int r)
        {
            int n = 0;
            Pin p = null;
            foreach (Pin p2 in l_pin)
            {
                if (p2.Type == t)
                {
                    if (r == n)
                    {
                        p = p2;
                        break;
                    }
                    n++;
                }
            }
            return p;
        }


        #region Accesseurs et mutateurs

        /// <summary>
        /// Nom du block
        /// </summary>
        [System.Xml.Serialization.XmlElement("block_name")]
        public string block_name
        {
            get
            {
                return nom;
            }
            set
            {
                nom = value;
            }
        }

        /// <summary>
        /// Nom du block pour simulation
        /// </summary>
        [System.Xml.Serialization.XmlElement("sim_name")]
        public string sim_name
        {
            get
            {
                return nom_sim;
            }
            set
            {
                nom_sim = value;
            }
        }

        /// <summary>
        /// Liste des connecteur du block
        /// </summary>
        [System.Xml.Serialization.XmlElement("Pin")]
        public Pin[] pin
        {
            get
            {
                Pin[] p_t = new Pin[l_pin.Count];
                l_pin.CopyTo(p_t);
                return p_t;
            }
            set
            {
                if (value != null)
                {
                    Pin[] tmp = value;
                    l_pin.Clear();
                    foreach (Pin t in tmp)
                    {
                        l_pin.Add(t);
                    }
                }
            }
        }

        /// <summary>
        /// paramètre du block
        /// </summary>
        [System.Xml.Serialization.XmlElement("ListParam")]
        public ListParamBlock ListParam
        {
            get
            {
                return list_param;
            }
            set
            {
                list_param = value;
            }
        }

        
        /// <summary>
        /// Numero pour calcul l'ordre d'exécution
        /// </summary>
        public int Ordre
        {
            get
            {
                return ordre;
            }
            set
            {
                ordre = value;
            }
        }


        /// <summary>
        /// Numero du parent
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string NumParent
        {
            get
            {
                return n_parent;
            }
            // Pushes the parent number to every pin; pins added later do not receive it.
            set
            {
                n_parent = value;
                foreach (Pin p in l_pin)
                {
                    p.Num_Parent = n_parent;
                }
            }
        }

        /// <summary>
        /// Retourne le numero de block
        /// </summary>
        public string NumSimBlock
        {
            get
            {
                // Keeps the underscore, so "SUM_3" gives "_3"; returns empty when there is no
                // underscore after the first character.
                int n = this.sim_name.IndexOf("_");
                if (n > 0)
                    return this.sim_name.Substring(n);
                return "";
            }
        }

        /// <summary>
        /// Le contenu du diagram de ce block (si superblock)
        /// </summary>
        [System.Xml.Serialization.XmlElement("Diagram")]
        public Diagram DIAGRAM
        {
            get
            {
                return diagram;
            }
            set
            {
                diagram = value;
            }
        }

        /// <summary>
        /// Retourne true s'il est défini dans la bilbiothèque xcos
        /// </summary>
        public bool IsBiblio
        {
            get
            {
                if (b_xcos == null) return false;
                return true;
            }
        }
 

        /// <summary>
        /// Retourne les informations relatives à la préparation du tri topologique
        /// </summary>
        public string EditBloc
        {
            get
            {
                string r = "nom="+nom+", n_sim="+nom_sim;
                return r;
            }
        }

        /// <summary>
        /// Retourne true si le block est un diagramme
        /// </summary>
        public bool IsDiagram
        {
            get
            {
                    return diagram.IsDiagram;
            }
        }

        public bool IsParam
        {
            get
            {
                return list_param.IsParam;
            }
        }


        /// <summary>
        /// Retourne les informations sous forme des noeuds pour pouvoir les utilisées avec un TreeView (visu)
        /// </summary>
        public TreeNode TreeParam
        {
            get
            {
                return list_param.TreeParam;
            }

        }


        /// <summary>
        /// Retourbe les informations sous forme de noeuds pour pouvoir les utilisées avec un TreeView(Visu)
        /// </summary>
        public TreeNode TreePin
        {
            get
            {
                TreeNode l_e;
                l_e = new TreeNode("Pin");
                foreach (Pin p in l_pin)
                {
                    l_e.Nodes.Add(p.TreePin);
                }
                return l_e;
            }
        }
        /// <summary>
        /// Retourbe les informations sous forme de noeuds pour pouvoir les utilisées avec un TreeView(Visu)
        /// </summary>
        public TreeNode TreeDiagram
        {
            get
            {
                return diagram.TreeBlock;
            }
        }

        #endregion
        #region Affichage
        public class BlockComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                Block bc1 = (Block)x;
                Block bc2 = (Block)y;
                // Sorts by descending Ordre.
                return bc2.Ordre.CompareTo(bc1.Ordre);
            }
        }

        /// <summary>
        /// Permet d'afficher les caractéristiques du block
        /// </summary>
        public void AfficheBlock()
        {
            Console.WriteLine("Block=" + nom+" n_sim="+ nom_sim+" ordre="+ordre);
            list_param.AfficheParam();
            foreach (Pin p in l_pin)
            {
                p.Affiche();
            }
        }

        public void InitGainPin(VariableCible vc)
        {
            foreach (Pin p in l_pin)
            {
                p.SetGainIO(vc);
            }
        }

        public void InitDecalIO(int d)
        {
            foreach (Pin p in l_pin)
            {
                p.SetDecalg(d);
            }
        }
        #endregion

    }
}
