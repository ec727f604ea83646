/*
 * Sets up a SyntaxRichTextBox for C-style highlighting by setting the line comment marker, adding
 * a fixed keyword set, coloring keywords blue, and compiling the list.
 */
using System.Drawing;

namespace D_CorXcos
{
    class SyntaxCTextBox:SyntaxRichTextBox
    {
        public void InitCStyle() {
            this.Settings.Comment = "//";

            this.Settings.Keywords.Add("void");
            this.Settings.Keywords.Add("int");
            this.Settings.Keywords.Add("short");
            this.Settings.Keywords.Add("for");
            this.Settings.Keywords.Add("include");
            this.Settings.Keywords.Add("define");
            this.Settings.Keywords.Add("bool");
            this.Settings.Keywords.Add("if");
            this.Settings.Keywords.Add("else");

            this.Settings.KeywordColor = Color.Blue;

            // Runs after every keyword is added, so the compiled set includes all of them.
            this.CompileKeywords();
        }

    }
}
