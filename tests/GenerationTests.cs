/*
 * Checks the chain from a diagram file to the generated .h and .c: import, split removal, links,
 * block ordering and link sizes, then library loading and code generation for a target. Diagrams
 * are either the shipped example or small XML strings built by Bloc, Pin, SuperBloc and Par and
 * written to a temporary folder by Diagramme. BiblioAvec supplies a library copy with one block
 * file replaced. Genere changes the process-wide current directory, so it is serialized by a lock
 * and restores the directory in finally. The assertions look for exact C text, so spacing and
 * order in the generator output matter.
 */
using System;
using System.IO;
using System.Linq;
using Class_xcos_graph;
using Xunit;

namespace D_Scil.Tests
{
    /// <summary>
    /// Import, ordonnancement et generation du C, dans l'ordre des commandes de la fenetre.
    /// </summary>
    public class GenerationTests
    {
        /// <summary>
        /// Guards the change of current directory in Genere, which would affect any other code
        /// running at the same time.
        /// </summary>
        static readonly object verrou = new object();

        // Etapes des menus : suppression des splits, ordonnancement, liaisons.
        static Correcteur Prepare(string fichier)
        {
            // The calls follow the order of the window commands, and every test here relies on
            // that order.
            Correcteur cor = Outils.Importe(fichier).correcteur;
            cor.SuprimeSplit();
            cor.InitLiaison();
            cor.OrdonanceBlock();
            cor.TailleLiaison();
            return cor;
        }

        // Bibliotheque puis generation .h/.c dans un dossier de travail ; rend le texte du .c.
        static string Genere(Correcteur cor, Cible c, string biblio, string dossier)
        {
            lock (verrou)
            {
                string cwd = Directory.GetCurrentDirectory();
                // GenereCodeH and GenereCodeC write into the current directory, which is why the
                // .c file is read by a relative name and the .h file is read later from dossier.
                Directory.SetCurrentDirectory(dossier);
                try
                {
                    // The target is set before the library is loaded and code is generated.
                    cor.cible = c;
                    cor.LoadBiblio(biblio);
                    // A block missing from the library sets IsErreur, so the test stops before
                    // generating code.
                    Assert.False(cor.IsErreur);
                    cor.UpdateBiblioLiaison();
                    cor.InitDecalIO();
                    cor.InitGainIO();
                    cor.Calcul();
                    cor.GenereCodeH();
                    cor.InitBoolVariable();
                    cor.GenereCodeC();
                    return File.ReadAllText(cor.Nom + ".c");
                }
                finally { Directory.SetCurrentDirectory(cwd); }
            }
        }

        [Fact]
        public void ImportOrdonneLesBlocsEtRelieLesSplits()
        {
            Correcteur cor = Prepare(Outils.Data("exemple/exemple.xml"));
            string[] ordre = cor.block.Select(b => b.sim_name).ToArray();
            // The printed order helps diagnose a failed ordering assertion.
            Console.WriteLine(string.Join(" ", ordre));
            Assert.Equal("exemple", cor.Nom);
            // The split block is gone from the block list after SuprimeSplit.
            Assert.DoesNotContain("SPLIT_f_4", ordre);
            Assert.True(cor.IsOrdonnance);
            // chaque bloc vient apres ceux qui produisent ses entrees
            Assert.True(Array.IndexOf(ordre, "SUMMATION_3") < Array.IndexOf(ordre, "GAINBLK_f_5"));
            Assert.True(Array.IndexOf(ordre, "GAINBLK_f_5") < Array.IndexOf(ordre, "SUMMATION_7"));
            Assert.True(Array.IndexOf(ordre, "SUMMATION_7") < Array.IndexOf(ordre, "S1"));
            // The numbers are sorted because only the set of links is checked, not their order in
            // tab_liaison.
            Assert.Equal(new[] { 1, 2, 3, 8, 9, 10 }, cor.tab_liaison.Select(l => l.n_link).OrderBy(n => n).ToArray());
            // The gain's pins keep their declared order: the input on link 3, then the output on
            // link 8.
            Assert.Equal(new[] { 3, 8 }, cor.block.First(b => b.sim_name == "GAINBLK_f_5").pin.Select(p => p.link).ToArray());
        }

        [Fact]
        public void GenereLeCDeLExemple()
        {
            string d = Outils.Temp();
            Correcteur cor = Prepare(Outils.Data("exemple/exemple.xml"));
            string c = Genere(cor, Outils.CibleExemple(), Outils.Data("bibliotheque"), d);
            string h = File.ReadAllText(Path.Combine(d, "exemple.h"));
            Assert.Contains("#define E1 I_Consigne_BF", h);
            Assert.Contains("#define S1 S_Reg_SCor", h);
            Assert.Contains("#define TE  655", h);
            Assert.Contains("Cor_User CUser={", h);
            Assert.Contains("int Link_3;", c);
            Assert.Contains("void exemple_Init()", c);
            // Searching only after "_Init()" ensures the zeroing is inside the init function, not
            // just in the declaration.
            Assert.Contains("Link_3=0;", c.Substring(c.IndexOf("_Init()")));
            string corps = c.Substring(c.IndexOf("void exemple_Cor()"));
            string[] attendu = { "Link_9=100;", "Link_1=E1;", "Link_3=Link_3 + Link_1;", "Link_3=Link_3 - Link_2;",
                "Link_8=(Link_3*5)/2;", "S2=Link_3;", "Link_10=Link_10 + Link_8;", "Link_10=Link_10 + Link_9;", "S1=Link_10;" };
            int pos = 0;
            foreach (string l in attendu)
            {
                // Each search starts at the previous match, so the lines must appear in this
                // order. For example, "Link_1=E1;" must be found at or after the index of
                // "Link_9=100;".
                int n = corps.IndexOf(l, pos);
                Assert.True(n >= 0, l + " manque ou n'est pas a sa place dans\n" + corps);
                pos = n;
            }
        }

        // Diagramme ecrit par le test dans un dossier temporaire.
        internal static string Diagramme(string dossier, string correcteur)
        {
            // The file is always essai.xml, so the generated files are named essai.h and essai.c.
            string f = Path.Combine(dossier, "essai.xml");
            File.WriteAllText(f, "<XCos><Consigne/><Correcteur>" + correcteur + "</Correcteur></XCos>");
            return f;
        }

        /// <summary>
        /// The ListParam element is written only when param is not empty.
        /// </summary>
        internal static string Bloc(string nom, string sim, string pins, string param = "")
        {
            return "<Block><block_name>" + nom + "</block_name><sim_name>" + sim + "</sim_name>" + pins
                + (param == "" ? "" : "<ListParam>" + param + "</ListParam>") + "</Block>";
        }

        // tailles : elements <in>/<out> du pin, quand la liaison a une taille
        internal static string Pin(string nom, int lien, string tailles = "")
        {
            return "<Pin><name>" + nom + "</name><link>" + lien + "</link>" + tailles + "</Pin>";
        }

        // superbloc SUPER_f_2 : entree sur la liaison donnee, sortie sur la liaison 2
        static string SuperBloc(int entree, string interne)
        {
            // The fixed sim_name SUPER_f_2 is why internal links appear as Link_f_2_<n> in the
            // tests.
            return "<Block><block_name>SUPER_f</block_name><sim_name>SUPER_f_2</sim_name>" + Pin("pin_1", entree) + Pin("pout_1", 2)
                + "<Diagram>" + interne + "</Diagram></Block>";
        }

        // copie de la bibliotheque livree dans le dossier, avec un fichier bloc remplace
        static string BiblioAvec(string d, string fichier, string texte)
        {
            string biblio = Path.Combine(d, "biblio");
            Directory.CreateDirectory(biblio);
            // File.Copy throws if the file already exists, so this runs once per folder.
            // WriteAllText then overwrites the copied file or adds a new one.
            foreach (string f in Directory.GetFiles(Outils.Data("bibliotheque")))
                File.Copy(f, Path.Combine(biblio, Path.GetFileName(f)));
            File.WriteAllText(Path.Combine(biblio, fichier), texte);
            return biblio;
        }

        [Fact]
        public void BouclePourDUnFichierBloc()
        {
            string d = Outils.Temp();
            // boucle indentee, nom de liaison suivi de "*2", ligne apres la fin de boucle
            string biblio = BiblioAvec(d, "SUMMATION.c", "//Calcul_Block\npout_1=0;\n    //POUR i=1 TO IPAR\n"
                + "pout_1=pout_1 ipar_<i> pin_<i>*2;\n    //END_POUR\npout_1=pout_1/2;\n//END_SEC\n");
            string c = Genere(Prepare(Outils.Data("exemple/exemple.xml")), Outils.CibleExemple(), biblio, d);
            // Removing carriage returns makes the check independent of line endings.
            Assert.Contains("Link_3=0;\nLink_3=Link_3 + Link_1*2;\nLink_3=Link_3 - Link_2*2;\nLink_3=Link_3/2;\n", c.Replace("\r", ""));
        }

        [Fact]
        public void LignesDeBibliothequeIndiceesOuCommentees()
        {
            // un commentaire apres le ';' qui nomme la variable d'entree
            string d = Outils.Temp();
            string f = Diagramme(d, Bloc("IN_f", "E1", Pin("input_1", 1)) + Bloc("OUT_f", "S1", Pin("output_1", 1)));
            // link_ becomes Link_1 and name becomes E1, and the trailing comment is copied as
            // written.
            string c = Genere(Prepare(f), Outils.CibleExemple(), BiblioAvec(d, "IN_f.c", "//Calcul_Block\nlink_=name; // E1\n//END_SEC\n"), d);
            Assert.Contains("Link_1=E1; // E1", c);
            // entree vectorielle 3x1 dont la ligne nomme deux fois la liaison : un seul indice
            d = Outils.Temp();
            f = Diagramme(d, Bloc("IN_f", "E1", Pin("input_1", 1, "<in>3</in><in2>1</in2>")) + Bloc("OUT_f", "S1", Pin("output_1", 1)));
            c = Genere(Prepare(f), Outils.CibleExemple(), BiblioAvec(d, "IN_f.c", "//Calcul_Block\nlink_=link_/2+name/2;\n//END_SEC\n"), d);
            // The check stops after the "+", so only the two link_ replacements on the 3x1 link
            // are verified.
            Assert.Contains("Link_1[2]=Link_1[2]/2+", c);
            // deux signaux scalaires indices sur une ligne : les deux indices partent
            d = Outils.Temp();
            f = Diagramme(d, Bloc("IN_f", "E1", Pin("input_1", 1, "<in>1</in><in2>1</in2>"))
                + Bloc("GAINBLK_f", "GAINBLK_f_2", Pin("pin_1", 1, "<in>1</in><in2>1</in2>") + Pin("pout_1", 2, "<out>1</out><out2>1</out2>"))
                + Bloc("OUT_f", "S1", Pin("output_1", 2)));
            // With 1x1 sizes, the [0] written in the library line does not appear in the output.
            c = Genere(Prepare(f), Outils.CibleExemple(), BiblioAvec(d, "GAINBLK_f.c", "//Calcul_Block\npout_1[0]=pin_1[0];\n//END_SEC\n"), d);
            Assert.Contains("Link_2=Link_1;", c);
        }

        [Fact]
        public void BlocSourceSansEntreeEstOrdonne()
        {
            // The source block is listed after S1, so the ordering must move it first even though
            // it has no input.
            string f = Diagramme(Outils.Temp(), Bloc("OUT_f", "S1", Pin("output_1", 1)) + Bloc("GENSQR_f", "GENSQR_f_1", Pin("pout_1", 1)));
            Correcteur cor = null;
            // avant correction, la boucle d'ordonnancement ne finissait jamais
            Assert.True(System.Threading.Tasks.Task.Run(() => cor = Prepare(f)).Wait(10000));
            Assert.Equal(new[] { "GENSQR_f_1", "S1" }, cor.block.Select(b => b.sim_name).ToArray());
        }

        [Fact]
        public void SuperBlocGenereSonDiagramme()
        {
            string d = Outils.Temp();
            // Inside the superblock, link 5 carries the input and link 6 the output of a gain of
            // 3.
            string interne = Bloc("IN_f", "E_in", Pin("input_1", 5)) + Bloc("GAINBLK_f", "GAINBLK_f_3", Pin("pin_1", 5) + Pin("pout_1", 6),
                "<Param><nom>rpar_1</nom><value>3</value></Param>") + Bloc("OUT_f", "S_out", Pin("output_1", 6));
            string f = Diagramme(d, Bloc("IN_f", "E1", Pin("input_1", 1))
                + SuperBloc(1, interne) + Bloc("OUT_f", "S1", Pin("output_1", 2)));
            string c = Genere(Prepare(f), Outils.CibleExemple(), Outils.Data("bibliotheque"), d);
            // liaisons internes prefixees par le numero du superbloc
            Assert.Contains("int Link_f_2_6;", c);
            // The superblock's internal input link 5 takes outer link 1, and its output link 6
            // feeds outer link 2.
            Assert.Contains("Link_f_2_5=Link_1;", c);
            Assert.Contains("Link_f_2_6=(Link_f_2_5*3);", c);
            Assert.Contains("Link_2=Link_f_2_6;", c);
        }

        [Fact]
        public void ConsigneEchelonAValeurEntiere()
        {
            Consigne cons = Outils.Importe(Outils.Data("exemple/exemple.xml")).consigne;
            StringWriter sw = new StringWriter();
            System.Xml.XmlTextWriter x = new System.Xml.XmlTextWriter(sw);
            // The step value is written with no decimal part, while the delay keeps its fraction.
            cons.Cons_dcca.ExportDcca(x);
            x.Flush();
            Assert.Contains("<Echelon>100</Echelon>", sw.ToString());
            Assert.Contains("<Retard>0.5</Retard>", sw.ToString());
        }

        [Fact]
        public void ErreursDeBibliothequeEtDeLiaison()
        {
            string d = Outils.Temp();
            Correcteur cor = Prepare(Diagramme(d, Bloc("IN_f", "E1", Pin("input_1", 1)) + Bloc("INCONNU_f", "INCONNU_f_2", Pin("pin_1", 1) + Pin("pout_1", 2))
                + Bloc("OUT_f", "S1", Pin("output_1", 2))));
            // Prepare does not read the library, so no error is reported yet.
            Assert.False(cor.IsErreur);
            cor.LoadBiblio(Outils.Data("bibliotheque"));
            Assert.True(cor.IsErreur);
            // Single() also asserts that exactly one error was reported. Text holds the block's
            // sim name and SubItems[1] holds the message.
            Assert.Equal("INCONNU_f_2", cor.ListErreur.Single().Text);
            Assert.Equal("Bibliothèque non trouvée!", cor.ListErreur.Single().SubItems[1].Text);

            // An output pin on link 0 is reported as a missing link by InitLiaison alone.
            cor = Outils.Importe(Diagramme(d, Bloc("IN_f", "E1", Pin("input_1", 1)) + Bloc("OUT_f", "S1", Pin("output_1", 0)))).correcteur;
            cor.InitLiaison();
            Assert.Equal("S1", cor.ListErreur.Single().Text);
            Assert.Equal("Il manque des liaisons!", cor.ListErreur.Single().SubItems[1].Text);
        }

        /// <summary>
        /// Arguments are name/value pairs; an odd count makes nv[i + 1] go out of range.
        /// </summary>
        static string Par(params string[] nv)
        {
            string r = "";
            for (int i = 0; i < nv.Length; i += 2)
                r += "<Param><nom>" + nv[i] + "</nom><value>" + nv[i + 1] + "</value></Param>";
            return r;
        }

        // E1 -> bloc -> S1, genere ; rend le texte du .c
        static string UnBloc(string dossier, string nom, string param)
        {
            // The block under test gets sim name <nom>_2, reads link 1 and writes link 2.
            string f = Diagramme(dossier, Bloc("IN_f", "E1", Pin("input_1", 1)) + Bloc(nom, nom + "_2", Pin("pin_1", 1) + Pin("pout_1", 2), param)
                + Bloc("OUT_f", "S1", Pin("output_1", 2)));
            return Genere(Prepare(f), Outils.CibleExemple(), Outils.Data("bibliotheque"), dossier);
        }

        // E1 -> bloc -> somme (avec E2) -> S1, genere ; rend le texte du .c
        static string DansUneSomme(string nom, string param, string somme, string param_somme)
        {
            string d = Outils.Temp();
            // E2 arrives on link 4. The sum adds the block's output on link 2 to link 4 and writes
            // link 3, which S1 reads.
            string f = Diagramme(d, Bloc("IN_f", "E1", Pin("input_1", 1)) + Bloc("IN_f", "E2", Pin("input_2", 4))
                + Bloc(nom, nom + "_2", Pin("pin_1", 1) + Pin("pout_1", 2), param)
                + Bloc(somme, somme + "_3", Pin("pin_1", 2) + Pin("pin_2", 4) + Pin("pout_1", 3), param_somme)
                + Bloc("OUT_f", "S1", Pin("output_1", 3)));
            return Genere(Prepare(f), Outils.CibleExemple(), Outils.Data("bibliotheque"), d);
        }

        [Fact]
        public void ClrDuDeuxiemeOrdreDiscretise()
        {
            // 1/(s^2+3s+2) : A=[0 1;-2 -3] (colonne par colonne), B=[0;1], C=[1 0], D=0, Te=0.01 s
            string c = UnBloc(Outils.Temp(), "CLR", Par("rpar_1", "0", "rpar_2", "-2", "rpar_3", "1", "rpar_4", "-3", "rpar_5", "0", "rpar_6", "1",
                "rpar_7", "1", "rpar_8", "0", "rpar_9", "0", "state_1", "0", "state_2", "0"));
            // F=exp(A.Te)=[0.9999 0.00985;-0.0197 0.9703], G=[0.0000493;0.00985], a l'echelle 2048
            Assert.Contains("#define CLR_2_S 2", c);
            Assert.Contains("#define CLR_2_M 2048", c);
            // Worked numbers: 0.9999*2048 ≈ 2048, 0.00985*2048 ≈ 20.2 → 20, -0.0197*2048 ≈ -40.3 →
            // -40, 0.9703*2048 ≈ 1987.2 → 1987, stored row by row. For G, 0.0000493*2048 ≈ 0.1 →
            // 0.
            Assert.Contains("const long CLR_2_F[ CLR_2_S*CLR_2_S] = { 2048,20,-40,1987 };", c);
            Assert.Contains("const long CLR_2_G[ CLR_2_S] = { 0,20 };", c);
            Assert.Contains("CLR_2u=Link_1;", c);
            Assert.Contains("Link_2=(CLR_2_Mat_D*CLR_2u)/2048;", c);
        }

        [Fact]
        public void ClrIntegrateurPI()
        {
            // (1+s)/s : A=[0] non inversible, B=[1], C=[1], D=1 ; F=1, G=Te=0.01
            // un etat discret ne compte pas dans STATE
            string c = UnBloc(Outils.Temp(), "CLR", Par("rpar_1", "0", "rpar_2", "1", "rpar_3", "1", "rpar_4", "1", "state_1", "0", "dstate_1", "0"));
            Assert.Contains("#define CLR_2_S 1", c);
            Assert.Contains("const long CLR_2_F[ CLR_2_S*CLR_2_S] = { 2048 };", c);
            Assert.Contains("const long CLR_2_G[ CLR_2_S] = { 20 };", c);
            Assert.Contains("const long CLR_2_Mat_D = { 256 };", c);
        }

        [Fact]
        public void DlrDansUneSomme()
        {
            // 0.5/(z-0.5) puis BIGSOM_f [1;-1] : y(k)=0.5.u(k-1)+0.5.y(k-1), S1=y-E2
            string c = DansUneSomme("DLR", Par("a_1", "-0.5", "a_2", "1", "b_1", "0.5"), "BIGSOM_f", Par("rpar_1", "1", "rpar_2", "-1"));
            Assert.Contains("const long DLR_2_A[ DLR_2_NA] = { -512,1024 };", c);
            Assert.Contains("const long DLR_2_B[ DLR_2_NB] = { 512 };", c);
            Assert.Contains("DLR_2u[DLR_2_NA-1]=Link_1;", c);
            Assert.Contains("Link_3=Link_3 + Link_2;", c);
            Assert.Contains("Link_3=Link_3 - Link_4;", c);
        }

        [Fact]
        public void GainFractionnaireDansUneSomme()
        {
            // 0.3 = 16/53 : la division ne porte que sur le terme du gain
            string c = DansUneSomme("GAINBLK_f", Par("rpar_1", "0.3"), "SUMMATION", Par("ipar_1", "1", "ipar_2", "1"));
            Assert.Contains("Link_2=(Link_1*16);", c);
            Assert.Contains("Link_3=Link_3 + (Link_2)/53;", c);
            Assert.Contains("Link_3=Link_3 + Link_4;", c);
        }

        [Fact]
        public void TableDInterpolation()
        {
            // The first half of rpar gives X (0, 100, 200) and the second half gives Y (0, 50,
            // 400), so N = 6/2 = 3.
            string c = UnBloc(Outils.Temp(), "LOOKUP_f", Par("rpar_1", "0", "rpar_2", "100", "rpar_3", "200", "rpar_4", "0", "rpar_5", "50", "rpar_6", "400"));
            Assert.Contains("#define LOOKUP_f_2_N 3", c);
            Assert.Contains("const long LOOKUP_f_2_X[ LOOKUP_f_2_N] = { 0 ,100 ,200 , };", c);
            Assert.Contains("const long LOOKUP_f_2_Y[ LOOKUP_f_2_N] = { 0 ,50 ,400 , };", c);
            Assert.Contains("LOOKUP_f_2u=Link_1;", c);
            // Xcos nomme le bloc INTRPLBLK_f_<n> : son nom, qui contient BLK, n'est place qu'une fois
            c = UnBloc(Outils.Temp(), "INTRPLBLK_f", Par("rpar_1", "-100", "rpar_2", "0", "rpar_3", "100", "rpar_4", "50", "rpar_5", "0", "rpar_6", "50"));
            Assert.Contains("for(INTRPLBLK_f_2i=1;INTRPLBLK_f_2i<INTRPLBLK_f_2_N-1&&INTRPLBLK_f_2u>INTRPLBLK_f_2_X[INTRPLBLK_f_2i];INTRPLBLK_f_2i++){}", c);
        }

        [Fact]
        public void SuperBlocParUnSplitAvecClr()
        {
            // E1 -> split -> (superbloc [1/(1+s)] -> S1, S2) ; le CLR interne est discretise
            string d = Outils.Temp();
            // Inside the superblock, rpar gives A=-1, B=1, C=1 and D=0 for 1/(1+s).
            string interne = Bloc("IN_f", "E_in", Pin("input_1", 5)) + Bloc("CLR", "CLR_6", Pin("pin_1", 5) + Pin("pout_1", 6),
                Par("rpar_1", "-1", "rpar_2", "1", "rpar_3", "1", "rpar_4", "0", "state_1", "0")) + Bloc("OUT_f", "S_out", Pin("output_1", 6));
            string f = Diagramme(d, Bloc("IN_f", "E1", Pin("input_1", 1))
                + Bloc("SPLIT_f", "SPLIT_f_3", Pin("pin_1", 1) + Pin("pout_1", 11) + Pin("pout_2", 12))
                + SuperBloc(11, interne) + Bloc("OUT_f", "S1", Pin("output_1", 2)) + Bloc("OUT_f", "S2", Pin("output_2", 12)));
            string c = Genere(Prepare(f), Outils.CibleExemple(), Outils.Data("bibliotheque"), d);
            // After split removal, the superblock input reads link 1 directly instead of link 11.
            Assert.Contains("Link_f_2_5=Link_1;", c);
            // F=exp(-0.01)=0.99005, G=1-exp(-0.01)=0.00995, a l'echelle 2048
            Assert.Contains("#define CLR_6_M 2048", c);
            // 0.99005*2048 ≈ 2027.6 → 2028, and 0.00995*2048 ≈ 20.4 → 20.
            Assert.Contains("const long CLR_6_F[ CLR_6_S*CLR_6_S] = { 2028 };", c);
            Assert.Contains("const long CLR_6_G[ CLR_6_S] = { 20 };", c);
        }

        [Fact]
        public void EntreeEvenementSurLaVariableEvin()
        {
            string d = Outils.Temp();
            string f = Diagramme(d, Bloc("CLKINV_f", "CLKINV_f_1", Pin("inclk_1", 1)) + Bloc("IN_f", "E1", Pin("input_1", 2)) + Bloc("OUT_f", "S1", Pin("output_1", 2)));
            Cible cb = Outils.CibleExemple();
            Assert.Contains("I_Evt", cb.TabVar("EVIN"));
            // CLKINV_f_1 is bound to the target variable I_Evt, which the .h then maps as a
            // define.
            cb.SetVariable("I_Evt", "CLKINV_f_1", "inc");
            string c = Genere(Prepare(f), cb, Outils.Data("bibliotheque"), d);
            Assert.Contains("#define CLKINV_f_1 I_Evt", File.ReadAllText(Path.Combine(d, "essai.h")));
            // The event link 1 gets bit b0 and is read from the block's name.
            Assert.Contains("#define Ev_1  EV0.bit.b0", c);
            Assert.Contains("Ev_1=CLKINV_f_1;", c);
        }

        [Fact]
        public void EvenementDUnSuperBlocDansUnSuperBloc()
        {
            // le lien evenement du superbloc SUPER_f_3 (dans SUPER_f_2) prend le bit qui suit celui de CLKINV_f_1
            string d = Outils.Temp();
            // The nested superblock SUPER_f_3 holds CLKINV_f_9 on its internal link 8, which gives
            // the name Ev_f_3_8.
            string interne2 = Bloc("IN_f", "E_in2", Pin("input_1", 7)) + Bloc("CLKINV_f", "CLKINV_f_9", Pin("inclk_1", 8)) + Bloc("OUT_f", "S_in2", Pin("output_1", 7));
            string interne = Bloc("IN_f", "E_in", Pin("input_1", 5)) + "<Block><block_name>SUPER_f</block_name><sim_name>SUPER_f_3</sim_name>"
                + Pin("pin_1", 5) + Pin("pout_1", 6) + "<Diagram>" + interne2 + "</Diagram></Block>" + Bloc("OUT_f", "S_out", Pin("output_1", 6));
            string f = Diagramme(d, Bloc("CLKINV_f", "CLKINV_f_1", Pin("inclk_1", 3)) + Bloc("IN_f", "E1", Pin("input_1", 1))
                + SuperBloc(1, interne) + Bloc("OUT_f", "S1", Pin("output_1", 2)));
            Cible cb = Outils.CibleExemple();
            cb.SetVariable("I_Evt", "CLKINV_f_1", "inc");
            string c = Genere(Prepare(f), cb, Outils.Data("bibliotheque"), d);
            Assert.Contains("#define Ev_3  EV0.bit.b0", c);
            // Bits are given in order: b0 goes to the top-level link 3 of CLKINV_f_1 and b1 to the
            // nested event link.
            Assert.Contains("#define Ev_f_3_8  EV0.bit.b1", c);
        }

        [Fact]
        public void BibliothequeManquanteDansUnSuperBloc()
        {
            string d = Outils.Temp();
            Correcteur cor = Prepare(Diagramme(d, Bloc("IN_f", "E1", Pin("input_1", 1))
                + SuperBloc(1, Bloc("IN_f", "E_in", Pin("input_1", 5)) + Bloc("INCONNU_f", "INCONNU_f_3", Pin("pin_1", 5) + Pin("pout_1", 6))
                + Bloc("OUT_f", "S_out", Pin("output_1", 6))) + Bloc("OUT_f", "S1", Pin("output_1", 2))));
            // LoadBiblio looks inside the superblock's diagram, and the error names the inner
            // block's own sim name.
            cor.LoadBiblio(Outils.Data("bibliotheque"));
            Assert.True(cor.IsErreur);
            Assert.Equal("INCONNU_f_3", cor.ListErreur.Single().Text);
        }
    }
}
