/*
 * Shows loading progress on the UI thread: the loader adds a line for each screen and each error,
 * then calls Finish, and afterwards checks Retry and Errors to decide whether to load again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Milavik.Ihmp
{
    /// <summary>
    /// Init window: lists each screen as it loads and each error. Finish ends the loading: with no
    /// error the window closes; with errors it stays and offers Retry and Close.
    /// </summary>
    public class InitForm : Form
    {
        private ListView LVW_Messages;
        private ColumnHeader CHR_Message;
        private Button BTN_Retry;
        private Button BTN_Close;

        public InitForm()
        {
            InitializeComponent();
        }

        /// <summary>Number of errors listed.</summary>
        public int Errors { get; private set; }

        /// <summary>True once the window has been closed by its Retry button.</summary>
        public bool Retry { get; private set; }

        public void AddChargement(string ecran)
        {
            AddLine(ecran, SystemColors.WindowText);
        }

        public void AddError(string error)
        {
            // The count decides in Finish whether the window closes by itself.
            Errors++;
            AddLine(error, Color.Red);
        }

        private void AddLine(string text, Color color)
        {
            ListViewItem item = LVW_Messages.Items.Add(text);
            item.ForeColor = color;
            // A width of -1 sizes the column to its longest item, so new lines are not cut off.
            CHR_Message.Width = -1;
            // The loading runs on this thread: the window's paint messages are let through.
            Application.DoEvents();
        }

        public void Finish()
        {
            // With errors the window stays open, and the Retry and Close buttons, disabled since
            // InitializeComponent, are enabled so the user can read the list and choose.
            if (Errors == 0)
                Close();
            else
            {
                BTN_Retry.Enabled = true;
                BTN_Close.Enabled = true;
            }
        }

        private void BTN_Retry_Click(object sender, EventArgs e)
        {
            Retry = true;
            Close();
        }

        private void BTN_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.LVW_Messages = new System.Windows.Forms.ListView();
            this.CHR_Message = new System.Windows.Forms.ColumnHeader();
            this.BTN_Retry = new System.Windows.Forms.Button();
            this.BTN_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LVW_Messages
            // 
            this.LVW_Messages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.CHR_Message });
            this.LVW_Messages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LVW_Messages.Location = new System.Drawing.Point(8, 8);
            this.LVW_Messages.Name = "LVW_Messages";
            this.LVW_Messages.Size = new System.Drawing.Size(384, 246);
            this.LVW_Messages.View = System.Windows.Forms.View.Details;
            // 
            // BTN_Retry
            // 
            this.BTN_Retry.Enabled = false;
            this.BTN_Retry.Location = new System.Drawing.Point(236, 262);
            this.BTN_Retry.Name = "BTN_Retry";
            this.BTN_Retry.Size = new System.Drawing.Size(75, 28);
            this.BTN_Retry.Text = "Réessayer";
            this.BTN_Retry.Click += new System.EventHandler(this.BTN_Retry_Click);
            // 
            // BTN_Close
            // 
            this.BTN_Close.Enabled = false;
            this.BTN_Close.Location = new System.Drawing.Point(317, 262);
            this.BTN_Close.Name = "BTN_Close";
            this.BTN_Close.Size = new System.Drawing.Size(75, 28);
            this.BTN_Close.Text = "Fermer";
            this.BTN_Close.Click += new System.EventHandler(this.BTN_Close_Click);
            // 
            // InitForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(400, 298);
            this.Controls.Add(this.LVW_Messages);
            this.Controls.Add(this.BTN_Retry);
            this.Controls.Add(this.BTN_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InitForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IHMP - Initialisation";
            this.ResumeLayout(false);
        }
    }
}
