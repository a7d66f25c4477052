namespace Milavik.Ihmp
{
    partial class BoutonHisto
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoutonHisto));
            this.BTN_Retour = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BTN_Retour
            // 
            resources.ApplyResources(this.BTN_Retour, "BTN_Retour");
            this.BTN_Retour.Image = Milavik.Ihmp.Properties.Resources.BoutonRetour1;
            this.BTN_Retour.Name = "BTN_Retour";
            this.BTN_Retour.UseVisualStyleBackColor = true;
            this.BTN_Retour.Click += new System.EventHandler(this.BTN_Retour_Click);
            // 
            // BoutonHisto
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.BTN_Retour);
            this.Name = "BoutonHisto";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button BTN_Retour;
    }
}
