namespace IPPHONE4WINDOWS
{
    partial class ProfileForm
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
            this.panelProfile = new System.Windows.Forms.Panel();
            this.lblBirthDate = new System.Windows.Forms.Label();
            this.tabctrlProfile = new System.Windows.Forms.TabControl();
            this.tabAccount = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkMakePayment = new System.Windows.Forms.LinkLabel();
            this.cbTariffPlans = new System.Windows.Forms.ComboBox();
            this.lblBalanceVal = new System.Windows.Forms.Label();
            this.lblAccountVal = new System.Windows.Forms.Label();
            this.lblBalance = new System.Windows.Forms.Label();
            this.lblTPlan = new System.Windows.Forms.Label();
            this.lblAccountNo = new System.Windows.Forms.Label();
            this.tabPersonal = new System.Windows.Forms.TabPage();
            this.lblTimeZone = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblCountry = new System.Windows.Forms.Label();
            this.lblTimeZoneL = new System.Windows.Forms.Label();
            this.lblCityL = new System.Windows.Forms.Label();
            this.lblCountryL = new System.Windows.Forms.Label();
            this.tabMyContacts = new System.Windows.Forms.TabPage();
            this.lbContacts = new System.Windows.Forms.ListBox();
            this.tabAccessNums = new System.Windows.Forms.TabPage();
            this.picAccessNumsLoading = new System.Windows.Forms.PictureBox();
            this.lbAccessNums = new System.Windows.Forms.ListBox();
            this.tabDIDs = new System.Windows.Forms.TabPage();
            this.lblNoDIDs = new System.Windows.Forms.Label();
            this.picDIDLoading = new System.Windows.Forms.PictureBox();
            this.lbDIDs = new System.Windows.Forms.ListBox();
            this.picLoading = new System.Windows.Forms.PictureBox();
            this.btnReload = new System.Windows.Forms.Button();
            this.btnLogout = new System.Windows.Forms.Button();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.picAvatar = new System.Windows.Forms.PictureBox();
            this.panelProfile.SuspendLayout();
            this.tabctrlProfile.SuspendLayout();
            this.tabAccount.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPersonal.SuspendLayout();
            this.tabMyContacts.SuspendLayout();
            this.tabAccessNums.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAccessNumsLoading)).BeginInit();
            this.tabDIDs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDIDLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAvatar)).BeginInit();
            this.SuspendLayout();
            // 
            // panelProfile
            // 
            this.panelProfile.BackColor = System.Drawing.Color.White;
            this.panelProfile.Controls.Add(this.lblBirthDate);
            this.panelProfile.Controls.Add(this.tabctrlProfile);
            this.panelProfile.Controls.Add(this.picLoading);
            this.panelProfile.Controls.Add(this.btnReload);
            this.panelProfile.Controls.Add(this.btnLogout);
            this.panelProfile.Controls.Add(this.lblLocation);
            this.panelProfile.Controls.Add(this.lblName);
            this.panelProfile.Controls.Add(this.picAvatar);
            this.panelProfile.Location = new System.Drawing.Point(2, 25);
            this.panelProfile.Margin = new System.Windows.Forms.Padding(2);
            this.panelProfile.Name = "panelProfile";
            this.panelProfile.Size = new System.Drawing.Size(334, 369);
            this.panelProfile.TabIndex = 0;
            // 
            // lblBirthDate
            // 
            this.lblBirthDate.AutoSize = true;
            this.lblBirthDate.Location = new System.Drawing.Point(96, 50);
            this.lblBirthDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBirthDate.Name = "lblBirthDate";
            this.lblBirthDate.Size = new System.Drawing.Size(66, 13);
            this.lblBirthDate.TabIndex = 14;
            this.lblBirthDate.Text = "23 Jan 2013";

            // 
            // tabctrlProfile
            // 
            this.tabctrlProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabctrlProfile.Controls.Add(this.tabAccount);
            this.tabctrlProfile.Controls.Add(this.tabPersonal);
            this.tabctrlProfile.Controls.Add(this.tabMyContacts);
            this.tabctrlProfile.Controls.Add(this.tabAccessNums);
            this.tabctrlProfile.Controls.Add(this.tabDIDs);
            this.tabctrlProfile.HotTrack = true;
            this.tabctrlProfile.Location = new System.Drawing.Point(8, 96);
            this.tabctrlProfile.Margin = new System.Windows.Forms.Padding(2);
            this.tabctrlProfile.Name = "tabctrlProfile";
            this.tabctrlProfile.SelectedIndex = 0;
            this.tabctrlProfile.Size = new System.Drawing.Size(320, 236);
            this.tabctrlProfile.TabIndex = 13;
            // 
            // tabAccount
            // 
            this.tabAccount.Controls.Add(this.panel2);
            this.tabAccount.Location = new System.Drawing.Point(4, 22);
            this.tabAccount.Margin = new System.Windows.Forms.Padding(2);
            this.tabAccount.Name = "tabAccount";
            this.tabAccount.Padding = new System.Windows.Forms.Padding(2);
            this.tabAccount.Size = new System.Drawing.Size(312, 210);
            this.tabAccount.TabIndex = 0;
            this.tabAccount.Text = "Account";
            this.tabAccount.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.linkMakePayment);
            this.panel2.Controls.Add(this.cbTariffPlans);
            this.panel2.Controls.Add(this.lblBalanceVal);
            this.panel2.Controls.Add(this.lblAccountVal);
            this.panel2.Controls.Add(this.lblBalance);
            this.panel2.Controls.Add(this.lblTPlan);
            this.panel2.Controls.Add(this.lblAccountNo);
            this.panel2.Location = new System.Drawing.Point(2, 2);
            this.panel2.Margin = new System.Windows.Forms.Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(310, 206);
            this.panel2.TabIndex = 9;
            // 
            // linkMakePayment
            // 
            this.linkMakePayment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkMakePayment.AutoSize = true;
            this.linkMakePayment.Location = new System.Drawing.Point(150, 54);
            this.linkMakePayment.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.linkMakePayment.Name = "linkMakePayment";
            this.linkMakePayment.Size = new System.Drawing.Size(77, 13);
            this.linkMakePayment.TabIndex = 16;
            this.linkMakePayment.TabStop = true;
            this.linkMakePayment.Text = "Make payment";
            this.linkMakePayment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMakePayment_LinkClicked);
            // 
            // cbTariffPlans
            // 
            this.cbTariffPlans.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTariffPlans.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTariffPlans.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbTariffPlans.FormattingEnabled = true;
            this.cbTariffPlans.Location = new System.Drawing.Point(150, 81);
            this.cbTariffPlans.Margin = new System.Windows.Forms.Padding(2);
            this.cbTariffPlans.Name = "cbTariffPlans";
            this.cbTariffPlans.Size = new System.Drawing.Size(149, 21);
            this.cbTariffPlans.TabIndex = 15;
            this.cbTariffPlans.SelectedIndexChanged += new System.EventHandler(this.cbTariffPlans_SelectedIndexChanged);
            // 
            // lblBalanceVal
            // 
            this.lblBalanceVal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBalanceVal.AutoSize = true;
            this.lblBalanceVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblBalanceVal.Location = new System.Drawing.Point(148, 30);
            this.lblBalanceVal.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBalanceVal.Name = "lblBalanceVal";
            this.lblBalanceVal.Size = new System.Drawing.Size(76, 13);
            this.lblBalanceVal.TabIndex = 14;
            this.lblBalanceVal.Text = "100.00 RUB";
            // 
            // lblAccountVal
            // 
            this.lblAccountVal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAccountVal.AutoSize = true;
            this.lblAccountVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAccountVal.Location = new System.Drawing.Point(148, 7);
            this.lblAccountVal.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAccountVal.Name = "lblAccountVal";
            this.lblAccountVal.Size = new System.Drawing.Size(63, 13);
            this.lblAccountVal.TabIndex = 13;
            this.lblAccountVal.Text = "10000000";
            // 
            // lblBalance
            // 
            this.lblBalance.AutoSize = true;
            this.lblBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblBalance.Location = new System.Drawing.Point(2, 30);
            this.lblBalance.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Size = new System.Drawing.Size(57, 13);
            this.lblBalance.TabIndex = 12;
            this.lblBalance.Text = "Balance:";
            // 
            // lblTPlan
            // 
            this.lblTPlan.AutoSize = true;
            this.lblTPlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTPlan.Location = new System.Drawing.Point(2, 84);
            this.lblTPlan.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTPlan.Name = "lblTPlan";
            this.lblTPlan.Size = new System.Drawing.Size(70, 13);
            this.lblTPlan.TabIndex = 11;
            this.lblTPlan.Text = "Tariff Plan:";
            // 
            // lblAccountNo
            // 
            this.lblAccountNo.AutoSize = true;
            this.lblAccountNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAccountNo.Location = new System.Drawing.Point(2, 7);
            this.lblAccountNo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAccountNo.Name = "lblAccountNo";
            this.lblAccountNo.Size = new System.Drawing.Size(105, 13);
            this.lblAccountNo.TabIndex = 10;
            this.lblAccountNo.Text = "Account Number:";
            // 
            // tabPersonal
            // 
            this.tabPersonal.Controls.Add(this.lblTimeZone);
            this.tabPersonal.Controls.Add(this.lblCity);
            this.tabPersonal.Controls.Add(this.lblCountry);
            this.tabPersonal.Controls.Add(this.lblTimeZoneL);
            this.tabPersonal.Controls.Add(this.lblCityL);
            this.tabPersonal.Controls.Add(this.lblCountryL);
            this.tabPersonal.Location = new System.Drawing.Point(4, 22);
            this.tabPersonal.Margin = new System.Windows.Forms.Padding(2);
            this.tabPersonal.Name = "tabPersonal";
            this.tabPersonal.Padding = new System.Windows.Forms.Padding(2);
            this.tabPersonal.Size = new System.Drawing.Size(312, 210);
            this.tabPersonal.TabIndex = 4;
            this.tabPersonal.Text = "Personal";
            this.tabPersonal.UseVisualStyleBackColor = true;
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTimeZone.Location = new System.Drawing.Point(94, 52);
            this.lblTimeZone.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Size = new System.Drawing.Size(173, 14);
            this.lblTimeZone.TabIndex = 5;
            this.lblTimeZone.Text = "MyTimeZone";
            // 
            // lblCity
            // 
            this.lblCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCity.Location = new System.Drawing.Point(94, 28);
            this.lblCity.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(173, 14);
            this.lblCity.TabIndex = 4;
            this.lblCity.Text = "City";
            // 
            // lblCountry
            // 
            this.lblCountry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCountry.Location = new System.Drawing.Point(94, 6);
            this.lblCountry.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(173, 14);
            this.lblCountry.TabIndex = 3;
            this.lblCountry.Text = "Country";
            // 
            // lblTimeZoneL
            // 
            this.lblTimeZoneL.AutoSize = true;
            this.lblTimeZoneL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTimeZoneL.Location = new System.Drawing.Point(5, 52);
            this.lblTimeZoneL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTimeZoneL.Name = "lblTimeZoneL";
            this.lblTimeZoneL.Size = new System.Drawing.Size(65, 13);
            this.lblTimeZoneL.TabIndex = 2;
            this.lblTimeZoneL.Text = "Timezone:";
            // 
            // lblCityL
            // 
            this.lblCityL.AutoSize = true;
            this.lblCityL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCityL.Location = new System.Drawing.Point(5, 28);
            this.lblCityL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCityL.Name = "lblCityL";
            this.lblCityL.Size = new System.Drawing.Size(32, 13);
            this.lblCityL.TabIndex = 1;
            this.lblCityL.Text = "City:";
            // 
            // lblCountryL
            // 
            this.lblCountryL.AutoSize = true;
            this.lblCountryL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCountryL.Location = new System.Drawing.Point(5, 6);
            this.lblCountryL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCountryL.Name = "lblCountryL";
            this.lblCountryL.Size = new System.Drawing.Size(54, 13);
            this.lblCountryL.TabIndex = 0;
            this.lblCountryL.Text = "Country:";
            // 
            // tabMyContacts
            // 
            this.tabMyContacts.Controls.Add(this.lbContacts);
            this.tabMyContacts.Location = new System.Drawing.Point(4, 22);
            this.tabMyContacts.Margin = new System.Windows.Forms.Padding(2);
            this.tabMyContacts.Name = "tabMyContacts";
            this.tabMyContacts.Padding = new System.Windows.Forms.Padding(2);
            this.tabMyContacts.Size = new System.Drawing.Size(312, 210);
            this.tabMyContacts.TabIndex = 1;
            this.tabMyContacts.Text = "My Contacts";
            this.tabMyContacts.UseVisualStyleBackColor = true;
            // 
            // lbContacts
            // 
            this.lbContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbContacts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbContacts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbContacts.FormattingEnabled = true;
            this.lbContacts.ItemHeight = 16;
            this.lbContacts.Location = new System.Drawing.Point(2, 2);
            this.lbContacts.Margin = new System.Windows.Forms.Padding(2);
            this.lbContacts.Name = "lbContacts";
            this.lbContacts.Size = new System.Drawing.Size(306, 195);
            this.lbContacts.TabIndex = 3;
            this.lbContacts.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbContacts_DrawItem);
            this.lbContacts.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lbContacts_MeasureItem);
            // 
            // tabAccessNums
            // 
            this.tabAccessNums.Controls.Add(this.picAccessNumsLoading);
            this.tabAccessNums.Controls.Add(this.lbAccessNums);
            this.tabAccessNums.Location = new System.Drawing.Point(4, 22);
            this.tabAccessNums.Margin = new System.Windows.Forms.Padding(2);
            this.tabAccessNums.Name = "tabAccessNums";
            this.tabAccessNums.Padding = new System.Windows.Forms.Padding(2);
            this.tabAccessNums.Size = new System.Drawing.Size(312, 210);
            this.tabAccessNums.TabIndex = 2;
            this.tabAccessNums.Text = "Access Nums";
            this.tabAccessNums.UseVisualStyleBackColor = true;
            this.tabAccessNums.Enter += new System.EventHandler(this.tabAccessNums_Enter);
            // 
            // picAccessNumsLoading
            // 
            this.picAccessNumsLoading.Image = global::IPPHONE4WINDOWS.Properties.Resources.loading;
            this.picAccessNumsLoading.Location = new System.Drawing.Point(145, 76);
            this.picAccessNumsLoading.Margin = new System.Windows.Forms.Padding(2);
            this.picAccessNumsLoading.Name = "picAccessNumsLoading";
            this.picAccessNumsLoading.Size = new System.Drawing.Size(31, 31);
            this.picAccessNumsLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picAccessNumsLoading.TabIndex = 3;
            this.picAccessNumsLoading.TabStop = false;
            this.picAccessNumsLoading.Visible = false;
            // 
            // lbAccessNums
            // 
            this.lbAccessNums.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbAccessNums.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbAccessNums.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbAccessNums.FormattingEnabled = true;
            this.lbAccessNums.ItemHeight = 16;
            this.lbAccessNums.Location = new System.Drawing.Point(2, 4);
            this.lbAccessNums.Margin = new System.Windows.Forms.Padding(2);
            this.lbAccessNums.Name = "lbAccessNums";
            this.lbAccessNums.Size = new System.Drawing.Size(306, 195);
            this.lbAccessNums.TabIndex = 2;
            this.lbAccessNums.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbAccessNums_DrawItem);
            this.lbAccessNums.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lbAccessNums_MeasureItem);
            // 
            // tabDIDs
            // 
            this.tabDIDs.Controls.Add(this.lblNoDIDs);
            this.tabDIDs.Controls.Add(this.picDIDLoading);
            this.tabDIDs.Controls.Add(this.lbDIDs);
            this.tabDIDs.Location = new System.Drawing.Point(4, 22);
            this.tabDIDs.Margin = new System.Windows.Forms.Padding(2);
            this.tabDIDs.Name = "tabDIDs";
            this.tabDIDs.Padding = new System.Windows.Forms.Padding(2);
            this.tabDIDs.Size = new System.Drawing.Size(312, 210);
            this.tabDIDs.TabIndex = 3;
            this.tabDIDs.Text = "DIDs";
            this.tabDIDs.UseVisualStyleBackColor = true;
            this.tabDIDs.Enter += new System.EventHandler(this.tabDIDs_Enter);
            // 
            // lblNoDIDs
            // 
            this.lblNoDIDs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoDIDs.Location = new System.Drawing.Point(2, 2);
            this.lblNoDIDs.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNoDIDs.Name = "lblNoDIDs";
            this.lblNoDIDs.Size = new System.Drawing.Size(306, 78);
            this.lblNoDIDs.TabIndex = 2;
            this.lblNoDIDs.Text = "Description of reason why there is no DIDs";
            this.lblNoDIDs.Visible = false;
            // 
            // picDIDLoading
            // 
            this.picDIDLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picDIDLoading.Image = global::IPPHONE4WINDOWS.Properties.Resources.loading;
            this.picDIDLoading.Location = new System.Drawing.Point(142, 82);
            this.picDIDLoading.Margin = new System.Windows.Forms.Padding(2);
            this.picDIDLoading.Name = "picDIDLoading";
            this.picDIDLoading.Size = new System.Drawing.Size(31, 31);
            this.picDIDLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picDIDLoading.TabIndex = 1;
            this.picDIDLoading.TabStop = false;
            this.picDIDLoading.Visible = false;
            // 
            // lbDIDs
            // 
            this.lbDIDs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDIDs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbDIDs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbDIDs.FormattingEnabled = true;
            this.lbDIDs.Location = new System.Drawing.Point(2, 2);
            this.lbDIDs.Margin = new System.Windows.Forms.Padding(2);
            this.lbDIDs.Name = "lbDIDs";
            this.lbDIDs.Size = new System.Drawing.Size(306, 198);
            this.lbDIDs.TabIndex = 0;
            this.lbDIDs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbDIDs_DrawItem);
            this.lbDIDs.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lbDIDs_MeasureItem);
            // 
            // picLoading
            // 
            this.picLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picLoading.Image = global::IPPHONE4WINDOWS.Properties.Resources.loading;
            this.picLoading.Location = new System.Drawing.Point(204, 338);
            this.picLoading.Margin = new System.Windows.Forms.Padding(2);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(25, 25);
            this.picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLoading.TabIndex = 12;
            this.picLoading.TabStop = false;
            // 
            // btnReload
            // 
            this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReload.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnReload.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReload.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnReload.Location = new System.Drawing.Point(232, 337);
            this.btnReload.Margin = new System.Windows.Forms.Padding(2);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(96, 26);
            this.btnReload.TabIndex = 11;
            this.btnReload.Text = "Reload Info";
            this.btnReload.UseVisualStyleBackColor = false;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // btnLogout
            // 
            this.btnLogout.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnLogout.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLogout.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnLogout.Location = new System.Drawing.Point(98, 68);
            this.btnLogout.Margin = new System.Windows.Forms.Padding(2);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new System.Drawing.Size(56, 23);
            this.btnLogout.TabIndex = 5;
            this.btnLogout.Text = "Logout";
            this.btnLogout.UseVisualStyleBackColor = false;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // lblLocation
            // 
            this.lblLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblLocation.Location = new System.Drawing.Point(96, 31);
            this.lblLocation.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(232, 19);
            this.lblLocation.TabIndex = 4;
            this.lblLocation.Text = "Canada, Alberta, Calgary";
            // 
            // lblName
            // 
            this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblName.Location = new System.Drawing.Point(96, 10);
            this.lblName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(232, 19);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "DisplayedName";
            // 
            // picAvatar
            // 
            this.picAvatar.Image = global::IPPHONE4WINDOWS.Properties.Resources.defimg_250_2501;
            this.picAvatar.Location = new System.Drawing.Point(8, 10);
            this.picAvatar.Margin = new System.Windows.Forms.Padding(2);
            this.picAvatar.Name = "picAvatar";
            this.picAvatar.Size = new System.Drawing.Size(80, 80);
            this.picAvatar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAvatar.TabIndex = 0;
            this.picAvatar.TabStop = false;
            // 
            // ProfileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 412);
            this.Controls.Add(this.panelProfile);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ProfileForm";
            this.Text = "ProfileForm";
            this.panelProfile.ResumeLayout(false);
            this.panelProfile.PerformLayout();
            this.tabctrlProfile.ResumeLayout(false);
            this.tabAccount.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabPersonal.ResumeLayout(false);
            this.tabPersonal.PerformLayout();
            this.tabMyContacts.ResumeLayout(false);
            this.tabAccessNums.ResumeLayout(false);
            this.tabAccessNums.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAccessNumsLoading)).EndInit();
            this.tabDIDs.ResumeLayout(false);
            this.tabDIDs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDIDLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAvatar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panelProfile;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.PictureBox picAvatar;
        private System.Windows.Forms.Button btnLogout;
        private System.Windows.Forms.PictureBox picLoading;
        private System.Windows.Forms.Button btnReload;
        private System.Windows.Forms.TabControl tabctrlProfile;
        private System.Windows.Forms.TabPage tabAccount;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox cbTariffPlans;
        private System.Windows.Forms.Label lblBalanceVal;
        private System.Windows.Forms.Label lblAccountVal;
        private System.Windows.Forms.Label lblBalance;
        private System.Windows.Forms.Label lblTPlan;
        private System.Windows.Forms.Label lblAccountNo;
        private System.Windows.Forms.TabPage tabMyContacts;
        private System.Windows.Forms.TabPage tabAccessNums;
        private System.Windows.Forms.TabPage tabDIDs;
        private System.Windows.Forms.PictureBox picDIDLoading;
        private System.Windows.Forms.ListBox lbDIDs;
        private System.Windows.Forms.PictureBox picAccessNumsLoading;
        private System.Windows.Forms.ListBox lbAccessNums;
        private System.Windows.Forms.Label lblNoDIDs;
        private System.Windows.Forms.ListBox lbContacts;
        private System.Windows.Forms.TabPage tabPersonal;
        private System.Windows.Forms.Label lblTimeZoneL;
        private System.Windows.Forms.Label lblCityL;
        private System.Windows.Forms.Label lblCountryL;
        private System.Windows.Forms.Label lblTimeZone;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.Label lblBirthDate;
        private System.Windows.Forms.LinkLabel linkMakePayment;
    }
}
