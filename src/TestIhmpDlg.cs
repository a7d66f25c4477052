/*
 * Stacks three panels for servers, exchanged variables and tested conditions in a fixed tool
 * window, each initialised with the same wrapper and diagnostic.
 */
using System.Windows.Forms;
using Milavik.Collecteur;

namespace Milavik.Ihmp
{
    /// <summary>
    /// Test dialog of the test-size mode: the servers, the variables exchanged with the collector
    /// and the conditions tested.
    /// </summary>
    public class TestIhmpDlg : Form
    {
        private SourcesManager CTL_Sources;
        private VariablesEchangéesCtrl CTL_Variables;
        private ConditionsTestéesCtrl CTL_Conditions;

        public TestIhmpDlg(WrapperDC wrapper, Diagnostic diag)
        {
            InitializeComponent();
            CTL_Sources.Init(wrapper, diag);
            CTL_Variables.Init(wrapper, diag);
            CTL_Conditions.Init(wrapper, diag);
        }

        /// <summary>
        /// Each panel's Delete runs when the window closes, pairing with the Init calls in the
        /// constructor.
        /// </summary>
        private void TestIhmpDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            CTL_Sources.Delete();
            CTL_Variables.Delete();
            CTL_Conditions.Delete();
        }

        private void InitializeComponent()
        {
            this.CTL_Sources = new Milavik.Ihmp.SourcesManager();
            this.CTL_Variables = new Milavik.Ihmp.VariablesEchangéesCtrl();
            this.CTL_Conditions = new Milavik.Ihmp.ConditionsTestéesCtrl();
            this.SuspendLayout();
            // 
            // CTL_Sources
            // 
            this.CTL_Sources.Location = new System.Drawing.Point(0, 0);
            this.CTL_Sources.Name = "CTL_Sources";
            this.CTL_Sources.Size = new System.Drawing.Size(450, 180);
            // 
            // CTL_Variables
            // 
            this.CTL_Variables.Location = new System.Drawing.Point(0, 184);
            this.CTL_Variables.Name = "CTL_Variables";
            this.CTL_Variables.Size = new System.Drawing.Size(450, 330);
            // 
            // CTL_Conditions
            // 
            this.CTL_Conditions.Location = new System.Drawing.Point(0, 518);
            this.CTL_Conditions.Name = "CTL_Conditions";
            this.CTL_Conditions.Size = new System.Drawing.Size(450, 330);
            // 
            // TestIhmpDlg
            // 
            this.ClientSize = new System.Drawing.Size(450, 848);
            this.Controls.Add(this.CTL_Sources);
            this.Controls.Add(this.CTL_Variables);
            this.Controls.Add(this.CTL_Conditions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TestIhmpDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Test IHMP";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TestIhmpDlg_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
