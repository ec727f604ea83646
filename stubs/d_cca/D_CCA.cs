// Stand-in for D_CCA, the maker's program that loads the corrector on the board and records the
// curves (neither the program nor the board is available). It checks what D_Scil hands it and
// writes %APPDATA%\telvoro\d_cca\d_cca_c.xml with the set-point it was given, sampled at its TE:
//   D_CCA <corrector name> <D_CCA target>   reads d_scil\<name>_scil.xml and needs the built file
//   D_CCA /BO <file.xml>                    open loop: reads the set-point from the file
// A step (Echelon) holds Repos until Retard; a ramp (Rampe) then rises by Rampe per second,
// up to Final when Final differs from Repos.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

static class D_CCA
{
    static int Main(string[] args)
    {
        string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        string d_scil = Path.Combine(appdata, "telvoro", "d_scil");
        string conf, titre;
        if (args.Length == 2 && args[0] == "/BO")
        {
            conf = args[1].Replace('\\', Path.DirectorySeparatorChar);
            titre = "boucle ouverte";
        }
        else if (args.Length == 2)
        {
            conf = Path.Combine(d_scil, args[0] + "_scil.xml");
            titre = args[0];
            if (Directory.GetFiles(d_scil, args[0] + "_scil.*").Length < 2)
            {
                Console.Error.WriteLine("D_CCA: pas de correcteur construit pour " + args[0]);
                return 2;
            }
        }
        else
        {
            Console.Error.WriteLine("D_CCA <correcteur> <cible> | D_CCA /BO <fichier>");
            return 1;
        }
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(conf);
        double te = Lit(doc, "//TE", 0.01);
        if (doc.SelectSingleNode("//Consigne") == null)
        {
            Console.Error.WriteLine("D_CCA: pas de consigne dans " + conf);
            return 3;
        }
        double retard = Lit(doc, "//Consigne/Retard", 0), repos = Lit(doc, "//Consigne/Repos", 0), echelon = Lit(doc, "//Consigne/Echelon", repos);
        double rampe = Lit(doc, "//Consigne/Rampe", 0), final = Lit(doc, "//Consigne/Final", repos);
        string dossier = Path.Combine(appdata, "telvoro", "d_cca");
        Directory.CreateDirectory(dossier);
        StringBuilder s = new StringBuilder();
        s.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<courbe>\n  <source>d_cca</source>\n  <titre>" + titre + "</titre>\n");
        s.Append("  <PasTemps>" + te.ToString(CultureInfo.InvariantCulture) + "</PasTemps>\n");
        s.Append("  <colonne>\n    <numero>1</numero>\n    <nom>Consigne</nom>\n    <unite>inc</unite>\n    <couleur>FF0000</couleur>\n");
        for (int k = 0; k < 100; k++)
        {
            double v = k * te < retard ? repos : echelon + rampe * (k * te - retard);
            if (final != repos && (final - v) * rampe < 0) v = final;
            s.Append("    <point>" + v.ToString(CultureInfo.InvariantCulture) + "</point>\n");
        }
        s.Append("  </colonne>\n</courbe>\n");
        File.WriteAllText(Path.Combine(dossier, "d_cca_c.xml"), s.ToString());
        Console.WriteLine("D_CCA: " + titre + " enregistre");
        return 0;
    }

    static double Lit(XmlDocument doc, string chemin, double defaut)
    {
        XmlNode n = doc.SelectSingleNode(chemin);
        return n == null ? defaut : double.Parse(n.InnerText, CultureInfo.InvariantCulture);
    }
}
