namespace Milavik.Ihmp
{
    partial class SaisieValeur
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.LBL_Variable = new System.Windows.Forms.Label();
            this.TBX_Valeur = new System.Windows.Forms.TextBox();
            this.BTN_Valider = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LBL_Variable
            // 
            this.LBL_Variable.AutoSize = true;
            this.LBL_Variable.Location = new System.Drawing.Point(12, 9);
            this.LBL_Variable.Name = "LBL_Variable";
            this.LBL_Variable.Size = new System.Drawing.Size(35, 13);
            this.LBL_Variable.TabIndex = 0;
            this.LBL_Variable.Text = "label1";
            //
            // TBX_Valeur
            // 
            this.TBX_Valeur.Location = new System.Drawing.Point(15, 47);
            this.TBX_Valeur.Name = "TBX_Valeur";
            this.TBX_Valeur.Size = new System.Drawing.Size(397, 20);
            this.TBX_Valeur.TabIndex = 1;
            // 
            // BTN_Valider
            // 
            this.BTN_Valider.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BTN_Valider.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BTN_Valider.Location = new System.Drawing.Point(175, 101);
            this.BTN_Valider.Name = "BTN_Valider";
            this.BTN_Valider.Size = new System.Drawing.Size(75, 23);
            this.BTN_Valider.TabIndex = 2;
            this.BTN_Valider.Text = "Valider";
            this.BTN_Valider.UseVisualStyleBackColor = true;
            // 
            // SaisieValeur
            // 
            this.AcceptButton = this.BTN_Valider;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 136);
            this.Controls.Add(this.BTN_Valider);
            this.Controls.Add(this.TBX_Valeur);
            this.Controls.Add(this.LBL_Variable);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaisieValeur";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nouvelle valeur";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label LBL_Variable;
        internal System.Windows.Forms.TextBox TBX_Valeur;
        private System.Windows.Forms.Button BTN_Valider;
    }
}
