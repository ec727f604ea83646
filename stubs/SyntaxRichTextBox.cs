// Stand-in for SyntaxRichTextBox, a third-party syntax colouring RichTextBox that is not served:
// keywords get KeywordColor, text from the comment marker to the end of the line gets CommentColor.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace D_CorXcos
{
    public class SyntaxSettings
    {
        public List<string> Keywords = new List<string>();
        public Color KeywordColor = Color.Blue;
        public string Comment = "";
        public Color CommentColor = Color.Green;
    }

    public class SyntaxRichTextBox : RichTextBox
    {
        SyntaxSettings settings = new SyntaxSettings();
        Regex mots;
        bool colorie;

        public SyntaxSettings Settings
        {
            get { return settings; }
        }

        public void CompileKeywords()
        {
            mots = settings.Keywords.Count == 0 ? null
                : new Regex(@"\b(" + string.Join("|", settings.Keywords.ConvertAll(Regex.Escape)) + @")\b");
            ProcessAllLines();
        }

        /// <summary>
        /// Colours the whole text again.
        /// </summary>
        public void ProcessAllLines()
        {
            if (colorie) return;
            colorie = true;
            int sel = SelectionStart, lg = SelectionLength;
            SelectAll();
            SelectionColor = ForeColor;
            if (mots != null)
                foreach (Match m in mots.Matches(Text))
                    Colorie(m.Index, m.Length, settings.KeywordColor);
            if (settings.Comment.Length > 0)
                foreach (Match m in Regex.Matches(Text, Regex.Escape(settings.Comment) + ".*"))
                    Colorie(m.Index, m.Length, settings.CommentColor);
            Select(sel, lg);
            colorie = false;
        }

        void Colorie(int debut, int longueur, Color c)
        {
            Select(debut, longueur);
            SelectionColor = c;
        }

        // Mono drops the colours given before the window exists
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ProcessAllLines();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ProcessAllLines();
        }
    }
}
