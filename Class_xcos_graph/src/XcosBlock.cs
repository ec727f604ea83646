/*
 * Describes block library entries for code generation. BilbliothequeXcos is filled in one of two
 * ways. A CONST_m block gives two defines and a constant. A text file has comment markers that
 * switch the current section: define, constant and local variable lines become typed entries, and
 * init and calcul lines are kept verbatim. UpdateLiaison expands calcul lines for vector links,
 * and the List properties pick entries by section name into typed arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using Class_xcos_graph.xcosblock;



namespace Class_xcos_graph
{
    /// <summary>
    /// Keeps a block name, exposed to XML as Nom. Source is read-only and starts false.
    /// </summary>
    public class BlockXcos
    {
        string name;
        bool source;

        public BlockXcos(string n)
        {
            name = n;
            source = false;
        }

        [XmlElement("Nom")]
        public string Nom
        {
            get {return name;}
            set { name = value;}
        }

        public bool Source { get { return source; } }
    }

    public enum SectionCode {UNDEF, VARIABLE, INIT_S, CALCUL_S,DEFINE,CONST };

    /// <summary>
    /// Définit le nom d'un block , ainsi que la liste des variables
    /// </summary>
    public class BilbliothequeXcos
    {
       private string nom_fct; // nom du fichier
       private ArrayList a_variable;
       private ArrayList a_init;
       private ArrayList a_calcul;


        public BilbliothequeXcos(Block b)
        {
            a_variable = new ArrayList();
            a_init = new ArrayList();
            a_calcul = new ArrayList();
            
            // Only CONST_m blocks produce entries. For any other block all three lists stay empty
            // and nom_fct stays null.
            if (b.block_name == "CONST_m")
            {
                string s2 = b.sim_name + "_l";
                // Pin 0's two output values become defines named from the block's sim name with _l
                // and _c suffixes, so sim name C1 gives C1_l and C1_c.
                a_variable.Add(new DefineBlock(s2, b.pin[0].pin_out.ToString()));
                s2 = b.sim_name + "_c";
                a_variable.Add(new DefineBlock(s2, b.pin[0].pin_out2.ToString()));
                a_variable.Add(new ConstantBlock(b));
            }
        }

        public BilbliothequeXcos(string nom)
        {
            SectionCode typesec = SectionCode.UNDEF;
            a_variable = new ArrayList();
            a_init = new ArrayList();
            a_calcul = new ArrayList();
            nom_fct = nom;
            // The reader opens before the try, so a missing file throws from the constructor. Once
            // the file is open, finally closes it even when a line fails to parse.
            StreamReader file = new StreamReader(nom_fct);
            string line;
            DecoupeLigneC l_c = null;


            try
            {
                while ((line = file.ReadLine()) != null)
                {
                    // Markers are tested with Contains in this order, so a line holding two
                    // markers takes the first one listed. Marker lines themselves are never
                    // stored.
                    if (line.Contains("//END_SEC"))
                    { typesec = SectionCode.UNDEF; }
                    else if (line.Contains("//DEFINE"))
                    { typesec = SectionCode.DEFINE; }
                    else if (line.Contains("//CONSTANT"))
                    { typesec = SectionCode.CONST; }
                    else if (line.Contains("//variable_locale_block"))
                    { typesec = SectionCode.VARIABLE; }
                    else if (line.Contains("//Init_Block"))
                    { typesec = SectionCode.INIT_S; }
                    else if (line.Contains("//Calcul_Block"))
                    { typesec = SectionCode.CALCUL_S; }
                    else if (line!="")
                    { // traitement ligne
                        // Empty lines are skipped. Lines before any marker or after //END_SEC fall
                        // under UNDEF and are dropped.
                        switch (typesec)
                        {
                            case SectionCode.DEFINE:
                                l_c = new DecoupeLigneC(line);
                                a_variable.Add(new DefineBlock(l_c));
                                l_c = null;
                                break;
                            case SectionCode.CONST:
                                l_c = new DecoupeLigneC(line);
                                a_variable.Add(new ConstantBlock(l_c));
                                l_c = null;
                                break;
                            case SectionCode.VARIABLE:
                                l_c = new DecoupeLigneC(line);
                                a_variable.Add(new VariableBlock(l_c));
                                l_c = null;
                                break;
                            case SectionCode.INIT_S:
                                a_init.Add(line);
                                break;
                            case SectionCode.CALCUL_S:
                                a_calcul.Add(line);
                                break;

                        }
                    }
                }//while
            }
            finally { file.Close(); }
        }

        public void Dispose()
        {
            a_calcul.Clear();
            a_init.Clear();
            a_variable.Clear();
        }

        public void UpdateLiaison(Liaison t_l,Pin p)
        {
            ArrayList a_calcul_maj = new ArrayList();
            foreach (string s in a_calcul)
            {
                // Splitting on operators, semicolons and spaces yields the tokens tested below.
                // Consecutive separators give empty strings, which match nothing.
                string[] c_elem = s.Split(new string[] { "=", "+", "*", "/", ";", " " }, StringSplitOptions.None);
                int NbIter = 1;
                // Only a single-row or single-column link counts as a vector. With taille_l 1 and
                // taille_c 4, NbIter is 4. With taille_l 3 and taille_c 1, it is 3. A 2 by 3 link
                // gives 1 and the line is kept as is.
                if (t_l.taille_c == 1) NbIter = t_l.taille_l;
                else if (t_l.taille_l == 1) NbIter = t_l.taille_c;

                if (NbIter > 1)
                {
                    for (int i = 0; i < NbIter; i++)
                    {
                        string sna = s;
                        // Distinct stops a token from triggering its replacement twice. Replace
                        // works on substrings of the whole line, so with i = 2 and sim name P,
                        // every link_ becomes link_[2] and every name becomes P_i2.
                        foreach (string ss in System.Linq.Enumerable.Distinct(c_elem))
                        {
                            if (ss == "link_") sna = sna.Replace("link_", "link_[" + i + "]");
                            if (ss == "name") sna =sna.Replace("name",p.Sim_Name+"_i"+i);
                        }
                        a_calcul_maj.Add(sna);
                    }
                }
                else a_calcul_maj.Add(s);
            }
            // The expanded list replaces the old one, so a second call works on the already
            // expanded lines.
            a_calcul = a_calcul_maj;
        }

        public VariableBlock[] ListeVarBlock
        {
            get
            {
                ArrayList aj = new ArrayList();
                // The section name, not the runtime type, decides membership, so each entry named
                // VARIABLE must be a VariableBlock for the typed copy to succeed.
                foreach (SectionBock sb in a_variable)
                {
                    if ("VARIABLE" == sb.nom_section) aj.Add(sb);
                }
                VariableBlock[] l_vb = new VariableBlock[aj.Count];
                aj.CopyTo(l_vb);
                return l_vb;
            }
        }

        public DefineBlock[] ListDefine
        {
            get
            {
                ArrayList aj = new ArrayList();
                foreach (SectionBock sb in a_variable)
                {
                    if ("DEFINE" == sb.nom_section) aj.Add(sb);
                }
                DefineBlock[] l_vb = new DefineBlock[aj.Count];
                aj.CopyTo(l_vb);
                return l_vb;
            }
        }
        public ConstantBlock[] ListCte
        {
            get
            {
                ArrayList aj = new ArrayList();
                foreach (SectionBock sb in a_variable)
                {
                    if ("CONST" == sb.nom_section) aj.Add(sb);
                }
                ConstantBlock[] l_vb = new ConstantBlock[aj.Count];
                aj.CopyTo(l_vb);
                return l_vb;
            }
        }


        public string[] ListInit
        {
            get
            {
                // Each read returns a fresh array, so callers cannot alter the stored lines
                // through it.
                string[] l_vb = new string[a_init.Count];
                a_init.CopyTo(l_vb);
                return l_vb;
            }
        }

        public string[] ListCalcul
        {
            get
            {
                string[] l_vb = new string[a_calcul.Count];
                a_calcul.CopyTo(l_vb);
                return l_vb;
            }
        }



    }




}
