/*
 * Tests startup on a prepared share. The cases cover a normal start, each init failure kept on the
 * init window with Retry enabled, Retry after repair, Close from the init window, the wide layout,
 * and the culture carried to the next start. Each failing case breaks one share file before
 * Demarrer, so the failure happens during that start. RedimensionnementTests calls IhmpResize
 * directly on bare forms, with no share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Milavik.Collecteur;
using Milavik.Ihmp;
using Xunit;

namespace Ihmp.Tests
{
    /// <summary>A screen whose Init fails.</summary>
    public class EcranEnErreur : UserControl, IIhmpScreen
    {
        /// <summary>
        /// Throws on every call, so the loader's message for a failing Init can be checked.
        /// </summary>
        public void Init(WrapperDC wrapperDc, Diagnostic diagParent, ActionManager actionManager, XmlNode xmlNode, StringWriter writeLoad)
        {
            throw new InvalidOperationException("panne");
        }

        public string GetCodeEcran() { return "Erreur"; }
        public void UpdateContext(params Object[] param) { }
    }

    public class DemarrageTests : TestIhmp
    {
        /// <summary>
        /// Texts of the init window's message list, in the order they were added.
        /// </summary>
        List<string> LignesInit()
        {
            return Champ<ListView>(MainForm._Init, "LVW_Messages").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
        }

        [Fact]
        public void LeDemarrageMontreLaFenetrePrincipaleEtLaPageParDefaut()
        {
            Demarrer();

            Assert.False(MainForm.AreErrors());
            Assert.True(Form.Visible);
            Assert.Equal("IHMP P1 - IHMP V1.0.0", Form.Text);
            Control page = Navigation.PageAffichee(Form);
            Assert.Equal("Page1", ((IIhmpScreen)page).GetCodeEcran());
            // The default button's Contexte attribute reaches the page through UpdateContext, and
            // the page's first control is its label.
            Assert.Contains("Contexte : bouton Page 1", page.Controls[0].Text);
            // IhmpResize has scaled the window to the screen and fitted the screen area to 792x444.
            Control emplacement = Champ<IContainerIhmpScreen>(Form, "_CtrlRoot").GetEmplacement();
            Assert.Equal(Screen.GetWorkingArea(Form).Width, Form.Width);
            // The ratio is compared to two decimals (792/444 ≈ 1.78), so the area keeps its
            // proportions whatever the screen size.
            Assert.Equal(792.0 / 444, (double)emplacement.Width / emplacement.Height, 2);
        }

        /// <summary>
        /// Each case breaks one thing in the share, and attendu must appear in at least one line of
        /// the init window.
        /// </summary>
        [Theory]
        [InlineData("IhmpScreen.xml absent", "IhmpScreen.xml")]
        [InlineData("Langues.xml absent", "Langues.xml")]
        [InlineData("collecteur.xml absent", "collecteur.xml")]
        [InlineData("IhmpScreen vide", "Node non trouvé")]
        [InlineData("pupitre inconnu", "Donnée indisponible. erreur lecture TAG DATA")]
        [InlineData("classe absente", "SampleScreens.Absente")]
        [InlineData("Init en échec", "Echec dans la méthode 'Init' de la classe 'Ihmp.Tests.EcranEnErreur'!  (panne)")]
        public void UneErreurDInitialisationEstListeeEtLaFenetreDInitReste(string cas, string attendu)
        {
            string ecrans = Partage.Fichier("IhmpScreen.xml");
            switch (cas)
            {
                case "IhmpScreen.xml absent": File.Delete(ecrans); break;
                case "Langues.xml absent": File.Delete(Partage.Fichier("Langues.xml")); break;
                case "collecteur.xml absent": File.Delete(Partage.XmlDataPath + "collecteur.xml"); break;
                // RemoveAll strips the IhmpScreen node of its children and attributes, leaving an
                // empty element.
                case "IhmpScreen vide": Partage.Modifier(ecrans, x => x.SelectSingleNode("//IhmpScreen").RemoveAll()); break;
                // P2 is a pupitre that the share doesn't know, and the expected line is the one
                // for an unreadable tag.
                case "pupitre inconnu": Partage.Modifier(Partage.XmlDataPath + "collecteur.xml", x => x.SelectSingleNode("//Pupitre").InnerText = "P2"); break;
                // CreateObject puts the class name in its failure message, so the name alone is
                // enough to match the line.
                case "classe absente": Partage.Modifier(ecrans, x => ((XmlElement)x.SelectSingleNode("//Page2")).SetAttribute("ClassName", "SampleScreens.Absente")); break;
                case "Init en échec":
                    Partage.Modifier(ecrans, x =>
                    {
                        XmlElement page = (XmlElement)x.SelectSingleNode("//Page2");
                        // Assembly.Load finds the test assembly by its name.
                        page.SetAttribute("ClassName", "Ihmp.Tests.EcranEnErreur");
                        page.SetAttribute("Assembly", "Ihmp.Tests");
                    });
                    break;
            }

            Demarrer();

            Assert.True(MainForm.AreErrors());
            Assert.Contains(LignesInit(), l => l.Contains(attendu));
            Assert.True(Champ<Button>(MainForm._Init, "BTN_Retry").Enabled);
            Assert.False(Form.Visible);
            // The loading line is expected exactly 8 times even though one screen's Init throws.
            if (cas == "Init en échec")
                Assert.Equal(8, LignesInit().Count(l => l == "Chargement...Veuillez patientez."));
        }

        [Fact]
        public void RetryApresLaReparationOuvreLaFenetrePrincipale()
        {
            string ecrans = Partage.Fichier("IhmpScreen.xml");
            // The file is moved rather than deleted so that it can be restored later.
            File.Move(ecrans, ecrans + ".bak");
            Demarrer();
            InitForm premiere = MainForm._Init;
            premiere.Show();

            // A Retry that fails again brings a new init window.
            Appeler(premiere, "BTN_Retry_Click", null, EventArgs.Empty);
            Assert.True(MainForm.AreErrors());
            // Each failed Retry replaces the init window, so later steps read MainForm._Init
            // again.
            Assert.NotSame(premiere, MainForm._Init);

            File.Move(ecrans + ".bak", ecrans);
            MainForm._Init.Show();
            Appeler(MainForm._Init, "BTN_Retry_Click", null, EventArgs.Empty);

            Assert.False(MainForm.AreErrors());
            Assert.True(Form.Visible);
            Assert.Equal("Page1", ((IIhmpScreen)Navigation.PageAffichee(Form)).GetCodeEcran());
        }

        [Fact]
        public void CloseDepuisLaFenetreDInitFermeToutEtPrevientLeLanceur()
        {
            File.Delete(Partage.Fichier("IhmpScreen.xml"));
            bool prevenu = false;
            // The handler passed to Demarrer sets prevenu when the launcher is notified of the
            // close.
            Demarrer(new FormClosedEventHandler((s, e) => prevenu = true));
            MainForm._Init.Show();

            Appeler(MainForm._Init, "BTN_Close_Click", null, EventArgs.Empty);

            // Retry stays false after Close, so the closing is not taken for a restart.
            Assert.False(MainForm._Init.Retry);
            Assert.True(prevenu);
        }

        [Fact]
        public void SurUnEcranLargeLesVoyantsRestentDansLaFenetre()
        {
            bool large = MainForm.s_16Neuvième;
            // The static layout switch is put back in finally, so other tests keep the default
            // layout even if the start throws.
            MainForm.s_16Neuvième = true;
            try
            {
                Demarrer();
            }
            finally
            {
                MainForm.s_16Neuvième = large;
            }

            // The wide layout makes the lights strip a column, which must lie inside the window.
            BandeauEtat voyants = Champ<BandeauEtat>(Form, "CTL_BandeauEtat");
            // A strip taller than it is wide is a column.
            Assert.True(voyants.Height > voyants.Width);
            Assert.True(Form.ClientRectangle.Contains(voyants.Bounds));
        }

        [Fact]
        public void LaLangueChoisieEstCelleDuDemarrageSuivant()
        {
            // The setter writes CultureCourante.txt to the pupitre's folder, and the start must
            // read it back as the UI culture.
            new Contexte(Partage.XmlDataPath, Partage.SpecificDataPath).CultureCourante = "en-US";

            Demarrer();

            Assert.Equal("en-US", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
        }
    }

    public class RedimensionnementTests
    {
        [Fact]
        public void ResizeFormEtireUneFenetreDe800x600ALEcranEtLaRecentre()
        {
            // Fixes the initial screen rectangle for the resize; it is reset to null in finally.
            IhmpResize.s_rectThisScreenInital = new Rectangle(0, 0, 1600, 1200);
            try
            {
                using (Form form = new Form { FormBorderStyle = FormBorderStyle.None, AutoScaleMode = AutoScaleMode.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 50, 400, 300) })
                {
                    Button bouton = new Button { Bounds = new Rectangle(10, 20, 100, 50) };
                    form.Controls.Add(bouton);
                    StringWriter erreurs = new StringWriter();

                    IhmpResize.ResizeForm(form, erreurs);

                    // The 400x300 form scales by 2 to fit the 1600x1200 screen's reference size of
                    // 800x600, and its centre (300,200) stays put: 100 − 400/2 = −100 and 50 −
                    // 300/2 = −100.
                    Assert.Equal(new Size(800, 600), form.Size);
                    Assert.Equal(new Point(-100, -100), form.Location);
                    // The button scales by 2 as well: (10,20,100,50) becomes (20,40,200,100).
                    Assert.Equal(new Rectangle(20, 40, 200, 100), bouton.Bounds);
                    Assert.Equal("", erreurs.ToString());
                }
            }
            finally
            {
                IhmpResize.s_rectThisScreenInital = null;
            }
        }

        [Fact]
        public void UnControleAutreQuInheritOuNoneEstSignale()
        {
            // Only the Font control is reported, because Inherit and None are both accepted.
            using (Form form = new Form { AutoScaleMode = AutoScaleMode.None })
            {
                form.Controls.Add(new UserControl { Name = "Ecran", AutoScaleMode = AutoScaleMode.Font });
                form.Controls.Add(new UserControl { Name = "Bandeau", AutoScaleMode = AutoScaleMode.Inherit });
                StringWriter erreurs = new StringWriter();

                IhmpResize.MaximizeForm(form, erreurs);

                Assert.Equal("La propriété AutoScaleMode de l'objet Ecran ne peut valoir que 'Inherit' ou 'None'.", erreurs.ToString());
            }
        }

        [Fact]
        public void ResizeChildrenControlsLaisseLesControlesIgnores()
        {
            using (Form form = new Form())
            {
                Panel zone = new Panel { Bounds = new Rectangle(0, 0, 100, 100) };
                Button ignore = new Button { Bounds = new Rectangle(10, 10, 20, 20) };
                Panel page = new Panel { Bounds = new Rectangle(10, 10, 50, 50) };
                Button dansLaPage = new Button { Bounds = new Rectangle(5, 5, 10, 10) };
                page.Controls.Add(dansLaPage);
                zone.Controls.AddRange(new Control[] { ignore, page });
                form.Controls.Add(zone);

                // The zone grows from 100x100 to 200x300, so x scales by 2 and y by 3: the page
                // (10,10,50,50) becomes (20,30,100,150), and its own child (5,5,10,10) becomes
                // (10,15,20,30). The ignored button keeps its bounds.
                IhmpResize.ResizeChildrenControls(zone, null, new Rectangle(0, 0, 100, 100), new Rectangle(0, 0, 200, 300), new List<Control> { ignore });

                Assert.Equal(new Rectangle(10, 10, 20, 20), ignore.Bounds);
                Assert.Equal(new Rectangle(20, 30, 100, 150), page.Bounds);
                Assert.Equal(new Rectangle(10, 15, 20, 30), dansLaPage.Bounds);
            }
        }
    }
}
