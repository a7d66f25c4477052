/*
 * Shows a small topmost window without a control box, centred on the screen, holding the
 * IDS_UPDATE resource text.
 */
using System.Windows.Forms;

namespace Milavik.Ihmp
{
    /// <summary>
    /// Says that an update is under way while the program restarts.
    /// </summary>
    public class RestartForm : Form
    {
        private Label LBL_Update;

        public RestartForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.LBL_Update = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LBL_Update
            // 
            this.LBL_Update.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LBL_Update.Name = "LBL_Update";
            this.LBL_Update.Text = Milavik.Ihmp.Properties.Resources.IDS_UPDATE;
            this.LBL_Update.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RestartForm
            // 
            this.ClientSize = new System.Drawing.Size(360, 100);
            this.ControlBox = false;
            this.Controls.Add(this.LBL_Update);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "RestartForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IHMP";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
