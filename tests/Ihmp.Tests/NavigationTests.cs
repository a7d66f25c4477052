/*
 * Checks screen navigation: page buttons, the back button and its history, web, executable and
 * external-screen buttons, nested containers that pass unknown codes upward, and the COM icon.
 * Screens are found by walking down from the main window's root container through the visible
 * IIhmpScreen child of each container, and buttons are pressed by their text.
 * CadreSansGestionnaire is loaded from the share's screen file by class name, to place a container
 * without an action manager between two that have one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Milavik.Collecteur;
using Milavik.Ihmp;
using Xunit;

namespace Ihmp.Tests
{
    /// <summary>A container screen without a manager: it only holds its child screens.</summary>
    public class CadreSansGestionnaire : UserControl, IContainerIhmpScreen
    {
        /// <summary>
        /// This is the panel returned by GetEmplacement, where child screens are placed.
        /// </summary>
        readonly Panel _Emplacement = new Panel();
        public CadreSansGestionnaire() { Controls.Add(_Emplacement); }
        public void Init(WrapperDC wrapperDc, Diagnostic diagParent, ActionManager actionManager, XmlNode xmlNode, StringWriter writeLoad) { }
        public Control GetEmplacement() { return _Emplacement; }
        public IhmpButton DefaultButton() { return null; }
        public void SetChildScreenList(List<IIhmpScreen> list) { }
        /// <summary>
        /// Returns null, because this frame has no action manager of its own.
        /// </summary>
        public ActionManager GetActionManager() { return null; }
        public string GetCodeEcran() { return "Cadre"; }
        public void UpdateContext(params Object[] param) { }
    }

    public class Navigation : TestIhmp
    {
        /// <summary>The page that a container shows, down to the innermost container.</summary>
        public static Control PageAffichee(Control conteneur)
        {
            // The main window is not itself a screen, so the walk starts from its root container
            // field.
            if (conteneur is MainForm)
                conteneur = (Control)Champ<IContainerIhmpScreen>(conteneur, "_CtrlRoot");
            // Single throws unless exactly one screen child is visible, so this also checks that
            // only one page shows at a time.
            Control page = conteneur.Controls.Cast<Control>().Single(c => c is IIhmpScreen && c.Visible);
            // A visible container is descended into until a plain page is reached.
            return (page is IContainerIhmpScreen) ? PageAffichee(page) : page;
        }

        static string Code(Control page)
        {
            return ((IIhmpScreen)page).GetCodeEcran();
        }

        IContainerIhmpScreen Racine
        {
            get { return Champ<IContainerIhmpScreen>(Form, "_CtrlRoot"); }
        }

        static void Appuyer(Control conteneur, string texte)
        {
            // Single fails if no button, or more than one, carries this text.
            conteneur.Controls.OfType<IhmpButton>().Single(b => b.Text == texte).PerformClick();
        }

        [Fact]
        public void UnBoutonDePageMontreSaPageAvecSonContexteEtRetourRevientALaPrecedente()
        {
            Demarrer();
            Button retour = Champ<Button>(Champ<BoutonHisto>(Form, "CTL_BoutonHisto"), "BTN_Retour");
            // The back button stays hidden while the history is empty.
            Assert.False(retour.Visible);

            Appuyer((Control)Racine, "Page 2");

            Control page = PageAffichee(Form);
            Assert.Equal("Page2", Code(page));
            // The sample page's label shows its code and the context passed by the button.
            Assert.Equal("Ecran Page2\nContexte : bouton Page 2", page.Controls[0].Text);
            Assert.True(retour.Visible);

            retour.PerformClick();

            Assert.Equal("Page1", Code(PageAffichee(Form)));
            // Going back empties the history again, so the button hides.
            Assert.False(retour.Visible);
        }

        [Fact]
        public void UnBoutonWebMontreLaPageWebAvecSonUrl()
        {
            Demarrer();

            Appuyer((Control)Racine, "Aide");

            Control page = PageAffichee(Form);
            Assert.IsAssignableFrom<IWebIhmpScreen>(page);
            // The URL uses the host given to InitForm.
            Assert.StartsWith("Page web : http://127.0.0.1/aide.html", page.Controls[0].Text);
        }

        [Fact]
        public void UnBoutonExeLanceSonProgramme()
        {
            Demarrer();
            string script = Path.Combine(Partage.Racine, "lance.sh");
            string trace = Path.Combine(Partage.Racine, "lance");
            // The script only creates the trace file, which shows that the program ran.
            File.WriteAllText(script, "#!/bin/sh\ntouch '" + trace + "'\n");
            // The script is made executable, waiting for chmod to finish, because a new file has
            // no execute bit.
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();

            // The action goes straight to the root's manager, with a new Exe button whose argument
            // is the script path.
            Racine.GetActionManager().Action(new IhmpButton("", IhmpButton.TypeButton.Exe, script));

            // Polls up to 50 times at 100 ms, 5 s in all, because the program runs in its own
            // process.
            for (int i = 0; i < 50 && !File.Exists(trace); i++)
                System.Threading.Thread.Sleep(100);
            Assert.True(File.Exists(trace));
        }

        [Fact]
        public void UnCodeDExternScreenAppelleBringToTheTopEtRevientALaPageParDefaut()
        {
            Demarrer();
            Appuyer((Control)Racine, "Page 2");
            TextWriter stderr = Console.Error;
            StringWriter sortie = new StringWriter();
            // Managed standard error is swapped for a StringWriter and always restored in the
            // finally block.
            Console.SetError(sortie);
            try
            {
                Appuyer((Control)Racine, "Calculatrice");
            }
            finally
            {
                Console.SetError(stderr);
            }

            // The external screen is logged with its title, window class and show command. The
            // root then falls back to its default page instead of staying on Page 2.
            Assert.Contains("BringToTheTop(title=\"Calculatrice\", className=\"CalcFrame\", cmdShow=1)", sortie.ToString());
            Assert.Equal("Page1", Code(PageAffichee(Form)));
        }

        [Fact]
        public void UnCodeInconnuDuConteneurImbriqueRemonteAuConteneurEnglobant()
        {
            Demarrer();
            Appuyer((Control)Racine, "Page 3");
            // Page 3 is itself a container, and exactly one nested container is expected under the
            // root.
            Control imbrique = (Control)((Control)Racine).Controls.OfType<IContainerIhmpScreen>().Single();
            Appuyer(imbrique, "Page 3.2");
            Assert.Equal("Page32", Code(PageAffichee(Form)));

            // Accueil is unknown to the nested container, so it passes up: the nested container
            // hides and the root shows Page1.
            Appuyer(imbrique, "Accueil");

            Assert.False(imbrique.Visible);
            Assert.Equal("Page1", Code(PageAffichee(Form)));
        }

        [Fact]
        public void LesConteneursImbriquesPartagentLHistoriqueDeLaRacineMemeAuTraversDUnCadreSansGestionnaire()
        {
            // Racine > Cadre (no manager) > Page3 > Page33: both nested containers share the root's history.
            Partage.Modifier(Partage.Fichier("IhmpScreen.xml"), x =>
            {
                XmlNode noeudPage3 = x.SelectSingleNode("//Page3");
                // Page33, a container holding Page331, is added inside Page3.
                noeudPage3.SelectSingleNode("IhmpScreen").InnerXml += "<Page33 ClassName='SampleScreens.EcranConteneur' Assembly='SampleScreens' CodeEcran='Page33'><IhmpScreen><Page331 ClassName='SampleScreens.EcranPage' Assembly='SampleScreens' CodeEcran='Page331' /></IhmpScreen></Page33>";
                XmlElement noeudCadre = x.CreateElement("Cadre");
                noeudCadre.SetAttribute("ClassName", "Ihmp.Tests.CadreSansGestionnaire");
                noeudCadre.SetAttribute("Assembly", "Ihmp.Tests");
                // Page3 is replaced by the frame before being appended under it. Appending first
                // would move it out of its parent, and the replacement would then find no child to
                // replace.
                noeudPage3.ParentNode.ReplaceChild(noeudCadre, noeudPage3);
                noeudCadre.AppendChild(x.CreateElement("IhmpScreen")).AppendChild(noeudPage3);
            });
            Demarrer();

            Control cadre = ((Control)Racine).Controls.OfType<CadreSansGestionnaire>().Single();
            IContainerIhmpScreen page3 = cadre.Controls.OfType<IContainerIhmpScreen>().Single();
            IContainerIhmpScreen page33 = ((Control)page3).Controls.OfType<IContainerIhmpScreen>().Single();
            // Assert.Same compares references, so each nested manager must reuse the root's
            // history object.
            Assert.Same(Racine.GetActionManager().ActionHisto, page3.GetActionManager().ActionHisto);
            Assert.Same(Racine.GetActionManager().ActionHisto, page33.GetActionManager().ActionHisto);
        }

        [Fact]
        public void UnClicSurLIconeCOMMontreLEcranDeDiagnostic()
        {
            Demarrer();

            // Invoked by reflection with a null sender, as a click on the icon would be.
            Appeler(Champ<ComStatut>(Form, "CTL_MotDeVie"), "PB_State_Click", null, EventArgs.Empty);

            Assert.Equal("EcranDiagIhmp", Code(PageAffichee(Form)));
        }
    }
}
