/*
 * Holds the settings window. It fills its controls from Properties.Settings.Default, sends audio,
 * codec and STUN choices to the SIPWrapper singleton, and writes the user's changes back to the
 * settings from its event handlers. The constructor loads the general, URL, recording and speed
 * settings and checks the start-up option against the registry Run key. InitAudioDevices is public
 * and not called by the constructor; it fills the device lists, applies the audio-processing flags
 * and picks the codecs. While the panel is visible, a timer polls the microphone level. Only three
 * handlers check Initializing. The others also run when the constructor sets a value that differs
 * from the control's default.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;


namespace IPPHONE4WINDOWS
{
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Set false only as the last step of the constructor. The start-up, speed and STUN handlers
        /// check it so that filling the controls from saved settings does not write the settings or
        /// the registry back, switch codecs or restart the phone.
        /// </summary>
        bool Initializing = true;

        /// <summary>
        /// Some handlers are not guarded: tray, start-minimized, hotkey, URL and recording. When
        /// the constructor turns one of those boxes on, its handler runs and saves the value that
        /// was just read back to the settings.
        /// </summary>
        public SettingsForm()
        {
            InitializeComponent();

            chkboxStartWithWindows.Checked = Properties.Settings.Default.StartWithWindows;

            // The Run registry value, not the saved flag, decides the start-up box. When the two
            // disagree, the registry wins and the flag is saved to match. The CheckedChanged
            // handler does nothing while Initializing, so the registry is only read here.
            if (CheckStartUp() && !chkboxStartWithWindows.Checked)
            {
                chkboxStartWithWindows.Checked = true;
                Properties.Settings.Default.StartWithWindows = chkboxStartWithWindows.Checked;
                Properties.Settings.Default.Save();
            }
            else if (!CheckStartUp() && chkboxStartWithWindows.Checked)
            {
                chkboxStartWithWindows.Checked = false;
                Properties.Settings.Default.StartWithWindows = chkboxStartWithWindows.Checked;
                Properties.Settings.Default.Save();
            }

            // The STUN handler returns while Initializing is true. Setting the box here therefore
            // does not tear down and restart the phone.
            chkboxUseSTUN.Checked = Properties.Settings.Default.UseSTUN;

            chkboxMinimize2Tray.Checked = Properties.Settings.Default.Minimize2Tray;
            chkboxStartMinimized.Checked = Properties.Settings.Default.StartMinimized;

            chkboxURLOnInCall.Checked = Properties.Settings.Default.OpenURLOnInCall;
            chkboxURLOnOutCall.Checked = Properties.Settings.Default.OpenURLOnOutCall;
            // The URL box is enabled while either URL option is on. The two URL handlers keep the
            // same rule.
            txtURLOnInCall.Enabled = Properties.Settings.Default.OpenURLOnInCall || Properties.Settings.Default.OpenURLOnOutCall;
            txtURLOnInCall.Text = Properties.Settings.Default.URLOnCall;

            chkboxRecOutCalls.Checked = Properties.Settings.Default.RecOutCalls;
            chkboxRecInCalls.Checked = Properties.Settings.Default.RecInCalls;
            // The same either-option rule applies to the recording path, and the two recording
            // handlers keep it too.
            txtRecLocation.Enabled = Properties.Settings.Default.RecOutCalls || Properties.Settings.Default.RecInCalls;

            // An empty RecLocation falls back to a CallsRecords folder inside the user's Personal
            // folder, which is created if it is missing. Nothing is saved here, but any later
            // Save() call writes the new path along with the other settings.
            if (Properties.Settings.Default.RecLocation.Length == 0)
            {
                try
                {
                    string dir_name = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + "CallsRecords";
                    if (!System.IO.Directory.Exists(dir_name))
                        System.IO.Directory.CreateDirectory(dir_name);

                    Properties.Settings.Default.RecLocation = dir_name;
                }
                catch (Exception e)
                {
                    Logger.getInstance().Error("Failed to setup directory for user's calls records, reason: " + e.Message);
                    // If the folder cannot be made, the path stays empty. The text box then shows
                    // nothing and is not coloured.
                    Properties.Settings.Default.RecLocation = "";
                }
            }

            txtRecLocation.Text = Properties.Settings.Default.RecLocation;

            // A saved path that no longer exists is marked light pink. An empty path is left
            // unmarked.
            if (txtRecLocation.Text.Length > 0 && !System.IO.Directory.Exists(txtRecLocation.Text))
                txtRecLocation.BackColor = System.Drawing.Color.LightPink;

            txtRecLocation.Text = Properties.Settings.Default.RecLocation;

            chkboxHotKey.Checked = Properties.Settings.Default.UseGlobalHotKey;

            // The designer added English speed items. They are replaced with localised strings
            // before an index is selected, so the selection points at the rebuilt list.
            MainForm.SetupLang(this);

            this.cboxInetSpeed.Items.Clear();
            this.cboxInetSpeed.Items.Add(MainForm.GetLocString("HISPEED_CONNECTION"));
            this.cboxInetSpeed.Items.Add(MainForm.GetLocString("LOWSPEED_CONNECTION"));

            // Only the upper bound is checked here. With two items, a stored id of 2 becomes 0.
            // The change is not saved at this point.
            if (Properties.Settings.Default.InternetSpeedId >= cboxInetSpeed.Items.Count)
                Properties.Settings.Default.InternetSpeedId = 0;

            this.cboxInetSpeed.SelectedIndex = Properties.Settings.Default.InternetSpeedId;

            Initializing = false;
        }

        /// <summary>
        /// Adds or removes this program's value under the current user's Run key. CreateSubKey
        /// opens the key or creates it. The path is wrapped in quotes so an executable path with
        /// spaces stays one command. DeleteValue with false does not throw when the value is
        /// absent. Registry errors reach the caller, and the start-up handler catches them.
        /// </summary>
        public void StartUp(bool add)
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");

            if (add)
                rk.SetValue("IPPHONE4WINDOWS", "\"" + Application.ExecutablePath + "\"");
            else
                rk.DeleteValue("IPPHONE4WINDOWS", false);

            rk.Close();
        }

        /// <summary>
        /// Returns true whenever the Run value exists, whatever path it holds. It uses
        /// CreateSubKey, so the Run key is created if it is missing.
        /// </summary>
        public bool CheckStartUp()
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run"))
            {
                if (rk.GetValue("IPPHONE4WINDOWS") == null)
                    return false;
            }

            return true;
        }

        public void EnableHotKeyParam(bool bFlag)
        {
            chkboxHotKey.Enabled = bFlag;
        }


        public bool DoStartMinimized()
        {
            return chkboxStartMinimized.Checked;
        }

        public bool DoMinimize2Tray()
        {
            return chkboxMinimize2Tray.Checked;
        }

        /// <summary>
        /// The device maps are SortedDictionary objects, so each combo lists names in ascending key
        /// order. A combo index is a position in that order, and that position is what goes to
        /// SetAudioDevices and is saved as RecorderID or PlaybackID.
        /// </summary>
        public void InitAudioDevices(int RecorderId, int PlaybackId)
        {
            SortedDictionary<int, string> recordingDevices;
            SortedDictionary<int, string> playbackDevices;

            SIPWrapper.getInstance().GetRecordingDevices(out recordingDevices);
            SIPWrapper.getInstance().GetPlaybackDevices(out playbackDevices);

            Logger.getInstance().Info("List of recording devices:");
            cbMicrophones.Items.Clear();

            foreach (KeyValuePair<int, string> kvp in recordingDevices)
            {
                Logger.getInstance().Info(kvp.Value);

                cbMicrophones.Items.Add(kvp.Value);
            }

            Logger.getInstance().Info("List of playback devices:");
            cbSpeakers.Items.Clear();

            foreach (KeyValuePair<int, string> kvp in playbackDevices)
            {
                Logger.getInstance().Info(kvp.Value);

                cbSpeakers.Items.Add(kvp.Value);
            }

            // Clearing the list leaves SelectedIndex at -1. If there are 2 microphones and
            // RecorderId is 2, nothing is selected and no error is set, so -1 is passed on below.
            // Setting SelectedIndex runs the shared device handler. On the microphone pass, the
            // speaker index is still -1 and is saved as PlaybackID until the speaker is selected.
            if (cbMicrophones.Items.Count > 0 && cbMicrophones.Items.Count > RecorderId)
                cbMicrophones.SelectedIndex = RecorderId;
            else if (cbMicrophones.Items.Count == 0)
                Program.GetMainForm().ErrMsgAudio = MainForm.GetLocString("NO_MICROPHONE");

            if (cbSpeakers.Items.Count > 0 && cbSpeakers.Items.Count > PlaybackId)
                cbSpeakers.SelectedIndex = PlaybackId;
            else if (cbSpeakers.Items.Count == 0)
                Program.GetMainForm().ErrMsgAudio = MainForm.GetLocString("NO_PLAYBACK");

            Program.GetMainForm().UpdateErrorMessage();

            // Applies the final pair of selections, which can include -1 when nothing was
            // selected.
            SIPWrapper.getInstance().SetAudioDevices(cbMicrophones.SelectedIndex, cbSpeakers.SelectedIndex);

            // Each flag goes to the wrapper before its box is set. Setting a box to a new value
            // runs its unguarded handler, which stores the same value and calls Enable again.
            SIPWrapper.getInstance().EnableAEC(Properties.Settings.Default.AEC);
            chkboxAEC.Checked = Properties.Settings.Default.AEC;
            SIPWrapper.getInstance().EnableVAD(Properties.Settings.Default.VAD);
            chkboxVAD.Checked = Properties.Settings.Default.VAD;
            SIPWrapper.getInstance().EnableCNG(Properties.Settings.Default.CNG);
            chkboxCNG.Checked = Properties.Settings.Default.CNG;
            SIPWrapper.getInstance().EnableAGC(Properties.Settings.Default.AGC);
            chkboxAGC.Checked = Properties.Settings.Default.AGC;

            // Clamps the id to 0 or 1 and saves it, matching the two cases in SetCodecs.
            if (Properties.Settings.Default.InternetSpeedId < 0 || Properties.Settings.Default.InternetSpeedId > 1)
            {
                Properties.Settings.Default.InternetSpeedId = 0;
                Properties.Settings.Default.Save();
            }

            SetCodecs(Properties.Settings.Default.InternetSpeedId);
        }

        /// <summary>
        /// Id 0 selects G711A only and id 1 selects G729 only. Any other id passes an empty list to
        /// the wrapper.
        /// </summary>
        private void SetCodecs(int nSpeedId)
        {
            List<SIPWrapper.AUDIO_CODECS> codecs = new List<SIPWrapper.AUDIO_CODECS>();

            switch (nSpeedId)
            {
                case 0: // High speed
                codecs.Add(SIPWrapper.AUDIO_CODECS.AUDIOCODEC_G711A);
                break;
                case 1: // Low speed
                codecs.Add(SIPWrapper.AUDIO_CODECS.AUDIOCODEC_G729);
                break;
            }

            SIPWrapper.getInstance().SetCodecs(codecs);
        }


        private void cbMicrophones_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The timer runs only while the panel is shown. The designer leaves Interval at the
        /// Windows Forms default of 100 ms.
        /// </summary>
        private void panelSettings_VisibleChanged(object sender, EventArgs e)
        {
            if (panelSettings.Visible)
                timerMic.Start();
            else
                timerMic.Stop();
        }

        /// <summary>
        /// The speaker level is read but ignored. pgbMicValue spans 0 to 9, and ProgressBar throws
        /// on a value outside its range, so miclevel has to stay within 0 to 9.
        /// </summary>
        private void timerMic_Tick(object sender, EventArgs e)
        {
            int speakerlevel = 0, miclevel = 0;
            SIPWrapper.getInstance().GetDynamicVolume(out speakerlevel, out miclevel);

            pgbMicValue.Value = miclevel;
        }

        /// <summary>
        /// Both combos use this handler: the microphone combo through SelectedValueChanged and the
        /// speaker combo through SelectedIndexChanged. Each call re-sends both indexes and saves
        /// both.
        /// </summary>
        private void cbMicrophones_SelectedValueChanged(object sender, EventArgs e)
        {
            SIPWrapper.getInstance().SetAudioDevices(cbMicrophones.SelectedIndex, cbSpeakers.SelectedIndex);

            Properties.Settings.Default.RecorderID = cbMicrophones.SelectedIndex;
            Properties.Settings.Default.PlaybackID = cbSpeakers.SelectedIndex;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The four audio-processing handlers store the flag but do not call Save(). The flag is
        /// written to disk only when some other handler saves.
        /// </summary>
        private void chkboxAEC_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.AEC = chkboxAEC.Checked;
            SIPWrapper.getInstance().EnableAEC(Properties.Settings.Default.AEC);
        }

        private void chkboxVAD_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.VAD = chkboxVAD.Checked;
            SIPWrapper.getInstance().EnableVAD(Properties.Settings.Default.VAD);
        }

        private void chkboxCNG_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.CNG = chkboxCNG.Checked;
            SIPWrapper.getInstance().EnableCNG(Properties.Settings.Default.CNG);
        }

        private void chkAGC_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.AGC = chkboxAGC.Checked;
            SIPWrapper.getInstance().EnableAGC(Properties.Settings.Default.AGC);
        }

        /// <summary>
        /// ForeColor is reset before each attempt. If the registry write throws, Save() is skipped,
        /// the in-memory flag becomes false and the text turns red, while the box stays checked.
        /// </summary>
        private void chkboxStartWithWindows_CheckedChanged(object sender, EventArgs e)
        {
            if (Initializing)
                return;

            try
            {
                chkboxStartWithWindows.ForeColor = System.Drawing.SystemColors.ControlText;

                Properties.Settings.Default.StartWithWindows = chkboxStartWithWindows.Checked;
                StartUp(Properties.Settings.Default.StartWithWindows);
                Properties.Settings.Default.Save();
            }
            catch
            {
                Properties.Settings.Default.StartWithWindows = false;
                chkboxStartWithWindows.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void chkboxMinimize2Tray_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.Minimize2Tray = chkboxMinimize2Tray.Checked;
            Properties.Settings.Default.Save();
        }

        private void chkboxStartMinimized_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.StartMinimized = chkboxStartMinimized.Checked;
            Properties.Settings.Default.Save();
        }

        private void chkboxHotKey_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.UseGlobalHotKey = chkboxHotKey.Checked;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// A single URL box serves both directions. It is enabled while either the incoming or the
        /// outgoing option is on.
        /// </summary>
        private void chkboxURLOnInCall_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.OpenURLOnInCall = chkboxURLOnInCall.Checked;
            txtURLOnInCall.Enabled = Properties.Settings.Default.OpenURLOnOutCall || Properties.Settings.Default.OpenURLOnInCall;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The URL is stored only when the box loses focus, not on every keystroke.
        /// </summary>
        private void txtURLOnInCall_Leave(object sender, EventArgs e)
        {
            Properties.Settings.Default.URLOnCall = txtURLOnInCall.Text;
            Properties.Settings.Default.Save();
        }

        private void chkboxURLOnOutCall_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.OpenURLOnOutCall = chkboxURLOnOutCall.Checked;
            txtURLOnInCall.Enabled = Properties.Settings.Default.OpenURLOnOutCall || Properties.Settings.Default.OpenURLOnInCall;
            Properties.Settings.Default.Save();
        }

        private void chkboxRecOutCalls_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.RecOutCalls = chkboxRecOutCalls.Checked;
            txtRecLocation.Enabled = Properties.Settings.Default.RecOutCalls || Properties.Settings.Default.RecInCalls;
            Properties.Settings.Default.Save();
        }

        private void chkboxRecInCalls_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.RecInCalls = chkboxRecInCalls.Checked;
            txtRecLocation.Enabled = Properties.Settings.Default.RecOutCalls || Properties.Settings.Default.RecInCalls;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The path changes only when the dialog returns OK. Cancelling keeps the old path and the
        /// old setting.
        /// </summary>
        private void btnChooseRecLocation_Click(object sender, EventArgs e)
        {
            DialogResult dr = chooseRecLocation.ShowDialog();

            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                txtRecLocation.Text = chooseRecLocation.SelectedPath;
                Properties.Settings.Default.RecLocation = txtRecLocation.Text;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// The codec list is applied to the wrapper before the new id is saved.
        /// </summary>
        private void cboxInetSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Initializing)
                return;

            Properties.Settings.Default.InternetSpeedId = cboxInetSpeed.SelectedIndex;
            SetCodecs(Properties.Settings.Default.InternetSpeedId);
            Properties.Settings.Default.Save();
        }

        private void chkboxUseSTUN_CheckedChanged(object sender, EventArgs e)
        {
            if (Initializing)
                return;

            // A chained assignment sets the wrapper's UseSTUN and the saved setting to the box's
            // value. The phone is then uninitialised and initialised again so the new STUN choice
            // takes effect. The wait cursor covers this blocking restart on the UI thread.
            Properties.Settings.Default.UseSTUN = SIPWrapper.getInstance().UseSTUN = chkboxUseSTUN.Checked;
            Properties.Settings.Default.Save();

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            SIPWrapper.getInstance().UnInit();
            Program.GetMainForm().InitVOIP();

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
    }
}
