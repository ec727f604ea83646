// Stand-in for DidalabControl, the maker's parameter list control: a ListView of name/value rows.
// Each row may host an editor (ComboBox, NumericUpDown); a change in an editor updates the row and
// raises OnParam with the parameter name and its new value.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DidalabControl
{
    public class EventParam : EventArgs
    {
        string nom;
        string valeur;

        public EventParam(string n, string v)
        {
            nom = n;
            valeur = v;
        }

        public string Param { get { return nom; } }
        public string Valeur { get { return valeur; } }
    }

    /// <summary>
    /// One row of the list: tab_param holds { name, value }.
    /// </summary>
    public class ParamValue
    {
        public string[] tab_param;
        public Control editeur;

        public ParamValue(string n, string v, Control c)
        {
            tab_param = new string[] { n, v };
            editeur = c;
        }
    }

    public class ListParam : ListView
    {
        public delegate void EventParamHandler(object sender, EventParam ep);
        public event EventParamHandler OnParam;

        ArrayList a_param;

        public ListParam()
        {
            a_param = new ArrayList();
            View = View.Details;
            Columns.Add("Param", 120);
            Columns.Add("Valeur", 120);
        }

        public ParamValue[] tab_param
        {
            get
            {
                ParamValue[] t = new ParamValue[a_param.Count];
                a_param.CopyTo(t);
                return t;
            }
        }

        static string Valeur(Control c)
        {
            NumericUpDown n = c as NumericUpDown;
            // in the current culture, as the callers read it (Convert.ToDouble)
            if (n != null) return n.Value.ToString();
            ComboBox cb = c as ComboBox;
            if (cb != null) return cb.SelectedItem == null ? "" : cb.SelectedItem.ToString();
            return c.Text;
        }

        void Ajoute(ParamValue pv)
        {
            a_param.Add(pv);
            ListViewItem item = new ListViewItem(pv.tab_param[0]);
            item.SubItems.Add(pv.tab_param[1]);
            Items.Add(item);
            if (pv.editeur != null)
            {
                Controls.Add(pv.editeur);
                PlaceEditeurs();
            }
        }

        public void AjouteParam(string nom, Control c)
        {
            ParamValue pv = new ParamValue(nom, Valeur(c), c);
            EventHandler change = delegate { Change(pv, Valeur(c)); };
            if (c is NumericUpDown) ((NumericUpDown)c).ValueChanged += change;
            else if (c is ComboBox) ((ComboBox)c).SelectedIndexChanged += change;
            else c.TextChanged += change;
            Ajoute(pv);
        }

        public void AjouteConstant(string nom, string valeur)
        {
            Ajoute(new ParamValue(nom, valeur, null));
        }

        void Change(ParamValue pv, string v)
        {
            pv.tab_param[1] = v;
            Items[a_param.IndexOf(pv)].SubItems[1].Text = v;
            if (OnParam != null) OnParam(this, new EventParam(pv.tab_param[0], v));
        }

        /// <summary>
        /// Replaces the choices of a ComboBox row.
        /// </summary>
        public void UpdateList(string nom, string[] liste)
        {
            foreach (ParamValue pv in a_param)
            {
                ComboBox cb = pv.editeur as ComboBox;
                if (pv.tab_param[0] == nom && cb != null)
                {
                    // the row keeps its value when the new choices hold it, else takes the first
                    string v = pv.tab_param[1];
                    cb.Items.Clear();
                    if (liste != null) cb.Items.AddRange(liste);
                    if (cb.Items.Contains(v)) cb.SelectedItem = v;
                    else if (cb.Items.Count > 0) cb.SelectedIndex = 0;
                }
            }
        }

        public void Raz()
        {
            foreach (ParamValue pv in a_param)
                if (pv.editeur != null) Controls.Remove(pv.editeur);
            a_param.Clear();
            Items.Clear();
        }

        void PlaceEditeurs()
        {
            for (int i = 0; i < a_param.Count; i++)
            {
                ParamValue pv = (ParamValue)a_param[i];
                if (pv.editeur == null) continue;
                Rectangle r = Items[i].SubItems[1].Bounds;
                pv.editeur.SetBounds(r.X, r.Y, Math.Max(r.Width, 80), r.Height);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            PlaceEditeurs();
        }
    }
}
