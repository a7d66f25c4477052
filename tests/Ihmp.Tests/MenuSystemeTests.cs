/*
 * Drives the main window's system-menu commands by handing it WM_SYSCOMMAND messages, and answers
 * the modal windows they open with Repondre, armed beforehand. It checks the toggle of the tuning
 * mode and its blinking title, the language dialog, and the watch tick that opens a RestartForm
 * after an assembly update or a collector restart. It also checks the native menu calls, captured
 * by redirecting the process's standard error at descriptor level.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Milavik.Ihmp;
using Xunit;

namespace Ihmp.Tests
{
    public class MenuSystemeTests : TestIhmp
    {
        /// <summary>
        /// This is the window title expected after Demarrer, which passes "IHMP P1" as the name.
        /// </summary>
        const string Titre = "IHMP P1 - IHMP V1.0.0";

        [Fact]
        public void LaMiseAuPointConfirmeeFaitClignoterLeTitreJusquALaCommandeSuivante()
        {
            Demarrer();
            // Armed before the command, because the confirmation box is modal and would block the
            // call.
            Repondre(box => Cliquer(box, "Yes"));

            CommandeSysteme(10);

            Assert.Equal(MainForm.TypeModeExploitation.MISE_AU_POINT, MainForm.ModeExploitation);
            Assert.Equal(Titre + " [Mise au point.]", Form.Text);
            // Each blink tick toggles the suffix, first off and then on again.
            Appeler(Form, "TMR_Clignotement_Tick", null, EventArgs.Empty);
            Assert.Equal(Titre, Form.Text);
            Appeler(Form, "TMR_Clignotement_Tick", null, EventArgs.Empty);
            Assert.Equal(Titre + " [Mise au point.]", Form.Text);

            // No answer is armed here, so leaving the mode must not ask for confirmation, or the
            // test would block.
            CommandeSysteme(10);

            Assert.Equal(MainForm.TypeModeExploitation.NORMAL, MainForm.ModeExploitation);
            Assert.Equal(Titre, Form.Text);
            // Back in normal mode, the blink timer is stopped and the plain title stays.
            Assert.False(Champ<Timer>(Form, "TMR_Clignotement").Enabled);
        }

        [Fact]
        public void LaMiseAuPointRefuseeResteEnModeNormal()
        {
            Demarrer();
            Repondre(box => Cliquer(box, "No"));

            CommandeSysteme(10);

            Assert.Equal(MainForm.TypeModeExploitation.NORMAL, MainForm.ModeExploitation);
            Assert.Equal(Titre, Form.Text);
        }

        [Fact]
        public void LeChangementDeLangueProposeLesLanguesDuPupitreLaCouranteChoisie()
        {
            Demarrer();
            ListBox langues = null;
            Repondre(dlg =>
            {
                // The list box is kept so its items can be checked after the dialog is cancelled.
                langues = Champ<ListBox>(dlg, "LST_Langues");
                dlg.DialogResult = DialogResult.Cancel;
            });

            CommandeSysteme(11);

            // These are the pupitre's languages from the share, in that order, with the current
            // culture selected.
            Assert.Equal(new[] { "fr-FR", "en-US" }, langues.Items.Cast<System.Globalization.CultureInfo>().Select(c => c.Name));
            Assert.Equal("fr-FR", ((System.Globalization.CultureInfo)langues.SelectedItem).Name);
        }

        [Fact]
        public void UneMiseAJourDesAssembliesOuUnRedemarrageDuCollecteurMontreLaFenetreDeRedemarrage()
        {
            Demarrer();
            // The restart itself (Application.Restart) would restart the test host.
            FixerChamp(Form, "_TMR", new System.Threading.Timer(o => { }));

            // Nothing has changed yet, so no restart window opens.
            Appeler(Form, "TMR_Watch_Tick", null, EventArgs.Empty);
            Assert.Empty(Application.OpenForms.OfType<RestartForm>());

            File.WriteAllText(Partage.Racine + "Assemblies/ihmp/ihmp.exe", "");
            // Dated a minute in the future, so the executable counts as updated.
            File.SetLastWriteTime(Partage.Racine + "Assemblies/ihmp/ihmp.exe", DateTime.Now.AddMinutes(1));
            Appeler(Form, "TMR_Watch_Tick", null, EventArgs.Empty);

            RestartForm restart = Application.OpenForms.OfType<RestartForm>().Single();
            Assert.Equal("Veuillez patientez. Mise à jour en cours", restart.Controls[0].Text);
            // Closes the window so the next check starts from no open RestartForm.
            Appeler(Form, "ThreadSafeFermerRestart");

            // A start date of MinValue makes the next tick treat the collector as restarted.
            FixerChamp(Form, "m_dateDémarrageCollecteur", DateTime.MinValue);
            Appeler(Form, "TMR_Watch_Tick", null, EventArgs.Empty);

            Assert.Single(Application.OpenForms.OfType<RestartForm>());
            Appeler(Form, "ThreadSafeFermerRestart");

            // Without the collector, the watch goes on at the next tick.
            string xmlData = Partage.XmlDataPath.TrimEnd('/');
            // XMLData is moved away for one tick and put back before the assert.
            Directory.Move(xmlData, xmlData + ".absent");
            Appeler(Form, "TMR_Watch_Tick", null, EventArgs.Empty);
            Directory.Move(xmlData + ".absent", xmlData);
            Assert.True(Champ<Timer>(Form, "TMR_Watch").Enabled);
        }

        [DllImport("libc")]
        static extern int dup(int fd);
        [DllImport("libc")]
        static extern int dup2(int fd, int fd2);

        /// <summary>What the USER32 stand-in writes to the process's standard error during action.</summary>
        static string AppelsUser32(Action action)
        {
            string fichier = Path.GetTempFileName();
            // Keeps a duplicate of descriptor 2 for restoring. dup2 then points descriptor 2 at
            // the file, so writes from native code that bypass Console.Error are captured too.
            int stderr = dup(2);
            using (FileStream flux = new FileStream(fichier, FileMode.Create))
            {
                dup2((int)flux.SafeFileHandle.DangerousGetHandle(), 2);
                // The finally restores standard error even if the action throws, and the stream is
                // closed before the file is read.
                try { action(); }
                finally { dup2(stderr, 2); }
            }
            string appels = File.ReadAllText(fichier);
            File.Delete(fichier);
            return appels;
        }

        [Fact]
        public void LeMenuSystemeGardeLIdDeLaMiseAuPointEtLitLesSuccesCommeTels()
        {
            string appels = AppelsUser32(() => Demarrer());

            // The tuning-mode item keeps id 10, the same command number the tests send.
            Assert.Contains("ModifyMenuW(menu=0x1, position=10, flags=0x0, id=10, item=\"Mise au point\")", appels);
            SystemMenu menu = SystemMenu.FromForm(Form);
            // Each wrapper call reports the native success as true.
            Assert.Equal(new[] { true, true, true, true },
                new[] { menu.InsertMenu(3, 12, "Essai"), menu.AppendSeparator(), menu.RemoveMenu(3), menu.ModifyMenu(11, "Langue") });
        }
    }
}
