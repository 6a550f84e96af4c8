/*
 * Drives the in-call screen for dialing, a ringing incoming call, a conversation and a short
 * after-call display. The CallState field is changed only through SetCallState, which first hides
 * every action and overlay panel and then shows the one that fits the new state. The public event
 * methods (IncomingCall, Answer, Trying, Ringing, Hangup, CallFailed, OnInDTMF, OnTariff,
 * OnAvatarLoaded) do their work inside panelMakingCall.Invoke, so control updates run on the UI
 * thread. The buttons and PreviewKeyDown send commands back through SIPWrapper. A timer refreshes
 * meters and duration during a conversation and steps an ended call through HANGUPING and
 * AFTER_CALL back to NONE before returning to the dial pad.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IPPHONE4WINDOWS
{
    public class MakingCallForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelMakingCall;
        private Panel panelCalling;
        private PictureBox picCalling;
        private Button btnCancel;
        private Timer timerCall;
        private Panel panelIncomingCall;
        private Button btnAnswer;
        private Button btnReject;
        private Panel panelCall;
        private ProgressBar pgbSpeaker;
        private ProgressBar pgbMic;
        private Button btnMic;
        private Button btnDTMF;
        private Button btnTerminate;
        private Panel panelWarning;
        private PictureBox picWarning;
        private Label lblWarning;
        private Panel panelInfo;
        private Label lblRTPStat;
        private Label lblCodecName;
        private Label lblCallState;
        private Label lblPrice;
        private PictureBox picCountry;
        private Label lblCalledNumber;
        private Label lblCalledName;
        private PictureBox picAvatar;
        private Panel panelINDTMF;
        private TextBox txtINDTMF;
        private Label lbINDTMFL;
        private Panel panelOutDTMF;
        private Button btnPound;
        private Button btnZero;
        private Button btnStar;
        private Button btnNine;
        private Button btnEight;
        private Button btnSeven;
        private Button btnSix;
        private Button btnFive;
        private Button btnFour;
        private Button btnThree;
        private Button btnTwo;
        private Button btnOne;
        private TextBox txtOutDTMF;
        private Label lblRecording;

        /// <summary>
        /// timerCall is created with the components container, so disposing components here also
        /// disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: every panel sits inside panelMakingCall, the warning and both DTMF
        /// panels start hidden, btnDTMF starts disabled, all twelve keypad buttons share
        /// btnOne_Click, and timerCall ticks every 1000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelMakingCall = new System.Windows.Forms.Panel();
            this.panelOutDTMF = new System.Windows.Forms.Panel();
            this.btnPound = new System.Windows.Forms.Button();
            this.btnZero = new System.Windows.Forms.Button();
            this.btnStar = new System.Windows.Forms.Button();
            this.btnNine = new System.Windows.Forms.Button();
            this.btnEight = new System.Windows.Forms.Button();
            this.btnSeven = new System.Windows.Forms.Button();
            this.btnSix = new System.Windows.Forms.Button();
            this.btnFive = new System.Windows.Forms.Button();
            this.btnFour = new System.Windows.Forms.Button();
            this.btnThree = new System.Windows.Forms.Button();
            this.btnTwo = new System.Windows.Forms.Button();
            this.btnOne = new System.Windows.Forms.Button();
            this.txtOutDTMF = new System.Windows.Forms.TextBox();
            this.panelINDTMF = new System.Windows.Forms.Panel();
            this.txtINDTMF = new System.Windows.Forms.TextBox();
            this.lbINDTMFL = new System.Windows.Forms.Label();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.lblRecording = new System.Windows.Forms.Label();
            this.lblRTPStat = new System.Windows.Forms.Label();
            this.lblCodecName = new System.Windows.Forms.Label();
            this.lblCallState = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.picCountry = new System.Windows.Forms.PictureBox();
            this.lblCalledNumber = new System.Windows.Forms.Label();
            this.lblCalledName = new System.Windows.Forms.Label();
            this.picAvatar = new System.Windows.Forms.PictureBox();
            this.panelWarning = new System.Windows.Forms.Panel();
            this.lblWarning = new System.Windows.Forms.Label();
            this.picWarning = new System.Windows.Forms.PictureBox();
            this.panelIncomingCall = new System.Windows.Forms.Panel();
            this.btnAnswer = new System.Windows.Forms.Button();
            this.btnReject = new System.Windows.Forms.Button();
            this.panelCall = new System.Windows.Forms.Panel();
            this.pgbSpeaker = new System.Windows.Forms.ProgressBar();
            this.pgbMic = new System.Windows.Forms.ProgressBar();
            this.btnMic = new System.Windows.Forms.Button();
            this.btnDTMF = new System.Windows.Forms.Button();
            this.btnTerminate = new System.Windows.Forms.Button();
            this.panelCalling = new System.Windows.Forms.Panel();
            this.picCalling = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.timerCall = new System.Windows.Forms.Timer(this.components);
            this.panelMakingCall.SuspendLayout();
            this.panelOutDTMF.SuspendLayout();
            this.panelINDTMF.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAvatar)).BeginInit();
            this.panelWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).BeginInit();
            this.panelIncomingCall.SuspendLayout();
            this.panelCall.SuspendLayout();
            this.panelCalling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCalling)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMakingCall
            // 
            this.panelMakingCall.BackColor = System.Drawing.Color.White;
            this.panelMakingCall.Controls.Add(this.panelOutDTMF);
            this.panelMakingCall.Controls.Add(this.panelINDTMF);
            this.panelMakingCall.Controls.Add(this.panelInfo);
            this.panelMakingCall.Controls.Add(this.panelWarning);
            this.panelMakingCall.Controls.Add(this.panelIncomingCall);
            this.panelMakingCall.Controls.Add(this.panelCall);
            this.panelMakingCall.Controls.Add(this.panelCalling);
            this.panelMakingCall.Location = new System.Drawing.Point(23, 33);
            this.panelMakingCall.Margin = new System.Windows.Forms.Padding(2);
            this.panelMakingCall.Name = "panelMakingCall";
            this.panelMakingCall.Size = new System.Drawing.Size(334, 814);
            this.panelMakingCall.TabIndex = 3;
            this.panelMakingCall.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.panelMakingCall_PreviewKeyDown);
            // 
            // panelOutDTMF
            // 
            this.panelOutDTMF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOutDTMF.BackColor = System.Drawing.Color.Beige;
            this.panelOutDTMF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelOutDTMF.Controls.Add(this.btnPound);
            this.panelOutDTMF.Controls.Add(this.btnZero);
            this.panelOutDTMF.Controls.Add(this.btnStar);
            this.panelOutDTMF.Controls.Add(this.btnNine);
            this.panelOutDTMF.Controls.Add(this.btnEight);
            this.panelOutDTMF.Controls.Add(this.btnSeven);
            this.panelOutDTMF.Controls.Add(this.btnSix);
            this.panelOutDTMF.Controls.Add(this.btnFive);
            this.panelOutDTMF.Controls.Add(this.btnFour);
            this.panelOutDTMF.Controls.Add(this.btnThree);
            this.panelOutDTMF.Controls.Add(this.btnTwo);
            this.panelOutDTMF.Controls.Add(this.btnOne);
            this.panelOutDTMF.Controls.Add(this.txtOutDTMF);
            this.panelOutDTMF.Location = new System.Drawing.Point(2, 638);
            this.panelOutDTMF.Margin = new System.Windows.Forms.Padding(2);
            this.panelOutDTMF.Name = "panelOutDTMF";
            this.panelOutDTMF.Size = new System.Drawing.Size(330, 153);
            this.panelOutDTMF.TabIndex = 28;
            this.panelOutDTMF.Visible = false;
            // 
            // btnPound
            // 
            this.btnPound.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnPound.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPound.ForeColor = System.Drawing.Color.White;
            this.btnPound.Location = new System.Drawing.Point(182, 119);
            this.btnPound.Margin = new System.Windows.Forms.Padding(2);
            this.btnPound.Name = "btnPound";
            this.btnPound.Size = new System.Drawing.Size(40, 24);
            this.btnPound.TabIndex = 32;
            this.btnPound.Text = "#";
            this.btnPound.UseVisualStyleBackColor = false;
            this.btnPound.Click += new System.EventHandler(this.btnOne_Click);
            // 
            // btnZero
            // 
            this.btnZero.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnZero.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZero.ForeColor = System.Drawing.Color.White;
            this.btnZero.Location = new System.Drawing.Point(138, 119);
            this.btnZero.Margin = new System.Windows.Forms.Padding(2);
            this.btnZero.Name = "btnZero";
            this.btnZero.Size = new System.Drawing.Size(40, 24);
            this.btnZero.TabIndex = 31;
            this.btnZero.Text = "0";
            this.btnZero.UseVisualStyleBackColor = false;
            this.btnZero.Click += new System.EventHandler(this.btnOne_Click);
            // 
            // btnStar
            // 
            this.btnStar.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnStar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStar.ForeColor = System.Drawing.Color.White;
            this.btnStar.Location = new System.Drawing.Point(92, 119);
            this.btnStar.Margin = new System.Windows.Forms.Padding(2);
            this.btnStar.Name = "btnStar";
            this.btnStar.Size = new System.Drawing.Size(40, 24);
            this.btnStar.TabIndex = 30;
            this.btnStar.Text = "*";
            this.btnStar.UseVisualStyleBackColor = false;
            this.btnStar.Click += new System.EventHandler(this.btnOne_Click);
            // 
            // btnNine
            // 
            this.btnNine.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnNine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNine.ForeColor = System.Drawing.Color.White;
            this.btnNine.Location = new System.Drawing.Point(182, 90);
            this.btnNine.Margin = new System.Windows.Forms.Padding(2);
            this.btnNine.Name = "btnNine";
            this.btnNine.Size = new System.Drawing.Size(40, 24);
            this.btnNine.TabIndex = 29;
            this.btnNine.Text = "9";
            this.btnNine.UseVisualStyleBackColor = false;
            this.btnNine.Click += new System.EventHandler(this.btnOne_Click);
            // 
            // btnEight
            // 
            this.btnEight.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnEight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEight.ForeColor = System.Drawing.Color.White;
            this.btnEight.Location = new System.Drawing.Point(138, 90);
            this.btnEight.Margin = new System.Windows.Forms.Padding(2);
            this.btnEight.Name = "btnEight";
            this.btnEight.Size = new System.Drawing.Size(40, 24);
            this.btnEight.TabIndex = 28;
            this.btnEight.Text = "8";
            this.btnEight.UseVisualStyleBackColor = false;
            this.btnEight.Click += new System.EventHandler(this.btnOne_Click);
            // 
            // btnSeven
            // 
            this.btnSeven.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnSeven.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeven.ForeColor = System.Drawing.Color.White;
            this.btnSeven.Location = new System.Drawing.Point(92, 90);
            this.btnSeven.Margin = new System.Windows.Forms.Padding(2);
            this.btnSeven.Name = "btnSeven";
            this.btnSeven.Size = new System.Drawing.Size(40, 24);
            this.btnSeven.TabIndex = 27;
            this.btnSeven.Text = "7";
            this.btnSeven.UseVisualStyleBackColor = false;
            this.btnSeven.Click += new System.EventHandler(this.btnOne_Click);
            // 
            // btnSix
            // 
            this.btnSix.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnSix.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSix.ForeColor = System.Drawing.Color.White;
            this.btnSix.Location = new System.Drawing.Point(182, 61);
            this.btnSix.Margin = new System.Windows.Forms.Padding(2);
            this.btnSix.Name = "btnSix";
            this.btnSix.Size = new System.Drawing.Size(40, 24);
            this.btnSix.TabIndex = 26;
            this.btnSix.Text = "6";
            this.btnSix.UseVisualStyleBackColor = false;
            this.btnSix.Click += new System.EventHandler(this.btnOne_Click);
            // 
            // btnFive
            // 
            this.btnFive.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnFive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFive.ForeColor = System.Drawing.Color.White;
            this.btnFive.Location = new System.Drawing.Point(138, 61);
            this.btnFive.Margin = new System.Windows.Forms.Padding(2);
            this.btnFive.Name = "btnFive";
            this.btnFive.Size = new System.Drawing.Size(40, 24);
            this.btnFive.TabIndex = 25;
            this.btnFive.Text = "5";
            this.btnFive.UseVisualStyleBackColor = false;
            this.btnFive.Click += new System.EventHandler(this.btnOne_Click);
            // 
            // btnFour
            // 
            this.btnFour.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnFour.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFour.ForeColor = System.Drawing.Color.White;
            this.btnFour.Location = new System.Drawing.Point(92, 61);
            this.btnFour.Margin = new System.Windows.Forms.Padding(2);
            this.btnFour.Name = "btnFour";
            this.btnFour.Size = new System.Drawing.Size(40, 24);
            this.btnFour.TabIndex = 24;
            this.btnFour.Text = "4";
            this.btnFour.UseVisualStyleBackColor = false;
            this.btnFour.Click += new System.EventHandler(this.btnOne_Click);
            // 
            // btnThree
            // 
            this.btnThree.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnThree.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnThree.ForeColor = System.Drawing.Color.White;
            this.btnThree.Location = new System.Drawing.Point(182, 32);
            this.btnThree.Margin = new System.Windows.Forms.Padding(2);
            this.btnThree.Name = "btnThree";
            this.btnThree.Size = new System.Drawing.Size(40, 24);
            this.btnThree.TabIndex = 23;
            this.btnThree.Text = "3";
            this.btnThree.UseVisualStyleBackColor = false;
            this.btnThree.Click += new System.EventHandler(this.btnOne_Click);
            // 
            // btnTwo
            // 
            this.btnTwo.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnTwo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTwo.ForeColor = System.Drawing.Color.White;
            this.btnTwo.Location = new System.Drawing.Point(138, 32);
            this.btnTwo.Margin = new System.Windows.Forms.Padding(2);
            this.btnTwo.Name = "btnTwo";
            this.btnTwo.Size = new System.Drawing.Size(40, 24);
            this.btnTwo.TabIndex = 22;
            this.btnTwo.Text = "2";
            this.btnTwo.UseVisualStyleBackColor = false;
            this.btnTwo.Click += new System.EventHandler(this.btnOne_Click);
            // 
            // btnOne
            // 
            this.btnOne.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOne.ForeColor = System.Drawing.Color.White;
            this.btnOne.Location = new System.Drawing.Point(92, 32);
            this.btnOne.Margin = new System.Windows.Forms.Padding(2);
            this.btnOne.Name = "btnOne";
            this.btnOne.Size = new System.Drawing.Size(40, 24);
            this.btnOne.TabIndex = 21;
            this.btnOne.Text = "1";
            this.btnOne.UseVisualStyleBackColor = false;
            this.btnOne.Click += new System.EventHandler(this.btnOne_Click);
            // 
            // txtOutDTMF
            // 
            this.txtOutDTMF.Location = new System.Drawing.Point(92, 7);
            this.txtOutDTMF.Margin = new System.Windows.Forms.Padding(2);
            this.txtOutDTMF.Name = "txtOutDTMF";
            this.txtOutDTMF.Size = new System.Drawing.Size(132, 20);
            this.txtOutDTMF.TabIndex = 1;
            // 
            // panelINDTMF
            // 
            this.panelINDTMF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelINDTMF.BackColor = System.Drawing.Color.Beige;
            this.panelINDTMF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelINDTMF.Controls.Add(this.txtINDTMF);
            this.panelINDTMF.Controls.Add(this.lbINDTMFL);
            this.panelINDTMF.Location = new System.Drawing.Point(2, 598);
            this.panelINDTMF.Margin = new System.Windows.Forms.Padding(2);
            this.panelINDTMF.Name = "panelINDTMF";
            this.panelINDTMF.Size = new System.Drawing.Size(330, 35);
            this.panelINDTMF.TabIndex = 27;
            this.panelINDTMF.Visible = false;
            // 
            // txtINDTMF
            // 
            this.txtINDTMF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtINDTMF.Location = new System.Drawing.Point(49, 7);
            this.txtINDTMF.Margin = new System.Windows.Forms.Padding(2);
            this.txtINDTMF.Name = "txtINDTMF";
            this.txtINDTMF.Size = new System.Drawing.Size(270, 20);
            this.txtINDTMF.TabIndex = 1;
            // 
            // lbINDTMFL
            // 
            this.lbINDTMFL.AutoSize = true;
            this.lbINDTMFL.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbINDTMFL.Location = new System.Drawing.Point(5, 10);
            this.lbINDTMFL.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbINDTMFL.Name = "lbINDTMFL";
            this.lbINDTMFL.Size = new System.Drawing.Size(45, 13);
            this.lbINDTMFL.TabIndex = 0;
            this.lbINDTMFL.Text = "DTMF:";
            // 
            // panelInfo
            // 
            this.panelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInfo.Controls.Add(this.lblRecording);
            this.panelInfo.Controls.Add(this.lblRTPStat);
            this.panelInfo.Controls.Add(this.lblCodecName);
            this.panelInfo.Controls.Add(this.lblCallState);
            this.panelInfo.Controls.Add(this.lblPrice);
            this.panelInfo.Controls.Add(this.picCountry);
            this.panelInfo.Controls.Add(this.lblCalledNumber);
            this.panelInfo.Controls.Add(this.lblCalledName);
            this.panelInfo.Controls.Add(this.picAvatar);
            this.panelInfo.Location = new System.Drawing.Point(2, 2);
            this.panelInfo.Margin = new System.Windows.Forms.Padding(2);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(329, 302);
            this.panelInfo.TabIndex = 26;
            // 
            // lblRecording
            // 
            this.lblRecording.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblRecording.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblRecording.Location = new System.Drawing.Point(188, 282);
            this.lblRecording.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRecording.Name = "lblRecording";
            this.lblRecording.Size = new System.Drawing.Size(58, 19);
            this.lblRecording.TabIndex = 33;
            this.lblRecording.Text = "Recording";
            this.lblRecording.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRTPStat
            // 
            this.lblRTPStat.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblRTPStat.Location = new System.Drawing.Point(23, 286);
            this.lblRTPStat.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRTPStat.Name = "lblRTPStat";
            this.lblRTPStat.Size = new System.Drawing.Size(36, 11);
            this.lblRTPStat.TabIndex = 32;
            this.lblRTPStat.Text = "RTPStat";
            this.lblRTPStat.Visible = false;
            // 
            // lblCodecName
            // 
            this.lblCodecName.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCodecName.Location = new System.Drawing.Point(251, 282);
            this.lblCodecName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCodecName.Name = "lblCodecName";
            this.lblCodecName.Size = new System.Drawing.Size(54, 19);
            this.lblCodecName.TabIndex = 31;
            this.lblCodecName.Text = "PCMA";
            this.lblCodecName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCallState
            // 
            this.lblCallState.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCallState.Location = new System.Drawing.Point(25, 266);
            this.lblCallState.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCallState.Name = "lblCallState";
            this.lblCallState.Size = new System.Drawing.Size(280, 19);
            this.lblCallState.TabIndex = 30;
            this.lblCallState.Text = "Dialing...";
            this.lblCallState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrice
            // 
            this.lblPrice.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblPrice.Location = new System.Drawing.Point(26, 245);
            this.lblPrice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(279, 19);
            this.lblPrice.TabIndex = 29;
            this.lblPrice.Text = "0.29 rub/min";
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picCountry
            // 
            this.picCountry.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.picCountry.Image = global::IPPHONE4WINDOWS.Properties.Resources.ca;
            this.picCountry.Location = new System.Drawing.Point(64, 198);
            this.picCountry.Margin = new System.Windows.Forms.Padding(2);
            this.picCountry.Name = "picCountry";
            this.picCountry.Size = new System.Drawing.Size(24, 26);
            this.picCountry.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picCountry.TabIndex = 28;
            this.picCountry.TabStop = false;
            // 
            // lblCalledNumber
            // 
            this.lblCalledNumber.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCalledNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCalledNumber.Location = new System.Drawing.Point(70, 228);
            this.lblCalledNumber.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCalledNumber.Name = "lblCalledNumber";
            this.lblCalledNumber.Size = new System.Drawing.Size(188, 19);
            this.lblCalledNumber.TabIndex = 27;
            this.lblCalledNumber.Text = "+14161234567";
            this.lblCalledNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCalledName
            // 
            this.lblCalledName.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblCalledName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCalledName.Location = new System.Drawing.Point(22, 0);
            this.lblCalledName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCalledName.Name = "lblCalledName";
            this.lblCalledName.Size = new System.Drawing.Size(285, 19);
            this.lblCalledName.TabIndex = 26;
            this.lblCalledName.Text = "Called party displayed name";
            this.lblCalledName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picAvatar
            // 
            this.picAvatar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.picAvatar.Image = global::IPPHONE4WINDOWS.Properties.Resources.defimg_250_2501;
            this.picAvatar.Location = new System.Drawing.Point(64, 23);
            this.picAvatar.Margin = new System.Windows.Forms.Padding(2);
            this.picAvatar.Name = "picAvatar";
            this.picAvatar.Size = new System.Drawing.Size(200, 200);
            this.picAvatar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAvatar.TabIndex = 25;
            this.picAvatar.TabStop = false;
            // 
            // panelWarning
            // 
            this.panelWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWarning.BackColor = System.Drawing.Color.Beige;
            this.panelWarning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWarning.Controls.Add(this.lblWarning);
            this.panelWarning.Controls.Add(this.picWarning);
            this.panelWarning.Location = new System.Drawing.Point(2, 498);
            this.panelWarning.Margin = new System.Windows.Forms.Padding(2);
            this.panelWarning.Name = "panelWarning";
            this.panelWarning.Size = new System.Drawing.Size(330, 90);
            this.panelWarning.TabIndex = 25;
            this.panelWarning.Visible = false;
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWarning.Location = new System.Drawing.Point(46, 12);
            this.lblWarning.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(272, 68);
            this.lblWarning.TabIndex = 1;
            this.lblWarning.Text = "line 1\r\nline 2\r\nline 3\r\nline 4\r\nline 5";
            // 
            // picWarning
            // 
            this.picWarning.Image = global::IPPHONE4WINDOWS.Properties.Resources.warning_48;
            this.picWarning.Location = new System.Drawing.Point(5, 11);
            this.picWarning.Margin = new System.Windows.Forms.Padding(2);
            this.picWarning.Name = "picWarning";
            this.picWarning.Size = new System.Drawing.Size(32, 32);
            this.picWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picWarning.TabIndex = 0;
            this.picWarning.TabStop = false;
            // 
            // panelIncomingCall
            // 
            this.panelIncomingCall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelIncomingCall.BackColor = System.Drawing.Color.White;
            this.panelIncomingCall.Controls.Add(this.btnAnswer);
            this.panelIncomingCall.Controls.Add(this.btnReject);
            this.panelIncomingCall.Location = new System.Drawing.Point(2, 370);
            this.panelIncomingCall.Margin = new System.Windows.Forms.Padding(2);
            this.panelIncomingCall.Name = "panelIncomingCall";
            this.panelIncomingCall.Size = new System.Drawing.Size(329, 59);
            this.panelIncomingCall.TabIndex = 21;
            // 
            // btnAnswer
            // 
            this.btnAnswer.BackColor = System.Drawing.Color.SeaGreen;
            this.btnAnswer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnswer.ForeColor = System.Drawing.Color.White;
            this.btnAnswer.Location = new System.Drawing.Point(168, 32);
            this.btnAnswer.Margin = new System.Windows.Forms.Padding(2);
            this.btnAnswer.Name = "btnAnswer";
            this.btnAnswer.Size = new System.Drawing.Size(90, 24);
            this.btnAnswer.TabIndex = 19;
            this.btnAnswer.Text = "Answer";
            this.btnAnswer.UseVisualStyleBackColor = false;
            this.btnAnswer.Click += new System.EventHandler(this.btnAnswer_Click);
            // 
            // btnReject
            // 
            this.btnReject.BackColor = System.Drawing.Color.Red;
            this.btnReject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReject.ForeColor = System.Drawing.Color.White;
            this.btnReject.Location = new System.Drawing.Point(71, 32);
            this.btnReject.Margin = new System.Windows.Forms.Padding(2);
            this.btnReject.Name = "btnReject";
            this.btnReject.Size = new System.Drawing.Size(90, 24);
            this.btnReject.TabIndex = 18;
            this.btnReject.Text = "Reject";
            this.btnReject.UseVisualStyleBackColor = false;
            this.btnReject.Click += new System.EventHandler(this.btnReject_Click);
            // 
            // panelCall
            // 
            this.panelCall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCall.BackColor = System.Drawing.Color.White;
            this.panelCall.Controls.Add(this.pgbSpeaker);
            this.panelCall.Controls.Add(this.pgbMic);
            this.panelCall.Controls.Add(this.btnMic);
            this.panelCall.Controls.Add(this.btnDTMF);
            this.panelCall.Controls.Add(this.btnTerminate);
            this.panelCall.Location = new System.Drawing.Point(2, 434);
            this.panelCall.Margin = new System.Windows.Forms.Padding(2);
            this.panelCall.Name = "panelCall";
            this.panelCall.Size = new System.Drawing.Size(329, 59);
            this.panelCall.TabIndex = 22;
            // 
            // pgbSpeaker
            // 
            this.pgbSpeaker.Location = new System.Drawing.Point(170, 12);
            this.pgbSpeaker.Margin = new System.Windows.Forms.Padding(2);
            this.pgbSpeaker.Maximum = 9;
            this.pgbSpeaker.Name = "pgbSpeaker";
            this.pgbSpeaker.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.pgbSpeaker.Size = new System.Drawing.Size(100, 8);
            this.pgbSpeaker.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbSpeaker.TabIndex = 22;
            // 
            // pgbMic
            // 
            this.pgbMic.Location = new System.Drawing.Point(61, 12);
            this.pgbMic.Margin = new System.Windows.Forms.Padding(2);
            this.pgbMic.Maximum = 9;
            this.pgbMic.Name = "pgbMic";
            this.pgbMic.Size = new System.Drawing.Size(102, 8);
            this.pgbMic.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbMic.TabIndex = 21;
            // 
            // btnMic
            // 
            this.btnMic.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnMic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMic.ForeColor = System.Drawing.Color.White;
            this.btnMic.Location = new System.Drawing.Point(215, 32);
            this.btnMic.Margin = new System.Windows.Forms.Padding(2);
            this.btnMic.Name = "btnMic";
            this.btnMic.Size = new System.Drawing.Size(55, 24);
            this.btnMic.TabIndex = 20;
            this.btnMic.Text = "Mute";
            this.btnMic.UseVisualStyleBackColor = false;
            this.btnMic.Click += new System.EventHandler(this.btnMic_Click);
            // 
            // btnDTMF
            // 
            this.btnDTMF.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnDTMF.Enabled = false;
            this.btnDTMF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDTMF.ForeColor = System.Drawing.Color.White;
            this.btnDTMF.Location = new System.Drawing.Point(155, 32);
            this.btnDTMF.Margin = new System.Windows.Forms.Padding(2);
            this.btnDTMF.Name = "btnDTMF";
            this.btnDTMF.Size = new System.Drawing.Size(56, 24);
            this.btnDTMF.TabIndex = 19;
            this.btnDTMF.Text = "DTMF";
            this.btnDTMF.UseVisualStyleBackColor = false;
            this.btnDTMF.Click += new System.EventHandler(this.btnDTMF_Click);
            // 
            // btnTerminate
            // 
            this.btnTerminate.BackColor = System.Drawing.Color.Red;
            this.btnTerminate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTerminate.ForeColor = System.Drawing.Color.White;
            this.btnTerminate.Location = new System.Drawing.Point(61, 32);
            this.btnTerminate.Margin = new System.Windows.Forms.Padding(2);
            this.btnTerminate.Name = "btnTerminate";
            this.btnTerminate.Size = new System.Drawing.Size(90, 24);
            this.btnTerminate.TabIndex = 18;
            this.btnTerminate.Text = "Hangup";
            this.btnTerminate.UseVisualStyleBackColor = false;
            this.btnTerminate.Click += new System.EventHandler(this.btnTerminate_Click);
            // 
            // panelCalling
            // 
            this.panelCalling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCalling.Controls.Add(this.picCalling);
            this.panelCalling.Controls.Add(this.btnCancel);
            this.panelCalling.Location = new System.Drawing.Point(2, 307);
            this.panelCalling.Margin = new System.Windows.Forms.Padding(2);
            this.panelCalling.Name = "panelCalling";
            this.panelCalling.Size = new System.Drawing.Size(329, 59);
            this.panelCalling.TabIndex = 18;
            // 
            // picCalling
            // 
            this.picCalling.Image = global::IPPHONE4WINDOWS.Properties.Resources.loading;
            this.picCalling.Location = new System.Drawing.Point(153, 3);
            this.picCalling.Margin = new System.Windows.Forms.Padding(2);
            this.picCalling.Name = "picCalling";
            this.picCalling.Size = new System.Drawing.Size(25, 25);
            this.picCalling.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picCalling.TabIndex = 19;
            this.picCalling.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Red;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(71, 32);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(188, 24);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Hangup";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // timerCall
            // 
            this.timerCall.Interval = 1000;
            this.timerCall.Tick += new System.EventHandler(this.timerCall_Tick);
            // 
            // MakingCallForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 857);
            this.Controls.Add(this.panelMakingCall);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "MakingCallForm";
            this.Text = "MakingCallForm";
            this.panelMakingCall.ResumeLayout(false);
            this.panelOutDTMF.ResumeLayout(false);
            this.panelOutDTMF.PerformLayout();
            this.panelINDTMF.ResumeLayout(false);
            this.panelINDTMF.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAvatar)).EndInit();
            this.panelWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).EndInit();
            this.panelIncomingCall.ResumeLayout(false);
            this.panelCall.ResumeLayout(false);
            this.panelCalling.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCalling)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gap in pixels that UpdatePanels leaves between stacked panels and above the info panel.
        /// </summary>
        private int panelPadding = 3;
        Panel pnlName = new Panel();

        /// <summary>
        /// Call life cycle: NONE, then MAKING_CALL or INCOMING_CALL, then CONVERSATION, then
        /// HANGUPING and AFTER_CALL, which the timer walks back to NONE.
        /// </summary>
        enum CallStates
        {
            CS_NONE,
            CS_INCOMING_CALL,
            CS_MAKING_CALL,
            CS_CONVERSATION,
            CS_HANGUPING,
            CS_AFTER_CALL
        };

        public MakingCallForm()
        {
            InitializeComponent();
            // BottomLine is read after the designer layout, so it is panelCalling's designed Y
            // (307 before any scaling).
            MainForm.SetupLang(this);
            BottomLine = panelCalling.Location.Y;
            // The incoming and conversation panels are moved onto panelCalling's spot, so the
            // three action panels overlap and SetCallState shows at most one of them.
            panelIncomingCall.Location = panelCalling.Location;
            panelCall.Location = panelCalling.Location;
            panelCall.Hide();
            panelCalling.Hide();
            panelIncomingCall.Hide();
            lblRecording.Hide();
        }

        public bool IsCallActive()
        {
            // Also true during HANGUPING and AFTER_CALL, so a call counts as active until the
            // timer returns it to NONE.
            return CallState != CallStates.CS_NONE;
        }

        CallStates CallState = CallStates.CS_NONE;   // current state of call 

        /// <summary>
        /// Toggled only by btnMic_Click; while true, the timer suppresses the no-voice warning.
        /// </summary>
        bool Muted = false;        
        private void SetCallState(CallStates CallState)
        {
            this.CallState = CallState;
            // ResetPanels runs first, so each state starts with all action and overlay panels
            // hidden; NONE and AFTER_CALL therefore leave nothing shown.
            ResetPanels();
            switch (CallState)
            {
                case CallStates.CS_INCOMING_CALL:
                    // Starting a call clears the peak microphone level, the failure flag and both
                    // DTMF strings, so values from the previous call cannot carry over.
                    MaxMicValue = 0;
                    lblRecording.Hide();
                    btnDTMF.Enabled = false;
                    IsCallFailed = false;
                    txtOutDTMF.Text = "";
                    txtINDTMF.Text = "";
                    lblPrice.Hide();
                    panelIncomingCall.Show();
                    lblCallState.Text = MainForm.GetLocString("INCOMING_CALL");
                    break;
                case CallStates.CS_MAKING_CALL:
                    MaxMicValue = 0;
                    lblRecording.Hide();
                    btnDTMF.Enabled = false;
                    IsCallFailed = false;
                    lblPrice.Text = "";
                    txtOutDTMF.Text = "";
                    txtINDTMF.Text = "";
                    lblPrice.Show();
                    picCalling.Show();
                    panelCalling.Show();
                    lblCallState.Text = MainForm.GetLocString("DIALING");
                    break;
                // No counters are reset here; MaxMicValue keeps counting from the start of the
                // call.
                case CallStates.CS_CONVERSATION:
                    btnDTMF.Enabled = true;
                    panelCall.Show();
                    lblCallState.Text = MainForm.GetLocString("CONVERSATION");
                    break;
                case CallStates.CS_HANGUPING:
                    lblCallState.Text = MainForm.GetLocString("HANGUPING");
                    break;
                case CallStates.CS_NONE:
                case CallStates.CS_AFTER_CALL:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Y coordinate of the action panels; overlay panels are stacked upward from it.
        /// </summary>
        int BottomLine;

        /// <summary>
        /// Places visible overlays bottom-up and gives the info panel the height that remains. With
        /// designer sizes, BottomLine 307 and only the warning visible: y = 307 - 3 - 90 = 214, so
        /// the warning's Top is 214 and panelInfo.Height is 211. With nothing visible the height is
        /// 304.
        /// </summary>
        public void UpdatePanels()
        {
            int y = BottomLine;
            if (panelOutDTMF.Visible)
            {
                y = y - panelPadding - panelOutDTMF.Height;
                panelOutDTMF.Top = y;
                panelOutDTMF.Refresh();
            }
            if (panelINDTMF.Visible)
            {
                y = y - panelPadding - panelINDTMF.Height;
                panelINDTMF.Top = y;
                panelINDTMF.Refresh();
            }
            if (panelWarning.Visible)
            {
                y = y - panelPadding - panelWarning.Height;
                panelWarning.Top = y;
                panelWarning.Refresh();
            }
            panelInfo.Height = y - panelPadding;
        }

        /// <summary>
        /// Each Show* helper calls UpdatePanels, so after the three overlays are hidden the info
        /// panel is back to full height.
        /// </summary>
        public void ResetPanels()
        {
            ShowOutDTMF(false);
            ShowInDTMF(false);
            ShowNoVoiceWarning(false);
            picCalling.Hide();
            panelCall.Hide();
            panelCalling.Hide();
            panelIncomingCall.Hide();
        }

        public void IncomingCall(string Number)
        {
            // Invoke is synchronous, so the calling thread waits until the UI has updated.
            panelMakingCall.Invoke(new MethodInvoker(delegate
            {
                SetCallState(CallStates.CS_INCOMING_CALL);
                // The avatar request passes OnAvatarLoaded, which replaces picAvatar.Image when an
                // image arrives later.
                lblCalledName.Text = DataClass.getInstance().GetNameByPhone(Number);
                lblCalledNumber.Text = Number;
                picAvatar.Image = DataClass.getInstance().GetImageByPhone(Number, picAvatar.Width, OnAvatarLoaded);
                picCountry.Image = DataClass.getInstance().GetCountryFlagByNumber(Number);
                // The timer must run so that a later Hangup or CallFailed can progress from
                // HANGUPING back to NONE.
                timerCall.Start();

                // The call page URL gets its parameters appended with "&" when the configured URL
                // already contains a query and with "?" otherwise. The number and login are
                // escaped, and null, or no user info yet, is sent as an empty value.
                if (Properties.Settings.Default.OpenURLOnInCall && Properties.Settings.Default.URLOnCall.Length > 0)
                {
                    string andchar = "?";
                    if (Properties.Settings.Default.URLOnCall.Contains("?"))
                        andchar = "&";
                    UserInfoResult infoRes = DataClass.getInstance().GetUserInfo();
                    System.Diagnostics.Process.Start(Properties.Settings.Default.URLOnCall + andchar + "number=" + Uri.EscapeDataString(Number ?? "") + "&direction=IN&username=" + Uri.EscapeDataString(infoRes == null ? "" : infoRes.Login ?? ""));
                }

                Program.GetMainForm().SwitchTo("makingcall");
            }));
            
        }

        /// <summary>
        /// Touches controls directly without Invoke, so it must be called on the UI thread. A
        /// second call while any call is in progress, including the after-call display, is ignored.
        /// </summary>
        public void MakeOutgoingCall(string Number)
        {
            if (CallState != CallStates.CS_NONE)
                return;
            SetCallState(CallStates.CS_MAKING_CALL);
            // The number is formatted once and then reused for the labels, tariff lookup, avatar,
            // flag, SIP call and web page.
            Number = UtilsClass.FormatNumber(Number);
            lblCalledName.Text = DataClass.getInstance().GetNameByPhone(Number);
            lblCalledNumber.Text = Number;
            SolmelinAPI.getInstance().getTariffs(OnTariff, null, Number, "");
            picAvatar.Image = DataClass.getInstance().GetImageByPhone(Number, picAvatar.Width, OnAvatarLoaded);
            picCountry.Image = DataClass.getInstance().GetCountryFlagByNumber(Number);
            // The warning stays visible during dialing; entering CONVERSATION hides it through
            // ResetPanels, and the timer brings it back only when no microphone level is seen.
            ShowNoVoiceWarning(true);
            lblCodecName.Text = string.Empty;
            timerCall.Start();
            Program.GetMainForm().SwitchTo("makingcall");

            // The screen is set up and switched before the SIP call starts.
            SIPWrapper.getInstance().Call(Number);

            // Same query building as the incoming path, with direction=OUT, and it runs after the
            // SIP call has started.
            if (Properties.Settings.Default.OpenURLOnOutCall && Properties.Settings.Default.URLOnCall.Length > 0)
            {
                string andchar = "?";
                if(Properties.Settings.Default.URLOnCall.Contains("?"))
                    andchar = "&";
                UserInfoResult infoRes = DataClass.getInstance().GetUserInfo();
                System.Diagnostics.Process.Start(Properties.Settings.Default.URLOnCall + andchar + "number=" + Uri.EscapeDataString(Number ?? "") + "&direction=OUT&username=" + Uri.EscapeDataString(infoRes == null ? "" : infoRes.Login ?? ""));
            }
        }
        /// <summary>
        /// Uses only the first returned entry. Example: place "Canada", dPrice 0.29 and
        /// CurrencyShort "rub" give "Canada - 0.29 rub" plus the localized PER_MIN text. Without
        /// user info the label keeps the empty text set when dialing began.
        /// </summary>
        public void OnTariff(object Cookie, TariffsResult result)
        {
            panelMakingCall.Invoke(new MethodInvoker(delegate
            {
                if (result.numbers.Count > 0)
                {
                    UserInfoResult infoRes = DataClass.getInstance().GetUserInfo();
                    if (infoRes != null)
                    {
                        string Price = result.numbers[0].dPrice.ToString();
                        string Currency = infoRes.CurrencyShort;
                        lblPrice.Text = result.numbers[0].sPlace + " - " + Price + " " + Currency + MainForm.GetLocString("PER_MIN");
                    }
                }
                else
                {
                    lblPrice.Text = "";
                }
            }));
        }

        /// <summary>
        /// Handles the far end answering an outgoing call, so the recording setting and file prefix
        /// are the outgoing ones.
        /// </summary>
        public void Answer(string AudioCodecName = "")        // Call is connected
        {
            panelMakingCall.Invoke(new MethodInvoker(delegate
            {
                SetCallState(CallStates.CS_CONVERSATION);
                lblCodecName.Text = AudioCodecName;
                AnswerTime = DateTime.Now;
                if (Properties.Settings.Default.RecOutCalls && System.IO.Directory.Exists(Properties.Settings.Default.RecLocation))
                {
                    // File name pattern is OUT_<displayed number>_<yyyyMMdd_HHmmss>; the number
                    // comes from lblCalledNumber, which already holds the formatted number.
                    string filename = "OUT_" + lblCalledNumber.Text + "_" + System.DateTime.Now.ToString(@"yyyyMMdd_HHmmss");
                    int Result = SIPWrapper.getInstance().StartAudioRecording(Properties.Settings.Default.RecLocation, filename);
                    // lblRecording is shown only when StartAudioRecording returns 0. Its
                    // visibility is what the hangup paths check before calling StopAudioRecording.
                    if (Result == 0)
                    lblRecording.Show();
                }
            }));
        }

        public void Trying()
        {
            panelMakingCall.Invoke(new MethodInvoker(delegate
            {
                picCalling.Hide();
                lblCallState.Text = MainForm.GetLocString("TRYING");
            }));
        }

        public void Ringing()
        {
            panelMakingCall.Invoke(new MethodInvoker(delegate
            {
                lblCallState.Text = MainForm.GetLocString("RINGING");
            }));
        }

        public void Hangup()
        {
            panelMakingCall.Invoke(new MethodInvoker(delegate
            {
                // A call ended while still ringing is counted as missed. One ended from a
                // conversation triggers a balance refresh.
                if (CallState == CallStates.CS_INCOMING_CALL)
                {
                    Program.GetMainForm().AddMissedCall();
                }
                else if (CallState == CallStates.CS_CONVERSATION)
                {
                    DataClass.getInstance().RequestUserBalance();
                }
                SIPWrapper.getInstance().PlayWavFile(null, false);
                // Checked before SetCallState; HANGUPING does not hide lblRecording, but reading
                // it first keeps the stop tied to the state at hangup.
                if(lblRecording.Visible)
                    SIPWrapper.getInstance().StopAudioRecording();
                SetCallState(CallStates.CS_HANGUPING);
            }));
        }

        /// <summary>
        /// IsCallFailed is set before the state change; the AFTER_CALL tick reads it and keeps the
        /// dialed number so it can be redialed.
        /// </summary>
        public void CallFailed(int statusCode, string statusText)
        {
            panelMakingCall.Invoke(new MethodInvoker(delegate
            {
                IsCallFailed = true;
                SetCallState(CallStates.CS_HANGUPING);
                SIPWrapper.getInstance().PlayWavFile(null, false);
                // The error text is written after SetCallState, which would otherwise overwrite it
                // with the HANGUPING text. Example: 486 "Busy Here" looks up SIP_ERROR_486. If the
                // lookup returns the key unchanged, it is treated as having no translation and
                // "486 Busy Here" is shown.
                string errCode = "SIP_ERROR_" + statusCode.ToString();
                string locStr = MainForm.GetLocString(errCode);
                if(errCode == locStr)
                    lblCallState.Text = statusCode.ToString() + " " + statusText;
                else 
                    lblCallState.Text = locStr;
            }));
        }
        /// <summary>
        /// The user-driven end paths set NONE and stop the timer themselves, skipping the
        /// HANGUPING/AFTER_CALL delay and going straight to the dial pad.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Logger.getInstance().Info("User cancels outgoing call before answer on called party side");
            SIPWrapper.getInstance().Hangup(0);
            SetCallState(CallStates.CS_NONE);
            SIPWrapper.getInstance().PlayWavFile(null, false);
            if (lblRecording.Visible)
                SIPWrapper.getInstance().StopAudioRecording();
            timerCall.Stop();
            Program.GetMainForm().ClearDialedNumber();
            Program.GetMainForm().SwitchTo("dialpad");
        }

        private void btnTerminate_Click(object sender, EventArgs e)
        {
            Logger.getInstance().Info("User cancels active call");
            SIPWrapper.getInstance().Hangup(0);
            SetCallState(CallStates.CS_NONE);
            SIPWrapper.getInstance().PlayWavFile(null, false);
            if (lblRecording.Visible)
                SIPWrapper.getInstance().StopAudioRecording();
            timerCall.Stop();
            // Only a terminated conversation refreshes the balance; cancel and reject do not.
            DataClass.getInstance().RequestUserBalance();
            Program.GetMainForm().ClearDialedNumber();
            Program.GetMainForm().SwitchTo("dialpad");
        }

        private void btnReject_Click(object sender, EventArgs e)
        {
            Logger.getInstance().Info("User cancels incoming call without answer");
            SIPWrapper.getInstance().Hangup(0);
            SetCallState(CallStates.CS_NONE);
            SIPWrapper.getInstance().PlayWavFile(null, false); 
            if(lblRecording.Visible)
                SIPWrapper.getInstance().StopAudioRecording();
            timerCall.Stop();
            Program.GetMainForm().ClearDialedNumber();
            Program.GetMainForm().SwitchTo("dialpad");
        }

        /// <summary>
        /// Unlike ShowInDTMF, this has no early return, so every call logs and re-lays out,
        /// including once per timer tick after the check window opens.
        /// </summary>
        private void ShowNoVoiceWarning(bool bFlag = true)
        {
            Logger.getInstance().Info((bFlag ? "Show" : "Hide") + " warning: there is no voice from microphone");
            lblWarning.Text = MainForm.GetLocString("NO_VOICE_WARNING");
            panelWarning.Visible = bFlag;
            UpdatePanels();            
        }
        private void ShowInDTMF(bool bFlag = true)
        {
            // Returning early when nothing changes avoids a log line and a relayout for each
            // received digit.
            if (panelINDTMF.Visible == bFlag)
                return;
            Logger.getInstance().Info((bFlag ? "Show" : "Hide") + " IN DTMF panel");
            panelINDTMF.Visible = bFlag;
            UpdatePanels();        
        }
        private void ShowOutDTMF(bool bFlag = true)
        {
            Logger.getInstance().Info((bFlag ? "Show" : "Hide") + " DTMF dialer in active call");
            panelOutDTMF.Visible = bFlag;
            btnDTMF.BackColor = System.Drawing.Color.Navy;
            UpdatePanels();
        }

        public void OnInDTMF(char cDTMF)
        {
            panelMakingCall.Invoke(new MethodInvoker(delegate
            {
                // Digits accumulate for the whole call and are cleared only when the next call
                // starts.
                txtINDTMF.Text += cDTMF;
                ShowInDTMF(true);
                Logger.getInstance().Info("Received DTMF " + cDTMF);
            }));
        }
        /// <summary>
        /// Highest microphone level seen since the call started; zero means no voice has been
        /// detected yet.
        /// </summary>
        int MaxMicValue;
        DateTime AnswerTime;
        bool IsCallFailed = false;                                     // Call failed due to network error

        /// <summary>
        /// Runs on the UI thread because it is a Windows Forms timer. In a conversation it
        /// refreshes meters, duration, the no-voice warning and statistics. After a hangup, the
        /// first tick moves HANGUPING to AFTER_CALL, and the next tick, after the 2000 ms interval,
        /// ends the call, so the final status text stays visible for a few seconds.
        /// </summary>
        private void timerCall_Tick(object sender, EventArgs e)
        {
            switch (CallState)
            {
                case CallStates.CS_CONVERSATION:
                    int speakerlevel, miclevel;
                    SIPWrapper.getInstance().GetDynamicVolume(out speakerlevel, out miclevel);
                    // Both bars have Maximum 9, so levels must stay within 0 to 9;
                    // ProgressBar.Value throws for values outside its range.
                    pgbSpeaker.Value = speakerlevel;
                    pgbMic.Value = miclevel;

                    if (MaxMicValue < miclevel)
                        MaxMicValue = miclevel;

                    // Format "c" gives hh:mm:ss followed by fractions for spans under a day, so
                    // the first 8 characters are hh:mm:ss. Example: 00:01:05.1234567 becomes
                    // 00:01:05.
                    System.TimeSpan ts = DateTime.Now.Subtract(AnswerTime);
                    // Format and display the TimeSpan value.
                    lblCallState.Text = MainForm.GetLocString("CONVERSATION") + " " + ts.ToString("c").Substring(0, 8);


                    // TimeSpan.Seconds is the seconds component, 0 to 59. The warning is evaluated
                    // at 0:00:05 or 0:01:30 but not at 0:01:02.
                    if (ts.Seconds > 3)
                    {
                        if (MaxMicValue == 0 && !Muted)
                        {
                            ShowNoVoiceWarning();
                        }
                        else
                        {
                            ShowNoVoiceWarning(false);
                        }
                    }

                    int avgJitterMs = 0;
                    int maxJitterMs = 0;
                    int discardedPackets = 0;
                    SIPWrapper.getInstance().GetAudioRtpStatistics(0, out avgJitterMs, out maxJitterMs, out discardedPackets);
                    lblRTPStat.Text = avgJitterMs.ToString() + "/" + maxJitterMs.ToString() + "/" + discardedPackets.ToString();

                    int currentBufferSize = 0;
                    int preferredBufferSize = 0;
                    int currentPacketLossRate = 0;
                    int currentDiscardRate = 0;
                    int currentExpandRate = 0;
                    int currentPreemptiveRate = 0;
                    int currentAccelerateRate = 0;
                    SIPWrapper.getInstance().GetNetworkStatistics(0, out currentBufferSize, out preferredBufferSize, out currentPacketLossRate, out currentDiscardRate, out currentExpandRate, out currentPreemptiveRate, out currentAccelerateRate);
                    // Seven network counters are joined with slashes in the order of the out
                    // parameters; lblRTPStat is hidden in the designer.
                    lblRTPStat.Text = currentBufferSize.ToString() + "/" + preferredBufferSize.ToString() + "/" + currentPacketLossRate.ToString() + "/" + currentDiscardRate.ToString() + "/" + currentExpandRate.ToString() + "/" + currentPreemptiveRate.ToString() + "/" + currentAccelerateRate.ToString();

                    break;
                case CallStates.CS_HANGUPING:
                    // The longer interval only affects the wait before the AFTER_CALL tick; that
                    // tick restores 1000 ms for the next call.
                    timerCall.Interval = 2000;
                    SetCallState(CallStates.CS_AFTER_CALL);
                    break;
                case CallStates.CS_AFTER_CALL:
                    SetCallState(CallStates.CS_NONE);
                    timerCall.Stop();
                    timerCall.Interval = 1000;
                    if(!IsCallFailed)
                        Program.GetMainForm().ClearDialedNumber();
                    Program.GetMainForm().SwitchTo("dialpad");
                    break;
                default:
                    break;
            }
        }

        public void OnAvatarLoaded(object Cookie,Image img)
        {
            panelMakingCall.Invoke(new MethodInvoker(delegate
            {
                picAvatar.Image = img;
            }));
        }
        

        /// <summary>
        /// Order: PlayWavFile(null, false) and AnswerCall run before the state switch, and
        /// AnswerTime is set afterwards so the duration starts at zero.
        /// </summary>
        private void btnAnswer_Click(object sender, EventArgs e)
        {
            Logger.getInstance().Info("User answers incoming call");
            SIPWrapper.getInstance().PlayWavFile(null, false); 
            SIPWrapper.getInstance().AnswerCall(0);
            SetCallState(CallStates.CS_CONVERSATION);
            AnswerTime = DateTime.Now;
            if (Properties.Settings.Default.RecInCalls && System.IO.Directory.Exists(Properties.Settings.Default.RecLocation))
            {
                // File name pattern is IN_<displayed number>_<yyyyMMdd_HHmmss>, written only when
                // RecInCalls is on and RecLocation exists.
                string filename = "IN_" + lblCalledNumber.Text + "_" + System.DateTime.Now.ToString(@"yyyyMMdd_HHmmss");
                int Result = SIPWrapper.getInstance().StartAudioRecording(Properties.Settings.Default.RecLocation, filename);
                if (Result == 0)
                    lblRecording.Show();
            }
        }

        private void btnMic_Click(object sender, EventArgs e)
        {
            Muted = !Muted;
            if(Muted)
                Logger.getInstance().Info("User mutes microphone");
            else
                Logger.getInstance().Info("User unmutes microphone");
            btnMic.BackColor = Muted ? Color.Red : Color.RoyalBlue;            
            SIPWrapper.getInstance().MuteMicrophone(Muted);
        }

        /// <summary>
        /// Shared by all twelve keypad buttons. The digit sent is the first character of the
        /// button's Text, so that text must begin with 0-9, * or #.
        /// </summary>
        private void btnOne_Click(object sender, EventArgs e)
        {
            txtOutDTMF.Text += (sender as Button).Text[0];
            SIPWrapper.getInstance().SendDTMF(0, (sender as Button).Text[0]);
        }

        private void btnDTMF_Click(object sender, EventArgs e)
        {
            ShowOutDTMF(!panelOutDTMF.Visible);            
        }

        /// <summary>
        /// Esc and Enter cancel while dialing. Esc rejects and Enter answers an incoming call. In a
        /// conversation any key first opens the keypad, digits from either key row are sent, and
        /// Esc hangs up. The * and # keys have no keyboard mapping.
        /// </summary>
        private void panelMakingCall_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (CallState == CallStates.CS_MAKING_CALL)
            {
                if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
                {
                    btnCancel.PerformClick();
                }
                return;
            }
            else if (CallState == CallStates.CS_INCOMING_CALL)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    btnReject.PerformClick();
                    return;

                }
                else if (e.KeyCode == Keys.Return)
                {
                    btnAnswer.PerformClick();
                    return;
                }
                return;
            }
            else if (CallState == CallStates.CS_CONVERSATION)
            {
                if(!panelOutDTMF.Visible)
                    ShowOutDTMF();
                switch (e.KeyCode)
                {
                    case Keys.D0: 
                    case Keys.NumPad0: 
                        btnZero.PerformClick(); 
                        break;
                    case Keys.D1: 
                    case Keys.NumPad1: 
                        btnOne.PerformClick(); 
                        break;
                    case Keys.D2:
                    case Keys.NumPad2: 
                        btnTwo.PerformClick(); 
                        break;
                    case Keys.D3:
                    case Keys.NumPad3: 
                        btnThree.PerformClick(); 
                        break;
                    case Keys.D4: 
                    case Keys.NumPad4: 
                        btnFour.PerformClick(); 
                        break;
                    case Keys.D5: 
                    case Keys.NumPad5: 
                        btnFive.PerformClick(); 
                        break;
                    case Keys.D6: 
                    case Keys.NumPad6: 
                        btnSix.PerformClick(); 
                        break;
                    case Keys.D7: 
                    case Keys.NumPad7: 
                        btnSeven.PerformClick(); 
                        break;
                    case Keys.D8: 
                    case Keys.NumPad8: 
                        btnEight.PerformClick(); 
                        break;
                    case Keys.D9: 
                    case Keys.NumPad9: 
                        btnNine.PerformClick(); 
                        break;
                    case Keys.Escape:
                        btnTerminate.PerformClick();
                        break;
                }

            }
        }
    }
}
