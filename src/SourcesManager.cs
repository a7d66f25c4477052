/*
 * Lists the servers reported by a WrapperDC and lets the user connect, simulate or stop the
 * selected one. Init stores the wrapper, fills the rows, sets each row's icon from the server
 * state and starts a timer that repeats the icon update every second while the control is visible.
 * Each row's Tag holds the server key used for every wrapper call. Button states are recomputed
 * after each icon refresh and after each selection change. Actualiser rebuilds the rows as well,
 * for when the set of servers may have changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Milavik.Collecteur;

namespace Milavik.Ihmp
{
    /// <summary>
    /// SourceManager est un ensemble (UserControl) servant à gérer les serveurs  
    /// </summary>
    public partial class SourcesManager : UserControl
    {
        /// <summary>Classe proposant toutes les primitives de la DC</summary>
        private WrapperDC _Wrapper;

        /// <summary>
        /// Ctor
        /// </summary>
        public SourcesManager()
        {
            InitializeComponent();

            //Initialisation des images de la liste
            ImageList imageSources = new ImageList();
            // The switch in RefreshStatut relies on these indices: 0 Connecter, 1 Arreter, 2
            // Simuler, 3 Connecting, 4 Stopping, 5 a blank 16x16 bitmap.
            imageSources.Images.Add(Milavik.Ihmp.Properties.Resources.Connecter);
            imageSources.Images.Add(Milavik.Ihmp.Properties.Resources.Arreter);
            imageSources.Images.Add(Milavik.Ihmp.Properties.Resources.Simuler);
            imageSources.Images.Add(Milavik.Ihmp.Properties.Resources.Connecting);
            imageSources.Images.Add(Milavik.Ihmp.Properties.Resources.Stopping);
            imageSources.Images.Add(new Bitmap(16, 16));
            imageSources.TransparentColor = Color.White;
            LTV_Sources.SmallImageList = imageSources;

            //Initialisation des boutons
            Bitmap tmpImage = new Bitmap(Milavik.Ihmp.Properties.Resources.Connecter);
            // Each button image is a new Bitmap built from the resource and made transparent on
            // white.
            tmpImage.MakeTransparent(Color.White);
            BTN_Connecter.Image = tmpImage;
            tmpImage = new Bitmap(Milavik.Ihmp.Properties.Resources.Simuler);
            tmpImage.MakeTransparent(Color.White);
            BTN_Simuler.Image = tmpImage;
            tmpImage = new Bitmap(Milavik.Ihmp.Properties.Resources.Arreter);
            tmpImage.MakeTransparent(Color.White);
            BTN_Arreter.Image = tmpImage;
        }

        /// <summary>
        /// Méthode permettant l'affichage des serveurs
        /// </summary>
        /// <param name="wrapper">Instance du WrapperDC</param>
        public void Init(WrapperDC wrapper, Diagnostic superDiag)
        {
            _Wrapper = wrapper;
            FillList();
            RefreshStatut();
            // The timer interval is 1000 ms, and each tick refreshes only the icons and buttons,
            // not the set of rows.
            TMR_Refresh.Start();
        }
        /// <summary>
        /// Delete des données
        /// </summary>
        public void Delete()
        {
        }
        /// <summary>
        /// Méthode qui permet d'actualiser la liste et les boutons.
        /// </summary>
        public void Actualiser()
        {
            FillList();
            RefreshStatut();
        }
        #region Informations de la liste
        /// <summary>
        /// Méthode permettant de remplir la liste.
        /// </summary>
        private void FillList()
        {
            LTV_Sources.BeginUpdate();
            //suppression de tous les éléments
            LTV_Sources.Items.Clear();
            // Clearing drops the current selection, so the buttons stay disabled until the user
            // selects a row again.
            ArrayList Serveurs;
            // Each entry is a string array: [0] is the server key stored in Tag, [1] the displayed
            // name, [2] the state name parsed in RefreshStatut.
            _Wrapper.ListServeurs(out Serveurs);
            if (Serveurs != null)
                foreach (string[] Server in Serveurs)
                {
                    ListViewItem Item = new ListViewItem(Server[1], 0);
                    Item.Tag = Server[0];
                    LTV_Sources.Items.Add(Item);
                }
            Col1.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            LTV_Sources.EndUpdate();
        }
        /// <summary>
        /// Méthode permettant de mettre à jour les informations sur le statut des serveurs.
        /// </summary>
        public void RefreshStatut()
        {

            ArrayList Serveurs;
            // The list is fetched again so the states are current; a null list leaves the icons
            // and buttons unchanged.
            _Wrapper.ListServeurs(out Serveurs);
            if (Serveurs == null)
                return;

            Dictionary<string, StateServer> Statut = new Dictionary<string, StateServer>();
            // Enum.Parse throws if [2] is not a StateServer member name, and Add throws on a
            // repeated key.
            foreach (string[] Server in Serveurs)
                Statut.Add(Server[0], (StateServer)
                    Enum.Parse(typeof(StateServer), Server[2])
                    );
            LTV_Sources.BeginUpdate();
            foreach (ListViewItem Item in LTV_Sources.Items)
            {
                // States not handled below keep the Arreter icon at index 1.
                int Index = 1;
                // Every row's Tag must appear in this fresh list; rows come only from FillList, so
                // Actualiser is the call to use when the servers change.
                switch (Statut[Item.Tag.ToString()])
                {
                    case StateServer.Connected:
                        Index = 0;
                        break;
                    case StateServer.Deconnected:
                        Index = 1;
                        break;
                    // Disabled shows the Simuler image at index 2, and Simulated shows the blank
                    // image at index 5.
                    case StateServer.Disabled:
                        Index = 2;
                        break;
                    case StateServer.Connecting:
                        Index = 3;
                        break;
                    case StateServer.Deconnecting:
                        Index = 4;
                        break;
                    case StateServer.Simulated:
                        Index = 5;
                        break;
                }
                Item.ImageIndex = Index;
            }
            LTV_Sources.EndUpdate();
            // Buttons are recomputed here, so every status refresh, including the timer's, keeps
            // them in step with the server state.
            RefreshSelection();
        }

        /// <summary>
        /// Méthode permettant de rafraichir le statut des serveurs.
        /// </summary>
        private void RefreshSelection()
        {
            bool ConnectEnabled = false;
            bool DeconnectEnabled = false;
            if (LTV_Sources.SelectedItems.Count > 0)
            {
                ListViewItem Item = LTV_Sources.SelectedItems[0];
                // The state is taken from the wrapper directly rather than from the parsed list,
                // so it can be newer than the icon.
                switch (_Wrapper.GetStateServer(Item.Tag.ToString()))
                {
                    case StateServer.Connected:
                        DeconnectEnabled = true;
                        break;
                    case StateServer.Deconnected:
                        ConnectEnabled = true;
                        break;
                    case StateServer.Disabled:
                        DeconnectEnabled = true;
                        break;
                    case StateServer.Connecting:
                        ConnectEnabled = true;
                        break;
                    case StateServer.Deconnecting:
                        DeconnectEnabled = true;
                        break;
                }
            }
            // Stop is enabled for Connected, Disabled and Deconnecting. Connect and Simulate share
            // one flag, set for Deconnected and Connecting. Simulated, other states and no
            // selection disable all three buttons.
            BTN_Arreter.Enabled = DeconnectEnabled;
            BTN_Connecter.Enabled = ConnectEnabled;
            BTN_Simuler.Enabled = ConnectEnabled;

        }

        private void TMR_Refresh_Tick(object sender, EventArgs e)
        {
            // Restarting only after the refresh leaves a full interval between refreshes; a hidden
            // control skips the work but keeps the timer running.
            TMR_Refresh.Stop();
            if (Visible)
              RefreshStatut();
            TMR_Refresh.Start();
        }

        private void LTV_Sources_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshSelection();
        }
        #endregion

        /// <summary>
        /// Méthode lancée lors du click sur le bouton connect serveur
        /// </summary>
        private void BTN_Connecter_Click(object sender, EventArgs e)
        {
            // SelectedItems[0] relies on the button being enabled only while a row is selected,
            // which RefreshSelection ensures.
            _Wrapper.ConnectServer(LTV_Sources.SelectedItems[0].Tag as string);
            // Updates the icon and buttons at once instead of waiting for the next tick.
            RefreshStatut();
        }
        /// <summary>
        /// Méthode lancée lors du click sur le bouton simulate serveur
        /// </summary>
        private void BTN_Simuler_Click(object sender, EventArgs e)
        {
            // Same pattern as connecting: act on the selected key, then refresh the icon and
            // buttons.
            _Wrapper.SimuleServer(LTV_Sources.SelectedItems[0].Tag as string);
            RefreshStatut();
        }
        /// <summary>
        /// Méthode lancée lors du click sur le bouton déconnect serveur
        /// </summary>
        private void BTN_Arreter_Click(object sender, EventArgs e)
        {
            _Wrapper.DeconnectServer(LTV_Sources.SelectedItems[0].Tag as string);
            RefreshStatut();
        }
    }
}
