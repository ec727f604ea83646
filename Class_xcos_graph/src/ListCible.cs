using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Xml;
using Class_xcos_graph.xcosblock;

namespace Class_xcos_graph
{
    /* Classe qui permet de recupérer & gérer la liste des "cibles Telvoro"
     * 
     * Les infos sont contenu dans un fichier XML
     * 
     * ----
     * Infos
     * ----
     * 
     * La liste est récupérée d'un fichier XML "cibles.xml"
     * 
     * Le nom de l'ordinateur "current" est récupéré en lisant le fichier ".\current_cible.xml"
     * 
     * 
     * 
     */
    [XmlRootAttribute("List_cible", IsNullable = false)]
    public class ListCible
    {
        ArrayList l_cible;
        
        public ListCible()
        {
            l_cible = new ArrayList();
        }

        /// <summary>
        /// Only the first target with a matching name gets the variables. An unknown name does
        /// nothing.
        /// </summary>
        public void AjouteVar(string n_cible, ListView lv)
        {
            foreach (Cible c in l_cible)
            {
                if (c.Nom == n_cible)
                {
                    c.AjouteVar(lv);
                    break;
                }
            }
        }

        [XmlElement("Cible")]
        public Cible[] cible
        {
            get
            {
                Cible[] c = new Cible[l_cible.Count];
                l_cible.CopyTo(c);
                return c;
            }
            set
            {
                if (value != null)
                {
                    Cible[] c = value;
                    l_cible.Clear();
                    foreach (Cible k in c)
                    {
                        l_cible.Add(k);
                    }
                }
            }
        }
       
        /*
         * Fonction qui retourne la cible demandé par l'utilisateur
         * 
         * La cible est lu dans le fichier "current_cible.xml" généré par un outil du telvoro
         * 
         * 
         * Le fichier contient le nom de la cible courante
         * process de la cible courante
         * "nom_version"
         * "prenom_version"
         * "email_version"
         * "type_carte"
         * "ip"
         * "hostname"
         * "os_fichier"
         * "editeur"
         * "codenamme"
         */
        public Cible c_current
        {
            // Returns null when the file is absent. When the file exists but names no known
            // target, it returns an empty new Cible that still receives process and ip.
            get
            {
                Cible c = null;
                if (File.Exists("current_cible.xml"))
                {
                    c = new Cible();
                    XmlTextReader r = new XmlTextReader("current_cible.xml");
                    // Ignoring the DTD and clearing the resolver keeps the reader from loading
                    // external entities.
                    r.DtdProcessing = DtdProcessing.Ignore;
                    r.XmlResolver = null;
                    string n_element = "";
                    try
                    {
                        while (r.Read())
                        {
                            XmlNodeType nodeType = r.NodeType;
                            // The node is an element.
                            if (nodeType == XmlNodeType.Element)
                            {
                                // Only the text directly after an element's start is used, and the
                                // name is then reset so later text nodes are skipped.
                                n_element = r.Name;
                            }

                            // texte 
                            else if (n_element != "" && nodeType == XmlNodeType.Text)
                            {
                                switch (n_element)
                                {
                                    case "nom":
                                        foreach (Cible c_l in a_cible)
                                        {
                                            if (c_l.Nom == r.Value)
                                            {
                                                // c now refers to the object in the list, so the
                                                // process and ip set below change that shared target.
                                                c = c_l;
                                                break;
                                            }
                                        }
                                        break;
                                    case "process":
                                        if (c != null) { c.process_current = r.Value; }
                                        break;
                                    case "ip":
                                        if (c != null) { c.Nom_ip = r.Value; }
                                        break;
                                    default:
                                        Console.WriteLine("n_element=" + r.Value);
                                        break;
                                }
                                // Reading "process" or "ip" before "nom" applies the values to the
                                // placeholder Cible, which "nom" then replaces.
                                n_element = "";
                            }
                        }
                    }
                    finally { r.Close(); }
                }
                return c;
            }
        }

        [XmlIgnore]
        public ArrayList a_cible
        {
            get
            {
                return l_cible;
            }
        }

        /*
         * Fonction qui génère un arborescence contenant les cibles
         * 
         * Retourne un "TreeNode" pour un affichage
         * 
         */
        public TreeNode TreeCibles
        {
            get
            {
                TreeNode tn = new TreeNode("Cibles telvoro");
                foreach (Cible c in l_cible)
                {
                    tn.Nodes.Add(c.TreeCibleEdit);
                }
                return tn;
            }
        }

        // Recherche de la cible choisie dans la liste des cibles d'une application
        public Cible LitCible(string n_cible)
        {
            // Returns null when no target has that name, and the first match when names repeat.
            Cible c = null;
            foreach (Cible x in l_cible)
            {
                if (x.Nom == n_cible)
                {
                    c=x;
                    break;
                }
            }
            return c;
        }
    }
}
