using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("D_Scil.Tests")]
[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]

namespace D_CorXcos
{
    static class Program
    {
        /// <summary>
        /// Fenetre principale, lue par les boites de dialogue et le panneau des courbes.
        /// </summary>
        public static MainWindow _mainwindow;

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            _mainwindow = new MainWindow();
            foreach (string s in args)
                _mainwindow.SetArgument(s);
            Application.Run(_mainwindow);
        }
    }
}
