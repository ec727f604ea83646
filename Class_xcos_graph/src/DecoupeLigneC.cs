using System;
using System.Collections.Generic;
using System.Collections;

namespace Class_xcos_graph
{
    /// <summary>
    /// Rôle : découpe une ligne Ansiic en mot (séparateur : espace, virgule, ... ) afin de faciliter le traitement.
    ///        Le traitement recherche notamment les initialisations des blocs avec les Valeurs.
    /// Version : 1.0.0
    /// Date : 26/07/2007
    /// </summary>
    public class DecoupeLigneC
    {
        ArrayList a_text;

        public DecoupeLigneC()
        {
            a_text = new ArrayList();
        }

        public DecoupeLigneC(string ligne)
        {
            a_text = new ArrayList();
            Decoupe(ligne);
        }

        public void AjouteLigne(string ligne)
        {
            Decoupe(ligne);
        }

        /// <summary>
        /// Splits recursively: spaces are handled first, then a leading "//", then the first
        /// punctuation mark from the table, so "a[2]=b;" gives a, [, 2, ], =, b, ;.
        /// </summary>
        private void Decoupe(string l)
        {
            if ((l!=null) && (l!=""))
            {
                int n_fin;
                string c = l.TrimStart();
                n_fin = c.IndexOf(' ');
                // A space at index 0 cannot happen after TrimStart, so only a real word before a
                // space is kept, itself split at its marks.
                if (n_fin > 0)
                {
                    Decoupe(c.Substring(0, n_fin));
                    Decoupe(c.Substring(n_fin));
                    return;
                }
                n_fin = c.IndexOf("//");
                if (n_fin == 0)
                {
                    a_text.Add("//");
                    c = c.Substring(2);
                    Decoupe(c);
                    return;
                }
                // The marks are tried in table order, and the first one found in the string is the
                // split point; this is not necessarily the leftmost mark, so "x=a[1]" splits at
                // "[" before "=", and the text before it is split again.
                char[] tab = {'[', ']', ',', '=', '{', '}', ';' };
                    foreach (char mvt in tab)
                    {
                        n_fin = c.IndexOf(mvt);
                        if (n_fin >= 0)
                        {
                            if (n_fin > 0)
                                Decoupe(c.Substring(0, n_fin));
                            a_text.Add(c.Substring(n_fin, 1));
                            c = c.Substring(n_fin + 1);
                            break;
                        }
                    }
                // When no mark is found, the remaining text is kept whole as the last word.
                if (n_fin >= 0)
                {
                    if (c.Length > 0)
                        Decoupe(c);
                }
                else
                    a_text.Add(c);
            }
        }

        /// <summary>
        /// Retourne le nombre de mot
        /// </summary>
        public int NbMot
        {
            get {
                return a_text.Count;
            }
        }

        /// <summary>
        /// Retourne les mots découpés
        /// </summary>
        public string[] t_mot
        {
            get {
                string[] t_m = new string[a_text.Count];
                a_text.CopyTo(t_m);
                return t_m;
            }
        }

        /// <summary>
        /// Rebuilds the line with single spaces, except that no space is put before "[", "]" or
        /// ";".
        /// </summary>
        public String Ligne
        {
            get {
                int n_mot = 0;
                string l = "";
                foreach (string m in a_text)
                {
                    if ((m != "[") && (m != "]") && (m != ";") && (n_mot != 0))
                    {
                        l += " ";
                    }
                    l+=m;
                    n_mot++;
                }
                return l;
            }
        }

        /// <summary>
        /// Retourne les mots compris entre les balises debut et fin  
        /// </summary>
        /// <param name="debut">balise de debut</param>
        /// <param name="fin">balise de fin</param>
        /// <returns></returns>
        public string Valeur_init(string debut, string fin)
        {
            string Val="";
            bool trouve = false;
            foreach (string m in a_text)
            {
                if ((trouve) && (m == fin))
                {
                    trouve = false;
                    break;
                }
                if (trouve)
                    Val += m;
                if (m == debut)
                    trouve = true;
            }
            return Val;
        }

        /// <summary>
        /// permet de remplacer s_f par s_r dans la ligne
        /// </summary>
        /// <param name="s_f"></param>
        /// <param name="s_r"></param>
        public void Replace(string s_f,string s_r)
        {
            // Replaces text inside each word only, so a pattern that spanned two words is not
            // found.
            int i;
            for (i = 0; i < a_text.Count; i++)
            {
                string s = a_text[i] as string;
                if (s.Contains(s_f))
                    a_text[i] = s.Replace(s_f, s_r);
            }
        }
    }
}
