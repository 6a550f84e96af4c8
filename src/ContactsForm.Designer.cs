namespace IPPHONE4WINDOWS
{
	partial class ContactsForm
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.panelContacts = new System.Windows.Forms.Panel();
			this.lblToViewDoubleClickL = new System.Windows.Forms.Label();
			this.picLoading = new System.Windows.Forms.PictureBox();
			this.panelSearch = new System.Windows.Forms.Panel();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.picClear = new System.Windows.Forms.PictureBox();
			this.picCountry = new System.Windows.Forms.PictureBox();
			this.lbContacts = new System.Windows.Forms.ListBox();
			this.panelContacts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
			this.panelSearch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picClear)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCountry)).BeginInit();
			this.SuspendLayout();
			// 
			// panelContacts
			// 
			this.panelContacts.BackColor = System.Drawing.Color.White;
			this.panelContacts.Controls.Add(this.lblToViewDoubleClickL);
			this.panelContacts.Controls.Add(this.picLoading);
			this.panelContacts.Controls.Add(this.panelSearch);
			this.panelContacts.Controls.Add(this.lbContacts);
			this.panelContacts.Location = new System.Drawing.Point(15, 21);
			this.panelContacts.Margin = new System.Windows.Forms.Padding(2);
			this.panelContacts.Name = "panelContacts";
			this.panelContacts.Size = new System.Drawing.Size(292, 369);
			this.panelContacts.TabIndex = 2;
			this.panelContacts.BackColorChanged += new System.EventHandler(this.panelContacts_BackColorChanged);
			// 
			// lblToViewDoubleClickL
			// 
			this.lblToViewDoubleClickL.AutoSize = true;
			this.lblToViewDoubleClickL.Location = new System.Drawing.Point(2, 28);
			this.lblToViewDoubleClickL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblToViewDoubleClickL.Name = "lblToViewDoubleClickL";
			this.lblToViewDoubleClickL.Size = new System.Drawing.Size(251, 13);
			this.lblToViewDoubleClickL.TabIndex = 2;
			this.lblToViewDoubleClickL.Text = "To view contact details double click on any contact";
			// 
			// picLoading
			// 
			this.picLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picLoading.Image = global::IPPHONE4WINDOWS.Properties.Resources.loading;
			this.picLoading.Location = new System.Drawing.Point(272, 27);
			this.picLoading.Margin = new System.Windows.Forms.Padding(2);
			this.picLoading.Name = "picLoading";
			this.picLoading.Size = new System.Drawing.Size(16, 16);
			this.picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLoading.TabIndex = 4;
			this.picLoading.TabStop = false;
			this.picLoading.Visible = false;
			// 
			// panelSearch
			// 
			this.panelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelSearch.Controls.Add(this.txtSearch);
			this.panelSearch.Controls.Add(this.picClear);
			this.panelSearch.Controls.Add(this.picCountry);
			this.panelSearch.ForeColor = System.Drawing.Color.Silver;
			this.panelSearch.Location = new System.Drawing.Point(2, 2);
			this.panelSearch.Margin = new System.Windows.Forms.Padding(2);
			this.panelSearch.Name = "panelSearch";
			this.panelSearch.Padding = new System.Windows.Forms.Padding(2);
			this.panelSearch.Size = new System.Drawing.Size(287, 23);
			this.panelSearch.TabIndex = 20;
			// 
			// txtSearch
			// 
			this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.txtSearch.Location = new System.Drawing.Point(20, 2);
			this.txtSearch.Margin = new System.Windows.Forms.Padding(2);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(244, 16);
			this.txtSearch.TabIndex = 1;
			this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			// 
			// picClear
			// 
			this.picClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picClear.Image = global::IPPHONE4WINDOWS.Properties.Resources.delete;
			this.picClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picClear.Location = new System.Drawing.Point(268, 2);
			this.picClear.Margin = new System.Windows.Forms.Padding(2);
			this.picClear.Name = "picClear";
			this.picClear.Size = new System.Drawing.Size(15, 16);
			this.picClear.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picClear.TabIndex = 1;
			this.picClear.TabStop = false;
			this.picClear.Click += new System.EventHandler(this.picClear_Click);
			// 
			// picCountry
			// 
			this.picCountry.Image = global::IPPHONE4WINDOWS.Properties.Resources.search1;
			this.picCountry.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picCountry.Location = new System.Drawing.Point(2, 2);
			this.picCountry.Margin = new System.Windows.Forms.Padding(2);
			this.picCountry.Name = "picCountry";
			this.picCountry.Size = new System.Drawing.Size(15, 16);
			this.picCountry.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCountry.TabIndex = 0;
			this.picCountry.TabStop = false;
			// 
			// lbContacts
			// 
			this.lbContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lbContacts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbContacts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lbContacts.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lbContacts.FormattingEnabled = true;
			this.lbContacts.ItemHeight = 8;
			this.lbContacts.Location = new System.Drawing.Point(2, 45);
			this.lbContacts.Margin = new System.Windows.Forms.Padding(2);
			this.lbContacts.Name = "lbContacts";
			this.lbContacts.Size = new System.Drawing.Size(288, 319);
			this.lbContacts.TabIndex = 4;
			this.lbContacts.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbContacts_MouseClick);
			this.lbContacts.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbContacts_DrawItem);
			this.lbContacts.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lbContacts_MeasureItem);
			this.lbContacts.VisibleChanged += new System.EventHandler(this.lbContacts_VisibleChanged);
			this.lbContacts.DoubleClick += new System.EventHandler(this.lbContacts_DoubleClick);
			this.lbContacts.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.lbContacts_PreviewKeyDown);
			// 
			// ContactsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(322, 411);
			this.Controls.Add(this.panelContacts);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "ContactsForm";
			this.Text = "ContactsForm";
			this.panelContacts.ResumeLayout(false);
			this.panelContacts.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
			this.panelSearch.ResumeLayout(false);
			this.panelSearch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picClear)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCountry)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panelContacts;
		private System.Windows.Forms.ListBox lbContacts;
		private System.Windows.Forms.PictureBox picLoading;
		private System.Windows.Forms.Panel panelSearch;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.PictureBox picClear;
		private System.Windows.Forms.PictureBox picCountry;
		private System.Windows.Forms.Label lblToViewDoubleClickL;
	}
}
