/*
 * Tests the main window's communication status strip. Each test starts the program on the prepared
 * share, then runs the strip's timers by calling their tick handlers directly. Server states are
 * changed through the form's WrapperDC between ticks, so each Messages call shows the states set
 * just before it. Private fields are read to check the scrolling messages, the greying of the
 * window while the share folder is gone, and the errors window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Milavik.Ihmp;
using Xunit;

namespace Ihmp.Tests
{
    public class ComStatutTests : TestIhmp
    {
        ComStatut Statut { get { return Champ<ComStatut>(Form, "CTL_MotDeVie"); } }

        /// <summary>
        /// Runs one status tick and returns the scrolling message's texts in order. The first
        /// assert checks that Textes and the message's child controls are the same labels in the
        /// same order, so no stale label remains.
        /// </summary>
        string[] Messages()
        {
            Appeler(Statut, "Timer_Statut_Tick", null, EventArgs.Empty);
            MessageDeroulant message = Champ<MessageDeroulant>(Statut, "_DescriptionConnection");
            Assert.Equal(message.Textes, message.Controls.Cast<Label>());
            return message.Textes.Select(l => l.Text).ToArray();
        }

        const string Simule = "Le mode d'alimentation des données issues des collecteurs « Automate ligne 2 » est paramétré en mode SIMULE. Le mode SIMULE ne doit être utilisé que pour la maintenance du produit.";

        [Fact]
        public void LeBandeauCOMMontreUnMessageParSourceDeconnecteeOuSimulee()
        {
            Demarrer();

            Assert.Equal(new[] { Simule }, Messages());
            // The scrolling message is drawn over LBL_EtatConnexion, whose place it takes.
            Assert.True(Statut.Controls.GetChildIndex(Champ<MessageDeroulant>(Statut, "_DescriptionConnection")) < Statut.Controls.GetChildIndex(Champ<Label>(Statut, "LBL_EtatConnexion")));

            // Stopping API1 puts the offline message ahead of the simulation message.
            Form.TheWrapperDC.DeconnectServer("API1");
            Assert.Equal(new[] { "Votre collecteur est hors-ligne à cause d'un problème TCP/IP", Simule }, Messages());

            // Once API1 is simulated, the expected list changes to one general message instead of
            // one message per source.
            Form.TheWrapperDC.SimuleServer("API1");
            Assert.Equal(new[] { "IHM en Mode Simulé" }, Messages());

            // With both sources connected, no message is left.
            Form.TheWrapperDC.ConnectServer("API1");
            Form.TheWrapperDC.ConnectServer("API2");
            Assert.Empty(Messages());

            // Each half-second icon releases the one it replaces.
            Appeler(Statut, "Timer_Icone_Tick", null, EventArgs.Empty);
            System.Drawing.Image icone = Champ<PictureBox>(Statut, "PB_State").Image;
            Appeler(Statut, "Timer_Icone_Tick", null, EventArgs.Empty);
            // A disposed GDI+ Image throws ArgumentException on Width, so this shows that the
            // second tick disposed the first icon.
            Assert.Throws<ArgumentException>(() => icone.Width);
        }

        [Fact]
        public void SansCollecteurLaFenetreEstGriseeEtLErreurAfficheeJusquACeQuIlRevienne()
        {
            Demarrer();
            Label erreur = Champ<Label>(Form, "LBL_Error");
            Assert.False(erreur.Visible);
            // The trailing separator is dropped so that the folder itself can be renamed.
            string xmlData = Partage.XmlDataPath.TrimEnd('/');

            // Without this folder, CommError turns true on the next tick.
            Directory.Move(xmlData, xmlData + ".absent");
            Messages();

            Assert.True(erreur.Visible);
            Assert.False(Champ<BandeauEtat>(Form, "CTL_BandeauEtat").Enabled);
            Assert.False(((Control)Champ<IContainerIhmpScreen>(Form, "_CtrlRoot")).Enabled);
            ErrorComForm erreurs = Champ<ErrorComForm>(Statut, "_errorForm");
            Assert.Equal(1, erreurs.GetNbErrors());

            Directory.Move(xmlData + ".absent", xmlData);
            Messages();

            Assert.False(erreur.Visible);
            Assert.True(Champ<BandeauEtat>(Form, "CTL_BandeauEtat").Enabled);
            // The count stays at 1: the collector's return adds no error and clears none.
            Assert.Equal(1, erreurs.GetNbErrors());
        }

        [Fact]
        public void LaFenetreDesErreursGardeLesDeuxCentsDernieresEtSEfface()
        {
            Demarrer();
            // Before the first status tick, the button has no errors window to show.
            Button bouton = Champ<Button>(Statut, "BTN_Errors");
            bouton.PerformClick();
            Assert.False(bouton.Enabled);

            Messages();
            bouton.PerformClick();
            ErrorComForm erreurs = Champ<ErrorComForm>(Statut, "_errorForm");
            Assert.True(erreurs.Visible);

            // One error more than the window keeps: the oldest, "erreur 1", is dropped.
            for (int i = 1; i <= 201; i++)
                erreurs.AddError("erreur " + i);

            ListView liste = Champ<ListView>(erreurs, "LV_Errors");
            Assert.Equal(200, liste.Items.Count);
            Assert.Equal("erreur 2", liste.Items[0].Text);

            Cliquer(erreurs, "Effacer");
            Assert.Equal(0, erreurs.GetNbErrors());
            Cliquer(erreurs, "Fermer");
            Assert.False(erreurs.Visible);
        }
    }
}
