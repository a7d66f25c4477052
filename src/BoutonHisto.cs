/*
 * Shows a back button only while the assigned action history has more than one entry, and steps
 * that history back on click. The button updates only when the history raises Change.
 */
using System;
using System.Windows.Forms;
using Milavik.Ihmp.Data;
using Milavik.Collecteur;

namespace Milavik.Ihmp
{
    public partial class BoutonHisto : System.Windows.Forms.UserControl
    {
        private ActionManager.ActionHistorique _ActionHisto = null;

        public BoutonHisto()
        {
            // Cet appel est requis par le Concepteur de formulaires Windows.
            InitializeComponent();
        }

        public ActionManager.ActionHistorique ActionHisto
        {
            set
            {
                _ActionHisto = value;
                // Both handlers below use _ActionHisto without a null check, so this must be set
                // before Change fires or the button is clicked.
                _ActionHisto.Change += new ActionManager.ActionHistorique.ChangeHandler(ChangeHisto);
            }
        }

        private void ChangeHisto()
        {
            // A count of 1 means only the current entry exists, so there is nothing to return to.
            BTN_Retour.Enabled = (_ActionHisto.Count > 1);
            BTN_Retour.Visible = (_ActionHisto.Count > 1);
        }

        private void BTN_Retour_Click(object sender, System.EventArgs e)
        {
            _ActionHisto.Back();
        }

    }
}
