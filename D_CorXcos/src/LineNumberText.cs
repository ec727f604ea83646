/*
 * Combines a left gutter panel that paints line numbers with a monospace SyntaxCTextBox, and adds
 * loading, saving, clipboard and paged printing around it. The gutter keeps no state: each repaint
 * asks the text box for its first visible line, and scrolling or editing only invalidates it. The
 * full path of the last loaded or saved file is kept so that saving under the same bare name
 * writes back to that path.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace D_CorXcos
{
    /// <summary>
    /// Editeur de source C : numeros de ligne a gauche, texte colore (SyntaxCTextBox) a droite.
    /// Les appelants passent le texte de l'onglet, nom du fichier suivi d'espaces.
    /// </summary>
    public class LineNumberText : UserControl
    {
        SyntaxCTextBox textC;
        Panel numeros;
        /// <summary>
        /// Full path of the file last loaded or saved; empty until the first Load or Save.
        /// </summary>
        string fichier;
        /// <summary>
        /// Lines captured by Print and consumed page by page in ImprimePage, with ligne_imp as the
        /// cursor shared between the two.
        /// </summary>
        string[] lignes_imp;
        int ligne_imp;

        public LineNumberText()
        {
            fichier = "";
            textC = new SyntaxCTextBox();
            textC.Dock = DockStyle.Fill;
            textC.Font = new Font(FontFamily.GenericMonospace, 9);
            textC.WordWrap = false;
            textC.AcceptsTab = true;
            textC.InitCStyle();
            numeros = new Panel { Dock = DockStyle.Left, Width = 40, BackColor = Color.Gainsboro };
            numeros.Paint += DessineNumeros;
            textC.VScroll += delegate { numeros.Invalidate(); };
            textC.TextChanged += delegate { numeros.Invalidate(); };
            Controls.Add(textC);
            // Added after the filling text box so that docking gives the gutter its left strip
            // first and the text box takes the rest.
            Controls.Add(numeros);
        }

        void DessineNumeros(object sender, PaintEventArgs e)
        {
            // The character at the top-left corner gives the first visible line, so numbering
            // follows vertical scrolling.
            int premiere = textC.GetLineFromCharIndex(textC.GetCharIndexFromPosition(new Point(0, 0)));
            int hauteur = textC.Font.Height;
            // Draws one number per font height until the panel bottom or the last line; Math.Max
            // keeps the number 1 shown when the text is empty.
            for (int i = premiere, y = 0; y < numeros.Height && i < Math.Max(textC.Lines.Length, 1); i++, y += hauteur)
                e.Graphics.DrawString((i + 1).ToString(), textC.Font, Brushes.DimGray, 2, y);
        }

        /// <summary>
        /// Fichier ou ecrire : celui qui a ete charge quand le nom est le sien.
        /// </summary>
        string Chemin(string name)
        {
            string n = name.Trim();
            // Example: after loading C:\w\cor.c, a tab text of "cor.c      " trims to cor.c and
            // resolves to C:\w\cor.c; any other name is returned trimmed and stays relative to the
            // current directory.
            if (fichier != "" && Path.GetFileName(fichier) == n) return fichier;
            return n;
        }

        public void Load(string name)
        {
            // The full path is stored so that a later Save with the same bare file name writes
            // back to this location.
            fichier = Path.GetFullPath(name.Trim());
            textC.Text = File.ReadAllText(fichier);
            textC.Modified = false;
        }

        public void Save(string name)
        {
            fichier = Path.GetFullPath(Chemin(name));
            // Bare line feeds in the editor text are turned into the platform newline before
            // writing; the stored path is updated to where this save went.
            File.WriteAllText(fichier, textC.Text.Replace("\n", Environment.NewLine));
            textC.Modified = false;
        }

        public void Cut()
        {
            textC.Cut();
        }

        public void Copy()
        {
            textC.Copy();
        }

        public void Paste()
        {
            textC.Paste();
        }

        public void Print()
        {
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = Path.GetFileName(fichier);
            lignes_imp = textC.Lines;
            // Reset on every job so that each print starts from the first line.
            ligne_imp = 0;
            doc.PrintPage += ImprimePage;
            PrintDialog dlg = new PrintDialog { Document = doc, UseEXDialog = true };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // sans imprimante, le message est montre comme pour les courbes
                try { doc.Print(); }
                catch (Exception e) { MessageBox.Show(e.Message); }
            }
        }

        void ImprimePage(object sender, PrintPageEventArgs e)
        {
            float y = e.MarginBounds.Top;
            // A line is printed only when its full height still fits above the bottom margin.
            while (ligne_imp < lignes_imp.Length && y + textC.Font.Height < e.MarginBounds.Bottom)
            {
                e.Graphics.DrawString(lignes_imp[ligne_imp++], textC.Font, Brushes.Black, e.MarginBounds.Left, y);
                y += textC.Font.Height;
            }
            // More pages are requested while captured lines remain, and the next PrintPage call
            // resumes at ligne_imp.
            e.HasMorePages = ligne_imp < lignes_imp.Length;
        }

        internal SyntaxCTextBox TextC
        {
            get { return textC; }
        }
    }
}
