using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace IPPHONE4WINDOWS.Tests
{
    // One short test for each thing the program does for its user, through its own classes as MainForm joins them.
    [Collection("app")]
    public class JobTests
    {
        /// <summary>
        /// The one fixture for the "app" collection. xUnit passes the same instance to every test
        /// class in that collection, so state left by one test is seen by the next.
        /// </summary>
        private readonly AppFixture app;

        public JobTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Expected texts go through the form's own localization table, so assertions follow the
        /// strings the program uses rather than fixed wording.
        /// </summary>
        private string Loc(string key)
        {
            return MainForm.GetLocString(key);
        }

        private void Ring(string request)
        {
            // Reads the private listening port of the SIPWrapper singleton by reflection. If the
            // field were renamed, GetField would give null and this line would throw.
            int port = (int)typeof(SIPWrapper).GetField("m_nLocalSIPPort", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SIPWrapper.getInstance());
            using (UdpClient udp = new UdpClient())
            {
                byte[] data = Encoding.ASCII.GetBytes(request);
                // A single datagram is sent and no reply is read, so callers must WaitFor the
                // effect it has on the window.
                udp.Send(data, data.Length, "127.0.0.1", port);
            }
        }

        private void WaitForDialpad()
        {
            // Allows 20 seconds rather than WaitFor's default of 15.
            app.WaitFor(() => app.Visible("panelDialpad"), "back on the dialpad", 20000);
        }

        private void Dial(string number)
        {
            // Switches to the dialpad on the UI thread first, so the number goes into the visible
            // field and replaces whatever an earlier test left in it.
            app.UI(() => app.Form.SwitchTo("dialpad"));
            app.SetText("txtNumber", number);
        }

        [Fact]
        public void Start_OpensOnSignInPanel_InEnglishOrRussian()
        {
            // Logs out first so the sign-in panel shows whatever state earlier tests left.
            app.UI(() => app.Form.Logout());
            Assert.True(app.Visible("panelLogin"));
            Assert.False(app.Visible("panelDialpad"));
            Assert.False(app.C("btnContacts").Enabled);
            Assert.Equal("Sign in", app.Text("btnSignIn"));

            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            // Only the test thread's culture changes. GetLocString follows the calling thread's UI
            // culture, as these assertions show, while the form's UI thread keeps its own.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru-RU");
            try
            {
                Assert.Equal("Войти", MainForm.GetLocString("btnSignIn"));
                // An unknown key comes back unchanged as its own text.
                Assert.Equal("NO_SUCH_KEY", MainForm.GetLocString("NO_SUCH_KEY"));
            }
            finally
            {
                // Restored in finally, so later Loc calls on this thread are not affected by a
                // failed assertion.
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void SignIn_WrongPasswordAndServerDownStayOnSignIn_RightOneLoadsUserAndRegisters()
        {
            // SignIn returns once btnSignIn is enabled again, which means the reply has been
            // handled and the notice label is set.
            app.SignIn("tester", "wrong");
            Assert.True(app.Visible("panelLogin"));
            Assert.Equal("Wrong login or password", app.Text("lblLoginNotice"));

            app.Server.Stop();
            try
            {
                app.SignIn();
                Assert.Equal("Failed to connect to server", app.Text("lblLoginNotice"));
            }
            finally
            {
                // Restarted on the same port because the ApiBaseUrl setting still points there. If
                // it were not restarted, every later test would fail to reach the API.
                app.Server.Start(app.Server.Port);
            }

            app.SignIn();
            Assert.True(app.Visible("panelDialpad"));
            app.WaitFor(() => app.Text("lblSIPState") == Loc("SIP_ONLINE"), "SIP online");
            Assert.Equal("Test User", DataClass.getInstance().GetUserInfo().DisplayName);
            Assert.Equal("74951110001", DataClass.getInstance().GetDIDs().items.Single().Did);
            Assert.Single(DataClass.getInstance().GetAccessNums().items);
        }

        [Fact]
        public void Profile_ShowsAccountBalanceInRedPlansDIDsAndAccessNumbers()
        {
            app.EnsureSignedIn();
            app.Click("btnProfile");
            // Reload forces a fresh request, so the wait below checks new data rather than values
            // shown before.
            app.Click("btnReload");
            // The panel path is needed because more than one panel holds a control named
            // picLoading.
            app.WaitFor(() => !app.Visible("panelProfile/picLoading") && app.Text("lblName") == "Test User", "profile");
            Assert.Equal("Russia, Moscow", app.Text("lblLocation"));
            Assert.Equal("5550001", app.Text("lblAccountVal"));
            Assert.Equal(System.Drawing.Color.Red, app.UI(() => app.C("lblBalanceVal").ForeColor));
            // The plan list fills by a request of its own, so it is waited for separately.
            app.WaitFor(() => ((ComboBox)app.C("cbTariffPlans")).Items.Count == 2, "plan list");
            // The profile panel has its own lbContacts, separate from the contacts panel's list of
            // the same name.
            Assert.Equal(1, app.UI(() => ((ListBox)app.C("panelProfile/lbContacts")).Items.Count));
            Assert.Equal(1, app.UI(() => ((ListBox)app.C("lbDIDs")).Items.Count));
            Assert.Equal(1, app.UI(() => ((ListBox)app.C("lbAccessNums")).Items.Count));
        }

        [Fact]
        public void TariffPlan_PickedInProfile_IsChangedOnServer()
        {
            app.EnsureSignedIn();
            app.Click("btnProfile");
            // The plans must be loaded before a selection can find the item.
            app.WaitFor(() => ((ComboBox)app.C("cbTariffPlans")).Items.Count == 2, "plan list");
            app.Click("btnReload");
            app.WaitFor(() => !app.Visible("panelProfile/picLoading"), "reload");
            // Two different plans are picked in turn, so at least one pick is a real change
            // whatever plan the account started with.
            foreach (string plan in new[] { "Standard", "Economy" })
            {
                // setTPlan's reply reloads the user info; the spinner stays until that reload has ended.
                app.UI(() => ((ComboBox)app.C("cbTariffPlans")).SelectedItem = plan);
                app.WaitFor(() => !app.Visible("panelProfile/picLoading"), "setTPlan reply and reload");
                Assert.Equal(plan, DataClass.getInstance().GetUserInfo().TPlanName);

                // A balance refresh, as at a call's end, selects the cached plan: it must not send an old one back.
                app.SetText("lblBalanceVal", "");
                DataClass.getInstance().RequestUserBalance();
                app.WaitFor(() => app.Text("lblBalanceVal") != "" && !app.Visible("panelProfile/picLoading"), "balance");
                // A reload from the server confirms the server kept the chosen plan, not only the
                // local cache.
                app.Click("btnReload");
                app.WaitFor(() => !app.Visible("panelProfile/picLoading"), "reload");
                Assert.Equal(plan, DataClass.getInstance().GetUserInfo().TPlanName);
            }
        }

        [Fact]
        public void Payment_LinkIsDisabledWhereThePageCannotBeOpened()
        {
            app.EnsureSignedIn();
            // With an empty payment URL, clicking the link is expected to disable it.
            Properties.Settings.Default["MakePaymentUrl"] = "";
            LinkLabel link = (LinkLabel)app.C("linkMakePayment");
            // The click is raised on the link's first Link entry, as a user's click would be.
            app.Raise("linkMakePayment", "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
            Assert.False(app.UI(() => link.Enabled));
            // Enabled again so later tests find the link as they expect.
            app.UI(() => link.Enabled = true);
        }

        [Fact]
        public void Logout_ClearsContactsAndHistory_AndSigningInAgainWorks()
        {
            app.EnsureSignedIn();
            app.Click("btnContacts");
            // Three rows means two persons plus the count row, so the address book is loaded
            // before logout is tested.
            app.WaitFor(() => ((ListBox)app.C("panelContacts/lbContacts")).Items.Count == 3, "contacts");
            app.Click("btnProfile");
            // The logout button is on the profile panel, so that panel is opened first.
            app.Click("btnLogout");
            Assert.True(app.Visible("panelLogin"));
            Assert.Equal(Loc("SIP_OFFLINE"), app.Text("lblSIPState"));
            Assert.Equal(0, app.UI(() => ((ListBox)app.C("panelContacts/lbContacts")).Items.Count));
            Assert.Equal(0, app.UI(() => ((ListBox)app.C("panelHistory/lbHistory")).Items.Count));
            // Logout drops the cached persons and history to null, not just the lists on screen.
            Assert.Null(DataClass.getInstance().GetPersons());
            Assert.Null(DataClass.getInstance().GetHistory());
            // Signing in again proves the session can be restarted after logout.
            app.EnsureSignedIn();
        }

        [Fact]
        public void Contacts_ListSearchAndKeys()
        {
            app.EnsureSignedIn();
            app.Click("btnContacts");
            ListBox list = (ListBox)app.C("panelContacts/lbContacts");
            // The list holds two persons followed by an ItemCountListBoxItem row.
            app.WaitFor(() => list.Items.Count == 3, "two persons and the count row");
            Assert.IsType<ItemCountListBoxItem>(app.UI(() => list.Items[2]));

            // Searching narrows the list to one person plus the count row.
            app.SetText("panelContacts/txtSearch", "supplier");
            Assert.Equal("Boris Ivanov", app.UI(() => ((PersonInfo)list.Items[0]).DisplayedName));
            Assert.Equal(2, app.UI(() => list.Items.Count));
            // Clicking the clear icon restores all three rows.
            app.Raise("panelContacts/picClear", "OnClick", EventArgs.Empty);
            Assert.Equal(3, app.UI(() => list.Items.Count));

            app.UI(() => list.SelectedIndex = 0);
            // Ctrl+Enter on a person opens the SMS panel with that person's number.
            app.Raise("panelContacts/lbContacts", "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Return | Keys.Control));
            Assert.True(app.Visible("panelSMS"));
            Assert.Equal("79161234567", app.Text("txtSmsTo"));

            app.Click("btnContacts");
            // Space on the count row (index 2) does nothing and stays on contacts. Space on a
            // person (index 0) opens the contact info panel.
            app.UI(() => list.SelectedIndex = 2);
            app.Raise("panelContacts/lbContacts", "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Space));
            Assert.True(app.Visible("panelContacts"));
            app.UI(() => list.SelectedIndex = 0);
            app.Raise("panelContacts/lbContacts", "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Space));
            Assert.True(app.Visible("panelContactInfo"));

            // The second row's SMS icon, below its middle: rows are AvatarSize plus padding high.
            app.Click("btnContacts");
            // Refresh first, so the rectangle matches the list as it is drawn now.
            System.Drawing.Rectangle row = app.UI(() => { list.Refresh(); return list.GetItemRectangle(1); });
            // The point is 10 pixels in from the row's right edge and 10 below its middle.
            app.Raise("panelContacts/lbContacts", "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, row.Right - 10, row.Y + row.Height / 2 + 10, 0));
            Assert.True(app.Visible("panelSMS"));
            Assert.Equal("74957654321", app.Text("txtSmsTo"));
            app.Click("btnContacts");
            // A letter key pressed in the list goes to the search box.
            app.Raise("panelContacts/lbContacts", "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.B));
            Assert.Equal("B", app.Text("panelContacts/txtSearch"));
            // The search is cleared so later tests see the full list.
            app.SetText("panelContacts/txtSearch", "");
        }

        [Fact]
        public void ContactInfo_ShowsThePerson_AndBackspaceReturns()
        {
            app.EnsureSignedIn();
            app.Click("btnContacts");
            ListBox list = (ListBox)app.C("panelContacts/lbContacts");
            app.WaitFor(() => list.Items.Count == 3, "contacts");
            app.UI(() => list.SelectedIndex = 0);
            // A double click on the selected person opens the contact info panel.
            app.Raise("panelContacts/lbContacts", "OnDoubleClick", EventArgs.Empty);
            Assert.True(app.Visible("panelContactInfo"));
            Assert.Equal("Anna Petrova", app.Text("lblDisplayedName"));
            Assert.Equal("Clinic", app.Text("lblCompany"));
            Assert.Equal("Old friend", app.Text("txtNotes"));
            Assert.Equal(3, app.UI(() => ((ListBox)app.C("lbPersonContacts")).Items.Count));
            // Contact type ids map to localized descriptions. 101 gives the TYPE_MOBILE text.
            Assert.Equal(Loc("TYPE_MOBILE"), DataClass.getInstance().GetContactTypeDescc(101));
            // Backspace on the info panel returns to the contacts list.
            app.Raise("panelContactInfo", "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Back));
            Assert.True(app.Visible("panelContacts"));

            // A SIP address (type 300) has a call button, and it calls.
            app.UI(() => list.SelectedIndex = 1);
            app.Raise("panelContacts/lbContacts", "OnDoubleClick", EventArgs.Empty);
            ListBox numbers = (ListBox)app.C("lbPersonContacts");
            // The entry is selected and the list redrawn before the click is raised at a fixed
            // point in it.
            app.UI(() => { numbers.SelectedIndex = 1; numbers.Refresh(); });
            app.Raise("lbPersonContacts", "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, numbers.ClientSize.Width - 47, 36 + 18, 0));
            Assert.True(app.Visible("panelMakingCall"));
            Assert.Equal("100311", app.Text("lblCalledNumber"));
            app.WaitFor(() => app.Text("lblCallState").StartsWith(Loc("CONVERSATION")), "conversation");
            app.Click("btnTerminate");
            WaitForDialpad();
        }

        [Fact]
        public void History_NewestFirstWithNames_MoreLoadsOlder_AndMissedCountCleared()
        {
            app.EnsureSignedIn();
            // A missed call adds its count in brackets to the History button's text.
            app.UI(() => app.Form.AddMissedCall());
            Assert.EndsWith("(1)", app.Text("btnHistory"));
            app.Click("btnHistory");
            ListBox list = (ListBox)app.C("panelHistory/lbHistory");
            // Four rows at least, with the last one a GetMoreListBoxItem, means the first page has
            // loaded.
            app.WaitFor(() => list.Items.Count >= 4 && list.Items[list.Items.Count - 1] is GetMoreListBoxItem, "history");
            // Opening History clears the missed count from the button.
            Assert.DoesNotContain("(", app.Text("btnHistory"));
            HistoryResult.Item[] items = app.UI(() => list.Items.OfType<HistoryResult.Item>().ToArray());
            // Each pair of neighbouring entries is compared by ordinal ItemTime, so the list must
            // run from newest to oldest.
            Assert.True(items.Zip(items.Skip(1), (a, b) => string.CompareOrdinal(a.ItemTime, b.ItemTime) >= 0).All(x => x));
            // History entries carry the address-book person matched to their number.
            Assert.Equal("Boris Ivanov", items.First(i => i.UID == "c2").person.DisplayedName);

            // Rows under a day header are 20 pixels higher: a click in a header acts on nothing,
            // a click on a row's SMS icon messages its number.
            Func<int, System.Drawing.Rectangle> row = i => app.UI(() => { list.Refresh(); return list.GetItemRectangle(i); });
            // Indexes are looked up on the UI thread each time, because the list can be refilled
            // between calls.
            Func<string, int> index = uid => app.UI(() => list.Items.IndexOf(items.First(i => i.UID == uid)));
            System.Drawing.Rectangle header = row(index("c1"));
            // Row c1 begins a day, so 10 pixels below its top falls in the day header.
            app.Raise("panelHistory/lbHistory", "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, header.Right - 10, header.Y + 10, 0));
            Assert.True(app.Visible("panelHistory"));
            System.Drawing.Rectangle plain = row(index("c2"));
            app.Raise("panelHistory/lbHistory", "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, plain.Right - 10, plain.Y + 18, 0));
            Assert.True(app.Visible("panelSMS"));
            Assert.Equal("74957654321", app.Text("txtSmsTo"));
            app.Click("btnHistory");
            // Returning to History reloads it, and the test waits until that reload has finished.
            app.WaitFor(() => !app.Visible("panelHistory/picHistoryLoading"), "history again");

            int count = items.Length;
            // Cuts the cached history down to its first entry. For example, with 4 entries
            // RemoveRange(1, 3) leaves 1.
            app.UI(() => DataClass.getInstance().GetHistory().items.RemoveRange(1, count - 1));
            app.SetText("panelHistory/txtSearch", "7");
            // Typing into the search and clearing it again refilters from the cache. That leaves
            // one entry plus the get-more row, giving the 2 rows checked below.
            app.SetText("panelHistory/txtSearch", "");
            Assert.Equal(2, app.UI(() => list.Items.Count));
            // Waits until no request is running, so the Space below starts a new load rather than
            // meeting one already under way.
            app.WaitFor(() => !app.Visible("panelHistory/picHistoryLoading"), "no request in flight");
            app.UI(() => list.SelectedIndex = 1);
            // Space on the get-more row (index 1) loads older entries until the full count is
            // back.
            app.Raise("panelHistory/lbHistory", "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Space));
            app.WaitFor(() => list.Items.OfType<HistoryResult.Item>().Count() == count, "older entries");
        }

        [Fact]
        public void CallDetails_ShowTheCall()
        {
            app.EnsureSignedIn();
            // Call details are requested by history UID, and the panel fills when the reply
            // arrives.
            app.UI(() => app.Form.ShowCallDetails("c1"));
            // The IP address is the field waited on; the other fields are checked once it has been
            // set.
            app.WaitFor(() => app.Text("lblCallIPAddress") == "198.51.100.7", "call details");
            Assert.Equal("00:03:05", app.Text("lblDuration"));
            Assert.Equal("16 Normal call clearing", app.Text("lblCause"));
            Assert.Equal("Economy", app.Text("lblCallTPlan"));
            Assert.Equal("6", app.Text("lblAnswerWaitTime"));
            // The price is shown as the number followed by a space.
            Assert.StartsWith("0.3 ", app.Text("lblCallPrice"));
            Assert.NotEqual("", app.Text("lblCallTime"));
            // Back from details leads to the History panel, even though details were opened
            // directly.
            app.Click("panelDetails/btnBack");
            Assert.True(app.Visible("panelHistory"));
        }

        [Fact]
        public void SMSDetails_ShowTheMessage()
        {
            app.EnsureSignedIn();
            // SMS details are also requested by UID and waited for by their message text.
            app.UI(() => app.Form.ShowSMSDetails("s1"));
            app.WaitFor(() => app.Text("txtSMSMessage") == "See you at noon", "SMS details");
            Assert.Equal("Delivered", app.Text("lblSMSStatus"));
            Assert.StartsWith("0.06 ", app.Text("lblSMSPrice"));
        }

        [Fact]
        public void Dialpad_BuildsTheNumber_CallAndSMS()
        {
            app.EnsureSignedIn();
            Dial("");
            // Each key appends its character, so the six clicks give 7495*#.
            foreach (string key in new[] { "btnDial7", "btnDial4", "btnDial9", "btnDial5", "btnDialStar", "btnDialPound" })
                app.Click(key);
            Assert.Equal("7495*#", app.Text("txtNumber"));
            // The SMS button carries the dialed text, * and # included, into the recipient field.
            app.Click("btnSMS");
            Assert.True(app.Visible("panelSMS"));
            Assert.Equal("7495*#", app.Text("txtSmsTo"));
            app.UI(() => app.Form.ClearDialedNumber());
            Assert.Equal("", app.Text("txtNumber"));
        }

        [Fact]
        public void OutgoingCall_IsAnsweredWithPriceAndCodec_BusyKeepsTheNumber()
        {
            app.EnsureSignedIn();
            Dial("+7 (495) 123-45-67");
            app.Click("btnCall");
            Assert.True(app.Visible("panelMakingCall"));
            // Spaces, brackets and dashes are removed from the number, and the leading plus is
            // kept.
            Assert.Equal("+74951234567", app.Text("lblCalledNumber"));
            // Once the price reply arrives, the label reads destination, a dash, the price, and
            // the localized per-minute suffix.
            app.WaitFor(() => app.Text("lblPrice").StartsWith("Moscow - 0") && app.Text("lblPrice").EndsWith(Loc("PER_MIN")), "price");
            app.WaitFor(() => app.Text("lblCallState").StartsWith(Loc("CONVERSATION")), "conversation");
            // The codec name reported by the engine when the call is answered.
            Assert.Equal("PCMA", app.Text("lblCodecName"));
            // The warning panel must appear during the call within 8 seconds.
            app.WaitFor(() => app.Visible("panelWarning"), "no-voice warning", 8000);
            app.Click("btnMic");
            // A digit key pressed on the call panel is sent as DTMF and appears in the outgoing
            // field.
            app.Raise("panelMakingCall", "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.D5));
            Assert.Equal("5", app.Text("txtOutDTMF"));
            app.Click("btnTerminate");
            // Hanging up goes straight back to the dialpad and clears the number.
            Assert.True(app.Visible("panelDialpad"));
            Assert.Equal("", app.Text("txtNumber"));

            Dial("100500");
            app.Click("btnCall");
            app.WaitFor(() => app.Text("lblCallState") == Loc("SIP_ERROR_486"), "busy");
            WaitForDialpad();
            // After a failed call the dialed number is kept.
            Assert.Equal("100500", app.Text("txtNumber"));
        }

        [Fact]
        public void IncomingCall_AnsweredByEnter_DTMFShown_HangupBeforeAnswerCountsMissed()
        {
            app.EnsureSignedIn();
            // The address book must be loaded so the caller's number can be matched to a name.
            app.WaitFor(() => DataClass.getInstance().GetPersons() != null, "address book");
            // Clears the missed count, so the "(1)" check later counts only this test's missed
            // call.
            app.UI(() => app.Form.ClearMissedCalls());
            // The INVITE's From header carries the caller number, which the form shows and matches
            // to a person.
            Ring("INVITE sip:100500@127.0.0.1 SIP/2.0\r\nFrom: <sip:79161234567@sip.solmelin.com>\r\n\r\n");
            app.WaitFor(() => app.Visible("panelIncomingCall"), "incoming call");
            Assert.Equal("Anna Petrova", app.Text("lblCalledName"));
            Assert.Equal("79161234567", app.Text("lblCalledNumber"));
            // Enter, handled by the call panel's key handler, answers the ringing call and
            // switches to the in-call panel.
            app.Raise("panelMakingCall", "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Return));
            Assert.True(app.Visible("panelCall"));
            // An INFO whose body has Signal=# is received as DTMF and shown in the incoming field.
            Ring("INFO sip:100500@127.0.0.1 SIP/2.0\r\n\r\nSignal=#\r\n");
            app.WaitFor(() => app.Text("txtINDTMF") == "#", "DTMF received");
            // BYE ends the answered call from the far side.
            Ring("BYE sip:100500@127.0.0.1 SIP/2.0\r\n\r\n");
            WaitForDialpad();

            Ring("INVITE sip:100500@127.0.0.1 SIP/2.0\r\nFrom: <sip:74957654321@sip.solmelin.com>\r\n\r\n");
            app.WaitFor(() => app.Visible("panelIncomingCall"), "second incoming call");
            // CANCEL before an answer counts as a missed call.
            Ring("CANCEL sip:100500@127.0.0.1 SIP/2.0\r\n\r\n");
            app.WaitFor(() => app.Text("btnHistory").EndsWith("(1)"), "missed call on the History tab");
            WaitForDialpad();
            // The missed count is cleared again for later tests.
            app.UI(() => app.Form.ClearMissedCalls());
        }

        [Fact]
        public void RecordingAndURLOnCall_WriteTheFileAndOpenTheURL()
        {
            app.EnsureSignedIn();
            // A temporary folder with a fresh name keeps recordings from other runs out of the
            // file count below.
            string dir = Path.Combine(Path.GetTempPath(), "ipphone-rec-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string url = Path.Combine(dir, "open");
            // The form opens the configured URL with number, direction and username appended as a
            // query. A file of exactly that name is written here.
            string opened = url + "?number=79161234567&direction=OUT&username=tester";
            // The file is a shell script that creates "<its own name>.done", so the test can see
            // that it was launched.
            File.WriteAllText(opened, "#!/bin/sh\ntouch \"$0.done\"\n");
            Process.Start("chmod", "+x \"" + opened + "\"").WaitForExit();
            // The current recording folder is saved so it can be put back in finally.
            string recLocation = Properties.Settings.Default.RecLocation;
            Properties.Settings.Default.RecLocation = dir;
            app.UI(() => ((CheckBox)app.C("chkboxRecOutCalls")).Checked = true);
            app.UI(() => ((CheckBox)app.C("chkboxURLOnOutCall")).Checked = true);
            app.SetText("txtURLOnInCall", url);
            // Leave is raised so the text typed into the URL box is taken up. The out-call switch
            // uses that same URL, as the expected file name shows.
            app.Raise("txtURLOnInCall", "OnLeave", EventArgs.Empty);
            try
            {
                Dial("79161234567");
                app.Click("btnCall");
                app.WaitFor(() => app.Visible("lblRecording"), "recording");
                // Exactly one recording exists, named OUT_<number>_ followed by more text and
                // .wav.
                Assert.Single(Directory.GetFiles(dir, "OUT_79161234567_*.wav"));
                app.WaitFor(() => File.Exists(opened + ".done"), "URL opened");
                app.Click("btnTerminate");

                // A later call without recording shows no recording label.
                app.UI(() => ((CheckBox)app.C("chkboxRecOutCalls")).Checked = false);
                app.UI(() => ((CheckBox)app.C("chkboxURLOnOutCall")).Checked = false);
                Dial("79161234567");
                app.Click("btnCall");
                app.WaitFor(() => app.Text("lblCallState").StartsWith(Loc("CONVERSATION")), "conversation");
                // With recording off, the label stays hidden for the next call.
                Assert.False(app.Visible("lblRecording"));
                app.Click("btnTerminate");
            }
            finally
            {
                // Both switches and the recording folder are reset even if an assertion failed,
                // and the temporary folder is removed.
                app.UI(() => ((CheckBox)app.C("chkboxRecOutCalls")).Checked = false);
                app.UI(() => ((CheckBox)app.C("chkboxURLOnOutCall")).Checked = false);
                Properties.Settings.Default.RecLocation = recLocation;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SendSMS_CountsPartsRefusesShortNumber_AndShowsUidAndStatus()
        {
            app.EnsureSignedIn();
            // Opens the SMS panel with a number that is too short.
            app.UI(() => app.Form.SendSMSTo("12345"));
            // The sender IDs load by request, and the combo box is waited for until it shows
            // 74951110000.
            app.WaitFor(() => ((ComboBox)app.C("cbSenderID")).Text == "74951110000", "sender ids");
            app.SetText("txtMessage", new string('a', 161));
            // Past 160 characters a message is split into parts of 153. 161 characters therefore
            // need 2 parts.
            Assert.Equal("161/153 (2 SMS)", app.Text("lblSmsCounter"));
            app.Click("panelSMS/btnSend");
            // The short number is refused before anything is sent.
            Assert.Equal(Loc("WRONG_DEST"), app.Text("lblSendStatus"));

            app.SetText("txtSmsTo", "79161234567");
            app.SetText("txtMessage", "");
            app.Click("panelSMS/btnSend");
            // A valid number with an empty message also gives WRONG_DEST.
            Assert.Equal(Loc("WRONG_DEST"), app.Text("lblSendStatus"));

            app.SetText("txtMessage", "Hello");
            app.Click("panelSMS/btnSend");
            // After sending, the status shows the message UID and then the number with its
            // delivery status.
            app.WaitFor(() => app.Text("lblSendStatus").EndsWith("79161234567: Delivered "), "uid and status");
            Assert.StartsWith("UID: ", app.Text("lblSendStatus"));
        }

        [Fact]
        public void Settings_DevicesAndSwitches_AreAppliedAndKept()
        {
            app.EnsureSignedIn();
            app.Click("btnSettings");
            Assert.Equal("Stand-in microphone", app.Text("cbMicrophones"));
            Assert.False(app.C("chkboxHotKey").Enabled);

            CheckBox stun = (CheckBox)app.C("chkboxUseSTUN");
            CheckBox startup = (CheckBox)app.C("chkboxStartWithWindows");
            try
            {
                app.UI(() => stun.Checked = true);
                // Turning STUN on reaches the SIP wrapper at once, and registration has to
                // complete again.
                Assert.True(SIPWrapper.getInstance().UseSTUN);
                app.WaitFor(() => app.Text("lblSIPState") == Loc("SIP_ONLINE"), "registered again");
                app.UI(() => startup.Checked = true);
                using (RegistryKey run = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run"))
                    Assert.NotNull(run.GetValue("IPPHONE4WINDOWS"));
                // Reload reads the saved settings again, proving the switches were saved and not
                // only held in memory.
                Properties.Settings.Default.Reload();
                Assert.True(Properties.Settings.Default.UseSTUN);
                Assert.True(Properties.Settings.Default.StartWithWindows);
            }
            finally
            {
                // Both switches are turned off again even if an assertion failed.
                app.UI(() => stun.Checked = false);
                app.UI(() => startup.Checked = false);
            }
        }

        [Fact]
        public void ApiCallsNoScreenMakes_GetTheStandInsReplies()
        {
            app.EnsureSignedIn();
            SolmelinAPI api = SolmelinAPI.getInstance();
            ManualResetEvent done = new ManualResetEvent(false);
            object reply = null;
            // Resets the shared event, starts a request (which must return 0), waits up to 10
            // seconds for its callback, then returns the reply that the callback stored.
            Func<Func<int>, object> call = start =>
            {
                done.Reset();
                Assert.Equal(0, start());
                Assert.True(done.WaitOne(10000));
                return reply;
            };

            // The six-character random suffix keeps the new login distinct from every other login.
            UserRegisterInfo reg = (UserRegisterInfo)call(() => api.RegisterUser((c, r) => { reply = r; done.Set(); }, "New One", "newone" + Guid.NewGuid().ToString("N").Substring(0, 6), "secret1", "new@example.com", "79160000000", null));
            Assert.Equal(200, reg.Code);
            // Registering the existing login "tester" again must not give 200.
            Assert.NotEqual(200, ((UserRegisterInfo)call(() => api.RegisterUser((c, r) => { reply = r; done.Set(); }, "Dup", "tester", "secret1", "dup@example.com", "79160000001", null))).Code);
            Assert.Equal("Offer", ((AdsResult)call(() => api.LoadAds((c, r) => { reply = r; done.Set(); }, null))).Title);
            Assert.Equal(2, ((ContactTypesResult)call(() => api.LoadContactTypes((c, r) => { reply = r; done.Set(); }, null, ""))).items.Count);
            Assert.Equal("See you at noon", ((SMSHistoryResult)call(() => api.getSMSHistory((c, r) => { reply = r; done.Set(); }, null, "", "", 10))).items.Last().message);
            Assert.NotNull(call(() => api.LoadPhotoByPhone((c, r) => { reply = r; done.Set(); }, null, "79161234567")));
            Assert.Equal("Anna Petrova", ((PersonsInfoResult)call(() => api.LoadPersonInfo((c, r) => { reply = r; done.Set(); }, null, "p1"))).persons.Single().DisplayedName);
            // An unknown person UID gives 404 in the reply's Code.
            Assert.Equal(404, ((PersonsInfoResult)call(() => api.LoadPersonInfo((c, r) => { reply = r; done.Set(); }, null, "nobody"))).Code);
            double balance = ((UserBalanceResult)call(() => api.GetUserBalance((c, r) => { reply = r; done.Set(); }, null))).Balance;
            Assert.InRange(balance, 0.01, 1.5);

            System.Collections.Generic.List<string> loaded = new System.Collections.Generic.List<string>();
            // The callback runs once for each UID and may run on different threads, so the list is
            // locked. Only UIDs that got an image are recorded.
            Assert.Equal(0, api.LoadPhotosByPeronsUID((c, uid, img) => { lock (loaded) { if (img != null) loaded.Add(uid); } }, null, new System.Collections.Generic.List<string> { "p1", "p2" }));
            // Only p1 has a photo, so the count settles at one.
            app.WaitFor(() => { lock (loaded) return loaded.Count == 1; }, "one photo (p2 has none)");
            Assert.Equal("p1", loaded[0]);
        }
    }
}
