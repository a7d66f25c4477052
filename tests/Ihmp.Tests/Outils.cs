/*
 * Shared tools for the tests. Partage copies the sample IHMP share into a fresh temporary folder
 * and deletes it on disposal, and TestIhmp builds one MainForm on that copy. TestIhmp also reads
 * and sets private fields and calls private methods by reflection, sends system commands, answers
 * modal windows from a timer, and reads or writes collector variables through a ClientDC. Parallel
 * runs are turned off because the tests share static state, such as MainForm.ModeExploitation,
 * Application.OpenForms and the process's standard error.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Milavik.Ihmp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ihmp.Tests
{
    /// <summary>A copy of the sample share, for one test.</summary>
    public sealed class Partage : IDisposable
    {
        /// <summary>
        /// A GUID without dashes keeps each copy apart from the others in the temporary folder.
        /// </summary>
        readonly string _Dossier = Path.Combine(Path.GetTempPath(), "ihmp-" + Guid.NewGuid().ToString("N"));

        public Partage()
        {
            // Copies the IHMP folder that sits next to the test assembly.
            Copier(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IHMP"), Racine);
        }

        /// <summary>
        /// Ends with a slash, so that file names can be appended by concatenation.
        /// </summary>
        public string Racine { get { return Path.Combine(_Dossier, "IHMP") + "/"; } }
        public string XmlDataPath { get { return Racine + "XMLData/"; } }
        /// <summary>MainForm takes the pupitre from the last folder after a backslash.</summary>
        public string SpecificDataPath { get { return XmlDataPath + "Specific_data\\P1\\"; } }

        public string Fichier(string nom)
        {
            // Builds the path with the platform separator, unlike SpecificDataPath.
            return Path.Combine(XmlDataPath, "Specific_data", "P1", nom);
        }

        /// <summary>Changes an XML file of the share.</summary>
        public void Modifier(string fichier, Action<XmlDocument> modification)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(fichier);
            modification(xmlDoc);
            // The file is saved back in place, so the change must be made before Demarrer reads
            // it.
            xmlDoc.Save(fichier);
        }

        /// <summary>
        /// Copies recursively, files first and then each subfolder. File.Copy throws if a target
        /// exists, which a fresh folder rules out.
        /// </summary>
        static void Copier(string source, string cible)
        {
            Directory.CreateDirectory(cible);
            foreach (string fichier in Directory.GetFiles(source))
                File.Copy(fichier, Path.Combine(cible, Path.GetFileName(fichier)));
            foreach (string dossier in Directory.GetDirectories(source))
                Copier(dossier, Path.Combine(cible, Path.GetFileName(dossier)));
        }

        public void Dispose()
        {
            // Deletes the whole temporary folder, including the copy.
            Directory.Delete(_Dossier, true);
        }
    }

    /// <summary>A test that starts the program on its own copy of the sample share.</summary>
    public abstract class TestIhmp : IDisposable
    {
        /// <summary>
        /// xUnit makes one instance per test, so each test gets its own share.
        /// </summary>
        protected readonly Partage Partage = new Partage();
        protected MainForm Form;

        protected MainForm Demarrer(params object[] args)
        {
            Form = new MainForm();
            Form.InitForm("IHMP P1", Partage.XmlDataPath, Partage.SpecificDataPath, "127.0.0.1", args);
            // Runs pending window messages, so start-up work queued on the message loop is done
            // before the test looks.
            Application.DoEvents();
            return Form;
        }

        public virtual void Dispose()
        {
            if (MainForm._Init != null)
                MainForm._Init.Dispose();
            Form.Close();
            Form.Dispose();
            // ModeExploitation is static, so resetting it keeps one test's mode from reaching the
            // next.
            MainForm.ModeExploitation = MainForm.TypeModeExploitation.NORMAL;
            Partage.Dispose();
        }

        public static T Champ<T>(object objet, string nom)
        {
            // GetField searches the runtime type. Private fields declared in a base class are not
            // found, and a missing name ends in a NullReferenceException.
            return (T)objet.GetType().GetField(nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(objet);
        }

        public static void FixerChamp(object objet, string nom, object valeur)
        {
            // Only non-public fields are searched here.
            objet.GetType().GetField(nom, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(objet, valeur);
        }

        public static object Appeler(object objet, string nom, params object[] args)
        {
            // params packs handler arguments such as (null, EventArgs.Empty) into the invoked
            // call. An overloaded name would make GetMethod ambiguous.
            return objet.GetType().GetMethod(nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(objet, args);
        }

        /// <summary>Hands a WM_SYSCOMMAND to the main window, as its system menu does.</summary>
        protected void CommandeSysteme(int commande)
        {
            // The command number goes in wParam. Reading Handle creates the window handle if it
            // does not exist yet.
            Message msg = Message.Create(Form.Handle, 0x112, (IntPtr)commande, IntPtr.Zero);
            Appeler(Form, "WndProc", msg);
        }

        /// <summary>Answers the next modal window from a timer, since it blocks the test.</summary>
        public static void Repondre(Action<Form> reponse)
        {
            // A WinForms timer ticks on the UI thread, and also inside the modal window's own
            // message loop, so it can act while the test's call is blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Takes the last open modal window; until one appears, each tick just returns.
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (modal == null)
                    return;
                // Disposed before answering, so the answer cannot run twice.
                timer.Dispose();
                reponse(modal);
            };
            timer.Start();
        }

        /// <summary>Reads a variable of the collector.</summary>
        public static object LireVariable(Milavik.Collecteur.WrapperDC wrapper, string nom)
        {
            // The name is a key with a null value, which Variables_ReadValue fills in.
            System.Collections.SortedList sl = new System.Collections.SortedList { { nom, null } };
            new Milavik.Collecteur.ClientDC(new Milavik.Collecteur.Diagnostic("", ""), wrapper, "test").Variables_ReadValue("test", sl);
            return sl[nom];
        }

        /// <summary>Writes variables to the collector: a name, its value, the next name...</summary>
        public static void EcrireVariables(Milavik.Collecteur.WrapperDC wrapper, params object[] nomsEtValeurs)
        {
            System.Collections.SortedList sl = new System.Collections.SortedList();
            // Names and values alternate. An odd count throws on i + 1, and a repeated name makes
            // SortedList.Add throw.
            for (int i = 0; i < nomsEtValeurs.Length; i += 2)
                sl.Add(nomsEtValeurs[i], nomsEtValeurs[i + 1]);
            new Milavik.Collecteur.ClientDC(new Milavik.Collecteur.Diagnostic("", ""), wrapper, "test").Variables_WriteValue("test", sl);
        }

        public static void Cliquer(Form form, string texte)
        {
            // Clicks the first button with that text, for example Yes or No in a message box.
            form.Controls.OfType<Button>().First(b => b.Text == texte).PerformClick();
        }

        /// <summary>Lets the windows' timers and invokes run for a while.</summary>
        public static void Attendre(int ms)
        {
            // Loops on DoEvents with 20 ms sleeps until the deadline, instead of one long sleep
            // that would freeze the message loop.
            DateTime fin = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < fin)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
