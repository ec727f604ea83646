/*
 * Implements a TextWriter that appends everything written to it to a Windows Forms TextBox, so
 * console output can be redirected there. Only Write(char) and Write(string) are overridden, and
 * Write(char) forwards to Write(string).
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace D_CorXcos
{
    /// <summary>
    /// Sortie console recopiee dans la zone de texte de l'onglet de sortie.
    /// </summary>
    public class TextBoxStreamWriter : TextWriter
    {
        TextBox _output;

        public TextBoxStreamWriter(TextBox output)
        {
            _output = output;
        }

        public override void Write(char value)
        {
            Write(value.ToString());
        }

        public override void Write(string value)
        {
            // Once the box is disposed, writes are silently dropped.
            if (value == null || _output.IsDisposed) return;
            // Line endings are normalized in two steps: CRLF first becomes LF so it is not
            // doubled, then every LF becomes the platform newline.
            string s = value.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            // A write from another thread is posted to the UI thread with BeginInvoke and not
            // awaited, so the caller never blocks on the box.
            if (_output.InvokeRequired)
                _output.BeginInvoke(new Action<string>(_output.AppendText), s);
            else
                _output.AppendText(s);
        }

        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
