/*
 * Holds a named parameter with a single string value and an optional string list, which
 * XmlSerializer maps to Nom, Valeur and ListValeur elements. The list sits in an ArrayList that
 * ListValeur copies out and refills.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;

namespace D_CorXcos.param
{
    public class Param
    {
        private string _nom;
        private string _valeur;
        private ArrayList a_valeur;

        public Param() {
            this._nom = "";
            this._valeur = "";
            this.a_valeur = new ArrayList();
        }
        public Param(string n,string v) {
            this._nom = n;
            this._valeur = v;
            this.a_valeur = new ArrayList();
        }

        [XmlElement("Nom")]
        public string Nom {
            get { return _nom; }
            set { _nom = value; }
        }
        [XmlElement("Valeur")]
        public string Valeur {
            get { return _valeur; }
            set { _valeur = value; }
        }


        [XmlElement("ListValeur")]
        public string[] ListValeur
        {
            get {
                // Each read builds a new array, so editing the returned array leaves the stored
                // list unchanged.
                string[] l = new string[a_valeur.Count];
                a_valeur.CopyTo(l);
                return l;
            }
            set
            {
                // Assigning null keeps the current list rather than clearing it.
                if (value!=null)
                {
                    string[] l = value;
                    a_valeur.Clear();
                    foreach(string s in l)
                    {
                        a_valeur.Add(s);
                    }
                }
            }
        }

        /// <summary>
        /// Derived from the list's count, so it is not written to XML.
        /// </summary>
        [XmlIgnore]
        public bool IsListValeur {
            get {
                if (a_valeur.Count > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }
    }
}
