namespace Milavik.Ihmp
{
    partial class ConditionsTestéesCtrl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.LVW_ListeConditions = new System.Windows.Forms.ListView();
            this.CHR_Mnemo = new System.Windows.Forms.ColumnHeader();
            this.CHR_Description = new System.Windows.Forms.ColumnHeader();
            this.CHR_Equation = new System.Windows.Forms.ColumnHeader();
            this.CHR_ValeurCondition = new System.Windows.Forms.ColumnHeader();
            this.CHR_Date = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // LVW_ListeConditions
            // 
            this.LVW_ListeConditions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LVW_ListeConditions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CHR_Mnemo,
            this.CHR_Description,
            this.CHR_Equation,
            this.CHR_ValeurCondition,
            this.CHR_Date});
            this.LVW_ListeConditions.Location = new System.Drawing.Point(3, 3);
            this.LVW_ListeConditions.Name = "LVW_ListeConditions";
            this.LVW_ListeConditions.Size = new System.Drawing.Size(747, 758);
            this.LVW_ListeConditions.TabIndex = 2;
            this.LVW_ListeConditions.UseCompatibleStateImageBehavior = false;
            this.LVW_ListeConditions.View = System.Windows.Forms.View.Details;
            this.LVW_ListeConditions.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LVW_Liste_MouseDoubleClick);
            // 
            // CHR_Mnemo
            // 
            this.CHR_Mnemo.Text = "Mnemonic";
            this.CHR_Mnemo.Width = 200;
            // 
            // CHR_Description
            // 
            this.CHR_Description.Text = "Description";
            this.CHR_Description.Width = 200;
            // 
            // CHR_Equation
            // 
            this.CHR_Equation.Text = "Condition";
            // 
            // CHR_ValeurCondition
            // 
            this.CHR_ValeurCondition.Text = "True/False";
            this.CHR_ValeurCondition.Width = 50;
            // 
            // CHR_Date
            // 
            this.CHR_Date.Text = "Update date";
            this.CHR_Date.Width = 155;
            // 
            // ConditionsTestéesCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LVW_ListeConditions);
            this.Name = "ConditionsTestéesCtrl";
            this.Size = new System.Drawing.Size(753, 764);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView LVW_ListeConditions;
        private System.Windows.Forms.ColumnHeader CHR_Mnemo;
        private System.Windows.Forms.ColumnHeader CHR_Description;
        private System.Windows.Forms.ColumnHeader CHR_Equation;
        private System.Windows.Forms.ColumnHeader CHR_ValeurCondition;
        private System.Windows.Forms.ColumnHeader CHR_Date;
    }
}
