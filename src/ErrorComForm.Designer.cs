namespace Milavik.Ihmp
{
    partial class ErrorComForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorComForm));
            this.BTN_Close = new System.Windows.Forms.Button();
            this.LV_Errors = new System.Windows.Forms.ListView();
            this.BTN_Erase = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BTN_Close
            // 
            resources.ApplyResources(this.BTN_Close, "BTN_Close");
            this.BTN_Close.Name = "BTN_Close";
            this.BTN_Close.UseVisualStyleBackColor = true;
            this.BTN_Close.Click += new System.EventHandler(this.BTN_Close_Click);
            // 
            // LV_Errors
            // 
            resources.ApplyResources(this.LV_Errors, "LV_Errors");
            this.LV_Errors.GridLines = true;
            this.LV_Errors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LV_Errors.Name = "LV_Errors";
            this.LV_Errors.UseCompatibleStateImageBehavior = false;
            this.LV_Errors.View = System.Windows.Forms.View.Details;
            // 
            // BTN_Erase
            // 
            resources.ApplyResources(this.BTN_Erase, "BTN_Erase");
            this.BTN_Erase.Name = "BTN_Erase";
            this.BTN_Erase.UseVisualStyleBackColor = true;
            this.BTN_Erase.Click += new System.EventHandler(this.BTN_Erase_Click);
            // 
            // ErrorComForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.BTN_Erase);
            this.Controls.Add(this.LV_Errors);
            this.Controls.Add(this.BTN_Close);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorComForm";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button BTN_Close;
        private System.Windows.Forms.ListView LV_Errors;
        private System.Windows.Forms.Button BTN_Erase;
    }
}
