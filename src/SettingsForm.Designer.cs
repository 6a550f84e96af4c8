namespace IPPHONE4WINDOWS
{
    partial class SettingsForm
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
            if( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            this.components = new System.ComponentModel.Container();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.grbRecCalls = new System.Windows.Forms.GroupBox();
            this.btnChooseRecLocation = new System.Windows.Forms.Button();
            this.lblLocationOfRecs = new System.Windows.Forms.Label();
            this.chkboxRecInCalls = new System.Windows.Forms.CheckBox();
            this.txtRecLocation = new System.Windows.Forms.TextBox();
            this.chkboxRecOutCalls = new System.Windows.Forms.CheckBox();
            this.grbCallsProcessing = new System.Windows.Forms.GroupBox();
            this.chkboxURLOnOutCall = new System.Windows.Forms.CheckBox();
            this.lblUrlDesc = new System.Windows.Forms.Label();
            this.txtURLOnInCall = new System.Windows.Forms.TextBox();
            this.chkboxURLOnInCall = new System.Windows.Forms.CheckBox();
            this.grbAudio = new System.Windows.Forms.GroupBox();
            this.chkboxAGC = new System.Windows.Forms.CheckBox();
            this.chkboxCNG = new System.Windows.Forms.CheckBox();
            this.chkboxVAD = new System.Windows.Forms.CheckBox();
            this.chkboxAEC = new System.Windows.Forms.CheckBox();
            this.grbNetwork = new System.Windows.Forms.GroupBox();
            this.lblInetSpeed = new System.Windows.Forms.Label();
            this.cboxInetSpeed = new System.Windows.Forms.ComboBox();
            this.chkboxUseSTUN = new System.Windows.Forms.CheckBox();
            this.gpbAudioDevices = new System.Windows.Forms.GroupBox();
            this.pgbMicValue = new System.Windows.Forms.ProgressBar();
            this.cbSpeakers = new System.Windows.Forms.ComboBox();
            this.cbMicrophones = new System.Windows.Forms.ComboBox();
            this.lblSpeakerDev = new System.Windows.Forms.Label();
            this.lblMicrophoneDev = new System.Windows.Forms.Label();
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.chkboxHotKey = new System.Windows.Forms.CheckBox();
            this.chkboxStartMinimized = new System.Windows.Forms.CheckBox();
            this.chkboxMinimize2Tray = new System.Windows.Forms.CheckBox();
            this.chkboxStartWithWindows = new System.Windows.Forms.CheckBox();
            this.timerMic = new System.Windows.Forms.Timer(this.components);
            this.chooseRecLocation = new System.Windows.Forms.FolderBrowserDialog();
            this.panelSettings.SuspendLayout();
            this.grbRecCalls.SuspendLayout();
            this.grbCallsProcessing.SuspendLayout();
            this.grbAudio.SuspendLayout();
            this.grbNetwork.SuspendLayout();
            this.gpbAudioDevices.SuspendLayout();
            this.gbGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSettings
            // 
            this.panelSettings.AutoScroll = true;
            this.panelSettings.BackColor = System.Drawing.Color.White;
            this.panelSettings.Controls.Add(this.grbRecCalls);
            this.panelSettings.Controls.Add(this.grbCallsProcessing);
            this.panelSettings.Controls.Add(this.grbAudio);
            this.panelSettings.Controls.Add(this.grbNetwork);
            this.panelSettings.Controls.Add(this.gpbAudioDevices);
            this.panelSettings.Controls.Add(this.gbGeneral);
            this.panelSettings.Location = new System.Drawing.Point(38, 36);
            this.panelSettings.Margin = new System.Windows.Forms.Padding(2);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(292, 701);
            this.panelSettings.TabIndex = 4;
            this.panelSettings.VisibleChanged += new System.EventHandler(this.panelSettings_VisibleChanged);
            // 
            // grbRecCalls
            // 
            this.grbRecCalls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbRecCalls.Controls.Add(this.btnChooseRecLocation);
            this.grbRecCalls.Controls.Add(this.lblLocationOfRecs);
            this.grbRecCalls.Controls.Add(this.chkboxRecInCalls);
            this.grbRecCalls.Controls.Add(this.txtRecLocation);
            this.grbRecCalls.Controls.Add(this.chkboxRecOutCalls);
            this.grbRecCalls.Location = new System.Drawing.Point(2, 438);
            this.grbRecCalls.Margin = new System.Windows.Forms.Padding(2);
            this.grbRecCalls.Name = "grbRecCalls";
            this.grbRecCalls.Padding = new System.Windows.Forms.Padding(2);
            this.grbRecCalls.Size = new System.Drawing.Size(287, 114);
            this.grbRecCalls.TabIndex = 6;
            this.grbRecCalls.TabStop = false;
            this.grbRecCalls.Text = "Call recording settings";
            // 
            // btnChooseRecLocation
            // 
            this.btnChooseRecLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChooseRecLocation.Location = new System.Drawing.Point(254, 85);
            this.btnChooseRecLocation.Margin = new System.Windows.Forms.Padding(2);
            this.btnChooseRecLocation.Name = "btnChooseRecLocation";
            this.btnChooseRecLocation.Size = new System.Drawing.Size(28, 19);
            this.btnChooseRecLocation.TabIndex = 5;
            this.btnChooseRecLocation.Text = "...";
            this.btnChooseRecLocation.UseVisualStyleBackColor = true;
            this.btnChooseRecLocation.Click += new System.EventHandler(this.btnChooseRecLocation_Click);
            // 
            // lblLocationOfRecs
            // 
            this.lblLocationOfRecs.AutoSize = true;
            this.lblLocationOfRecs.Location = new System.Drawing.Point(28, 69);
            this.lblLocationOfRecs.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLocationOfRecs.Name = "lblLocationOfRecs";
            this.lblLocationOfRecs.Size = new System.Drawing.Size(98, 13);
            this.lblLocationOfRecs.TabIndex = 4;
            this.lblLocationOfRecs.Text = "Location of records";
            // 
            // chkboxRecInCalls
            // 
            this.chkboxRecInCalls.AutoSize = true;
            this.chkboxRecInCalls.Location = new System.Drawing.Point(12, 46);
            this.chkboxRecInCalls.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxRecInCalls.Name = "chkboxRecInCalls";
            this.chkboxRecInCalls.Size = new System.Drawing.Size(130, 17);
            this.chkboxRecInCalls.TabIndex = 3;
            this.chkboxRecInCalls.Text = "Record incoming calls";
            this.chkboxRecInCalls.UseVisualStyleBackColor = true;
            this.chkboxRecInCalls.CheckedChanged += new System.EventHandler(this.chkboxRecInCalls_CheckedChanged);
            // 
            // txtRecLocation
            // 
            this.txtRecLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecLocation.Location = new System.Drawing.Point(29, 85);
            this.txtRecLocation.Margin = new System.Windows.Forms.Padding(2);
            this.txtRecLocation.Name = "txtRecLocation";
            this.txtRecLocation.ReadOnly = true;
            this.txtRecLocation.Size = new System.Drawing.Size(222, 20);
            this.txtRecLocation.TabIndex = 2;
            // 
            // chkboxRecOutCalls
            // 
            this.chkboxRecOutCalls.AutoSize = true;
            this.chkboxRecOutCalls.Location = new System.Drawing.Point(12, 24);
            this.chkboxRecOutCalls.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxRecOutCalls.Name = "chkboxRecOutCalls";
            this.chkboxRecOutCalls.Size = new System.Drawing.Size(129, 17);
            this.chkboxRecOutCalls.TabIndex = 1;
            this.chkboxRecOutCalls.Text = "Record outgoing calls";
            this.chkboxRecOutCalls.UseVisualStyleBackColor = true;
            this.chkboxRecOutCalls.CheckedChanged += new System.EventHandler(this.chkboxRecOutCalls_CheckedChanged);
            // 
            // grbCallsProcessing
            // 
            this.grbCallsProcessing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbCallsProcessing.Controls.Add(this.chkboxURLOnOutCall);
            this.grbCallsProcessing.Controls.Add(this.lblUrlDesc);
            this.grbCallsProcessing.Controls.Add(this.txtURLOnInCall);
            this.grbCallsProcessing.Controls.Add(this.chkboxURLOnInCall);
            this.grbCallsProcessing.Location = new System.Drawing.Point(2, 555);
            this.grbCallsProcessing.Margin = new System.Windows.Forms.Padding(2);
            this.grbCallsProcessing.Name = "grbCallsProcessing";
            this.grbCallsProcessing.Padding = new System.Windows.Forms.Padding(2);
            this.grbCallsProcessing.Size = new System.Drawing.Size(287, 121);
            this.grbCallsProcessing.TabIndex = 5;
            this.grbCallsProcessing.TabStop = false;
            this.grbCallsProcessing.Text = "Calls processing";
            // 
            // chkboxURLOnOutCall
            // 
            this.chkboxURLOnOutCall.AutoSize = true;
            this.chkboxURLOnOutCall.Location = new System.Drawing.Point(12, 46);
            this.chkboxURLOnOutCall.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxURLOnOutCall.Name = "chkboxURLOnOutCall";
            this.chkboxURLOnOutCall.Size = new System.Drawing.Size(155, 17);
            this.chkboxURLOnOutCall.TabIndex = 7;
            this.chkboxURLOnOutCall.Text = "Open URL on outgoing call";
            this.chkboxURLOnOutCall.UseVisualStyleBackColor = true;
            this.chkboxURLOnOutCall.CheckedChanged += new System.EventHandler(this.chkboxURLOnOutCall_CheckedChanged);
            // 
            // lblUrlDesc
            // 
            this.lblUrlDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUrlDesc.Location = new System.Drawing.Point(26, 97);
            this.lblUrlDesc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUrlDesc.Name = "lblUrlDesc";
            this.lblUrlDesc.Size = new System.Drawing.Size(256, 16);
            this.lblUrlDesc.TabIndex = 6;
            this.lblUrlDesc.Text = "\"?username=login&&direction=IN|OUT&&number=num\"";
            // 
            // txtURLOnInCall
            // 
            this.txtURLOnInCall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtURLOnInCall.Location = new System.Drawing.Point(28, 76);
            this.txtURLOnInCall.Margin = new System.Windows.Forms.Padding(2);
            this.txtURLOnInCall.Name = "txtURLOnInCall";
            this.txtURLOnInCall.Size = new System.Drawing.Size(255, 20);
            this.txtURLOnInCall.TabIndex = 2;
            this.txtURLOnInCall.Leave += new System.EventHandler(this.txtURLOnInCall_Leave);
            // 
            // chkboxURLOnInCall
            // 
            this.chkboxURLOnInCall.AutoSize = true;
            this.chkboxURLOnInCall.Location = new System.Drawing.Point(12, 24);
            this.chkboxURLOnInCall.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxURLOnInCall.Name = "chkboxURLOnInCall";
            this.chkboxURLOnInCall.Size = new System.Drawing.Size(156, 17);
            this.chkboxURLOnInCall.TabIndex = 1;
            this.chkboxURLOnInCall.Text = "Open URL on incoming call";
            this.chkboxURLOnInCall.UseVisualStyleBackColor = true;
            this.chkboxURLOnInCall.CheckedChanged += new System.EventHandler(this.chkboxURLOnInCall_CheckedChanged);
            // 
            // grbAudio
            // 
            this.grbAudio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbAudio.Controls.Add(this.chkboxAGC);
            this.grbAudio.Controls.Add(this.chkboxCNG);
            this.grbAudio.Controls.Add(this.chkboxVAD);
            this.grbAudio.Controls.Add(this.chkboxAEC);
            this.grbAudio.Location = new System.Drawing.Point(3, 314);
            this.grbAudio.Margin = new System.Windows.Forms.Padding(2);
            this.grbAudio.Name = "grbAudio";
            this.grbAudio.Padding = new System.Windows.Forms.Padding(2);
            this.grbAudio.Size = new System.Drawing.Size(287, 122);
            this.grbAudio.TabIndex = 4;
            this.grbAudio.TabStop = false;
            this.grbAudio.Text = "Audio Settings";
            // 
            // chkboxAGC
            // 
            this.chkboxAGC.AutoSize = true;
            this.chkboxAGC.Location = new System.Drawing.Point(12, 95);
            this.chkboxAGC.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxAGC.Name = "chkboxAGC";
            this.chkboxAGC.Size = new System.Drawing.Size(165, 17);
            this.chkboxAGC.TabIndex = 4;
            this.chkboxAGC.Text = "Automatic Gain Control (AGC)";
            this.chkboxAGC.UseVisualStyleBackColor = true;
            this.chkboxAGC.CheckedChanged += new System.EventHandler(this.chkAGC_CheckedChanged);
            // 
            // chkboxCNG
            // 
            this.chkboxCNG.AutoSize = true;
            this.chkboxCNG.Location = new System.Drawing.Point(12, 73);
            this.chkboxCNG.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxCNG.Name = "chkboxCNG";
            this.chkboxCNG.Size = new System.Drawing.Size(174, 17);
            this.chkboxCNG.TabIndex = 3;
            this.chkboxCNG.Text = "Comfort Noise Generator (CNG)";
            this.chkboxCNG.UseVisualStyleBackColor = true;
            this.chkboxCNG.CheckedChanged += new System.EventHandler(this.chkboxCNG_CheckedChanged);
            // 
            // chkboxVAD
            // 
            this.chkboxVAD.AutoSize = true;
            this.chkboxVAD.Location = new System.Drawing.Point(12, 51);
            this.chkboxVAD.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxVAD.Name = "chkboxVAD";
            this.chkboxVAD.Size = new System.Drawing.Size(170, 17);
            this.chkboxVAD.TabIndex = 2;
            this.chkboxVAD.Text = "Voice Activity Detection (VAD)";
            this.chkboxVAD.UseVisualStyleBackColor = true;
            this.chkboxVAD.CheckedChanged += new System.EventHandler(this.chkboxVAD_CheckedChanged);
            // 
            // chkboxAEC
            // 
            this.chkboxAEC.AutoSize = true;
            this.chkboxAEC.Location = new System.Drawing.Point(12, 29);
            this.chkboxAEC.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxAEC.Name = "chkboxAEC";
            this.chkboxAEC.Size = new System.Drawing.Size(186, 17);
            this.chkboxAEC.TabIndex = 1;
            this.chkboxAEC.Text = "Acoustic Echo Cancellation (AEC)";
            this.chkboxAEC.UseVisualStyleBackColor = true;
            this.chkboxAEC.CheckedChanged += new System.EventHandler(this.chkboxAEC_CheckedChanged);
            // 
            // grbNetwork
            // 
            this.grbNetwork.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbNetwork.Controls.Add(this.lblInetSpeed);
            this.grbNetwork.Controls.Add(this.cboxInetSpeed);
            this.grbNetwork.Controls.Add(this.chkboxUseSTUN);
            this.grbNetwork.Location = new System.Drawing.Point(3, 228);
            this.grbNetwork.Margin = new System.Windows.Forms.Padding(2);
            this.grbNetwork.Name = "grbNetwork";
            this.grbNetwork.Padding = new System.Windows.Forms.Padding(2);
            this.grbNetwork.Size = new System.Drawing.Size(287, 83);
            this.grbNetwork.TabIndex = 3;
            this.grbNetwork.TabStop = false;
            this.grbNetwork.Text = "Network";
            // 
            // lblInetSpeed
            // 
            this.lblInetSpeed.Location = new System.Drawing.Point(9, 55);
            this.lblInetSpeed.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblInetSpeed.Name = "lblInetSpeed";
            this.lblInetSpeed.Size = new System.Drawing.Size(161, 14);
            this.lblInetSpeed.TabIndex = 3;
            this.lblInetSpeed.Text = "Internet speed:";
            // 
            // cboxInetSpeed
            // 
            this.cboxInetSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboxInetSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxInetSpeed.FormattingEnabled = true;
            this.cboxInetSpeed.Items.AddRange(new object[] {
            "High speed",
            "Low speed"});
            this.cboxInetSpeed.Location = new System.Drawing.Point(175, 53);
            this.cboxInetSpeed.Margin = new System.Windows.Forms.Padding(2);
            this.cboxInetSpeed.Name = "cboxInetSpeed";
            this.cboxInetSpeed.Size = new System.Drawing.Size(108, 21);
            this.cboxInetSpeed.TabIndex = 2;
            this.cboxInetSpeed.SelectedIndexChanged += new System.EventHandler(this.cboxInetSpeed_SelectedIndexChanged);
            // 
            // chkboxUseSTUN
            // 
            this.chkboxUseSTUN.AutoSize = true;
            this.chkboxUseSTUN.Location = new System.Drawing.Point(12, 24);
            this.chkboxUseSTUN.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxUseSTUN.Name = "chkboxUseSTUN";
            this.chkboxUseSTUN.Size = new System.Drawing.Size(209, 17);
            this.chkboxUseSTUN.TabIndex = 1;
            this.chkboxUseSTUN.Text = "Use STUN (turn off if there is no voice)";
            this.chkboxUseSTUN.UseVisualStyleBackColor = true;
            this.chkboxUseSTUN.CheckedChanged += new System.EventHandler(this.chkboxUseSTUN_CheckedChanged);
            // 
            // gpbAudioDevices
            // 
            this.gpbAudioDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpbAudioDevices.Controls.Add(this.pgbMicValue);
            this.gpbAudioDevices.Controls.Add(this.cbSpeakers);
            this.gpbAudioDevices.Controls.Add(this.cbMicrophones);
            this.gpbAudioDevices.Controls.Add(this.lblSpeakerDev);
            this.gpbAudioDevices.Controls.Add(this.lblMicrophoneDev);
            this.gpbAudioDevices.Location = new System.Drawing.Point(3, 130);
            this.gpbAudioDevices.Margin = new System.Windows.Forms.Padding(2);
            this.gpbAudioDevices.Name = "gpbAudioDevices";
            this.gpbAudioDevices.Padding = new System.Windows.Forms.Padding(2);
            this.gpbAudioDevices.Size = new System.Drawing.Size(287, 93);
            this.gpbAudioDevices.TabIndex = 2;
            this.gpbAudioDevices.TabStop = false;
            this.gpbAudioDevices.Text = "Audio Devices";
            // 
            // pgbMicValue
            // 
            this.pgbMicValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pgbMicValue.Location = new System.Drawing.Point(91, 46);
            this.pgbMicValue.Margin = new System.Windows.Forms.Padding(2);
            this.pgbMicValue.Maximum = 9;
            this.pgbMicValue.Name = "pgbMicValue";
            this.pgbMicValue.Size = new System.Drawing.Size(192, 4);
            this.pgbMicValue.Step = 1;
            this.pgbMicValue.TabIndex = 2;
            // 
            // cbSpeakers
            // 
            this.cbSpeakers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSpeakers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpeakers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbSpeakers.FormattingEnabled = true;
            this.cbSpeakers.Location = new System.Drawing.Point(91, 62);
            this.cbSpeakers.Margin = new System.Windows.Forms.Padding(2);
            this.cbSpeakers.Name = "cbSpeakers";
            this.cbSpeakers.Size = new System.Drawing.Size(193, 21);
            this.cbSpeakers.TabIndex = 3;
            this.cbSpeakers.SelectedIndexChanged += new System.EventHandler(this.cbMicrophones_SelectedValueChanged);
            this.cbSpeakers.Click += new System.EventHandler(this.cbMicrophones_Click);
            // 
            // cbMicrophones
            // 
            this.cbMicrophones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbMicrophones.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMicrophones.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbMicrophones.FormattingEnabled = true;
            this.cbMicrophones.Location = new System.Drawing.Point(91, 21);
            this.cbMicrophones.Margin = new System.Windows.Forms.Padding(2);
            this.cbMicrophones.Name = "cbMicrophones";
            this.cbMicrophones.Size = new System.Drawing.Size(193, 21);
            this.cbMicrophones.TabIndex = 1;
            this.cbMicrophones.SelectedValueChanged += new System.EventHandler(this.cbMicrophones_SelectedValueChanged);
            this.cbMicrophones.Click += new System.EventHandler(this.cbMicrophones_Click);
            // 
            // lblSpeakerDev
            // 
            this.lblSpeakerDev.AutoSize = true;
            this.lblSpeakerDev.Location = new System.Drawing.Point(12, 64);
            this.lblSpeakerDev.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSpeakerDev.Name = "lblSpeakerDev";
            this.lblSpeakerDev.Size = new System.Drawing.Size(47, 13);
            this.lblSpeakerDev.TabIndex = 1;
            this.lblSpeakerDev.Text = "Speaker";
            // 
            // lblMicrophoneDev
            // 
            this.lblMicrophoneDev.AutoSize = true;
            this.lblMicrophoneDev.Location = new System.Drawing.Point(12, 24);
            this.lblMicrophoneDev.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMicrophoneDev.Name = "lblMicrophoneDev";
            this.lblMicrophoneDev.Size = new System.Drawing.Size(66, 13);
            this.lblMicrophoneDev.TabIndex = 0;
            this.lblMicrophoneDev.Text = "Microphone:";
            // 
            // gbGeneral
            // 
            this.gbGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbGeneral.Controls.Add(this.chkboxHotKey);
            this.gbGeneral.Controls.Add(this.chkboxStartMinimized);
            this.gbGeneral.Controls.Add(this.chkboxMinimize2Tray);
            this.gbGeneral.Controls.Add(this.chkboxStartWithWindows);
            this.gbGeneral.Location = new System.Drawing.Point(2, 2);
            this.gbGeneral.Margin = new System.Windows.Forms.Padding(2);
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Padding = new System.Windows.Forms.Padding(2);
            this.gbGeneral.Size = new System.Drawing.Size(287, 125);
            this.gbGeneral.TabIndex = 1;
            this.gbGeneral.TabStop = false;
            this.gbGeneral.Text = "General Settings";
            // 
            // chkboxHotKey
            // 
            this.chkboxHotKey.AutoSize = true;
            this.chkboxHotKey.Location = new System.Drawing.Point(12, 90);
            this.chkboxHotKey.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxHotKey.Name = "chkboxHotKey";
            this.chkboxHotKey.Size = new System.Drawing.Size(171, 17);
            this.chkboxHotKey.TabIndex = 4;
            this.chkboxHotKey.Text = "Use global hotkey Ctrl+Alt+F12";
            this.chkboxHotKey.UseVisualStyleBackColor = true;
            this.chkboxHotKey.CheckedChanged += new System.EventHandler(this.chkboxHotKey_CheckedChanged);
            // 
            // chkboxStartMinimized
            // 
            this.chkboxStartMinimized.AutoSize = true;
            this.chkboxStartMinimized.Location = new System.Drawing.Point(12, 68);
            this.chkboxStartMinimized.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxStartMinimized.Name = "chkboxStartMinimized";
            this.chkboxStartMinimized.Size = new System.Drawing.Size(96, 17);
            this.chkboxStartMinimized.TabIndex = 3;
            this.chkboxStartMinimized.Text = "Start minimized";
            this.chkboxStartMinimized.UseVisualStyleBackColor = true;
            this.chkboxStartMinimized.CheckedChanged += new System.EventHandler(this.chkboxStartMinimized_CheckedChanged);
            // 
            // chkboxMinimize2Tray
            // 
            this.chkboxMinimize2Tray.AutoSize = true;
            this.chkboxMinimize2Tray.Location = new System.Drawing.Point(12, 46);
            this.chkboxMinimize2Tray.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxMinimize2Tray.Name = "chkboxMinimize2Tray";
            this.chkboxMinimize2Tray.Size = new System.Drawing.Size(139, 17);
            this.chkboxMinimize2Tray.TabIndex = 2;
            this.chkboxMinimize2Tray.Text = "Minimize to System Tray";
            this.chkboxMinimize2Tray.UseVisualStyleBackColor = true;
            this.chkboxMinimize2Tray.CheckedChanged += new System.EventHandler(this.chkboxMinimize2Tray_CheckedChanged);
            // 
            // chkboxStartWithWindows
            // 
            this.chkboxStartWithWindows.AutoSize = true;
            this.chkboxStartWithWindows.Location = new System.Drawing.Point(12, 24);
            this.chkboxStartWithWindows.Margin = new System.Windows.Forms.Padding(2);
            this.chkboxStartWithWindows.Name = "chkboxStartWithWindows";
            this.chkboxStartWithWindows.Size = new System.Drawing.Size(117, 17);
            this.chkboxStartWithWindows.TabIndex = 1;
            this.chkboxStartWithWindows.Text = "Start with Windows";
            this.chkboxStartWithWindows.UseVisualStyleBackColor = true;
            this.chkboxStartWithWindows.CheckedChanged += new System.EventHandler(this.chkboxStartWithWindows_CheckedChanged);
            // 
            // timerMic
            // 
            this.timerMic.Tick += new System.EventHandler(this.timerMic_Tick);
            // 
            // chooseRecLocation
            // 
            this.chooseRecLocation.RootFolder = System.Environment.SpecialFolder.DesktopDirectory;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 842);
            this.Controls.Add(this.panelSettings);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SettingsForm";
            this.Text = "SettingsForm";
            this.panelSettings.ResumeLayout(false);
            this.grbRecCalls.ResumeLayout(false);
            this.grbRecCalls.PerformLayout();
            this.grbCallsProcessing.ResumeLayout(false);
            this.grbCallsProcessing.PerformLayout();
            this.grbAudio.ResumeLayout(false);
            this.grbAudio.PerformLayout();
            this.grbNetwork.ResumeLayout(false);
            this.grbNetwork.PerformLayout();
            this.gpbAudioDevices.ResumeLayout(false);
            this.gpbAudioDevices.PerformLayout();
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.GroupBox gbGeneral;
        private System.Windows.Forms.CheckBox chkboxStartWithWindows;
        private System.Windows.Forms.CheckBox chkboxMinimize2Tray;
        private System.Windows.Forms.GroupBox gpbAudioDevices;
        private System.Windows.Forms.ComboBox cbSpeakers;
        private System.Windows.Forms.ComboBox cbMicrophones;
        private System.Windows.Forms.Label lblSpeakerDev;
        private System.Windows.Forms.Label lblMicrophoneDev;
        private System.Windows.Forms.ProgressBar pgbMicValue;
        private System.Windows.Forms.Timer timerMic;
        private System.Windows.Forms.GroupBox grbNetwork;
        private System.Windows.Forms.CheckBox chkboxUseSTUN;
        private System.Windows.Forms.GroupBox grbAudio;
        private System.Windows.Forms.CheckBox chkboxAEC;
        private System.Windows.Forms.CheckBox chkboxVAD;
        private System.Windows.Forms.CheckBox chkboxCNG;
        private System.Windows.Forms.CheckBox chkboxAGC;
        private System.Windows.Forms.CheckBox chkboxStartMinimized;
        private System.Windows.Forms.CheckBox chkboxHotKey;
        private System.Windows.Forms.GroupBox grbCallsProcessing;
        private System.Windows.Forms.TextBox txtURLOnInCall;
        private System.Windows.Forms.CheckBox chkboxURLOnInCall;
        private System.Windows.Forms.GroupBox grbRecCalls;
        private System.Windows.Forms.Label lblLocationOfRecs;
        private System.Windows.Forms.CheckBox chkboxRecInCalls;
        private System.Windows.Forms.TextBox txtRecLocation;
        private System.Windows.Forms.CheckBox chkboxRecOutCalls;
        private System.Windows.Forms.Label lblUrlDesc;
        private System.Windows.Forms.CheckBox chkboxURLOnOutCall;
        private System.Windows.Forms.Button btnChooseRecLocation;
        private System.Windows.Forms.FolderBrowserDialog chooseRecLocation;
        private System.Windows.Forms.Label lblInetSpeed;
        private System.Windows.Forms.ComboBox cboxInetSpeed;
    }
}
