/*
 * Exercises the data side of the program: the status lights in the banner, the life-word counters
 * written to the controllers, and the conditions that test collector variables. DonneesTests
 * starts the whole main window on a copied share and drives its private handlers by reflection.
 * ConditionsTests builds a GroupGuard alone over a collector wrapper and records every condition
 * that changes state. Values are written and read through the collector with the helpers of
 * TestIhmp, and a refresh is forced by hand, so no test waits on a UI timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Milavik.Collecteur;
using Milavik.Ihmp;
using Milavik.Ihmp.Data;
using Xunit;

namespace Ihmp.Tests
{
    public class DonneesTests : TestIhmp
    {
        /// <summary>
        /// Index 0, 1 and 2 are the first three lights in the banner's flow panel.
        /// </summary>
        Button Voyant(int index)
        {
            return (Button)Champ<BandeauEtat>(Form, "CTL_BandeauEtat").flowLayoutPanel1.Controls[index];
        }

        /// <summary>
        /// Calls the banner's timer handler directly, with a null sender, so the refresh happens at
        /// once instead of on the next tick.
        /// </summary>
        void MettreAJourLeBandeau()
        {
            Appeler(Champ<BandeauEtat>(Form, "CTL_BandeauEtat"), "TMR_timer1_Tick_1", null, EventArgs.Empty);
        }

        [Fact]
        public void UnVoyantVraiMontreSaCouleurEtSonTexteEtSEteintQuandIlDevientFaux()
        {
            Demarrer();

            MettreAJourLeBandeau();

            Assert.Equal(Color.Red, Voyant(0).BackColor);
            Assert.Equal("Défaut ligne 1", Voyant(0).Text);
            Assert.Equal("", Voyant(2).Text);

            // Writing the string "0" is enough to make the default condition false.
            EcrireVariables(Form.TheWrapperDC, "Defaut_Ligne1<<API1.DB10.DBW0", "0");
            MettreAJourLeBandeau();

            Assert.Equal(Color.Transparent, Voyant(0).BackColor);
            Assert.Equal("", Voyant(0).Text);
            Assert.Equal("Ligne 1 en marche", Voyant(1).Text);
        }

        [Fact]
        public void LesMotsDeVieComptentAChaquePeriode()
        {
            // A life word listed twice is still written.
            Partage.Modifier(Partage.Fichier("ihmpLifeWord.xml"), x =>
            {
                // The period is set to 100 so that several periods pass within the sleeps below.
                x.SelectSingleNode("//Frequence").InnerText = "100";
                x.DocumentElement.AppendChild(x.SelectSingleNode("//MotDeVie").Clone());
            });
            Demarrer();

            // These are plain sleeps, not Attendre, and the counters still advance, so the writing
            // does not depend on the message loop.
            System.Threading.Thread.Sleep(1000);
            int premier = (int)LireVariable(Form.TheWrapperDC, "MotDeVie_API1<<API1.DB1.DBW0");
            System.Threading.Thread.Sleep(500);
            int second = (int)LireVariable(Form.TheWrapperDC, "MotDeVie_API1<<API1.DB1.DBW0");

            // The bounds are 3 to 12 after one second and 2 to 7 after another half second, which
            // leaves slack around the nominal count.
            Assert.InRange(premier, 3, 12);
            Assert.InRange(second - premier, 2, 7);
            // Both controllers' counters hold the same value, so they advance in step.
            Assert.Equal(second, LireVariable(Form.TheWrapperDC, "MotDeVie_API2<<API2.DB1.DBW0"));

            // Stopped, then launched again, the life words count on.
            MotDeVieManager motsDeVie = Champ<MotDeVieManager>(Form, "_MotDeVieAutomate");
            motsDeVie.Stop();
            System.Threading.Thread.Sleep(300);
            // The value read after Stop is the base for the check after Launch.
            int arret = (int)LireVariable(Form.TheWrapperDC, "MotDeVie_API1<<API1.DB1.DBW0");
            motsDeVie.Launch();
            System.Threading.Thread.Sleep(500);
            // A counter restarted from zero would give a negative difference here.
            Assert.InRange((int)LireVariable(Form.TheWrapperDC, "MotDeVie_API1<<API1.DB1.DBW0") - arret, 2, 7);
        }

        [Fact]
        public void LaListeDesConditionsLesGroupeEtUnDoubleClicInverseLaCondition()
        {
            // Started with the extra arguments (null, true). The test then reads the conditions
            // control held in the m_TestIhmpDlg field.
            Demarrer(null, true);
            ConditionsTestéesCtrl conditions = Champ<ConditionsTestéesCtrl>(Champ<TestIhmpDlg>(Form, "m_TestIhmpDlg"), "CTL_Conditions");
            ListView liste = Champ<ListView>(conditions, "LVW_ListeConditions");

            MettreAJourLeBandeau();

            // Items come in the order of the share's condition file, and all fall in one group
            // headed by that file name.
            Assert.Equal(new[] { "Defaut_Ligne1", "Marche_Ligne1", "Alarmes_Ligne2", "Temperature_Four" }, liste.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.All(liste.Items.Cast<ListViewItem>(), i => Assert.Equal("IHMPHEAD.XML", i.Group.Header));
            ListViewItem alarme = liste.Items[2];
            // The first four columns are the name, the label, the test as text and the state,
            // where F means false.
            Assert.Equal(new[] { "Alarmes_Ligne2", "Alarme niveau", "EGAL Valeur=1 Numbit=3", "F" }, alarme.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(s => s.Text));

            alarme.Selected = true;
            // The handler acts on the selected item, so both arguments can be null.
            Appeler(conditions, "LVW_Liste_MouseDoubleClick", null, null);
            MettreAJourLeBandeau();

            // The condition tests bit 3 equal to 1, so inverting it writes 2^3 = 8, with the
            // variable's other bits at zero.
            Assert.Equal(8, LireVariable(Form.TheWrapperDC, "Alarmes_Ligne2<<API2.DB20.DBW0"));
            Assert.Equal("V", alarme.SubItems[3].Text);
            // The third light, empty at start, now shows the alarm label.
            Assert.Equal("Alarme niveau", Voyant(2).Text);
        }
    }

    /// <summary>
    /// Tests GroupGuard without a window. Each instance gets its own share copy, wrapper and guard,
    /// and collects the conditions reported as turning true or false.
    /// </summary>
    public class ConditionsTests : IDisposable
    {
        readonly Partage _Partage = new Partage();
        readonly WrapperDC _Wrapper;
        readonly GroupGuard _Groupe = new GroupGuard();
        readonly List<Condition> _PasseAVrai = new List<Condition>();
        readonly List<Condition> _PasseAFaux = new List<Condition>();

        public ConditionsTests()
        {
            // The wrapper reads the copied XMLData folder, and its log goes to a throwaway
            // StringWriter.
            _Wrapper = new IhmpWrapperDC(_Partage.XmlDataPath, new StringWriter(), "127.0.0.1");
            _Groupe.InitClientDC(new ClientDC(new Diagnostic("", ""), _Wrapper, "test"));
            // The handler adds to the lists on every update, so they hold every transition since
            // construction.
            _Groupe.ChangeValeurCondition += (vrai, faux) => { _PasseAVrai.AddRange(vrai); _PasseAFaux.AddRange(faux); };
        }

        public void Dispose()
        {
            _Partage.Dispose();
        }

        /// <summary>
        /// Writes the given Condition elements into a fresh conditions.xml at the share root, then
        /// reads them back as Condition objects, with errors reported to erreurs.
        /// </summary>
        List<Condition> Lire(string conditions, StringWriter erreurs)
        {
            string fichier = _Partage.Racine + "conditions.xml";
            File.WriteAllText(fichier, "<Conditions>" + conditions + "</Conditions>");
            return _Groupe.ReadControlApiObjects<Condition>(fichier, "//Condition", erreurs, null);
        }

        /// <summary>
        /// Four conditions: equality by default, greater than, less than, and a test on bit 2.
        /// </summary>
        const string Conditions =
            "<Condition Name='egal' Value='3' />" +
            "<Condition Name='sup' Operator='SUP' Value='10' />" +
            "<Condition Name='inf' Operator='INF' Value='1' />" +
            "<Condition Name='bit' Value='1' NumBit='2' />";

        [Fact]
        public void LesOperateursEtLeBitTestentLaValeurLue()
        {
            List<Condition> conditions = Lire(Conditions, new StringWriter());
            // Each condition is true: 3 = 3, "11" > 10, false read as 0 < 1, and 4, binary 100,
            // has bit 2 set.
            TestIhmp.EcrireVariables(_Wrapper, "egal", 3, "sup", "11", "inf", false, "bit", 4);

            _Groupe.UpdateFromDC("test");

            Assert.Equal(conditions, _Groupe.ConditionsAVrai);
            Assert.Equal(conditions, _PasseAVrai);

            // Each condition now fails: 4 ≠ 3, "10" is not above 10, "true" is not below 1, and 3,
            // binary 011, has bit 2 clear.
            TestIhmp.EcrireVariables(_Wrapper, "egal", 4, "sup", "10", "inf", "true", "bit", 3);
            _Groupe.UpdateFromDC("test");

            Assert.Empty(_Groupe.ConditionsAVrai);
            Assert.Equal(conditions, _PasseAFaux);
        }

        [Fact]
        public void UneVariableSansValeurRendLaConditionFausse()
        {
            // The variable jamais is never written, so even an INF 1 test, which 0 would pass,
            // stays false.
            Lire("<Condition Name='jamais' Operator='INF' Value='1' />", new StringWriter());

            _Groupe.UpdateFromDC("test");

            Assert.Empty(_Groupe.ConditionsAVrai);
            Assert.Empty(_PasseAVrai);
        }

        [Fact]
        public void WriteConditionEcritUneValeurQuiDonneLEtatDemande()
        {
            List<Condition> conditions = Lire(Conditions, new StringWriter());
            // The value starts at 3, binary 011. Writing true sets bit 2 to give 7, false clears
            // it back to 3, and the final true leaves 7.
            TestIhmp.EcrireVariables(_Wrapper, "bit", 3);

            foreach (bool etat in new[] { true, false, true })
            {
                foreach (Condition c in conditions)
                    c.WriteCondition("test", etat);
                _Groupe.UpdateFromDC("test");

                // On each pass all four conditions are either true or false together.
                Assert.Equal(etat ? conditions : new List<Condition>(), _Groupe.ConditionsAVrai);
            }
            // Only the tested bit of the whole value has changed.
            Assert.Equal(7, TestIhmp.LireVariable(_Wrapper, "bit"));
        }

        [Fact]
        public void UnAttributInvalideEstSignaleEtLesAutresSontLus()
        {
            StringWriter erreurs = new StringWriter();

            // EGALE is not a known operator.
            List<Condition> conditions = Lire("<Condition Name='x' Operator='EGALE' Value='2' />", erreurs);

            Assert.Contains("EGALE", erreurs.ToString());
            Assert.Equal("x", conditions.Single().Name);
            // Value is still read as the number 2 despite the bad operator.
            Assert.Equal(2, conditions.Single().Value);
        }
    }
}
