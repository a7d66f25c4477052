/*
 * Tests that drive the form through helpers inherited from TestIhmp, with the second argument of
 * Demarrer set to true for test mode, and read or invoke private members by name through Champ and
 * Appeler. They check three things: server states during and after a run, where the test dialog
 * sits, and how the dialog's source buttons and variable list change the state read from the
 * wrapper and the status banner.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Milavik.Collecteur;
using Milavik.Ihmp;
using Xunit;

namespace Ihmp.Tests
{
    public class TestTailleTests : TestIhmp
    {
        /// <summary>
        /// Turns each string array from ListServeurs into "name:state" using entries 0 and 2, so
        /// ["API1", x, "STARTED"] gives "API1:STARTED".
        /// </summary>
        string[] Etats()
        {
            ArrayList serveurs;
            Form.TheWrapperDC.ListServeurs(out serveurs);
            return serveurs.Cast<string[]>().Select(s => s[0] + ":" + s[2]).ToArray();
        }

        [Fact]
        public void LeModeTestSimuleLesServeursOuvreLeDialogueADroiteEtLaFermetureRestaureTout()
        {
            // Adds a third server, API3, as STOPPED to collecteur.xml before start-up, so the test
            // can show that test mode overrides that state and that closing brings it back.
            Partage.Modifier(Partage.XmlDataPath + "collecteur.xml", x =>
            {
                XmlElement arrete = x.CreateElement("Serveur");
                arrete.SetAttribute("Name", "API3");
                arrete.SetAttribute("State", "STOPPED");
                x.SelectSingleNode("//Serveurs").AppendChild(arrete);
            });
            bool prevenu = false;

            Demarrer(new FormClosedEventHandler((s, e) => prevenu = true), true);

            // In test mode all three servers read SIMULED, including API3, which the file lists as
            // STOPPED.
            Assert.Equal(new[] { "API1:SIMULED", "API2:SIMULED", "API3:SIMULED" }, Etats());
            Assert.Equal(IhmpResize.s_rectThisScreenInital, new System.Drawing.Rectangle(0, 0, 800, 600));
            TestIhmpDlg dialogue = Champ<TestIhmpDlg>(Form, "m_TestIhmpDlg");
            Assert.True(dialogue.Visible);
            Assert.Equal("Test IHMP [IHMP P1 - IHMP V1.0.0]", dialogue.Text);
            // The dialog's left edge sits on the form's right edge, and moving the form 30 pixels
            // moves the dialog with it, keeping the tops aligned.
            Assert.Equal(Form.Right, dialogue.Left);
            Form.Left += 30;
            Assert.Equal(Form.Right, dialogue.Left);
            Assert.Equal(Form.Top, dialogue.Top);

            Form.Close();

            // Either a disposed or a hidden dialog passes.
            Assert.True(dialogue.IsDisposed || !dialogue.Visible);
            // After closing, API3 is STOPPED again as in the file, while API1 reads STARTED and
            // API2 stays SIMULED.
            Assert.Equal(new[] { "API1:STARTED", "API2:SIMULED", "API3:STOPPED" }, Etats());
            Assert.True(prevenu);
        }

        [Fact]
        public void LesBoutonsDesSourcesChangentLEtatDuServeurChoisi()
        {
            Demarrer(null, true);
            SourcesManager sources = Champ<SourcesManager>(Champ<TestIhmpDlg>(Form, "m_TestIhmpDlg"), "CTL_Sources");
            ListView liste = Champ<ListView>(sources, "LTV_Sources");
            Button connecter = Champ<Button>(sources, "BTN_Connecter"), simuler = Champ<Button>(sources, "BTN_Simuler"), arreter = Champ<Button>(sources, "BTN_Arreter");

            // Before any click, API1 allows only Arreter and shows image 2; stopping it gives
            // image 1 and connecting gives image 0.
            liste.Items[0].Selected = true;
            Assert.Equal(new[] { false, false, true }, new[] { connecter.Enabled, simuler.Enabled, arreter.Enabled });
            Assert.Equal(2, liste.Items[0].ImageIndex);

            arreter.PerformClick();

            Assert.Equal(StateServer.STOPPED, Form.TheWrapperDC.GetStateServer("API1"));
            Assert.Equal(new[] { true, true, false }, new[] { connecter.Enabled, simuler.Enabled, arreter.Enabled });
            Assert.Equal(1, liste.Items[0].ImageIndex);

            connecter.PerformClick();

            Assert.Equal(StateServer.STARTED, Form.TheWrapperDC.GetStateServer("API1"));
            Assert.Equal(0, liste.Items[0].ImageIndex);
        }

        [Fact]
        public void LesVariablesEchangeesSontListeesEtUneValeurForceeEteintUnVoyant()
        {
            Demarrer(null, true);
            VariablesEchangéesCtrl variables = Champ<VariablesEchangéesCtrl>(Champ<TestIhmpDlg>(Form, "m_TestIhmpDlg"), "CTL_Variables");
            ListView liste = Champ<ListView>(variables, "LVW_Liste");
            BandeauEtat bandeau = Champ<BandeauEtat>(Form, "CTL_BandeauEtat");

            // Calls the banner's timer handler directly, then waits 1500 ms before the list is
            // read.
            Appeler(bandeau, "TMR_timer1_Tick_1", null, EventArgs.Empty);
            Attendre(1500);

            // Sorted with the ordinal comparer so that the check does not depend on the order in
            // which the list was filled.
            Assert.Equal(new[] { "Alarmes_Ligne2", "Defaut_Ligne1", "Marche_Ligne1", "MotDeVie_API1", "MotDeVie_API2", "Temperature_Four" },
                liste.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t, StringComparer.Ordinal));
            ListViewItem defaut = liste.Items.Cast<ListViewItem>().Single(i => i.Text == "Defaut_Ligne1");
            Assert.Equal("1", defaut.SubItems[1].Text);
            Assert.Equal("Défaut ligne 1", bandeau.flowLayoutPanel1.Controls[0].Text);

            defaut.Selected = true;
            // The reply to the entry dialog is set up before the double-click that raises it,
            // entering 0 and validating.
            Repondre(saisie =>
            {
                Champ<TextBox>(saisie, "TBX_Valeur").Text = "0";
                Cliquer(saisie, "Valider");
            });
            Appeler(variables, "LVW_Liste_MouseDoubleClick", null, null);
            Appeler(bandeau, "TMR_timer1_Tick_1", null, EventArgs.Empty);

            Assert.Equal("0", defaut.SubItems[1].Text);
            // With Defaut_Ligne1 forced to 0, the next tick leaves the banner's first label empty.
            Assert.Equal("", bandeau.flowLayoutPanel1.Controls[0].Text);

            // A value that is no integer is not written.
            Repondre(saisie =>
            {
                Champ<TextBox>(saisie, "TBX_Valeur").Text = "1,5";
                Cliquer(saisie, "Valider");
            });
            Appeler(variables, "LVW_Liste_MouseDoubleClick", null, null);
            // Reading the variable through the wrapper still gives "0", so the rejected "1,5" left
            // the stored value unchanged.
            Assert.Equal("0", LireVariable(Form.TheWrapperDC, "Defaut_Ligne1<<API1.DB10.DBW0"));
        }
    }
}
