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
        static readonly object verrou = new object();

        // Etapes des menus : suppression des splits, ordonnancement, liaisons.
        static Correcteur Prepare(string fichier)
        {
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
                Directory.SetCurrentDirectory(dossier);
                try
                {
                    cor.cible = c;
                    cor.LoadBiblio(biblio);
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
            Console.WriteLine(string.Join(" ", ordre));
            Assert.Equal("exemple", cor.Nom);
            Assert.DoesNotContain("SPLIT_f_4", ordre);
            Assert.True(cor.IsOrdonnance);
            // chaque bloc vient apres ceux qui produisent ses entrees
            Assert.True(Array.IndexOf(ordre, "SUMMATION_3") < Array.IndexOf(ordre, "GAINBLK_f_5"));
            Assert.True(Array.IndexOf(ordre, "GAINBLK_f_5") < Array.IndexOf(ordre, "SUMMATION_7"));
            Assert.True(Array.IndexOf(ordre, "SUMMATION_7") < Array.IndexOf(ordre, "S1"));
            Assert.Equal(new[] { 1, 2, 3, 8, 9, 10 }, cor.tab_liaison.Select(l => l.n_link).OrderBy(n => n).ToArray());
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
            Assert.Contains("Link_3=0;", c.Substring(c.IndexOf("_Init()")));
            string corps = c.Substring(c.IndexOf("void exemple_Cor()"));
            string[] attendu = { "Link_9=100;", "Link_1=E1;", "Link_3=Link_3 + Link_1;", "Link_3=Link_3 - Link_2;",
                "Link_8=(Link_3*5)/2;", "S2=Link_3;", "Link_10=Link_10 + Link_8;", "Link_10=Link_10 + Link_9;", "S1=Link_10;" };
            int pos = 0;
            foreach (string l in attendu)
            {
                int n = corps.IndexOf(l, pos);
                Assert.True(n >= 0, l + " manque ou n'est pas a sa place dans\n" + corps);
                pos = n;
            }
        }

        // Diagramme ecrit par le test dans un dossier temporaire.
        static string Diagramme(string dossier, string correcteur)
        {
            string f = Path.Combine(dossier, "essai.xml");
            File.WriteAllText(f, "<XCos><Consigne/><Correcteur>" + correcteur + "</Correcteur></XCos>");
            return f;
        }

        static string Bloc(string nom, string sim, string pins, string param = "")
        {
            return "<Block><block_name>" + nom + "</block_name><sim_name>" + sim + "</sim_name>" + pins
                + (param == "" ? "" : "<ListParam>" + param + "</ListParam>") + "</Block>";
        }

        static string Pin(string nom, int lien)
        {
            return "<Pin><name>" + nom + "</name><link>" + lien + "</link></Pin>";
        }

        [Fact]
        public void BouclePourDUnFichierBloc()
        {
            string d = Outils.Temp();
            string biblio = Path.Combine(d, "biblio");
            Directory.CreateDirectory(biblio);
            foreach (string f in Directory.GetFiles(Outils.Data("bibliotheque")))
                File.Copy(f, Path.Combine(biblio, Path.GetFileName(f)));
            // boucle indentee, nom de liaison suivi de "*2", ligne apres la fin de boucle
            File.WriteAllText(Path.Combine(biblio, "SUMMATION.c"), "//Calcul_Block\npout_1=0;\n    //POUR i=1 TO IPAR\n"
                + "pout_1=pout_1 ipar_<i> pin_<i>*2;\n    //END_POUR\npout_1=pout_1/2;\n//END_SEC\n");
            string c = Genere(Prepare(Outils.Data("exemple/exemple.xml")), Outils.CibleExemple(), biblio, d);
            Assert.Contains("Link_3=0;\nLink_3=Link_3 + Link_1*2;\nLink_3=Link_3 - Link_2*2;\nLink_3=Link_3/2;\n", c.Replace("\r", ""));
        }

        [Fact]
        public void BlocSourceSansEntreeEstOrdonne()
        {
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
            string interne = Bloc("IN_f", "E_in", Pin("input_1", 5)) + Bloc("GAINBLK_f", "GAINBLK_f_3", Pin("pin_1", 5) + Pin("pout_1", 6),
                "<Param><nom>rpar_1</nom><value>3</value></Param>") + Bloc("OUT_f", "S_out", Pin("output_1", 6));
            string f = Diagramme(d, Bloc("IN_f", "E1", Pin("input_1", 1))
                + "<Block><block_name>SUPER_f</block_name><sim_name>SUPER_f_2</sim_name>" + Pin("pin_1", 1) + Pin("pout_1", 2)
                + "<Diagram>" + interne + "</Diagram></Block>" + Bloc("OUT_f", "S1", Pin("output_1", 2)));
            string c = Genere(Prepare(f), Outils.CibleExemple(), Outils.Data("bibliotheque"), d);
            // liaisons internes prefixees par le numero du superbloc
            Assert.Contains("int Link_f_2_6;", c);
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
            Assert.False(cor.IsErreur);
            cor.LoadBiblio(Outils.Data("bibliotheque"));
            Assert.True(cor.IsErreur);
            Assert.Equal("INCONNU_f_2", cor.ListErreur.Single().Text);
            Assert.Equal("Bibliothèque non trouvée!", cor.ListErreur.Single().SubItems[1].Text);

            cor = Outils.Importe(Diagramme(d, Bloc("IN_f", "E1", Pin("input_1", 1)) + Bloc("OUT_f", "S1", Pin("output_1", 0)))).correcteur;
            cor.InitLiaison();
            Assert.Equal("S1", cor.ListErreur.Single().Text);
            Assert.Equal("Il manque des liaisons!", cor.ListErreur.Single().SubItems[1].Text);
        }
    }
}
