namespace Milavik.Ihmp
{
    partial class ComStatut
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComStatut));
            this.Timer_Statut = new System.Windows.Forms.Timer(this.components);
            this.LBL_EtatConnexion = new System.Windows.Forms.Label();
            this.Timer_Icone = new System.Windows.Forms.Timer(this.components);
            this.PB_State = new System.Windows.Forms.PictureBox();
            this.BTN_Errors = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PB_State)).BeginInit();
            this.SuspendLayout();
            // 
            // Timer_Statut
            // 
            this.Timer_Statut.Interval = 5000;
            this.Timer_Statut.Tick += new System.EventHandler(this.Timer_Statut_Tick);
            // 
            // LBL_EtatConnexion
            // 
            this.LBL_EtatConnexion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.LBL_EtatConnexion, "LBL_EtatConnexion");
            this.LBL_EtatConnexion.Name = "LBL_EtatConnexion";
            // 
            // Timer_Icone
            // 
            this.Timer_Icone.Interval = 500;
            this.Timer_Icone.Tick += new System.EventHandler(this.Timer_Icone_Tick);
            // 
            // PB_State
            // 
            this.PB_State.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.PB_State, "PB_State");
            this.PB_State.Name = "PB_State";
            this.PB_State.TabStop = false;
            this.PB_State.Click += new System.EventHandler(this.PB_State_Click);
            // 
            // BTN_Errors
            // 
            resources.ApplyResources(this.BTN_Errors, "BTN_Errors");
            this.BTN_Errors.Enabled = false;
            this.BTN_Errors.Name = "BTN_Errors";
            this.BTN_Errors.UseVisualStyleBackColor = true;
            this.BTN_Errors.Click += new System.EventHandler(this.BTN_Errors_Click);
            // 
            // ComStatut
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.LBL_EtatConnexion);
            this.Controls.Add(this.PB_State);
            this.Controls.Add(this.BTN_Errors);
            this.Name = "ComStatut";
            resources.ApplyResources(this, "$this");
            this.VisibleChanged += new System.EventHandler(this.MotDeVie_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.PB_State)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox PB_State;
        private System.Windows.Forms.Timer Timer_Statut;
        private System.Windows.Forms.Label LBL_EtatConnexion;
        private System.Windows.Forms.Timer Timer_Icone;
        private System.Windows.Forms.Button BTN_Errors;
    }
}
