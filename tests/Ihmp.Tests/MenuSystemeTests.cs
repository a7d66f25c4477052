using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Milavik.Ihmp;
using Xunit;

namespace Ihmp.Tests
{
    public class MenuSystemeTests : TestIhmp
    {
        const string Titre = "IHMP P1 - IHMP V1.0.0";

        [Fact]
        public void LaMiseAuPointConfirmeeFaitClignoterLeTitreJusquALaCommandeSuivante()
        {
            Demarrer();
            Repondre(box => Cliquer(box, "Yes"));

            CommandeSysteme(10);

            Assert.Equal(MainForm.TypeModeExploitation.MISE_AU_POINT, MainForm.ModeExploitation);
            Assert.Equal(Titre + " [Mise au point.]", Form.Text);
            Appeler(Form, "TMR_Clignotement_Tick", null, EventArgs.Empty);
            Assert.Equal(Titre, Form.Text);
            Appeler(Form, "TMR_Clignotement_Tick", null, EventArgs.Empty);
            Assert.Equal(Titre + " [Mise au point.]", Form.Text);

            CommandeSysteme(10);

            Assert.Equal(MainForm.TypeModeExploitation.NORMAL, MainForm.ModeExploitation);
            Assert.Equal(Titre, Form.Text);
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
                langues = Champ<ListBox>(dlg, "LST_Langues");
                dlg.DialogResult = DialogResult.Cancel;
            });

            CommandeSysteme(11);

            Assert.Equal(new[] { "fr-FR", "en-US" }, langues.Items.Cast<System.Globalization.CultureInfo>().Select(c => c.Name));
            Assert.Equal("fr-FR", ((System.Globalization.CultureInfo)langues.SelectedItem).Name);
        }

        [Fact]
        public void UneMiseAJourDesAssembliesOuUnRedemarrageDuCollecteurMontreLaFenetreDeRedemarrage()
        {
            Demarrer();
            // The restart itself (Application.Restart) would restart the test host.
            FixerChamp(Form, "_TMR", new System.Threading.Timer(o => { }));

            Appeler(Form, "TMR_Watch_Tick", null, EventArgs.Empty);
            Assert.Empty(Application.OpenForms.OfType<RestartForm>());

            File.WriteAllText(Partage.Racine + "Assemblies/ihmp/ihmp.exe", "");
            File.SetLastWriteTime(Partage.Racine + "Assemblies/ihmp/ihmp.exe", DateTime.Now.AddMinutes(1));
            Appeler(Form, "TMR_Watch_Tick", null, EventArgs.Empty);

            RestartForm restart = Application.OpenForms.OfType<RestartForm>().Single();
            Assert.Equal("Veuillez patientez. Mise à jour en cours", restart.Controls[0].Text);
            Appeler(Form, "ThreadSafeFermerRestart");

            FixerChamp(Form, "m_dateDémarrageCollecteur", DateTime.MinValue);
            Appeler(Form, "TMR_Watch_Tick", null, EventArgs.Empty);

            Assert.Single(Application.OpenForms.OfType<RestartForm>());
            Appeler(Form, "ThreadSafeFermerRestart");
        }
    }
}
