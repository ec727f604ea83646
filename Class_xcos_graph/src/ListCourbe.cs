/*
 * Wraps an ArrayList of ListPoint objects. The l_pt property exposes them to XmlSerializer as
 * repeated liste_point elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Forms;
using System.Collections;


/*
 * Classe ListCourbe
 * 
 * Contient une liste de point à afficher en courbe
 */
namespace Class_xcos_graph
{
    /*Classe regroupant les informations d'une liste de ListPoint */
    public class ListCourbe
    {
        ArrayList a_courbe;


        public ListCourbe()
        {
            a_courbe = new ArrayList();
        }


        [XmlElement("liste_point")]
        public ListPoint[] l_pt
        {
            // Returns a new array each time, so changing the array does not change the stored
            // list.
            get
            {
                ListPoint[] lp = new ListPoint[a_courbe.Count];
                a_courbe.CopyTo(lp);
                return lp;
            }
            set
            {
                // A null value keeps the current curves. Any other array replaces the whole list.
                if (value != null)
                {
                    ListPoint[] lp = value;
                    a_courbe.Clear();
                    foreach (ListPoint l_p in lp)
                    {                        
                        a_courbe.Add(l_p);
                    }
                }
            }
        }
        


    }
}
