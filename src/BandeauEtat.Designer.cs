namespace Milavik.Ihmp
{
	partial class BandeauEtat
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
			this.components = new System.ComponentModel.Container();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.BTN_Voyant1 = new System.Windows.Forms.Button();
			this.BTN_Voyant2 = new System.Windows.Forms.Button();
			this.BTN_Voyant3 = new System.Windows.Forms.Button();
			this.BTN_Voyant4 = new System.Windows.Forms.Button();
			this.BTN_Voyant5 = new System.Windows.Forms.Button();
			this.BTN_Voyant6 = new System.Windows.Forms.Button();
			this.BTN_Voyant7 = new System.Windows.Forms.Button();
			this.BTN_Voyant8 = new System.Windows.Forms.Button();
			this.BTN_Voyant9 = new System.Windows.Forms.Button();
			this.BTN_Voyant10 = new System.Windows.Forms.Button();
			this.TMR_timer1 = new System.Windows.Forms.Timer(this.components);
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(0, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 73);
			this.splitter1.TabIndex = 12;
			this.splitter1.TabStop = false;
			// 
			// BTN_Voyant1
			// 
			this.BTN_Voyant1.BackColor = System.Drawing.Color.Red;
			this.BTN_Voyant1.Enabled = false;
			this.BTN_Voyant1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Voyant1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Voyant1.Location = new System.Drawing.Point(1, 1);
			this.BTN_Voyant1.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
			this.BTN_Voyant1.Name = "BTN_Voyant1";
			this.BTN_Voyant1.Size = new System.Drawing.Size(93, 38);
			this.BTN_Voyant1.TabIndex = 9;
			this.BTN_Voyant1.TabStop = false;
			this.BTN_Voyant1.Tag = "";
			this.BTN_Voyant1.Text = "button1 fdfgfdgd fggfdppp";
			this.BTN_Voyant1.UseVisualStyleBackColor = false;
			// 
			// BTN_Voyant2
			// 
			this.BTN_Voyant2.BackColor = System.Drawing.Color.Red;
			this.BTN_Voyant2.Enabled = false;
			this.BTN_Voyant2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Voyant2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Voyant2.Location = new System.Drawing.Point(95, 1);
			this.BTN_Voyant2.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
			this.BTN_Voyant2.Name = "BTN_Voyant2";
			this.BTN_Voyant2.Size = new System.Drawing.Size(93, 38);
			this.BTN_Voyant2.TabIndex = 8;
			this.BTN_Voyant2.TabStop = false;
			this.BTN_Voyant2.Tag = "";
			this.BTN_Voyant2.Text = "button1 fdfgfdgd fggfdppp";
			this.BTN_Voyant2.UseVisualStyleBackColor = false;
			// 
			// BTN_Voyant3
			// 
			this.BTN_Voyant3.BackColor = System.Drawing.Color.Red;
			this.BTN_Voyant3.Enabled = false;
			this.BTN_Voyant3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Voyant3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Voyant3.Location = new System.Drawing.Point(189, 1);
			this.BTN_Voyant3.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
			this.BTN_Voyant3.Name = "BTN_Voyant3";
			this.BTN_Voyant3.Size = new System.Drawing.Size(93, 38);
			this.BTN_Voyant3.TabIndex = 11;
			this.BTN_Voyant3.TabStop = false;
			this.BTN_Voyant3.Tag = "";
			this.BTN_Voyant3.Text = "button1 fdfgfdgd fggfdppp";
			this.BTN_Voyant3.UseVisualStyleBackColor = false;
			// 
			// BTN_Voyant4
			// 
			this.BTN_Voyant4.BackColor = System.Drawing.Color.Red;
			this.BTN_Voyant4.Enabled = false;
			this.BTN_Voyant4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Voyant4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Voyant4.Location = new System.Drawing.Point(283, 1);
			this.BTN_Voyant4.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
			this.BTN_Voyant4.Name = "BTN_Voyant4";
			this.BTN_Voyant4.Size = new System.Drawing.Size(93, 38);
			this.BTN_Voyant4.TabIndex = 10;
			this.BTN_Voyant4.TabStop = false;
			this.BTN_Voyant4.Tag = "";
			this.BTN_Voyant4.Text = "button1 fdfgfdgd fggfdppp";
			this.BTN_Voyant4.UseVisualStyleBackColor = false;
			// 
			// BTN_Voyant5
			// 
			this.BTN_Voyant5.BackColor = System.Drawing.Color.Red;
			this.BTN_Voyant5.Enabled = false;
			this.BTN_Voyant5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Voyant5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Voyant5.Location = new System.Drawing.Point(377, 1);
			this.BTN_Voyant5.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
			this.BTN_Voyant5.Name = "BTN_Voyant5";
			this.BTN_Voyant5.Size = new System.Drawing.Size(93, 38);
			this.BTN_Voyant5.TabIndex = 7;
			this.BTN_Voyant5.TabStop = false;
			this.BTN_Voyant5.Tag = "";
			this.BTN_Voyant5.Text = "button1 fdfgfdgd fggfdppp";
			this.BTN_Voyant5.UseVisualStyleBackColor = false;
			// 
			// BTN_Voyant6
			// 
			this.BTN_Voyant6.BackColor = System.Drawing.Color.Red;
			this.BTN_Voyant6.Enabled = false;
			this.BTN_Voyant6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Voyant6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Voyant6.Location = new System.Drawing.Point(1, 40);
			this.BTN_Voyant6.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
			this.BTN_Voyant6.Name = "BTN_Voyant6";
			this.BTN_Voyant6.Size = new System.Drawing.Size(93, 38);
			this.BTN_Voyant6.TabIndex = 3;
			this.BTN_Voyant6.TabStop = false;
			this.BTN_Voyant6.Tag = "";
			this.BTN_Voyant6.Text = "button1 fdfgfdgd fggfdppp";
			this.BTN_Voyant6.UseVisualStyleBackColor = false;
			// 
			// BTN_Voyant7
			// 
			this.BTN_Voyant7.BackColor = System.Drawing.Color.Red;
			this.BTN_Voyant7.Enabled = false;
			this.BTN_Voyant7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Voyant7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Voyant7.Location = new System.Drawing.Point(95, 40);
			this.BTN_Voyant7.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
			this.BTN_Voyant7.Name = "BTN_Voyant7";
			this.BTN_Voyant7.Size = new System.Drawing.Size(93, 38);
			this.BTN_Voyant7.TabIndex = 2;
			this.BTN_Voyant7.TabStop = false;
			this.BTN_Voyant7.Tag = "";
			this.BTN_Voyant7.Text = "button1 fdfgfdgd fggfdppp";
			this.BTN_Voyant7.UseVisualStyleBackColor = false;
			// 
			// BTN_Voyant8
			// 
			this.BTN_Voyant8.BackColor = System.Drawing.Color.Red;
			this.BTN_Voyant8.Enabled = false;
			this.BTN_Voyant8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Voyant8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Voyant8.Location = new System.Drawing.Point(189, 40);
			this.BTN_Voyant8.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
			this.BTN_Voyant8.Name = "BTN_Voyant8";
			this.BTN_Voyant8.Size = new System.Drawing.Size(93, 38);
			this.BTN_Voyant8.TabIndex = 4;
			this.BTN_Voyant8.TabStop = false;
			this.BTN_Voyant8.Tag = "";
			this.BTN_Voyant8.Text = "button1 fdfgfdgd fggfdppp";
			this.BTN_Voyant8.UseVisualStyleBackColor = false;
			// 
			// BTN_Voyant9
			// 
			this.BTN_Voyant9.BackColor = System.Drawing.Color.Red;
			this.BTN_Voyant9.Enabled = false;
			this.BTN_Voyant9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Voyant9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Voyant9.Location = new System.Drawing.Point(283, 40);
			this.BTN_Voyant9.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
			this.BTN_Voyant9.Name = "BTN_Voyant9";
			this.BTN_Voyant9.Size = new System.Drawing.Size(93, 38);
			this.BTN_Voyant9.TabIndex = 6;
			this.BTN_Voyant9.TabStop = false;
			this.BTN_Voyant9.Tag = "";
			this.BTN_Voyant9.Text = "button1 fdfgfdgd fggfdppp";
			this.BTN_Voyant9.UseVisualStyleBackColor = false;
			// 
			// BTN_Voyant10
			// 
			this.BTN_Voyant10.BackColor = System.Drawing.Color.Red;
			this.BTN_Voyant10.Enabled = false;
			this.BTN_Voyant10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_Voyant10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BTN_Voyant10.Location = new System.Drawing.Point(377, 40);
			this.BTN_Voyant10.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
			this.BTN_Voyant10.Name = "BTN_Voyant10";
			this.BTN_Voyant10.Size = new System.Drawing.Size(93, 38);
			this.BTN_Voyant10.TabIndex = 5;
			this.BTN_Voyant10.TabStop = false;
			this.BTN_Voyant10.Tag = "";
			this.BTN_Voyant10.Text = "button1 fdfgfdgd fggfdppp";
			this.BTN_Voyant10.UseVisualStyleBackColor = false;
			// 
			// TMR_timer1
			// 
			this.TMR_timer1.Interval = 800;
			this.TMR_timer1.Tick += new System.EventHandler(this.TMR_timer1_Tick_1);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.BTN_Voyant1);
			this.flowLayoutPanel1.Controls.Add(this.BTN_Voyant2);
			this.flowLayoutPanel1.Controls.Add(this.BTN_Voyant3);
			this.flowLayoutPanel1.Controls.Add(this.BTN_Voyant4);
			this.flowLayoutPanel1.Controls.Add(this.BTN_Voyant5);
			this.flowLayoutPanel1.Controls.Add(this.BTN_Voyant6);
			this.flowLayoutPanel1.Controls.Add(this.BTN_Voyant7);
			this.flowLayoutPanel1.Controls.Add(this.BTN_Voyant8);
			this.flowLayoutPanel1.Controls.Add(this.BTN_Voyant9);
			this.flowLayoutPanel1.Controls.Add(this.BTN_Voyant10);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(544, 73);
			this.flowLayoutPanel1.TabIndex = 13;
			// 
			// BandeauEtat
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.splitter1);
			this.Name = "BandeauEtat";
			this.Size = new System.Drawing.Size(547, 73);
			this.VisibleChanged += new System.EventHandler(this.BandeauEtat_VisibleChanged);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Button BTN_Voyant1;
		private System.Windows.Forms.Button BTN_Voyant2;
		private System.Windows.Forms.Button BTN_Voyant3;
		private System.Windows.Forms.Button BTN_Voyant4;
		private System.Windows.Forms.Button BTN_Voyant5;
		private System.Windows.Forms.Button BTN_Voyant6;
		private System.Windows.Forms.Button BTN_Voyant7;
		private System.Windows.Forms.Button BTN_Voyant8;
		private System.Windows.Forms.Button BTN_Voyant9;
		private System.Windows.Forms.Button BTN_Voyant10;
		private System.Collections.Generic.List<System.Windows.Forms.Button> _listBTNVoyant = new System.Collections.Generic.List<System.Windows.Forms.Button>();
		private System.Windows.Forms.Timer TMR_timer1;
		private Milavik.Collecteur.ClientDC m_ClientDC;
		public System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private Ihmp.Data.GroupGuard _GG = new Ihmp.Data.GroupGuard();

	}
}
