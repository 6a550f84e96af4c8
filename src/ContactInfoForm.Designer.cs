namespace IPPHONE4WINDOWS
{
    partial class ContactInfoForm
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
            this.panelContactInfo = new System.Windows.Forms.Panel();
            this.lblDisplayedName = new System.Windows.Forms.Label();
            this.tabCtrlInfo = new System.Windows.Forms.TabControl();
            this.tabContacts = new System.Windows.Forms.TabPage();
            this.lbPersonContacts = new System.Windows.Forms.ListBox();
            this.tabAdditional = new System.Windows.Forms.TabPage();
            this.lblAniversaryL = new System.Windows.Forms.Label();
            this.lblAniversary = new System.Windows.Forms.Label();
            this.lblChildrenL = new System.Windows.Forms.Label();
            this.lblChildren = new System.Windows.Forms.Label();
            this.lblSpouseL = new System.Windows.Forms.Label();
            this.lblSpouse = new System.Windows.Forms.Label();
            this.lblJobInformationH = new System.Windows.Forms.Label();
            this.lblJobTitleL = new System.Windows.Forms.Label();
            this.lblJobTitle = new System.Windows.Forms.Label();
            this.lblDepartmentL = new System.Windows.Forms.Label();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.lblCompanyL = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblCategories = new System.Windows.Forms.Label();
            this.lblCategroriesL = new System.Windows.Forms.Label();
            this.lblBirthDateL = new System.Windows.Forms.Label();
            this.lblBirthDate = new System.Windows.Forms.Label();
            this.tabNotes = new System.Windows.Forms.TabPage();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.tabPageHistory = new System.Windows.Forms.TabPage();
            this.lbHistory = new System.Windows.Forms.ListBox();
            this.lblLastNameL = new System.Windows.Forms.Label();
            this.lblMiddleNameL = new System.Windows.Forms.Label();
            this.lblFirstNameL = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.lblLastName = new System.Windows.Forms.Label();
            this.lblMiddleName = new System.Windows.Forms.Label();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.picPhoto = new System.Windows.Forms.PictureBox();
            this.panelContactInfo.SuspendLayout();
            this.tabCtrlInfo.SuspendLayout();
            this.tabContacts.SuspendLayout();
            this.tabAdditional.SuspendLayout();
            this.tabNotes.SuspendLayout();
            this.tabPageHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContactInfo
            // 
            this.panelContactInfo.BackColor = System.Drawing.Color.White;
            this.panelContactInfo.Controls.Add(this.lblDisplayedName);
            this.panelContactInfo.Controls.Add(this.tabCtrlInfo);
            this.panelContactInfo.Controls.Add(this.lblLastNameL);
            this.panelContactInfo.Controls.Add(this.lblMiddleNameL);
            this.panelContactInfo.Controls.Add(this.lblFirstNameL);
            this.panelContactInfo.Controls.Add(this.btnBack);
            this.panelContactInfo.Controls.Add(this.lblLastName);
            this.panelContactInfo.Controls.Add(this.lblMiddleName);
            this.panelContactInfo.Controls.Add(this.lblFirstName);
            this.panelContactInfo.Controls.Add(this.picPhoto);
            this.panelContactInfo.Location = new System.Drawing.Point(32, 42);
            this.panelContactInfo.Margin = new System.Windows.Forms.Padding(2);
            this.panelContactInfo.Name = "panelContactInfo";
            this.panelContactInfo.Size = new System.Drawing.Size(292, 369);
            this.panelContactInfo.TabIndex = 3;
            this.panelContactInfo.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.panelContactInfo_PreviewKeyDown);
            // 
            // lblDisplayedName
            // 
            this.lblDisplayedName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDisplayedName.Location = new System.Drawing.Point(92, 5);
            this.lblDisplayedName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDisplayedName.Name = "lblDisplayedName";
            this.lblDisplayedName.Size = new System.Drawing.Size(196, 30);
            this.lblDisplayedName.TabIndex = 17;
            this.lblDisplayedName.Text = "Displayed Name";
            // 
            // tabCtrlInfo
            // 
            this.tabCtrlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCtrlInfo.Controls.Add(this.tabContacts);
            this.tabCtrlInfo.Controls.Add(this.tabAdditional);
            this.tabCtrlInfo.Controls.Add(this.tabNotes);
            this.tabCtrlInfo.Controls.Add(this.tabPageHistory);
            this.tabCtrlInfo.Location = new System.Drawing.Point(8, 92);
            this.tabCtrlInfo.Margin = new System.Windows.Forms.Padding(2);
            this.tabCtrlInfo.Name = "tabCtrlInfo";
            this.tabCtrlInfo.SelectedIndex = 0;
            this.tabCtrlInfo.Size = new System.Drawing.Size(278, 245);
            this.tabCtrlInfo.TabIndex = 16;
            // 
            // tabContacts
            // 
            this.tabContacts.Controls.Add(this.lbPersonContacts);
            this.tabContacts.Location = new System.Drawing.Point(4, 22);
            this.tabContacts.Margin = new System.Windows.Forms.Padding(2);
            this.tabContacts.Name = "tabContacts";
            this.tabContacts.Padding = new System.Windows.Forms.Padding(2);
            this.tabContacts.Size = new System.Drawing.Size(270, 219);
            this.tabContacts.TabIndex = 0;
            this.tabContacts.Text = "Contacts";
            this.tabContacts.UseVisualStyleBackColor = true;
            // 
            // lbPersonContacts
            // 
            this.lbPersonContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPersonContacts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbPersonContacts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbPersonContacts.FormattingEnabled = true;
            this.lbPersonContacts.ItemHeight = 16;
            this.lbPersonContacts.Location = new System.Drawing.Point(2, 2);
            this.lbPersonContacts.Margin = new System.Windows.Forms.Padding(2);
            this.lbPersonContacts.Name = "lbPersonContacts";
            this.lbPersonContacts.Size = new System.Drawing.Size(268, 206);
            this.lbPersonContacts.TabIndex = 11;
            this.lbPersonContacts.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbPersonContacts_MouseClick);
            this.lbPersonContacts.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbPersonContacts_DrawItem);
            this.lbPersonContacts.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lbPersonContacts_MeasureItem);
            // 
            // tabAdditional
            // 
            this.tabAdditional.Controls.Add(this.lblAniversaryL);
            this.tabAdditional.Controls.Add(this.lblAniversary);
            this.tabAdditional.Controls.Add(this.lblChildrenL);
            this.tabAdditional.Controls.Add(this.lblChildren);
            this.tabAdditional.Controls.Add(this.lblSpouseL);
            this.tabAdditional.Controls.Add(this.lblSpouse);
            this.tabAdditional.Controls.Add(this.lblJobInformationH);
            this.tabAdditional.Controls.Add(this.lblJobTitleL);
            this.tabAdditional.Controls.Add(this.lblJobTitle);
            this.tabAdditional.Controls.Add(this.lblDepartmentL);
            this.tabAdditional.Controls.Add(this.lblDepartment);
            this.tabAdditional.Controls.Add(this.lblCompanyL);
            this.tabAdditional.Controls.Add(this.lblCompany);
            this.tabAdditional.Controls.Add(this.lblCategories);
            this.tabAdditional.Controls.Add(this.lblCategroriesL);
            this.tabAdditional.Controls.Add(this.lblBirthDateL);
            this.tabAdditional.Controls.Add(this.lblBirthDate);
            this.tabAdditional.Location = new System.Drawing.Point(4, 22);
            this.tabAdditional.Margin = new System.Windows.Forms.Padding(2);
            this.tabAdditional.Name = "tabAdditional";
            this.tabAdditional.Padding = new System.Windows.Forms.Padding(2);
            this.tabAdditional.Size = new System.Drawing.Size(280, 221);
            this.tabAdditional.TabIndex = 2;
            this.tabAdditional.Text = "Additional";
            this.tabAdditional.UseVisualStyleBackColor = true;
            // 
            // lblAniversaryL
            // 
            this.lblAniversaryL.AutoSize = true;
            this.lblAniversaryL.Location = new System.Drawing.Point(4, 96);
            this.lblAniversaryL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAniversaryL.Name = "lblAniversaryL";
            this.lblAniversaryL.Size = new System.Drawing.Size(59, 13);
            this.lblAniversaryL.TabIndex = 41;
            this.lblAniversaryL.Text = "Aniversary:";
            // 
            // lblAniversary
            // 
            this.lblAniversary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAniversary.Location = new System.Drawing.Point(105, 96);
            this.lblAniversary.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAniversary.Name = "lblAniversary";
            this.lblAniversary.Size = new System.Drawing.Size(171, 19);
            this.lblAniversary.TabIndex = 40;
            this.lblAniversary.Text = "Aniversary";
            // 
            // lblChildrenL
            // 
            this.lblChildrenL.AutoSize = true;
            this.lblChildrenL.Location = new System.Drawing.Point(4, 75);
            this.lblChildrenL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblChildrenL.Name = "lblChildrenL";
            this.lblChildrenL.Size = new System.Drawing.Size(48, 13);
            this.lblChildrenL.TabIndex = 39;
            this.lblChildrenL.Text = "Children:";
            // 
            // lblChildren
            // 
            this.lblChildren.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChildren.Location = new System.Drawing.Point(105, 75);
            this.lblChildren.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblChildren.Name = "lblChildren";
            this.lblChildren.Size = new System.Drawing.Size(171, 19);
            this.lblChildren.TabIndex = 38;
            this.lblChildren.Text = "Children";
            // 
            // lblSpouseL
            // 
            this.lblSpouseL.AutoSize = true;
            this.lblSpouseL.Location = new System.Drawing.Point(4, 54);
            this.lblSpouseL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSpouseL.Name = "lblSpouseL";
            this.lblSpouseL.Size = new System.Drawing.Size(46, 13);
            this.lblSpouseL.TabIndex = 37;
            this.lblSpouseL.Text = "Spouse:";
            // 
            // lblSpouse
            // 
            this.lblSpouse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSpouse.Location = new System.Drawing.Point(105, 54);
            this.lblSpouse.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSpouse.Name = "lblSpouse";
            this.lblSpouse.Size = new System.Drawing.Size(171, 19);
            this.lblSpouse.TabIndex = 36;
            this.lblSpouse.Text = "Spouse";
            // 
            // lblJobInformationH
            // 
            this.lblJobInformationH.AutoSize = true;
            this.lblJobInformationH.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblJobInformationH.Location = new System.Drawing.Point(5, 123);
            this.lblJobInformationH.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblJobInformationH.Name = "lblJobInformationH";
            this.lblJobInformationH.Size = new System.Drawing.Size(94, 13);
            this.lblJobInformationH.TabIndex = 29;
            this.lblJobInformationH.Text = "Job Information";
            // 
            // lblJobTitleL
            // 
            this.lblJobTitleL.AutoSize = true;
            this.lblJobTitleL.Location = new System.Drawing.Point(4, 191);
            this.lblJobTitleL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblJobTitleL.Name = "lblJobTitleL";
            this.lblJobTitleL.Size = new System.Drawing.Size(30, 13);
            this.lblJobTitleL.TabIndex = 28;
            this.lblJobTitleL.Text = "Title:";
            // 
            // lblJobTitle
            // 
            this.lblJobTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblJobTitle.Location = new System.Drawing.Point(76, 191);
            this.lblJobTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblJobTitle.Name = "lblJobTitle";
            this.lblJobTitle.Size = new System.Drawing.Size(201, 19);
            this.lblJobTitle.TabIndex = 27;
            this.lblJobTitle.Text = "Job Title";
            // 
            // lblDepartmentL
            // 
            this.lblDepartmentL.AutoSize = true;
            this.lblDepartmentL.Location = new System.Drawing.Point(5, 167);
            this.lblDepartmentL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDepartmentL.Name = "lblDepartmentL";
            this.lblDepartmentL.Size = new System.Drawing.Size(65, 13);
            this.lblDepartmentL.TabIndex = 26;
            this.lblDepartmentL.Text = "Department:";
            // 
            // lblDepartment
            // 
            this.lblDepartment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDepartment.Location = new System.Drawing.Point(75, 167);
            this.lblDepartment.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDepartment.Name = "lblDepartment";
            this.lblDepartment.Size = new System.Drawing.Size(202, 19);
            this.lblDepartment.TabIndex = 25;
            this.lblDepartment.Text = "Job Department";
            // 
            // lblCompanyL
            // 
            this.lblCompanyL.AutoSize = true;
            this.lblCompanyL.Location = new System.Drawing.Point(5, 144);
            this.lblCompanyL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCompanyL.Name = "lblCompanyL";
            this.lblCompanyL.Size = new System.Drawing.Size(54, 13);
            this.lblCompanyL.TabIndex = 24;
            this.lblCompanyL.Text = "Company:";
            // 
            // lblCompany
            // 
            this.lblCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompany.Location = new System.Drawing.Point(75, 144);
            this.lblCompany.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(202, 19);
            this.lblCompany.TabIndex = 23;
            this.lblCompany.Text = "Company";
            // 
            // lblCategories
            // 
            this.lblCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCategories.Location = new System.Drawing.Point(78, 11);
            this.lblCategories.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCategories.Name = "lblCategories";
            this.lblCategories.Size = new System.Drawing.Size(199, 14);
            this.lblCategories.TabIndex = 22;
            this.lblCategories.Text = "Categories:";
            // 
            // lblCategroriesL
            // 
            this.lblCategroriesL.AutoSize = true;
            this.lblCategroriesL.Location = new System.Drawing.Point(4, 11);
            this.lblCategroriesL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCategroriesL.Name = "lblCategroriesL";
            this.lblCategroriesL.Size = new System.Drawing.Size(60, 13);
            this.lblCategroriesL.TabIndex = 21;
            this.lblCategroriesL.Text = "Categories:";
            // 
            // lblBirthDateL
            // 
            this.lblBirthDateL.AutoSize = true;
            this.lblBirthDateL.Location = new System.Drawing.Point(4, 32);
            this.lblBirthDateL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBirthDateL.Name = "lblBirthDateL";
            this.lblBirthDateL.Size = new System.Drawing.Size(52, 13);
            this.lblBirthDateL.TabIndex = 20;
            this.lblBirthDateL.Text = "Birthdate:";
            // 
            // lblBirthDate
            // 
            this.lblBirthDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBirthDate.Location = new System.Drawing.Point(105, 32);
            this.lblBirthDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBirthDate.Name = "lblBirthDate";
            this.lblBirthDate.Size = new System.Drawing.Size(171, 19);
            this.lblBirthDate.TabIndex = 19;
            this.lblBirthDate.Text = "2 August 1969";
            // 
            // tabNotes
            // 
            this.tabNotes.Controls.Add(this.txtNotes);
            this.tabNotes.Location = new System.Drawing.Point(4, 22);
            this.tabNotes.Margin = new System.Windows.Forms.Padding(2);
            this.tabNotes.Name = "tabNotes";
            this.tabNotes.Padding = new System.Windows.Forms.Padding(2);
            this.tabNotes.Size = new System.Drawing.Size(280, 221);
            this.tabNotes.TabIndex = 1;
            this.tabNotes.Text = "Notes";
            this.tabNotes.UseVisualStyleBackColor = true;
            // 
            // txtNotes
            // 
            this.txtNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNotes.Location = new System.Drawing.Point(2, 2);
            this.txtNotes.Margin = new System.Windows.Forms.Padding(2);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ReadOnly = true;
            this.txtNotes.Size = new System.Drawing.Size(278, 218);
            this.txtNotes.TabIndex = 13;
            // 
            // tabPageHistory
            // 
            this.tabPageHistory.Controls.Add(this.lbHistory);
            this.tabPageHistory.Location = new System.Drawing.Point(4, 22);
            this.tabPageHistory.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageHistory.Name = "tabPageHistory";
            this.tabPageHistory.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageHistory.Size = new System.Drawing.Size(280, 221);
            this.tabPageHistory.TabIndex = 3;
            this.tabPageHistory.Text = "History";
            this.tabPageHistory.UseVisualStyleBackColor = true;
            // 
            // lbHistory
            // 
            this.lbHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbHistory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbHistory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbHistory.FormattingEnabled = true;
            this.lbHistory.Location = new System.Drawing.Point(2, 2);
            this.lbHistory.Margin = new System.Windows.Forms.Padding(2);
            this.lbHistory.Name = "lbHistory";
            this.lbHistory.Size = new System.Drawing.Size(278, 208);
            this.lbHistory.TabIndex = 0;
            this.lbHistory.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbHistory_MouseClick);
            this.lbHistory.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbHistory_DrawItem);
            this.lbHistory.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lbHistory_MeasureItem);
            this.lbHistory.VisibleChanged += new System.EventHandler(this.lbHistory_VisibleChanged);
            this.lbHistory.MouseCaptureChanged += new System.EventHandler(this.lbHistory_MouseCaptureChanged);
            // 
            // lblLastNameL
            // 
            this.lblLastNameL.AutoSize = true;
            this.lblLastNameL.Location = new System.Drawing.Point(90, 71);
            this.lblLastNameL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLastNameL.Name = "lblLastNameL";
            this.lblLastNameL.Size = new System.Drawing.Size(61, 13);
            this.lblLastNameL.TabIndex = 15;
            this.lblLastNameL.Text = "Last Name:";
            // 
            // lblMiddleNameL
            // 
            this.lblMiddleNameL.AutoSize = true;
            this.lblMiddleNameL.Location = new System.Drawing.Point(90, 53);
            this.lblMiddleNameL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMiddleNameL.Name = "lblMiddleNameL";
            this.lblMiddleNameL.Size = new System.Drawing.Size(72, 13);
            this.lblMiddleNameL.TabIndex = 14;
            this.lblMiddleNameL.Text = "Middle Name:";
            this.lblMiddleNameL.Click += new System.EventHandler(this.lblMiddleNameL_Click);
            // 
            // lblFirstNameL
            // 
            this.lblFirstNameL.AutoSize = true;
            this.lblFirstNameL.Location = new System.Drawing.Point(90, 35);
            this.lblFirstNameL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFirstNameL.Name = "lblFirstNameL";
            this.lblFirstNameL.Size = new System.Drawing.Size(60, 13);
            this.lblFirstNameL.TabIndex = 13;
            this.lblFirstNameL.Text = "First Name:";
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBack.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBack.Location = new System.Drawing.Point(8, 342);
            this.btnBack.Margin = new System.Windows.Forms.Padding(2);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(110, 24);
            this.btnBack.TabIndex = 11;
            this.btnBack.Text = "Back";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblLastName
            // 
            this.lblLastName.Location = new System.Drawing.Point(161, 71);
            this.lblLastName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(127, 19);
            this.lblLastName.TabIndex = 5;
            this.lblLastName.Text = "Last Name";
            // 
            // lblMiddleName
            // 
            this.lblMiddleName.Location = new System.Drawing.Point(158, 53);
            this.lblMiddleName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMiddleName.Name = "lblMiddleName";
            this.lblMiddleName.Size = new System.Drawing.Size(132, 19);
            this.lblMiddleName.TabIndex = 4;
            this.lblMiddleName.Text = "Middle Name";
            // 
            // lblFirstName
            // 
            this.lblFirstName.Location = new System.Drawing.Point(158, 35);
            this.lblFirstName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(130, 19);
            this.lblFirstName.TabIndex = 3;
            this.lblFirstName.Text = "First Name";
            // 
            // picPhoto
            // 
            this.picPhoto.Location = new System.Drawing.Point(8, 4);
            this.picPhoto.Margin = new System.Windows.Forms.Padding(2);
            this.picPhoto.Name = "picPhoto";
            this.picPhoto.Size = new System.Drawing.Size(80, 80);
            this.picPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPhoto.TabIndex = 2;
            this.picPhoto.TabStop = false;
            // 
            // ContactInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 454);
            this.Controls.Add(this.panelContactInfo);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ContactInfoForm";
            this.Text = "ContactInfoForm";
            this.panelContactInfo.ResumeLayout(false);
            this.panelContactInfo.PerformLayout();
            this.tabCtrlInfo.ResumeLayout(false);
            this.tabContacts.ResumeLayout(false);
            this.tabAdditional.ResumeLayout(false);
            this.tabAdditional.PerformLayout();
            this.tabNotes.ResumeLayout(false);
            this.tabNotes.PerformLayout();
            this.tabPageHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelContactInfo;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.Label lblMiddleName;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.PictureBox picPhoto;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Label lblMiddleNameL;
        private System.Windows.Forms.Label lblFirstNameL;
        private System.Windows.Forms.Label lblLastNameL;
        private System.Windows.Forms.TabControl tabCtrlInfo;
        private System.Windows.Forms.TabPage tabContacts;
        private System.Windows.Forms.ListBox lbPersonContacts;
        private System.Windows.Forms.TabPage tabNotes;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.TabPage tabAdditional;
        private System.Windows.Forms.TabPage tabPageHistory;
        private System.Windows.Forms.ListBox lbHistory;
        private System.Windows.Forms.Label lblBirthDateL;
        private System.Windows.Forms.Label lblBirthDate;
        private System.Windows.Forms.Label lblDisplayedName;
        private System.Windows.Forms.Label lblCategroriesL;
        private System.Windows.Forms.Label lblCategories;
        private System.Windows.Forms.Label lblCompanyL;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Label lblJobTitleL;
        private System.Windows.Forms.Label lblJobTitle;
        private System.Windows.Forms.Label lblDepartmentL;
        private System.Windows.Forms.Label lblDepartment;
        private System.Windows.Forms.Label lblJobInformationH;
        private System.Windows.Forms.Label lblAniversaryL;
        private System.Windows.Forms.Label lblAniversary;
        private System.Windows.Forms.Label lblChildrenL;
        private System.Windows.Forms.Label lblChildren;
        private System.Windows.Forms.Label lblSpouseL;
        private System.Windows.Forms.Label lblSpouse;
    }
}
