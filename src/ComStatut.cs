/*
 * Shows the collector communication status: an animated icon, a scrolling message over the status
 * label and an errors window. Init supplies the server, diagnostic and action manager. When the
 * control becomes visible after Init, a 5-second status timer and a half-second icon timer start.
 * Each status tick polls the server. On loss it blanks the icon, disables the parent's other
 * controls, shows the error label and logs the error. On recovery it re-enables them and rebuilds
 * the message list from each source's state. Clicking the icon opens the diagnostic screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Milavik.Ihmp.Data;
using Milavik.Collecteur;
namespace Milavik.Ihmp
{
    public partial class ComStatut : UserControl
    {
        Diagnostic _Diag = null;   
        ActionManager _ActionManager = null;
        WrapperDC _Serveur = null;
        /// <summary>
        /// Set by a tick with CommError. It stops the icon animation, and the next successful tick
        /// uses it to re-enable the parent's controls.
        /// </summary>
        bool _WasDeconnected = false;
        MessageDeroulant _DescriptionConnection = null;
        StateServer _State = StateServer.Inconnu;
        Int32 _IndImage = 0;
        ErrorComForm _errorForm = null;
        /// <summary>
        /// Sibling label named "LBL_Error", found by EnableParent; later failing ticks refresh its
        /// text.
        /// </summary>
        Control m_LBL_Erreur = null;

        public ComStatut()
        {
            InitializeComponent();

            _Serveur = null;
            _WasDeconnected = false;
            _State = StateServer.Inconnu;
            _IndImage = 0;
        }

        /// <summary>
        /// Must run before the control is shown: the timers start only from VisibleChanged once
        /// _Serveur is set, so an Init after the control is already visible waits for the next
        /// visibility change.
        /// </summary>
        public void Init(WrapperDC server, Diagnostic diagParent, ActionManager actionManager)
        {
            _Serveur = server;
            _Diag = diagParent;
            _ActionManager = actionManager;

            // The scrolling message takes the size and location of LBL_EtatConnexion, so it covers
            // that label.
            _DescriptionConnection = new MessageDeroulant();
            _DescriptionConnection.Size = LBL_EtatConnexion.Size;
            _DescriptionConnection.Location = LBL_EtatConnexion.Location;
            _DescriptionConnection.Visible = true;

            // Textes must be non-null because every status tick reads, clears or appends to it.
            _DescriptionConnection.Textes = new List<Label>();

            this.Controls.Add(_DescriptionConnection);
        }

        /// <summary>
        /// Needs Parent to be set. This control is itself in Parent.Controls, so it is disabled
        /// along with its siblings; its timers are components and keep ticking. The one label named
        /// "LBL_Error" gets the opposite state.
        /// </summary>
        void EnableParent(Boolean enable)
        {
            foreach (Control c in this.Parent.Controls)
            {
            Boolean controlCollecteur = (c.Name == "LBL_Error"); 
				if (controlCollecteur)
				{
					c.Enabled = !enable ;
					c.Visible = !enable;

					Bitmap pictureEvidence = new Bitmap(Milavik.Ihmp.Properties.Resources.IconError);
					pictureEvidence.MakeTransparent(Color.Yellow);
					Image ancienne = (c as Label).Image;
					(c as Label).Image = pictureEvidence ;
					// The previous image is released after the swap, since every call builds a new
					// bitmap.
					if (ancienne != null) ancienne.Dispose();

						// The text is the collector-unavailable message when the collector exists,
						// otherwise the server's own error description.
						if (_Serveur.CollecteurExists()) 
							c.Text = Milavik.Ihmp.Properties.Resources.IDS_COLLECTEUR_INDISPONIBLE;
						else 
							c.Text = _Serveur.ErrorDescription;

                    m_LBL_Erreur = c;
					
				}
				else
					c.Enabled = enable;
			}

        }

        private void MotDeVie_VisibleChanged(object sender, EventArgs e)
        {
            // The Enabled check starts the timers only once; hiding the control later does not
            // stop them.
            if (this.Visible && _Serveur != null && !Timer_Statut.Enabled)
            {
                Timer_Statut.Start();
                Timer_Icone.Start();
            }
        }

        /// <summary>
        /// The button stays disabled until the first status tick has created _errorForm.
        /// </summary>
        private void BTN_Errors_Click(object sender, EventArgs e)
        {
            _errorForm.Show();
        }

        void AddLabel(ref List<Label> list, String strLbl)
        {
            Label l = new Label();
            l.Visible = true;
            l.Text = strLbl;
            // The labels reuse the status label's font, so scrolling text matches it.
            l.Font = LBL_EtatConnexion.Font;

            list.Add(l);
        }

        /// <summary>
        /// Alternates the run1 and run2 images on each tick, with white made transparent. The
        /// image stays cleared while communication is lost.
        /// </summary>
        private void Timer_Icone_Tick(object sender, EventArgs e)
        {
            Bitmap b = null;

            if (_Diag == null || _WasDeconnected) return; //en cours d'initialisation, ou collecteur perdu

            if (_IndImage == 0) b = new Bitmap(Milavik.Ihmp.Properties.Resources.run1);
            else b = new Bitmap(Milavik.Ihmp.Properties.Resources.run2);
            b.MakeTransparent(System.Drawing.Color.White);
            _IndImage = (_IndImage == 1 ? 0 : 1);

            // The image replaced is released: a new one is made every half second.
            Image ancienne = PB_State.Image;
            PB_State.Image = b;
            if (ancienne != null) ancienne.Dispose();
        }

        private void Timer_Statut_Tick(object sender, EventArgs e)
        {
            StateServer newState;

            // The state is polled before CommError is checked and is kept even on a failed tick.
            newState = _Serveur.GetStateAllServer();

            if (!_Serveur.CommError)
            {
                // Only the first successful tick after a loss restores the parent's controls.
                if (_WasDeconnected)
                {
                    EnableParent(true);
                    _WasDeconnected = false;
                }

                // Stays empty for Connexion_Ok, so the display is cleared; in simulation mode it
                // holds only the single mode message.
                List<Label> et = new List<Label>();

                switch (newState)
                {
                    case StateServer.Deconnexion:
                    case StateServer.Connexion_Simule:
                        {
                            List<Label> eti_new = new List<Label>();
                            List<Label> eti_old = new List<Label>();
                            // A copy of the lines now shown. Each line matched below is removed,
                            // so leftovers are lines that no longer apply.
                            eti_old.AddRange(_DescriptionConnection.Textes);

                            Boolean etatIdentique = true;

                            // Stays true only if every listed source is simulated, including an
                            // empty list; any disconnected or other-state source clears it.
                            Boolean bServeurConnecte = true;

                            ArrayList sl;
                            _Serveur.ListServeurs(out sl);

                            // A null list ends the tick early, before the state is stored and the
                            // errors window is created.
                            if (sl == null) return;
                            // Each entry is a string array of name, description and state name;
                            // Enum.Parse throws on a name that is not a StateServer value.
                            foreach (String[] sa in sl)
                            {
                                String name = sa[0];
                                String des = sa[1];
                                StateServer StateServeur = (StateServer)Enum.Parse(typeof(StateServer), sa[2]);
                                String strLbl = null;

                                if (StateServeur == StateServer.Connexion_Simule)
                                {
                                    strLbl = String.Format(Milavik.Ihmp.Properties.Resources.IDS_SOURCE_SIMULE, des);
                                }
                                else if (StateServeur == StateServer.Deconnexion)
                                {
                                    strLbl = String.Format(Milavik.Ihmp.Properties.Resources.IDS_SOURCE_UNCONNECT, des);
                                    bServeurConnecte = false;

                                }
                                else
                                {
                                    bServeurConnecte = false;
                                }

                                // Only simulated and disconnected sources produce a line; other
                                // states affect just bServeurConnecte.
                                if (strLbl != null)
                                {

                                    AddLabel(ref eti_new, strLbl);

                                    Boolean bTrouve = false;
                                    foreach (Label l in eti_old)
                                    {
                                        if (l.Text == strLbl)
                                        {
                                            // Removing only the first match makes duplicate lines
                                            // count one by one.
                                            eti_old.Remove(l); bTrouve = true;
                                            break;
                                        }
                                    }

                                    if (!bTrouve) etatIdentique = false;
                                }

                            }

                            // Example: shown "A simulated", "B unconnected", now only "A
                            // simulated". A is matched and removed, B is left, the count is 1, so
                            // the display is rebuilt.
                            etatIdentique = etatIdentique && (eti_old.Count == 0);

                            if (!etatIdentique)
                            {
                                if (bServeurConnecte)
                                {
                                    // When the mode message is shown, eti_new still holds
                                    // per-source lines, so the comparison fails every tick; this
                                    // break skips the repeated redraw.
                                    if (_DescriptionConnection.Textes.Count == 1 && _DescriptionConnection.Textes[0].Text == Milavik.Ihmp.Properties.Resources.IDS_MODE_SIMULE)
                                    {
                                        break;
                                    }
                                    _DescriptionConnection.Textes.Clear();
                                    AddLabel(ref et, Milavik.Ihmp.Properties.Resources.IDS_MODE_SIMULE);
                                    _DescriptionConnection.Textes.AddRange(et);
                                }
                                else
                                {
                                    // Otherwise the new per-source lines replace the display.
                                    _DescriptionConnection.Textes = eti_new;
                                }

                                _DescriptionConnection.Redraw();
                            }
                            break;
                        }

                    case StateServer.Connexion_Ok:
                        {
                            // Cleared and redrawn on every tick while the connection is fine.
                            _DescriptionConnection.Textes.Clear();
                            _DescriptionConnection.Textes.AddRange(et);
                            _DescriptionConnection.Redraw();
                        }
                        break;
                }
            }
            else
            {

                // The icon stays blank because Timer_Icone_Tick returns while _WasDeconnected is
                // set.
                PB_State.Image = null;
                _DescriptionConnection.Textes.Clear();
                // The first failing tick swaps the parent's controls; later ones only refresh the
                // error label text.
                if (!_WasDeconnected) EnableParent(false);
                else
                {
                    if (m_LBL_Erreur != null)
                    {
                        if (_Serveur.CollecteurExists())
                            m_LBL_Erreur.Text = Milavik.Ihmp.Properties.Resources.IDS_COLLECTEUR_INDISPONIBLE;
                        else
                            m_LBL_Erreur.Text = _Serveur.ErrorDescription;
                    }
                }
                _WasDeconnected = true;
            }

            this._State = newState;


            if (_errorForm == null)
            {
                // Created once and kept hidden, so every later tick logs into the same window.
                _errorForm = new ErrorComForm();
                _errorForm.Hide();
                BTN_Errors.Enabled = true;
            }
            // Each tick without the collector is kept in the errors window.
            if (_WasDeconnected)
                _errorForm.AddError(DateTime.Now.ToString() + " " + _Serveur.ErrorDescription);
        }

        private void PB_State_Click(object sender, System.EventArgs e)
        {
            // Navigates through the action manager with a link button to the screen named
            // "EcranDiagIhmp".
            _ActionManager.Action(new IhmpButton("", IhmpButton.TypeButton.Link, "EcranDiagIhmp"));
        }
    }
}
