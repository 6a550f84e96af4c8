namespace IPPHONE4WINDOWS
{
    partial class HistoryForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryForm));
            this.panelHistory = new System.Windows.Forms.Panel();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.picClear = new System.Windows.Forms.PictureBox();
            this.picCountry = new System.Windows.Forms.PictureBox();
            this.lblHistoryHelp = new System.Windows.Forms.Label();
            this.picHistoryLoading = new System.Windows.Forms.PictureBox();
            this.lbHistory = new System.Windows.Forms.ListBox();
            this.ilHistoryItems = new System.Windows.Forms.ImageList(this.components);
            this.panelHistory.SuspendLayout();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHistoryLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHistory
            // 
            this.panelHistory.BackColor = System.Drawing.Color.White;
            this.panelHistory.Controls.Add(this.panelSearch);
            this.panelHistory.Controls.Add(this.lblHistoryHelp);
            this.panelHistory.Controls.Add(this.picHistoryLoading);
            this.panelHistory.Controls.Add(this.lbHistory);
            this.panelHistory.Location = new System.Drawing.Point(34, 26);
            this.panelHistory.Margin = new System.Windows.Forms.Padding(2);
            this.panelHistory.Name = "panelHistory";
            this.panelHistory.Size = new System.Drawing.Size(292, 369);
            this.panelHistory.TabIndex = 1;
            this.panelHistory.BackColorChanged += new System.EventHandler(this.panelHistory_BackColorChanged);
            // 
            // panelSearch
            // 
            this.panelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSearch.Controls.Add(this.txtSearch);
            this.panelSearch.Controls.Add(this.picClear);
            this.panelSearch.Controls.Add(this.picCountry);
            this.panelSearch.ForeColor = System.Drawing.Color.LightGray;
            this.panelSearch.Location = new System.Drawing.Point(2, 2);
            this.panelSearch.Margin = new System.Windows.Forms.Padding(2);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Padding = new System.Windows.Forms.Padding(2);
            this.panelSearch.Size = new System.Drawing.Size(288, 23);
            this.panelSearch.TabIndex = 26;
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
            this.txtSearch.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtSearch_PreviewKeyDown);
            // 
            // picClear
            // 
            this.picClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picClear.Cursor = System.Windows.Forms.Cursors.Hand;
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
            // lblHistoryHelp
            // 
            this.lblHistoryHelp.AutoSize = true;
            this.lblHistoryHelp.Location = new System.Drawing.Point(3, 27);
            this.lblHistoryHelp.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHistoryHelp.Name = "lblHistoryHelp";
            this.lblHistoryHelp.Size = new System.Drawing.Size(237, 13);
            this.lblHistoryHelp.TabIndex = 2;
            this.lblHistoryHelp.Text = "To view call/sms details double click on any item";
            this.lblHistoryHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picHistoryLoading
            // 
            this.picHistoryLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picHistoryLoading.Image = global::IPPHONE4WINDOWS.Properties.Resources.loading;
            this.picHistoryLoading.Location = new System.Drawing.Point(272, 27);
            this.picHistoryLoading.Margin = new System.Windows.Forms.Padding(2);
            this.picHistoryLoading.Name = "picHistoryLoading";
            this.picHistoryLoading.Size = new System.Drawing.Size(16, 16);
            this.picHistoryLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHistoryLoading.TabIndex = 23;
            this.picHistoryLoading.TabStop = false;
            this.picHistoryLoading.Visible = false;
            // 
            // lbHistory
            // 
            this.lbHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbHistory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbHistory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbHistory.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbHistory.FormattingEnabled = true;
            this.lbHistory.ItemHeight = 8;
            this.lbHistory.Location = new System.Drawing.Point(2, 46);
            this.lbHistory.Margin = new System.Windows.Forms.Padding(2);
            this.lbHistory.Name = "lbHistory";
            this.lbHistory.Size = new System.Drawing.Size(286, 321);
            this.lbHistory.TabIndex = 3;
            this.lbHistory.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbHistory_MouseClick);
            this.lbHistory.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbHistory_DrawItem);
            this.lbHistory.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lbHistory_MeasureItem);
            this.lbHistory.VisibleChanged += new System.EventHandler(this.lbHistory_VisibleChanged);
            this.lbHistory.DoubleClick += new System.EventHandler(this.lbHistory_DoubleClick);
            this.lbHistory.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.lbHistory_PreviewKeyDown);
            // 
            // ilHistoryItems
            // 
            this.ilHistoryItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilHistoryItems.ImageStream")));
            this.ilHistoryItems.TransparentColor = System.Drawing.Color.Transparent;
            this.ilHistoryItems.Images.SetKeyName(0, "incoming_cal_received.png");
            this.ilHistoryItems.Images.SetKeyName(1, "outgoing_call_successl.png");
            this.ilHistoryItems.Images.SetKeyName(2, "missed_call.png");
            this.ilHistoryItems.Images.SetKeyName(3, "outgoing_call_fail.png");
            this.ilHistoryItems.Images.SetKeyName(4, "message_received.png");
            this.ilHistoryItems.Images.SetKeyName(5, "message_sent_success.png");
            this.ilHistoryItems.Images.SetKeyName(6, "outgoing_message_fail.png");
            this.ilHistoryItems.Images.SetKeyName(7, "sent_message_success.png");
            this.ilHistoryItems.Images.SetKeyName(8, "sending_message.png");
            this.ilHistoryItems.Images.SetKeyName(9, "bunch_message_sent_fail.png");
            this.ilHistoryItems.Images.SetKeyName(10, "bunch_message_sent_partially.png");
            this.ilHistoryItems.Images.SetKeyName(11, "bunch_message_sent_success.png");
            // 
            // HistoryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 421);
            this.Controls.Add(this.panelHistory);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "HistoryForm";
            this.Text = "HistoryForm";
            this.panelHistory.ResumeLayout(false);
            this.panelHistory.PerformLayout();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHistoryLoading)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelHistory;
        private System.Windows.Forms.ImageList ilHistoryItems;
        private System.Windows.Forms.Label lblHistoryHelp;
        private System.Windows.Forms.PictureBox picHistoryLoading;
        private System.Windows.Forms.ListBox lbHistory;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.PictureBox picClear;
        private System.Windows.Forms.PictureBox picCountry;
    }
}
