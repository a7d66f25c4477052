namespace Milavik.Ihmp
{
	partial class VariablesEchangéesCtrl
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
			this.LVW_Liste = new System.Windows.Forms.ListView();
			this.CHR_Nom = new System.Windows.Forms.ColumnHeader();
			this.CHR_Valeur = new System.Windows.Forms.ColumnHeader();
			this.CHR_Date = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// LVW_Liste
			// 
			this.LVW_Liste.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.LVW_Liste.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CHR_Nom,
            this.CHR_Valeur,
            this.CHR_Date});
			this.LVW_Liste.Location = new System.Drawing.Point(3, 3);
			this.LVW_Liste.Name = "LVW_Liste";
			this.LVW_Liste.Size = new System.Drawing.Size(613, 463);
			this.LVW_Liste.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.LVW_Liste.TabIndex = 1;
			this.LVW_Liste.UseCompatibleStateImageBehavior = false;
			this.LVW_Liste.View = System.Windows.Forms.View.Details;
			this.LVW_Liste.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LVW_Liste_MouseDoubleClick);
			// 
			// CHR_Nom
			// 
			this.CHR_Nom.Text = "Mnemonic";
			this.CHR_Nom.Width = 200;
			// 
			// CHR_Valeur
			// 
			this.CHR_Valeur.Text = "Value";
			this.CHR_Valeur.Width = 200;
			// 
			// CHR_Date
			// 
			this.CHR_Date.Text = "Update date";
			this.CHR_Date.Width = 200;
			// 
			// VariablesEchangéesCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.LVW_Liste);
			this.Name = "VariablesEchangéesCtrl";
			this.Size = new System.Drawing.Size(619, 469);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ListView LVW_Liste;
		private System.Windows.Forms.ColumnHeader CHR_Nom;
		private System.Windows.Forms.ColumnHeader CHR_Valeur;
		private System.Windows.Forms.ColumnHeader CHR_Date;
		

	}
}
