namespace Milavik.Ihmp
{
    partial class SourcesManager
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LTV_Sources = new System.Windows.Forms.ListView();
            this.Col1 = new System.Windows.Forms.ColumnHeader();
            this.BTN_Connecter = new System.Windows.Forms.Button();
            this.BTN_Simuler = new System.Windows.Forms.Button();
            this.BTN_Arreter = new System.Windows.Forms.Button();
            this.TMR_Refresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // LTV_Sources
            // 
            this.LTV_Sources.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LTV_Sources.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Col1});
            this.LTV_Sources.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LTV_Sources.HideSelection = false;
            this.LTV_Sources.Location = new System.Drawing.Point(102, 3);
            this.LTV_Sources.MultiSelect = false;
            this.LTV_Sources.Name = "LTV_Sources";
            this.LTV_Sources.Size = new System.Drawing.Size(296, 279);
            this.LTV_Sources.TabIndex = 0;
            this.LTV_Sources.UseCompatibleStateImageBehavior = false;
            this.LTV_Sources.View = System.Windows.Forms.View.Details;
            this.LTV_Sources.SelectedIndexChanged += new System.EventHandler(this.LTV_Sources_SelectedIndexChanged);
            // 
            // BTN_Connecter
            // 
            this.BTN_Connecter.Enabled = false;
            this.BTN_Connecter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BTN_Connecter.Location = new System.Drawing.Point(3, 3);
            this.BTN_Connecter.Name = "BTN_Connecter";
            this.BTN_Connecter.Size = new System.Drawing.Size(93, 23);
            this.BTN_Connecter.TabIndex = 1;
            this.BTN_Connecter.Text = "Connecter";
            this.BTN_Connecter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BTN_Connecter.UseVisualStyleBackColor = true;
            this.BTN_Connecter.Click += new System.EventHandler(this.BTN_Connecter_Click);
            // 
            // BTN_Simuler
            // 
            this.BTN_Simuler.Enabled = false;
            this.BTN_Simuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BTN_Simuler.Location = new System.Drawing.Point(3, 32);
            this.BTN_Simuler.Name = "BTN_Simuler";
            this.BTN_Simuler.Size = new System.Drawing.Size(93, 23);
            this.BTN_Simuler.TabIndex = 2;
            this.BTN_Simuler.Text = "Simuler";
            this.BTN_Simuler.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BTN_Simuler.UseVisualStyleBackColor = true;
            this.BTN_Simuler.Click += new System.EventHandler(this.BTN_Simuler_Click);
            // 
            // BTN_Arreter
            // 
            this.BTN_Arreter.Enabled = false;
            this.BTN_Arreter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BTN_Arreter.Location = new System.Drawing.Point(3, 61);
            this.BTN_Arreter.Name = "BTN_Arreter";
            this.BTN_Arreter.Size = new System.Drawing.Size(93, 23);
            this.BTN_Arreter.TabIndex = 3;
            this.BTN_Arreter.Text = "Arrêter";
            this.BTN_Arreter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BTN_Arreter.UseVisualStyleBackColor = true;
            this.BTN_Arreter.Click += new System.EventHandler(this.BTN_Arreter_Click);
            // 
            // TMR_Refresh
            // 
            this.TMR_Refresh.Interval = 1000;
            this.TMR_Refresh.Tick += new System.EventHandler(this.TMR_Refresh_Tick);
            // 
            // SourcesManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BTN_Arreter);
            this.Controls.Add(this.LTV_Sources);
            this.Controls.Add(this.BTN_Simuler);
            this.Controls.Add(this.BTN_Connecter);
            this.Name = "SourcesManager";
            this.Size = new System.Drawing.Size(401, 285);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView LTV_Sources;
        private System.Windows.Forms.Button BTN_Connecter;
        private System.Windows.Forms.Button BTN_Simuler;
        private System.Windows.Forms.Button BTN_Arreter;
        private System.Windows.Forms.Timer TMR_Refresh;
        private System.Windows.Forms.ColumnHeader Col1;
        private System.ComponentModel.IContainer components = null;
    }
}
