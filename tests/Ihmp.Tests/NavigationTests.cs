using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Milavik.Ihmp;
using Xunit;

namespace Ihmp.Tests
{
    public class Navigation : TestIhmp
    {
        /// <summary>The page that a container shows, down to the innermost container.</summary>
        public static Control PageAffichee(Control conteneur)
        {
            if (conteneur is MainForm)
                conteneur = (Control)Champ<IContainerIhmpScreen>(conteneur, "_CtrlRoot");
            Control page = conteneur.Controls.Cast<Control>().Single(c => c is IIhmpScreen && c.Visible);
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
            conteneur.Controls.OfType<IhmpButton>().Single(b => b.Text == texte).PerformClick();
        }

        [Fact]
        public void UnBoutonDePageMontreSaPageAvecSonContexteEtRetourRevientALaPrecedente()
        {
            Demarrer();
            Button retour = Champ<Button>(Champ<BoutonHisto>(Form, "CTL_BoutonHisto"), "BTN_Retour");
            Assert.False(retour.Visible);

            Appuyer((Control)Racine, "Page 2");

            Control page = PageAffichee(Form);
            Assert.Equal("Page2", Code(page));
            Assert.Equal("Ecran Page2\nContexte : bouton Page 2", page.Controls[0].Text);
            Assert.True(retour.Visible);

            retour.PerformClick();

            Assert.Equal("Page1", Code(PageAffichee(Form)));
            Assert.False(retour.Visible);
        }

        [Fact]
        public void UnBoutonWebMontreLaPageWebAvecSonUrl()
        {
            Demarrer();

            Appuyer((Control)Racine, "Aide");

            Control page = PageAffichee(Form);
            Assert.IsAssignableFrom<IWebIhmpScreen>(page);
            Assert.StartsWith("Page web : http://127.0.0.1/aide.html", page.Controls[0].Text);
        }

        [Fact]
        public void UnBoutonExeLanceSonProgramme()
        {
            Demarrer();
            string script = Path.Combine(Partage.Racine, "lance.sh");
            string trace = Path.Combine(Partage.Racine, "lance");
            File.WriteAllText(script, "#!/bin/sh\ntouch '" + trace + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();

            Racine.GetActionManager().Action(new IhmpButton("", IhmpButton.TypeButton.Exe, script));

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
            Console.SetError(sortie);
            try
            {
                Appuyer((Control)Racine, "Calculatrice");
            }
            finally
            {
                Console.SetError(stderr);
            }

            Assert.Contains("BringToTheTop(title=\"Calculatrice\", className=\"CalcFrame\", cmdShow=1)", sortie.ToString());
            Assert.Equal("Page1", Code(PageAffichee(Form)));
        }

        [Fact]
        public void UnCodeInconnuDuConteneurImbriqueRemonteAuConteneurEnglobant()
        {
            Demarrer();
            Appuyer((Control)Racine, "Page 3");
            Control imbrique = (Control)((Control)Racine).Controls.OfType<IContainerIhmpScreen>().Single();
            Appuyer(imbrique, "Page 3.2");
            Assert.Equal("Page32", Code(PageAffichee(Form)));

            Appuyer(imbrique, "Accueil");

            Assert.False(imbrique.Visible);
            Assert.Equal("Page1", Code(PageAffichee(Form)));
        }

        [Fact]
        public void UnClicSurLIconeCOMMontreLEcranDeDiagnostic()
        {
            Demarrer();

            Appeler(Champ<ComStatut>(Form, "CTL_MotDeVie"), "PB_State_Click", null, EventArgs.Empty);

            Assert.Equal("EcranDiagIhmp", Code(PageAffichee(Form)));
        }
    }
}
