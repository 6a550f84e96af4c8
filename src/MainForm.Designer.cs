namespace IPPHONE4WINDOWS
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panelTabs = new System.Windows.Forms.Panel();
            this.btnDialpad = new IPPHONE4WINDOWS.TBButtonClass();
            this.btnContacts = new IPPHONE4WINDOWS.TBButtonClass();
            this.btnHistory = new IPPHONE4WINDOWS.TBButtonClass();
            this.btnProfile = new IPPHONE4WINDOWS.TBButtonClass();
            this.btnSettings = new IPPHONE4WINDOWS.TBButtonClass();
            this.panelLogin = new System.Windows.Forms.Panel();
            this.lblLogin = new System.Windows.Forms.Label();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnSignIn = new System.Windows.Forms.Button();
            this.lblLoginNotice = new System.Windows.Forms.Label();
            this.panelDialpad = new System.Windows.Forms.Panel();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.btnDial1 = new System.Windows.Forms.Button();
            this.btnDial2 = new System.Windows.Forms.Button();
            this.btnDial3 = new System.Windows.Forms.Button();
            this.btnDial4 = new System.Windows.Forms.Button();
            this.btnDial5 = new System.Windows.Forms.Button();
            this.btnDial6 = new System.Windows.Forms.Button();
            this.btnDial7 = new System.Windows.Forms.Button();
            this.btnDial8 = new System.Windows.Forms.Button();
            this.btnDial9 = new System.Windows.Forms.Button();
            this.btnDialStar = new System.Windows.Forms.Button();
            this.btnDial0 = new System.Windows.Forms.Button();
            this.btnDialPound = new System.Windows.Forms.Button();
            this.btnCall = new System.Windows.Forms.Button();
            this.btnSMS = new System.Windows.Forms.Button();
            this.panelSMS = new System.Windows.Forms.Panel();
            this.lblMessageHeader = new System.Windows.Forms.Label();
            this.txtSmsTo = new System.Windows.Forms.TextBox();
            this.cbSenderID = new System.Windows.Forms.ComboBox();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.lblSmsCounter = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.lblSendStatus = new System.Windows.Forms.Label();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.panelCallDetails = new System.Windows.Forms.Panel();
            this.lblCallTimeL = new System.Windows.Forms.Label();
            this.lblCallTime = new System.Windows.Forms.Label();
            this.lblDurationL = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.lblCallPriceL = new System.Windows.Forms.Label();
            this.lblCallPrice = new System.Windows.Forms.Label();
            this.lblTariffL = new System.Windows.Forms.Label();
            this.lblTariff = new System.Windows.Forms.Label();
            this.lblTPlanL = new System.Windows.Forms.Label();
            this.lblCallTPlan = new System.Windows.Forms.Label();
            this.lblCauseL = new System.Windows.Forms.Label();
            this.lblCause = new System.Windows.Forms.Label();
            this.lblCallIPAddressL = new System.Windows.Forms.Label();
            this.lblCallIPAddress = new System.Windows.Forms.Label();
            this.lblAnswerWaitTimeL = new System.Windows.Forms.Label();
            this.lblAnswerWaitTime = new System.Windows.Forms.Label();
            this.panelSMSDetails = new System.Windows.Forms.Panel();
            this.lblMessageH = new System.Windows.Forms.Label();
            this.txtSMSMessage = new System.Windows.Forms.TextBox();
            this.lblSMSStatusL = new System.Windows.Forms.Label();
            this.lblSMSStatus = new System.Windows.Forms.Label();
            this.lblSMSResultL = new System.Windows.Forms.Label();
            this.lblSMSResult = new System.Windows.Forms.Label();
            this.lblSMSPriceL = new System.Windows.Forms.Label();
            this.lblSMSPrice = new System.Windows.Forms.Label();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.lblSIPState = new System.Windows.Forms.Label();
            this.lblErrorDesc = new System.Windows.Forms.Label();
            this.ilCountryFlags = new System.Windows.Forms.ImageList(this.components);
            this.ilContactTypes = new System.Windows.Forms.ImageList(this.components);
            this.ilContactActions = new System.Windows.Forms.ImageList(this.components);
            this.niTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.panelTabs.SuspendLayout();
            this.panelLogin.SuspendLayout();
            this.panelDialpad.SuspendLayout();
            this.panelSMS.SuspendLayout();
            this.panelCallDetails.SuspendLayout();
            this.panelSMSDetails.SuspendLayout();
            this.panelDetails.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTabs
            // 
            this.panelTabs.Controls.Add(this.btnDialpad);
            this.panelTabs.Controls.Add(this.btnContacts);
            this.panelTabs.Controls.Add(this.btnHistory);
            this.panelTabs.Controls.Add(this.btnProfile);
            this.panelTabs.Controls.Add(this.btnSettings);
            this.panelTabs.Location = new System.Drawing.Point(0, 0);
            this.panelTabs.Name = "panelTabs";
            this.panelTabs.Size = new System.Drawing.Size(334, 36);
            // 
            // btnDialpad
            // 
            this.btnDialpad.Enabled = false;
            this.btnDialpad.Location = new System.Drawing.Point(0, 0);
            this.btnDialpad.Name = "btnDialpad";
            this.btnDialpad.Size = new System.Drawing.Size(66, 36);
            this.btnDialpad.Text = "Dialpad";
            this.btnDialpad.Click += new System.EventHandler(this.TabButton_Click);
            // 
            // btnContacts
            // 
            this.btnContacts.Enabled = false;
            this.btnContacts.Location = new System.Drawing.Point(67, 0);
            this.btnContacts.Name = "btnContacts";
            this.btnContacts.Size = new System.Drawing.Size(66, 36);
            this.btnContacts.Text = "Contacts";
            this.btnContacts.Click += new System.EventHandler(this.TabButton_Click);
            // 
            // btnHistory
            // 
            this.btnHistory.Enabled = false;
            this.btnHistory.Location = new System.Drawing.Point(134, 0);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(66, 36);
            this.btnHistory.Text = "History";
            this.btnHistory.Click += new System.EventHandler(this.TabButton_Click);
            // 
            // btnProfile
            // 
            this.btnProfile.Enabled = false;
            this.btnProfile.Location = new System.Drawing.Point(201, 0);
            this.btnProfile.Name = "btnProfile";
            this.btnProfile.Size = new System.Drawing.Size(66, 36);
            this.btnProfile.Text = "Profile";
            this.btnProfile.Click += new System.EventHandler(this.TabButton_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Enabled = false;
            this.btnSettings.Location = new System.Drawing.Point(268, 0);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(66, 36);
            this.btnSettings.Text = "Settings";
            this.btnSettings.Click += new System.EventHandler(this.TabButton_Click);
            // 
            // panelLogin
            // 
            this.panelLogin.Controls.Add(this.lblLogin);
            this.panelLogin.Controls.Add(this.txtLogin);
            this.panelLogin.Controls.Add(this.lblPassword);
            this.panelLogin.Controls.Add(this.txtPassword);
            this.panelLogin.Controls.Add(this.btnSignIn);
            this.panelLogin.Controls.Add(this.lblLoginNotice);
            this.panelLogin.Location = new System.Drawing.Point(0, 36);
            this.panelLogin.Name = "panelLogin";
            this.panelLogin.Size = new System.Drawing.Size(334, 372);
            // 
            // lblLogin
            // 
            this.lblLogin.Location = new System.Drawing.Point(40, 60);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(254, 16);
            this.lblLogin.Text = "Login:";
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new System.Drawing.Point(40, 78);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(254, 20);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(40, 110);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(254, 16);
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(40, 128);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(254, 20);
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            // 
            // btnSignIn
            // 
            this.btnSignIn.Location = new System.Drawing.Point(40, 166);
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.Size = new System.Drawing.Size(254, 32);
            this.btnSignIn.Text = "Sign in";
            this.btnSignIn.Click += new System.EventHandler(this.btnSignIn_Click);
            // 
            // lblLoginNotice
            // 
            this.lblLoginNotice.Location = new System.Drawing.Point(40, 210);
            this.lblLoginNotice.Name = "lblLoginNotice";
            this.lblLoginNotice.Size = new System.Drawing.Size(254, 60);
            this.lblLoginNotice.Text = "Enter your login and password";
            // 
            // panelDialpad
            // 
            this.panelDialpad.Controls.Add(this.txtNumber);
            this.panelDialpad.Controls.Add(this.btnDial1);
            this.panelDialpad.Controls.Add(this.btnDial2);
            this.panelDialpad.Controls.Add(this.btnDial3);
            this.panelDialpad.Controls.Add(this.btnDial4);
            this.panelDialpad.Controls.Add(this.btnDial5);
            this.panelDialpad.Controls.Add(this.btnDial6);
            this.panelDialpad.Controls.Add(this.btnDial7);
            this.panelDialpad.Controls.Add(this.btnDial8);
            this.panelDialpad.Controls.Add(this.btnDial9);
            this.panelDialpad.Controls.Add(this.btnDialStar);
            this.panelDialpad.Controls.Add(this.btnDial0);
            this.panelDialpad.Controls.Add(this.btnDialPound);
            this.panelDialpad.Controls.Add(this.btnCall);
            this.panelDialpad.Controls.Add(this.btnSMS);
            this.panelDialpad.Location = new System.Drawing.Point(0, 36);
            this.panelDialpad.Name = "panelDialpad";
            this.panelDialpad.Size = new System.Drawing.Size(334, 372);
            // 
            // txtNumber
            // 
            this.txtNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtNumber.Location = new System.Drawing.Point(20, 16);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(294, 32);
            this.txtNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumber_KeyDown);
            // 
            // btnDial1
            // 
            this.btnDial1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnDial1.Location = new System.Drawing.Point(20, 60);
            this.btnDial1.Name = "btnDial1";
            this.btnDial1.Size = new System.Drawing.Size(90, 46);
            this.btnDial1.Text = "1";
            this.btnDial1.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnDial2
            // 
            this.btnDial2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnDial2.Location = new System.Drawing.Point(122, 60);
            this.btnDial2.Name = "btnDial2";
            this.btnDial2.Size = new System.Drawing.Size(90, 46);
            this.btnDial2.Text = "2";
            this.btnDial2.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnDial3
            // 
            this.btnDial3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnDial3.Location = new System.Drawing.Point(224, 60);
            this.btnDial3.Name = "btnDial3";
            this.btnDial3.Size = new System.Drawing.Size(90, 46);
            this.btnDial3.Text = "3";
            this.btnDial3.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnDial4
            // 
            this.btnDial4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnDial4.Location = new System.Drawing.Point(20, 112);
            this.btnDial4.Name = "btnDial4";
            this.btnDial4.Size = new System.Drawing.Size(90, 46);
            this.btnDial4.Text = "4";
            this.btnDial4.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnDial5
            // 
            this.btnDial5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnDial5.Location = new System.Drawing.Point(122, 112);
            this.btnDial5.Name = "btnDial5";
            this.btnDial5.Size = new System.Drawing.Size(90, 46);
            this.btnDial5.Text = "5";
            this.btnDial5.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnDial6
            // 
            this.btnDial6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnDial6.Location = new System.Drawing.Point(224, 112);
            this.btnDial6.Name = "btnDial6";
            this.btnDial6.Size = new System.Drawing.Size(90, 46);
            this.btnDial6.Text = "6";
            this.btnDial6.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnDial7
            // 
            this.btnDial7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnDial7.Location = new System.Drawing.Point(20, 164);
            this.btnDial7.Name = "btnDial7";
            this.btnDial7.Size = new System.Drawing.Size(90, 46);
            this.btnDial7.Text = "7";
            this.btnDial7.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnDial8
            // 
            this.btnDial8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnDial8.Location = new System.Drawing.Point(122, 164);
            this.btnDial8.Name = "btnDial8";
            this.btnDial8.Size = new System.Drawing.Size(90, 46);
            this.btnDial8.Text = "8";
            this.btnDial8.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnDial9
            // 
            this.btnDial9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnDial9.Location = new System.Drawing.Point(224, 164);
            this.btnDial9.Name = "btnDial9";
            this.btnDial9.Size = new System.Drawing.Size(90, 46);
            this.btnDial9.Text = "9";
            this.btnDial9.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnDialStar
            // 
            this.btnDialStar.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnDialStar.Location = new System.Drawing.Point(20, 216);
            this.btnDialStar.Name = "btnDialStar";
            this.btnDialStar.Size = new System.Drawing.Size(90, 46);
            this.btnDialStar.Text = "*";
            this.btnDialStar.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnDial0
            // 
            this.btnDial0.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnDial0.Location = new System.Drawing.Point(122, 216);
            this.btnDial0.Name = "btnDial0";
            this.btnDial0.Size = new System.Drawing.Size(90, 46);
            this.btnDial0.Text = "0";
            this.btnDial0.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnDialPound
            // 
            this.btnDialPound.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnDialPound.Location = new System.Drawing.Point(224, 216);
            this.btnDialPound.Name = "btnDialPound";
            this.btnDialPound.Size = new System.Drawing.Size(90, 46);
            this.btnDialPound.Text = "#";
            this.btnDialPound.Click += new System.EventHandler(this.btnDial_Click);
            // 
            // btnCall
            // 
            this.btnCall.Location = new System.Drawing.Point(20, 274);
            this.btnCall.Name = "btnCall";
            this.btnCall.Size = new System.Drawing.Size(144, 44);
            this.btnCall.Text = "Call";
            this.btnCall.Click += new System.EventHandler(this.btnCall_Click);
            // 
            // btnSMS
            // 
            this.btnSMS.Location = new System.Drawing.Point(170, 274);
            this.btnSMS.Name = "btnSMS";
            this.btnSMS.Size = new System.Drawing.Size(144, 44);
            this.btnSMS.Text = "SMS";
            this.btnSMS.Click += new System.EventHandler(this.btnSMS_Click);
            // 
            // panelSMS
            // 
            this.panelSMS.Controls.Add(this.lblMessageHeader);
            this.panelSMS.Controls.Add(this.txtSmsTo);
            this.panelSMS.Controls.Add(this.cbSenderID);
            this.panelSMS.Controls.Add(this.txtMessage);
            this.panelSMS.Controls.Add(this.lblSmsCounter);
            this.panelSMS.Controls.Add(this.btnSend);
            this.panelSMS.Controls.Add(this.lblSendStatus);
            this.panelSMS.Location = new System.Drawing.Point(0, 36);
            this.panelSMS.Name = "panelSMS";
            this.panelSMS.Size = new System.Drawing.Size(334, 372);
            // 
            // lblMessageHeader
            // 
            this.lblMessageHeader.Location = new System.Drawing.Point(20, 10);
            this.lblMessageHeader.Name = "lblMessageHeader";
            this.lblMessageHeader.Size = new System.Drawing.Size(294, 16);
            this.lblMessageHeader.Text = "New message";
            // 
            // txtSmsTo
            // 
            this.txtSmsTo.Location = new System.Drawing.Point(20, 32);
            this.txtSmsTo.Name = "txtSmsTo";
            this.txtSmsTo.Size = new System.Drawing.Size(294, 20);
            // 
            // cbSenderID
            // 
            this.cbSenderID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSenderID.Location = new System.Drawing.Point(20, 60);
            this.cbSenderID.Name = "cbSenderID";
            this.cbSenderID.Size = new System.Drawing.Size(294, 21);
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point(20, 90);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(294, 150);
            this.txtMessage.TextChanged += new System.EventHandler(this.txtMessage_TextChanged);
            // 
            // lblSmsCounter
            // 
            this.lblSmsCounter.Location = new System.Drawing.Point(20, 246);
            this.lblSmsCounter.Name = "lblSmsCounter";
            this.lblSmsCounter.Size = new System.Drawing.Size(294, 16);
            this.lblSmsCounter.Text = "Characters: 0";
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(20, 268);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(294, 36);
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // lblSendStatus
            // 
            this.lblSendStatus.Location = new System.Drawing.Point(20, 310);
            this.lblSendStatus.Name = "lblSendStatus";
            this.lblSendStatus.Size = new System.Drawing.Size(294, 50);
            this.lblSendStatus.Text = "";
            // 
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.btnBack);
            this.panelDetails.Controls.Add(this.panelCallDetails);
            this.panelDetails.Controls.Add(this.panelSMSDetails);
            this.panelDetails.Location = new System.Drawing.Point(0, 36);
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.Size = new System.Drawing.Size(334, 372);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(20, 10);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(80, 26);
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // panelCallDetails
            // 
            this.panelCallDetails.Controls.Add(this.lblCallTimeL);
            this.panelCallDetails.Controls.Add(this.lblCallTime);
            this.panelCallDetails.Controls.Add(this.lblDurationL);
            this.panelCallDetails.Controls.Add(this.lblDuration);
            this.panelCallDetails.Controls.Add(this.lblCallPriceL);
            this.panelCallDetails.Controls.Add(this.lblCallPrice);
            this.panelCallDetails.Controls.Add(this.lblTariffL);
            this.panelCallDetails.Controls.Add(this.lblTariff);
            this.panelCallDetails.Controls.Add(this.lblTPlanL);
            this.panelCallDetails.Controls.Add(this.lblCallTPlan);
            this.panelCallDetails.Controls.Add(this.lblCauseL);
            this.panelCallDetails.Controls.Add(this.lblCause);
            this.panelCallDetails.Controls.Add(this.lblCallIPAddressL);
            this.panelCallDetails.Controls.Add(this.lblCallIPAddress);
            this.panelCallDetails.Controls.Add(this.lblAnswerWaitTimeL);
            this.panelCallDetails.Controls.Add(this.lblAnswerWaitTime);
            this.panelCallDetails.Location = new System.Drawing.Point(0, 44);
            this.panelCallDetails.Name = "panelCallDetails";
            this.panelCallDetails.Size = new System.Drawing.Size(334, 320);
            // 
            // lblCallTimeL
            // 
            this.lblCallTimeL.Location = new System.Drawing.Point(20, 10);
            this.lblCallTimeL.Name = "lblCallTimeL";
            this.lblCallTimeL.Size = new System.Drawing.Size(120, 16);
            this.lblCallTimeL.Text = "Call time:";
            // 
            // lblCallTime
            // 
            this.lblCallTime.Location = new System.Drawing.Point(140, 10);
            this.lblCallTime.Name = "lblCallTime";
            this.lblCallTime.Size = new System.Drawing.Size(174, 16);
            this.lblCallTime.Text = "";
            // 
            // lblDurationL
            // 
            this.lblDurationL.Location = new System.Drawing.Point(20, 38);
            this.lblDurationL.Name = "lblDurationL";
            this.lblDurationL.Size = new System.Drawing.Size(120, 16);
            this.lblDurationL.Text = "Duration:";
            // 
            // lblDuration
            // 
            this.lblDuration.Location = new System.Drawing.Point(140, 38);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(174, 16);
            this.lblDuration.Text = "";
            // 
            // lblCallPriceL
            // 
            this.lblCallPriceL.Location = new System.Drawing.Point(20, 66);
            this.lblCallPriceL.Name = "lblCallPriceL";
            this.lblCallPriceL.Size = new System.Drawing.Size(120, 16);
            this.lblCallPriceL.Text = "Price:";
            // 
            // lblCallPrice
            // 
            this.lblCallPrice.Location = new System.Drawing.Point(140, 66);
            this.lblCallPrice.Name = "lblCallPrice";
            this.lblCallPrice.Size = new System.Drawing.Size(174, 16);
            this.lblCallPrice.Text = "";
            // 
            // lblTariffL
            // 
            this.lblTariffL.Location = new System.Drawing.Point(20, 94);
            this.lblTariffL.Name = "lblTariffL";
            this.lblTariffL.Size = new System.Drawing.Size(120, 16);
            this.lblTariffL.Text = "Tariff:";
            // 
            // lblTariff
            // 
            this.lblTariff.Location = new System.Drawing.Point(140, 94);
            this.lblTariff.Name = "lblTariff";
            this.lblTariff.Size = new System.Drawing.Size(174, 16);
            this.lblTariff.Text = "";
            // 
            // lblTPlanL
            // 
            this.lblTPlanL.Location = new System.Drawing.Point(20, 122);
            this.lblTPlanL.Name = "lblTPlanL";
            this.lblTPlanL.Size = new System.Drawing.Size(120, 16);
            this.lblTPlanL.Text = "Tariff plan:";
            // 
            // lblCallTPlan
            // 
            this.lblCallTPlan.Location = new System.Drawing.Point(140, 122);
            this.lblCallTPlan.Name = "lblCallTPlan";
            this.lblCallTPlan.Size = new System.Drawing.Size(174, 16);
            this.lblCallTPlan.Text = "";
            // 
            // lblCauseL
            // 
            this.lblCauseL.Location = new System.Drawing.Point(20, 150);
            this.lblCauseL.Name = "lblCauseL";
            this.lblCauseL.Size = new System.Drawing.Size(120, 16);
            this.lblCauseL.Text = "Cause:";
            // 
            // lblCause
            // 
            this.lblCause.Location = new System.Drawing.Point(140, 150);
            this.lblCause.Name = "lblCause";
            this.lblCause.Size = new System.Drawing.Size(174, 16);
            this.lblCause.Text = "";
            // 
            // lblCallIPAddressL
            // 
            this.lblCallIPAddressL.Location = new System.Drawing.Point(20, 178);
            this.lblCallIPAddressL.Name = "lblCallIPAddressL";
            this.lblCallIPAddressL.Size = new System.Drawing.Size(120, 16);
            this.lblCallIPAddressL.Text = "IP address:";
            // 
            // lblCallIPAddress
            // 
            this.lblCallIPAddress.Location = new System.Drawing.Point(140, 178);
            this.lblCallIPAddress.Name = "lblCallIPAddress";
            this.lblCallIPAddress.Size = new System.Drawing.Size(174, 16);
            this.lblCallIPAddress.Text = "";
            // 
            // lblAnswerWaitTimeL
            // 
            this.lblAnswerWaitTimeL.Location = new System.Drawing.Point(20, 206);
            this.lblAnswerWaitTimeL.Name = "lblAnswerWaitTimeL";
            this.lblAnswerWaitTimeL.Size = new System.Drawing.Size(120, 16);
            this.lblAnswerWaitTimeL.Text = "Answer wait time:";
            // 
            // lblAnswerWaitTime
            // 
            this.lblAnswerWaitTime.Location = new System.Drawing.Point(140, 206);
            this.lblAnswerWaitTime.Name = "lblAnswerWaitTime";
            this.lblAnswerWaitTime.Size = new System.Drawing.Size(174, 16);
            this.lblAnswerWaitTime.Text = "";
            // 
            // panelSMSDetails
            // 
            this.panelSMSDetails.Controls.Add(this.lblMessageH);
            this.panelSMSDetails.Controls.Add(this.txtSMSMessage);
            this.panelSMSDetails.Controls.Add(this.lblSMSStatusL);
            this.panelSMSDetails.Controls.Add(this.lblSMSStatus);
            this.panelSMSDetails.Controls.Add(this.lblSMSResultL);
            this.panelSMSDetails.Controls.Add(this.lblSMSResult);
            this.panelSMSDetails.Controls.Add(this.lblSMSPriceL);
            this.panelSMSDetails.Controls.Add(this.lblSMSPrice);
            this.panelSMSDetails.Location = new System.Drawing.Point(0, 44);
            this.panelSMSDetails.Name = "panelSMSDetails";
            this.panelSMSDetails.Size = new System.Drawing.Size(334, 320);
            // 
            // lblMessageH
            // 
            this.lblMessageH.Location = new System.Drawing.Point(20, 10);
            this.lblMessageH.Name = "lblMessageH";
            this.lblMessageH.Size = new System.Drawing.Size(294, 16);
            this.lblMessageH.Text = "Message:";
            // 
            // txtSMSMessage
            // 
            this.txtSMSMessage.Location = new System.Drawing.Point(20, 30);
            this.txtSMSMessage.Multiline = true;
            this.txtSMSMessage.Name = "txtSMSMessage";
            this.txtSMSMessage.ReadOnly = true;
            this.txtSMSMessage.Size = new System.Drawing.Size(294, 120);
            // 
            // lblSMSStatusL
            // 
            this.lblSMSStatusL.Location = new System.Drawing.Point(20, 160);
            this.lblSMSStatusL.Name = "lblSMSStatusL";
            this.lblSMSStatusL.Size = new System.Drawing.Size(120, 16);
            this.lblSMSStatusL.Text = "Status:";
            // 
            // lblSMSStatus
            // 
            this.lblSMSStatus.Location = new System.Drawing.Point(140, 160);
            this.lblSMSStatus.Name = "lblSMSStatus";
            this.lblSMSStatus.Size = new System.Drawing.Size(174, 16);
            this.lblSMSStatus.Text = "";
            // 
            // lblSMSResultL
            // 
            this.lblSMSResultL.Location = new System.Drawing.Point(20, 188);
            this.lblSMSResultL.Name = "lblSMSResultL";
            this.lblSMSResultL.Size = new System.Drawing.Size(120, 16);
            this.lblSMSResultL.Text = "Result:";
            // 
            // lblSMSResult
            // 
            this.lblSMSResult.Location = new System.Drawing.Point(140, 188);
            this.lblSMSResult.Name = "lblSMSResult";
            this.lblSMSResult.Size = new System.Drawing.Size(174, 16);
            this.lblSMSResult.Text = "";
            // 
            // lblSMSPriceL
            // 
            this.lblSMSPriceL.Location = new System.Drawing.Point(20, 216);
            this.lblSMSPriceL.Name = "lblSMSPriceL";
            this.lblSMSPriceL.Size = new System.Drawing.Size(120, 16);
            this.lblSMSPriceL.Text = "Price:";
            // 
            // lblSMSPrice
            // 
            this.lblSMSPrice.Location = new System.Drawing.Point(140, 216);
            this.lblSMSPrice.Name = "lblSMSPrice";
            this.lblSMSPrice.Size = new System.Drawing.Size(174, 16);
            this.lblSMSPrice.Text = "";
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.lblSIPState);
            this.panelStatus.Controls.Add(this.lblErrorDesc);
            this.panelStatus.Location = new System.Drawing.Point(0, 408);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(334, 22);
            // 
            // lblSIPState
            // 
            this.lblSIPState.Location = new System.Drawing.Point(4, 4);
            this.lblSIPState.Name = "lblSIPState";
            this.lblSIPState.Size = new System.Drawing.Size(110, 16);
            this.lblSIPState.Text = "";
            // 
            // lblErrorDesc
            // 
            this.lblErrorDesc.ForeColor = System.Drawing.Color.Red;
            this.lblErrorDesc.Location = new System.Drawing.Point(114, 4);
            this.lblErrorDesc.Name = "lblErrorDesc";
            this.lblErrorDesc.Size = new System.Drawing.Size(216, 16);
            this.lblErrorDesc.Text = "";
            // 
            // ilCountryFlags
            // 
            this.ilCountryFlags.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCountryFlags.ImageStream")));
            this.ilCountryFlags.TransparentColor = System.Drawing.Color.Transparent;
            this.ilCountryFlags.Images.SetKeyName(0, "_world.png");
            this.ilCountryFlags.Images.SetKeyName(1, "solmelin.jpg");
            this.ilCountryFlags.Images.SetKeyName(2, "ab.png");
            this.ilCountryFlags.Images.SetKeyName(3, "ad.png");
            this.ilCountryFlags.Images.SetKeyName(4, "ae.png");
            this.ilCountryFlags.Images.SetKeyName(5, "af.png");
            this.ilCountryFlags.Images.SetKeyName(6, "ag.png");
            this.ilCountryFlags.Images.SetKeyName(7, "ai.png");
            this.ilCountryFlags.Images.SetKeyName(8, "al.png");
            this.ilCountryFlags.Images.SetKeyName(9, "am.png");
            this.ilCountryFlags.Images.SetKeyName(10, "an.png");
            this.ilCountryFlags.Images.SetKeyName(11, "ao.png");
            this.ilCountryFlags.Images.SetKeyName(12, "aq.png");
            this.ilCountryFlags.Images.SetKeyName(13, "ar.png");
            this.ilCountryFlags.Images.SetKeyName(14, "as.png");
            this.ilCountryFlags.Images.SetKeyName(15, "at.png");
            this.ilCountryFlags.Images.SetKeyName(16, "au.png");
            this.ilCountryFlags.Images.SetKeyName(17, "aw.png");
            this.ilCountryFlags.Images.SetKeyName(18, "az.png");
            this.ilCountryFlags.Images.SetKeyName(19, "ba.png");
            this.ilCountryFlags.Images.SetKeyName(20, "bb.png");
            this.ilCountryFlags.Images.SetKeyName(21, "bd.png");
            this.ilCountryFlags.Images.SetKeyName(22, "be.png");
            this.ilCountryFlags.Images.SetKeyName(23, "bf.png");
            this.ilCountryFlags.Images.SetKeyName(24, "bg.png");
            this.ilCountryFlags.Images.SetKeyName(25, "bh.png");
            this.ilCountryFlags.Images.SetKeyName(26, "bi.png");
            this.ilCountryFlags.Images.SetKeyName(27, "bj.png");
            this.ilCountryFlags.Images.SetKeyName(28, "bm.png");
            this.ilCountryFlags.Images.SetKeyName(29, "bn.png");
            this.ilCountryFlags.Images.SetKeyName(30, "bo.png");
            this.ilCountryFlags.Images.SetKeyName(31, "br.png");
            this.ilCountryFlags.Images.SetKeyName(32, "bs.png");
            this.ilCountryFlags.Images.SetKeyName(33, "bt.png");
            this.ilCountryFlags.Images.SetKeyName(34, "bw.png");
            this.ilCountryFlags.Images.SetKeyName(35, "by.png");
            this.ilCountryFlags.Images.SetKeyName(36, "bz.png");
            this.ilCountryFlags.Images.SetKeyName(37, "ca.png");
            this.ilCountryFlags.Images.SetKeyName(38, "cc.png");
            this.ilCountryFlags.Images.SetKeyName(39, "cd.png");
            this.ilCountryFlags.Images.SetKeyName(40, "cf.png");
            this.ilCountryFlags.Images.SetKeyName(41, "cg.png");
            this.ilCountryFlags.Images.SetKeyName(42, "ch.png");
            this.ilCountryFlags.Images.SetKeyName(43, "ci.png");
            this.ilCountryFlags.Images.SetKeyName(44, "ck.png");
            this.ilCountryFlags.Images.SetKeyName(45, "cl.png");
            this.ilCountryFlags.Images.SetKeyName(46, "cm.png");
            this.ilCountryFlags.Images.SetKeyName(47, "cn.png");
            this.ilCountryFlags.Images.SetKeyName(48, "co.png");
            this.ilCountryFlags.Images.SetKeyName(49, "cq.png");
            this.ilCountryFlags.Images.SetKeyName(50, "cr.png");
            this.ilCountryFlags.Images.SetKeyName(51, "cu.png");
            this.ilCountryFlags.Images.SetKeyName(52, "cv.png");
            this.ilCountryFlags.Images.SetKeyName(53, "cy.png");
            this.ilCountryFlags.Images.SetKeyName(54, "cz.png");
            this.ilCountryFlags.Images.SetKeyName(55, "de.png");
            this.ilCountryFlags.Images.SetKeyName(56, "dg.png");
            this.ilCountryFlags.Images.SetKeyName(57, "dj.png");
            this.ilCountryFlags.Images.SetKeyName(58, "dk.png");
            this.ilCountryFlags.Images.SetKeyName(59, "dm.png");
            this.ilCountryFlags.Images.SetKeyName(60, "do.png");
            this.ilCountryFlags.Images.SetKeyName(61, "dz.png");
            this.ilCountryFlags.Images.SetKeyName(62, "ec.png");
            this.ilCountryFlags.Images.SetKeyName(63, "ee.png");
            this.ilCountryFlags.Images.SetKeyName(64, "eg.png");
            this.ilCountryFlags.Images.SetKeyName(65, "er.png");
            this.ilCountryFlags.Images.SetKeyName(66, "es.png");
            this.ilCountryFlags.Images.SetKeyName(67, "et.png");
            this.ilCountryFlags.Images.SetKeyName(68, "fi.png");
            this.ilCountryFlags.Images.SetKeyName(69, "fj.png");
            this.ilCountryFlags.Images.SetKeyName(70, "fk.png");
            this.ilCountryFlags.Images.SetKeyName(71, "fm.png");
            this.ilCountryFlags.Images.SetKeyName(72, "fo.png");
            this.ilCountryFlags.Images.SetKeyName(73, "fr.png");
            this.ilCountryFlags.Images.SetKeyName(74, "ga.png");
            this.ilCountryFlags.Images.SetKeyName(75, "gb.png");
            this.ilCountryFlags.Images.SetKeyName(76, "gd.png");
            this.ilCountryFlags.Images.SetKeyName(77, "ge.png");
            this.ilCountryFlags.Images.SetKeyName(78, "gf.png");
            this.ilCountryFlags.Images.SetKeyName(79, "gg.png");
            this.ilCountryFlags.Images.SetKeyName(80, "gh.png");
            this.ilCountryFlags.Images.SetKeyName(81, "gi.png");
            this.ilCountryFlags.Images.SetKeyName(82, "gl.png");
            this.ilCountryFlags.Images.SetKeyName(83, "gm.png");
            this.ilCountryFlags.Images.SetKeyName(84, "gn.png");
            this.ilCountryFlags.Images.SetKeyName(85, "gp.png");
            this.ilCountryFlags.Images.SetKeyName(86, "gr.png");
            this.ilCountryFlags.Images.SetKeyName(87, "gt.png");
            this.ilCountryFlags.Images.SetKeyName(88, "gu.png");
            this.ilCountryFlags.Images.SetKeyName(89, "gw.png");
            this.ilCountryFlags.Images.SetKeyName(90, "gy.png");
            this.ilCountryFlags.Images.SetKeyName(91, "hk.png");
            this.ilCountryFlags.Images.SetKeyName(92, "hn.png");
            this.ilCountryFlags.Images.SetKeyName(93, "hr.png");
            this.ilCountryFlags.Images.SetKeyName(94, "ht.png");
            this.ilCountryFlags.Images.SetKeyName(95, "hu.png");
            this.ilCountryFlags.Images.SetKeyName(96, "ic.png");
            this.ilCountryFlags.Images.SetKeyName(97, "id.png");
            this.ilCountryFlags.Images.SetKeyName(98, "ie.png");
            this.ilCountryFlags.Images.SetKeyName(99, "il.png");
            this.ilCountryFlags.Images.SetKeyName(100, "in.png");
            this.ilCountryFlags.Images.SetKeyName(101, "iq.png");
            this.ilCountryFlags.Images.SetKeyName(102, "ir.png");
            this.ilCountryFlags.Images.SetKeyName(103, "is.png");
            this.ilCountryFlags.Images.SetKeyName(104, "it.png");
            this.ilCountryFlags.Images.SetKeyName(105, "jm.png");
            this.ilCountryFlags.Images.SetKeyName(106, "jo.png");
            this.ilCountryFlags.Images.SetKeyName(107, "jp.png");
            this.ilCountryFlags.Images.SetKeyName(108, "ke.png");
            this.ilCountryFlags.Images.SetKeyName(109, "kg.png");
            this.ilCountryFlags.Images.SetKeyName(110, "kh.png");
            this.ilCountryFlags.Images.SetKeyName(111, "ki.png");
            this.ilCountryFlags.Images.SetKeyName(112, "km.png");
            this.ilCountryFlags.Images.SetKeyName(113, "kn.png");
            this.ilCountryFlags.Images.SetKeyName(114, "kp.png");
            this.ilCountryFlags.Images.SetKeyName(115, "kr.png");
            this.ilCountryFlags.Images.SetKeyName(116, "kw.png");
            this.ilCountryFlags.Images.SetKeyName(117, "ky.png");
            this.ilCountryFlags.Images.SetKeyName(118, "kz.png");
            this.ilCountryFlags.Images.SetKeyName(119, "la.png");
            this.ilCountryFlags.Images.SetKeyName(120, "lb.png");
            this.ilCountryFlags.Images.SetKeyName(121, "lc.png");
            this.ilCountryFlags.Images.SetKeyName(122, "li.png");
            this.ilCountryFlags.Images.SetKeyName(123, "lk.png");
            this.ilCountryFlags.Images.SetKeyName(124, "lr.png");
            this.ilCountryFlags.Images.SetKeyName(125, "ls.png");
            this.ilCountryFlags.Images.SetKeyName(126, "lt.png");
            this.ilCountryFlags.Images.SetKeyName(127, "lu.png");
            this.ilCountryFlags.Images.SetKeyName(128, "lv.png");
            this.ilCountryFlags.Images.SetKeyName(129, "ly.png");
            this.ilCountryFlags.Images.SetKeyName(130, "ma.png");
            this.ilCountryFlags.Images.SetKeyName(131, "mc.png");
            this.ilCountryFlags.Images.SetKeyName(132, "md.png");
            this.ilCountryFlags.Images.SetKeyName(133, "me.png");
            this.ilCountryFlags.Images.SetKeyName(134, "mg.png");
            this.ilCountryFlags.Images.SetKeyName(135, "mh.png");
            this.ilCountryFlags.Images.SetKeyName(136, "mk.png");
            this.ilCountryFlags.Images.SetKeyName(137, "ml.png");
            this.ilCountryFlags.Images.SetKeyName(138, "mm.png");
            this.ilCountryFlags.Images.SetKeyName(139, "mn.png");
            this.ilCountryFlags.Images.SetKeyName(140, "mo.png");
            this.ilCountryFlags.Images.SetKeyName(141, "mp.png");
            this.ilCountryFlags.Images.SetKeyName(142, "mq.png");
            this.ilCountryFlags.Images.SetKeyName(143, "mr.png");
            this.ilCountryFlags.Images.SetKeyName(144, "ms.png");
            this.ilCountryFlags.Images.SetKeyName(145, "mt.png");
            this.ilCountryFlags.Images.SetKeyName(146, "mu.png");
            this.ilCountryFlags.Images.SetKeyName(147, "mv.png");
            this.ilCountryFlags.Images.SetKeyName(148, "mw.png");
            this.ilCountryFlags.Images.SetKeyName(149, "mx.png");
            this.ilCountryFlags.Images.SetKeyName(150, "my.png");
            this.ilCountryFlags.Images.SetKeyName(151, "mz.png");
            this.ilCountryFlags.Images.SetKeyName(152, "na.png");
            this.ilCountryFlags.Images.SetKeyName(153, "nc.png");
            this.ilCountryFlags.Images.SetKeyName(154, "ne.png");
            this.ilCountryFlags.Images.SetKeyName(155, "nf.png");
            this.ilCountryFlags.Images.SetKeyName(156, "ng.png");
            this.ilCountryFlags.Images.SetKeyName(157, "ni.png");
            this.ilCountryFlags.Images.SetKeyName(158, "nl.png");
            this.ilCountryFlags.Images.SetKeyName(159, "no.png");
            this.ilCountryFlags.Images.SetKeyName(160, "np.png");
            this.ilCountryFlags.Images.SetKeyName(161, "nr.png");
            this.ilCountryFlags.Images.SetKeyName(162, "nu.png");
            this.ilCountryFlags.Images.SetKeyName(163, "nz.png");
            this.ilCountryFlags.Images.SetKeyName(164, "om.png");
            this.ilCountryFlags.Images.SetKeyName(165, "pa.png");
            this.ilCountryFlags.Images.SetKeyName(166, "pe.png");
            this.ilCountryFlags.Images.SetKeyName(167, "pf.png");
            this.ilCountryFlags.Images.SetKeyName(168, "pg.png");
            this.ilCountryFlags.Images.SetKeyName(169, "ph.png");
            this.ilCountryFlags.Images.SetKeyName(170, "pk.png");
            this.ilCountryFlags.Images.SetKeyName(171, "pl.png");
            this.ilCountryFlags.Images.SetKeyName(172, "pm.png");
            this.ilCountryFlags.Images.SetKeyName(173, "pr.png");
            this.ilCountryFlags.Images.SetKeyName(174, "ps.png");
            this.ilCountryFlags.Images.SetKeyName(175, "pt.png");
            this.ilCountryFlags.Images.SetKeyName(176, "pw.png");
            this.ilCountryFlags.Images.SetKeyName(177, "py.png");
            this.ilCountryFlags.Images.SetKeyName(178, "qa.png");
            this.ilCountryFlags.Images.SetKeyName(179, "re.png");
            this.ilCountryFlags.Images.SetKeyName(180, "ro.png");
            this.ilCountryFlags.Images.SetKeyName(181, "rs.png");
            this.ilCountryFlags.Images.SetKeyName(182, "ru.png");
            this.ilCountryFlags.Images.SetKeyName(183, "rw.png");
            this.ilCountryFlags.Images.SetKeyName(184, "sa.png");
            this.ilCountryFlags.Images.SetKeyName(185, "sb.png");
            this.ilCountryFlags.Images.SetKeyName(186, "sc.png");
            this.ilCountryFlags.Images.SetKeyName(187, "sd.png");
            this.ilCountryFlags.Images.SetKeyName(188, "se.png");
            this.ilCountryFlags.Images.SetKeyName(189, "sg.png");
            this.ilCountryFlags.Images.SetKeyName(190, "sh.png");
            this.ilCountryFlags.Images.SetKeyName(191, "si.png");
            this.ilCountryFlags.Images.SetKeyName(192, "sk.png");
            this.ilCountryFlags.Images.SetKeyName(193, "sl.png");
            this.ilCountryFlags.Images.SetKeyName(194, "sm.png");
            this.ilCountryFlags.Images.SetKeyName(195, "sn.png");
            this.ilCountryFlags.Images.SetKeyName(196, "so.png");
            this.ilCountryFlags.Images.SetKeyName(197, "sr.png");
            this.ilCountryFlags.Images.SetKeyName(198, "ss.png");
            this.ilCountryFlags.Images.SetKeyName(199, "st.png");
            this.ilCountryFlags.Images.SetKeyName(200, "sv.png");
            this.ilCountryFlags.Images.SetKeyName(201, "sy.png");
            this.ilCountryFlags.Images.SetKeyName(202, "sz.png");
            this.ilCountryFlags.Images.SetKeyName(203, "tc.png");
            this.ilCountryFlags.Images.SetKeyName(204, "td.png");
            this.ilCountryFlags.Images.SetKeyName(205, "tg.png");
            this.ilCountryFlags.Images.SetKeyName(206, "th.png");
            this.ilCountryFlags.Images.SetKeyName(207, "tj.png");
            this.ilCountryFlags.Images.SetKeyName(208, "tk.png");
            this.ilCountryFlags.Images.SetKeyName(209, "tl.png");
            this.ilCountryFlags.Images.SetKeyName(210, "tm.png");
            this.ilCountryFlags.Images.SetKeyName(211, "tn.png");
            this.ilCountryFlags.Images.SetKeyName(212, "to.png");
            this.ilCountryFlags.Images.SetKeyName(213, "tr.png");
            this.ilCountryFlags.Images.SetKeyName(214, "tt.png");
            this.ilCountryFlags.Images.SetKeyName(215, "tv.png");
            this.ilCountryFlags.Images.SetKeyName(216, "tw.png");
            this.ilCountryFlags.Images.SetKeyName(217, "tz.png");
            this.ilCountryFlags.Images.SetKeyName(218, "ua.png");
            this.ilCountryFlags.Images.SetKeyName(219, "ug.png");
            this.ilCountryFlags.Images.SetKeyName(220, "us.png");
            this.ilCountryFlags.Images.SetKeyName(221, "uy.png");
            this.ilCountryFlags.Images.SetKeyName(222, "uz.png");
            this.ilCountryFlags.Images.SetKeyName(223, "va.png");
            this.ilCountryFlags.Images.SetKeyName(224, "vc.png");
            this.ilCountryFlags.Images.SetKeyName(225, "ve.png");
            this.ilCountryFlags.Images.SetKeyName(226, "vg.png");
            this.ilCountryFlags.Images.SetKeyName(227, "vi.png");
            this.ilCountryFlags.Images.SetKeyName(228, "vn.png");
            this.ilCountryFlags.Images.SetKeyName(229, "vu.png");
            this.ilCountryFlags.Images.SetKeyName(230, "wf.png");
            this.ilCountryFlags.Images.SetKeyName(231, "ws.png");
            this.ilCountryFlags.Images.SetKeyName(232, "ye.png");
            this.ilCountryFlags.Images.SetKeyName(233, "za.png");
            this.ilCountryFlags.Images.SetKeyName(234, "zm.png");
            this.ilCountryFlags.Images.SetKeyName(235, "zw.png");
            // 
            // ilContactTypes
            // 
            this.ilContactTypes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilContactTypes.ImageStream")));
            this.ilContactTypes.TransparentColor = System.Drawing.Color.Transparent;
            this.ilContactTypes.Images.SetKeyName(0, "icoct_100_24x24.png");
            this.ilContactTypes.Images.SetKeyName(1, "icoct_101_24x24.png");
            this.ilContactTypes.Images.SetKeyName(2, "icoct_102_24x24.png");
            this.ilContactTypes.Images.SetKeyName(3, "icoct_103_24x24.png");
            this.ilContactTypes.Images.SetKeyName(4, "icoct_104_24x24.png");
            this.ilContactTypes.Images.SetKeyName(5, "icoct_105_24x24.png");
            this.ilContactTypes.Images.SetKeyName(6, "icoct_106_24x24.png");
            this.ilContactTypes.Images.SetKeyName(7, "icoct_107_24x24.png");
            this.ilContactTypes.Images.SetKeyName(8, "icoct_200_24x24.png");
            this.ilContactTypes.Images.SetKeyName(9, "icoct_201_24x24.png");
            this.ilContactTypes.Images.SetKeyName(10, "icoct_202_24x24.png");
            this.ilContactTypes.Images.SetKeyName(11, "icoct_300_24x24.png");
            this.ilContactTypes.Images.SetKeyName(12, "icoct_301_24x24.png");
            this.ilContactTypes.Images.SetKeyName(13, "icoct_302_24x24.png");
            this.ilContactTypes.Images.SetKeyName(14, "icoct_400_24x24.png");
            this.ilContactTypes.Images.SetKeyName(15, "icoct_401_24x24.png");
            this.ilContactTypes.Images.SetKeyName(16, "icoct_402_24x24.png");
            this.ilContactTypes.Images.SetKeyName(17, "icoct_403_24x24.png");
            this.ilContactTypes.Images.SetKeyName(18, "icoct_404_24x24.png");
            this.ilContactTypes.Images.SetKeyName(19, "icoct_500_24x24.png");
            this.ilContactTypes.Images.SetKeyName(20, "icoct_501_24x24.png");
            this.ilContactTypes.Images.SetKeyName(21, "icoct_502_24x24.png");
            this.ilContactTypes.Images.SetKeyName(22, "icoct_503_24x24.png");
            this.ilContactTypes.Images.SetKeyName(23, "icoct_504_24x24.png");
            this.ilContactTypes.Images.SetKeyName(24, "icoct_505_24x24.png");
            this.ilContactTypes.Images.SetKeyName(25, "icoct_506_24x24.png");
            this.ilContactTypes.Images.SetKeyName(26, "icoct_507_24x24.png");
            this.ilContactTypes.Images.SetKeyName(27, "icoct_508_24x24.png");
            this.ilContactTypes.Images.SetKeyName(28, "icoct_509_24x24.png");
            this.ilContactTypes.Images.SetKeyName(29, "icoct_510_24x24.png");
            this.ilContactTypes.Images.SetKeyName(30, "icoct_511_24x24.png");
            this.ilContactTypes.Images.SetKeyName(31, "icoct_512_24x24.png");
            this.ilContactTypes.Images.SetKeyName(32, "icoct_513_24x24.png");
            this.ilContactTypes.Images.SetKeyName(33, "icoct_514_24x24.png");
            this.ilContactTypes.Images.SetKeyName(34, "icoct_700_24x24.png");
            this.ilContactTypes.Images.SetKeyName(35, "icoct_701_24x24.png");
            this.ilContactTypes.Images.SetKeyName(36, "icoct_702_24x24.png");
            // 
            // ilContactActions
            // 
            this.ilContactActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilContactActions.ImageStream")));
            this.ilContactActions.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // niTray
            // 
            this.niTray.Text = "IP-PHONE";
            this.niTray.DoubleClick += new System.EventHandler(this.niTray_DoubleClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(334, 430);
            this.Controls.Add(this.panelStatus);
            this.Controls.Add(this.panelDetails);
            this.Controls.Add(this.panelSMS);
            this.Controls.Add(this.panelDialpad);
            this.Controls.Add(this.panelLogin);
            this.Controls.Add(this.panelTabs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IP-PHONE";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.panelTabs.ResumeLayout(false);
            this.panelLogin.ResumeLayout(false);
            this.panelLogin.PerformLayout();
            this.panelDialpad.ResumeLayout(false);
            this.panelDialpad.PerformLayout();
            this.panelSMS.ResumeLayout(false);
            this.panelSMS.PerformLayout();
            this.panelCallDetails.ResumeLayout(false);
            this.panelCallDetails.PerformLayout();
            this.panelSMSDetails.ResumeLayout(false);
            this.panelSMSDetails.PerformLayout();
            this.panelDetails.ResumeLayout(false);
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTabs;
        private IPPHONE4WINDOWS.TBButtonClass btnDialpad;
        private IPPHONE4WINDOWS.TBButtonClass btnContacts;
        private IPPHONE4WINDOWS.TBButtonClass btnHistory;
        private IPPHONE4WINDOWS.TBButtonClass btnProfile;
        private IPPHONE4WINDOWS.TBButtonClass btnSettings;
        private System.Windows.Forms.Panel panelLogin;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.TextBox txtLogin;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnSignIn;
        private System.Windows.Forms.Label lblLoginNotice;
        private System.Windows.Forms.Panel panelDialpad;
        private System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.Button btnDial1;
        private System.Windows.Forms.Button btnDial2;
        private System.Windows.Forms.Button btnDial3;
        private System.Windows.Forms.Button btnDial4;
        private System.Windows.Forms.Button btnDial5;
        private System.Windows.Forms.Button btnDial6;
        private System.Windows.Forms.Button btnDial7;
        private System.Windows.Forms.Button btnDial8;
        private System.Windows.Forms.Button btnDial9;
        private System.Windows.Forms.Button btnDialStar;
        private System.Windows.Forms.Button btnDial0;
        private System.Windows.Forms.Button btnDialPound;
        private System.Windows.Forms.Button btnCall;
        private System.Windows.Forms.Button btnSMS;
        private System.Windows.Forms.Panel panelSMS;
        private System.Windows.Forms.Label lblMessageHeader;
        private System.Windows.Forms.TextBox txtSmsTo;
        private System.Windows.Forms.ComboBox cbSenderID;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Label lblSmsCounter;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label lblSendStatus;
        private System.Windows.Forms.Panel panelDetails;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Panel panelCallDetails;
        private System.Windows.Forms.Label lblCallTimeL;
        private System.Windows.Forms.Label lblCallTime;
        private System.Windows.Forms.Label lblDurationL;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.Label lblCallPriceL;
        private System.Windows.Forms.Label lblCallPrice;
        private System.Windows.Forms.Label lblTariffL;
        private System.Windows.Forms.Label lblTariff;
        private System.Windows.Forms.Label lblTPlanL;
        private System.Windows.Forms.Label lblCallTPlan;
        private System.Windows.Forms.Label lblCauseL;
        private System.Windows.Forms.Label lblCause;
        private System.Windows.Forms.Label lblCallIPAddressL;
        private System.Windows.Forms.Label lblCallIPAddress;
        private System.Windows.Forms.Label lblAnswerWaitTimeL;
        private System.Windows.Forms.Label lblAnswerWaitTime;
        private System.Windows.Forms.Panel panelSMSDetails;
        private System.Windows.Forms.Label lblMessageH;
        private System.Windows.Forms.TextBox txtSMSMessage;
        private System.Windows.Forms.Label lblSMSStatusL;
        private System.Windows.Forms.Label lblSMSStatus;
        private System.Windows.Forms.Label lblSMSResultL;
        private System.Windows.Forms.Label lblSMSResult;
        private System.Windows.Forms.Label lblSMSPriceL;
        private System.Windows.Forms.Label lblSMSPrice;
        private System.Windows.Forms.Panel panelStatus;
        private System.Windows.Forms.Label lblSIPState;
        private System.Windows.Forms.Label lblErrorDesc;
        private System.Windows.Forms.ImageList ilCountryFlags;
        private System.Windows.Forms.ImageList ilContactTypes;
        private System.Windows.Forms.ImageList ilContactActions;
        private System.Windows.Forms.NotifyIcon niTray;
    }
}
