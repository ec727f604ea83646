/*
 * Runs every test body that touches forms on one background STA thread, fed by a blocking queue,
 * so all forms share a single thread. Run blocks the caller until the body ends and rethrows its
 * failure. Fenetre builds and shows the main window. Modal answers dialogs from a timer while the
 * body is blocked in one. Champ and Appelle reach non-public instance fields and methods by
 * reflection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using D_CorXcos;

namespace D_Scil.Tests
{
    /// <summary>
    /// Les formulaires vivent sur un seul thread STA ; Ui.Run y execute le corps d'un test.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// The actions are consumed one at a time, in the order they were added, by the thread
        /// started in the static constructor.
        /// </summary>
        static readonly BlockingCollection<Action> file = new BlockingCollection<Action>();

        static Ui()
        {
            Thread t = new Thread(() => { foreach (Action a in file.GetConsumingEnumerable()) a(); });
            t.SetApartmentState(ApartmentState.STA);
            // As a background thread it does not keep the test process alive after the tests end.
            t.IsBackground = true;
            t.Start();
        }

        public static void Run(Action a)
        {
            Exception err = null;
            using (ManualResetEvent fin = new ManualResetEvent(false))
            {
                // The exception is caught so it never escapes the consumer loop, which would stop
                // the queue. The finally always signals, so WaitOne returns even when the body
                // fails.
                file.Add(() => { try { a(); } catch (Exception e) { err = e; } finally { fin.Set(); } });
                fin.WaitOne();
            }
            // The original exception is kept as the inner exception, so its stack trace is not
            // lost.
            if (err != null) throw new Exception(err.Message, err);
        }

        /// <summary>
        /// Fenetre principale comme la cree Program.Main, affichee, evenements Load et Shown traites.
        /// </summary>
        public static MainWindow Fenetre(params string[] args)
        {
            // Any previous value of Program._mainwindow is replaced, so only one main window is
            // tracked at a time.
            Program._mainwindow = new MainWindow();
            foreach (string s in args)
                Program._mainwindow.SetArgument(s);
            Program._mainwindow.Show();
            Application.DoEvents();
            Application.DoEvents();
            return Program._mainwindow;
        }

        /// <summary>
        /// Execute corps en repondant dans l'ordre aux boites modales qu'il ouvre ; une boite de plus est fermee.
        /// </summary>
        public static void Modal(Action corps, params Action<Form>[] reponses)
        {
            // n counts the answers already used. vues stops a dialog that is still closing from
            // being answered a second time.
            int n = 0;
            List<Form> vues = new List<Form>();
            using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // A Forms timer ticks through the message loop of the modal dialog, which runs on
                // this same thread, so this handler runs while corps is blocked in ShowDialog. It
                // handles one dialog per tick, so a nested dialog is reached about 100 ms later.
                t.Tick += delegate
                {
                    foreach (Form d in Application.OpenForms)
                        if (d.Modal && d.Visible && !vues.Contains(d))
                        {
                            vues.Add(d);
                            if (n < reponses.Length) reponses[n++](d); else d.Close();
                            break;
                        }
                };
                t.Start();
                // Disposing the timer when corps returns stops it.
                corps();
            }
        }

        public static T Champ<T>(object o, string nom)
        {
            // An unknown name makes GetField return null, and GetValue then throws. Static fields
            // are not found.
            return (T)o.GetType().GetField(nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void Appelle(object o, string nom, params object[] args)
        {
            // Overloaded names make GetMethod throw. The return value is discarded, and exceptions
            // from the call arrive wrapped in TargetInvocationException.
            o.GetType().GetMethod(nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        public static void Clic(object fenetre, string menu)
        {
            Champ<ToolStripItem>(fenetre, menu).PerformClick();
        }
    }
}
