/*
 * Shows call and message history in an owner-drawn list box with a search box above it. Showing or
 * hiding the list, or choosing the trailing "more" row, asks the DataClass singleton for new or
 * older history. Each reply comes back through OnHistoryEvent to OnHistory, which runs on the UI
 * thread and rebuilds the list from the cached GetHistory result through the CheckFilter search
 * rule. lbHistory_MeasureItem and lbHistory_DrawItem apply the same day-header rule so heights and
 * painting agree. lbHistory_DrawItem also stores the x positions of the call and SMS icons that
 * lbHistory_MouseClick uses for hit testing, so clicks on those icons are resolved only after a
 * row has been painted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IPPHONE4WINDOWS.Properties;

namespace IPPHONE4WINDOWS
{
    public partial class HistoryForm : Form
    {
        public HistoryForm()
        {
            InitializeComponent();
            // Hooks OnHistory to the singleton's history event, so every history reply it raises
            // rebuilds this list.
            DataClass.getInstance().OnHistoryEvent += OnHistory;
            MainForm.SetupLang(this);
        }

        public Control GetDefaultFocus()
        {
            return txtSearch;
        }

        public void ClearHistory()
        {
            lbHistory.Items.Clear();
        }

        /// <summary>
        /// X positions of the call and SMS icons, written on every painted row by
        /// lbHistory_DrawItem and read by lbHistory_MouseClick; they stay 0 until a row is drawn.
        /// With a 286-pixel row they are 234 and 260.
        /// </summary>
        private int CallBtnX;
        private int SMSBtnX;

        /// <summary>
        /// Fires on every change of Visible, on hiding as well as showing; each time the spinner is
        /// shown and "new" history is requested, and the answer arrives later in OnHistory.
        /// </summary>
        private void lbHistory_VisibleChanged(object sender, EventArgs e)
        {
            picHistoryLoading.Visible = true;
            DataClass.getInstance().RequestHistory("new");
        }

        private void RequestGetMoreListBoxItem()
        {
            picHistoryLoading.Visible = true;
            // A lone placeholder is removed so that, if the next reply is empty or an error,
            // OnHistory finds an empty list and shows a placeholder for that newest reply.
            if (lbHistory.Items.Count == 1)
            {
                if (lbHistory.Items[0] is NoContentListBoxItem || lbHistory.Items[0] is ErrorListBoxItem)
                {
                    lbHistory.Items.Clear();
                }
            }

            DataClass.getInstance().RequestHistory("older");

        }

        public void OnHistory(object sender, HistoryEventArgs e)
        {
            // Invoke runs the body synchronously on the thread that owns the panel, so the event
            // can be raised from another thread, which then waits until the list is updated.
            panelHistory.Invoke(new MethodInvoker(() =>
            {
                picHistoryLoading.Visible = false;
                Program.GetMainForm().ClearMissedCalls();
                // For a null reply, an error code or 204, a placeholder is added only to an empty
                // list, so a failed request for older items leaves the rows already shown in
                // place.
                if (e.history == null)
                {
                    if (lbHistory.Items.Count == 0)
                    {
                        lbHistory.Items.Add(new NoContentListBoxItem(MainForm.GetLocString("NO_HISTORY")));
                    }
                    return;
                }

                if (e.history.Code != 200 && e.history.Code != 204)
                {
                    if (lbHistory.Items.Count == 0)
                    {
                        lbHistory.Items.Add(new ErrorListBoxItem(e.history.Code, e.history.Desc));
                    }
                    
                    return;
                }
                if (e.history.Code == 204)
                {
                    if (lbHistory.Items.Count == 0)
                    {
                        lbHistory.Items.Add(new NoContentListBoxItem(MainForm.GetLocString("NO_HISTORY")));
                    }
                    return;
                }

                if (lbHistory.Items.Count == 1)
                {
                    if (lbHistory.Items[0] is ErrorListBoxItem || lbHistory.Items[0] is NoContentListBoxItem)
                    {
                        lbHistory.Items.Clear();
                    }
                }

                // The list is rebuilt from the whole cached GetHistory result, not from e.history,
                // which here only supplies the status code; the current search text is applied
                // again and one GetMoreListBoxItem is always appended last.
                lbHistory.BeginUpdate();
                // The selected position, not the selected entry, is restored after the rebuild, so
                // new items at the top shift the highlight to a different entry.
                int savedIndex = lbHistory.SelectedIndex;
                lbHistory.Items.Clear();

                HistoryResult historyResult = DataClass.getInstance().GetHistory();
                foreach (var item in historyResult.items)
                {
                    if (CheckFilter(item))
                        lbHistory.Items.Add(item);
                }

                lbHistory.Items.Add(new GetMoreListBoxItem());
                lbHistory.SelectedIndex = savedIndex;
                lbHistory.EndUpdate();
                lbHistory.Invalidate();
                lbHistory.Refresh();
                return;
            }
            ));
        }
        

        /// <summary>
        /// Heights here must match what lbHistory_DrawItem paints. Placeholders fill the whole list
        /// height; with AvatarSize 40, AvatarPadding 4 and HeaderHeight 20, the "more" row and a
        /// plain row are 48 and the first row of a day is 68.
        /// </summary>
        private void lbHistory_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (e.Index > -1 && lbHistory.Items.Count > 0)
            {

                if (lbHistory.Items[e.Index] is NoContentListBoxItem || lbHistory.Items[e.Index] is ErrorListBoxItem)
                {
                    e.ItemHeight = lbHistory.Height;
                    e.ItemWidth = lbHistory.Width;
                }
                else if (lbHistory.Items[e.Index] is GetMoreListBoxItem)
                {
                    e.ItemHeight = DataClass.getInstance().AvatarSize + 2*ThemeClass.getInstance().AvatarPadding;
                    e.ItemWidth = lbHistory.Width;
                }
                else
                {
                    HistoryResult.Item item = lbHistory.Items[e.Index] as HistoryResult.Item;
                    int headerHeight = 0;

                    bool newDate = false;

                    // The first row always starts a day; a later row does when the first ten
                    // characters of its ItemTime differ from the previous row's, so ItemTime must
                    // have at least ten characters and the previous row must be a history item.
                    if (e.Index == 0)
                    {
                        newDate = true;
                    }
                    else if (e.Index > 0)
                    {
                        HistoryResult.Item prevItem = lbHistory.Items[e.Index - 1] as HistoryResult.Item;
                        string prevDate = prevItem.ItemTime.Substring(0, 10);
                        string curDate = item.ItemTime.Substring(0, 10);
                        if (curDate.CompareTo(prevDate) != 0)
                        {
                            newDate = true;
                        }
                        else
                        {
                            newDate = false;
                        }
                    }

                    if (newDate)
                    {
                        headerHeight = ThemeClass.getInstance().HeaderHeight;
                    }

                    e.ItemHeight = DataClass.getInstance().AvatarSize + headerHeight + 2*ThemeClass.getInstance().AvatarPadding;
                    e.ItemWidth = lbHistory.Width;
                }
            }
        }

        private void lbHistory_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Runs for each visible row; placeholder and "more" rows are painted and returned
            // early, and history rows get an optional day header, name, direction icon, number,
            // time, action icons and avatar.
            if (e.Index <= -1 || lbHistory.Items.Count == 0)
            {
                return;
            }

            try
            {
                StringFormat sfndLeft = new StringFormat();
                sfndLeft.Alignment = StringAlignment.Near;
                StringFormat sfndRight = new StringFormat();
                sfndRight.Alignment = StringAlignment.Far;

                Font fonth1 = new Font(this.Font, FontStyle.Bold);
                Font fonth2 = new Font(this.Font.FontFamily, 11, FontStyle.Regular);
                Font fonth3 = new Font(this.Font.FontFamily, 9, FontStyle.Regular);
                Font fonth4 = new Font(this.Font.FontFamily, 8, FontStyle.Regular);
                SolidBrush brushText = null;
                bool drawRect = false;
                Color fontColor = Color.Black;

                if (lbHistory.Items[e.Index] is NoContentListBoxItem || lbHistory.Items[e.Index] is ErrorListBoxItem)
                {
                    e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                    e.Graphics.DrawString(lbHistory.Items[e.Index].ToString(), fonth1, new SolidBrush(SystemColors.WindowText), new RectangleF(2, e.Bounds.Y, e.Bounds.Width - 2, e.Bounds.Height), sfndLeft);
                    return;
                }
                else if (lbHistory.Items[e.Index] is GetMoreListBoxItem)
                {
                    ThemeClass.getInstance().DrawLBItemMore(sender, e, this.Font, lbHistory.Items[e.Index].ToString());
                    return;
                }

                HistoryResult.Item item = lbHistory.Items[e.Index] as HistoryResult.Item;
                int AvatarSize = DataClass.getInstance().AvatarSize;
                // Incoming rows show the caller (Ani) and all others the dialled number (Dnis).
                string phone = item.Direction.Contains("IN") ? item.Ani : item.Dnis;
                string personName = DataClass.getInstance().GetNameByPhone(phone);
                // The name lookup gives back the number itself when no name is known, and that
                // case is shown as "Unknown number".
                if (personName == phone) personName = "Unknown number";
                int paddingBetweenDateAndContent = 0;

                bool newDate = false;

                if (e.Index == 0)
                {
                    newDate = true;
                }
                else if (e.Index > 0)
                {
                    HistoryResult.Item prevItem = lbHistory.Items[e.Index - 1] as HistoryResult.Item;
                    string prevDate = prevItem.ItemTime.Substring(0, 10);
                    string curDate = item.ItemTime.Substring(0, 10);
                    if (curDate.CompareTo(prevDate) != 0)
                    {
                        newDate = true;
                    }
                    else
                    {
                        newDate = false;
                    }
                }

                // Same day-header rule as lbHistory_MeasureItem; the header band is HeaderHeight
                // tall and every later element is shifted down by it. DateTime.Parse reads
                // ItemTime with the current culture.
                if (newDate)
                {
                    paddingBetweenDateAndContent = ThemeClass.getInstance().HeaderHeight;
                    DateTime dateParse = DateTime.Parse(item.ItemTime);
                    e.Graphics.FillRectangle(new SolidBrush(ThemeClass.getInstance().ItemsHeaderBkColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, paddingBetweenDateAndContent);
                    e.Graphics.DrawString(dateParse.ToLongDateString(), fonth1, new SolidBrush(ThemeClass.getInstance().ItemsHeaderTextColor), new RectangleF(2, e.Bounds.Y + 2, e.Bounds.Width, 20), sfndLeft);
                }

                // DrawLBItemRectangle paints the row background and returns true for a highlighted
                // row, which then gets the selected text colour and, through drawRect, the
                // highlighted action icons.
                if (ThemeClass.getInstance().DrawLBItemRectangle(sender, e, newDate))
                {
                    drawRect = true;
                    fontColor = ThemeClass.getInstance().SelectedItemTextColor;
                }

                
                // Only the time and duration line turns red for states other than SUCCEEDED; name
                // and number keep fontColor.
                switch (item.ItemState)
                {
                    case "SUCCEEDED":
                        brushText = new SolidBrush(fontColor);
                        break;
                    default:
                        brushText = new SolidBrush(Color.Red);
                        break;
                }

                // img is an index into ilHistoryItems, so the EImageIndxes values must follow the
                // image order set in the designer. Messages and faxes pick incoming, bunch, sent
                // or failed; calls pick received, missed, succeeded or failed from direction and
                // state.
                int img = (int)Settings.EImageIndxes.img_outgoing_call_succeded;


                if (item.Function == (int)Settings.EEventTypes.ET_SMS || item.Function == (int)Settings.EEventTypes.ET_FAX)
                {
                    if (item.Direction == "IN")
                    {
                        img = (int)Settings.EImageIndxes.img_incoming_not_opened_sms;
                    }
                    else if (item.CountItems > (int)Settings.EGroupResult.MAX_SMS_RECEIVER_SHOW)
                    {
                        img = (int)Settings.EImageIndxes.img_outgoing_sms_bunch_success;
                    }
                    else if (item.ItemState == "SUCCEEDED")
                    {
                        img = (int)Settings.EImageIndxes.img_outgoing_sms_sent;
                    }
                    else
                    {
                        img = (int)Settings.EImageIndxes.img_outgoing_sms_failed;
                    }
                }
                else
                {
                    if (item.Direction == "IN")
                    {
                        if (item.ItemState == "SUCCEEDED")
                        {
                            img = (int)Settings.EImageIndxes.img_incoming_call_received;
                        }
                        else
                        {
                            img = (int)Settings.EImageIndxes.img_incoming_call_missed;
                        }
                    }
                    else
                    {
                        if (item.ItemState == "SUCCEEDED")
                        {
                            img = (int)Settings.EImageIndxes.img_outgoing_call_succeded;
                        }
                        else
                        {
                            img = (int)Settings.EImageIndxes.img_outgoing_call_failed;
                        }
                    }
                }

                string time = ThemeClass.getInstance().FormatTime(item.ItemTime);
                string duration = item.Function == (int) Settings.EEventTypes.ET_SMS || item.Function == (int)Settings.EEventTypes.ET_FAX ? "" : ", " + ThemeClass.getInstance().FormatDuration(item.Duration);
                // Text runs from the avatar column to the call icon. With width 286, AvatarSize 40
                // and AvatarPadding 4 the text starts at 50 and is 286 - 52 - 50 - 5 = 179 pixels
                // wide; the 16-pixel direction icon sits at 53 and the number follows at 69.
                int textWidth = e.Bounds.Width - 52 - (AvatarSize + 2 + 2*ThemeClass.getInstance().AvatarPadding) - 5;
                e.Graphics.DrawString(personName, fonth2, new SolidBrush(fontColor), new RectangleF(AvatarSize + 2 + 2 * ThemeClass.getInstance().AvatarPadding, e.Bounds.Y + paddingBetweenDateAndContent + ThemeClass.getInstance().AvatarPadding, textWidth, 20), sfndLeft);
                e.Graphics.DrawImage(ilHistoryItems.Images[img], AvatarSize + 5 + 2*ThemeClass.getInstance().AvatarPadding, e.Bounds.Y + 20 + paddingBetweenDateAndContent + ThemeClass.getInstance().AvatarPadding);
                e.Graphics.DrawString(phone, fonth3, new SolidBrush(fontColor), new RectangleF(AvatarSize + 5 + 16 + 2*ThemeClass.getInstance().AvatarPadding, e.Bounds.Y + paddingBetweenDateAndContent + 20 + ThemeClass.getInstance().AvatarPadding, textWidth, 16), sfndLeft);
                e.Graphics.DrawString(time + duration, fonth4, brushText, new RectangleF(AvatarSize + 5 + 2*ThemeClass.getInstance().AvatarPadding, e.Bounds.Y + 38 + paddingBetweenDateAndContent, textWidth, 16), sfndRight);

                // The icons take the last two 26-pixel slots at the right edge; every row has the
                // same width, so the last painted row sets the values that clicks use.
                CallBtnX = e.Bounds.Width - 52;
                SMSBtnX = e.Bounds.Width - 26;

                e.Graphics.DrawImage(DataClass.getInstance().GetContactActionImg(0, drawRect), CallBtnX, e.Bounds.Y + 6 + paddingBetweenDateAndContent);
                e.Graphics.DrawImage(DataClass.getInstance().GetContactActionImg(1, drawRect), SMSBtnX, e.Bounds.Y + 6 + paddingBetweenDateAndContent);

                // The avatar is drawn only when the lookup returns an image; otherwise its square
                // stays empty.
                Image photo = DataClass.getInstance().GetImageByPhone(phone, AvatarSize, null);
                if (photo != null)
                {
                    e.Graphics.DrawImage(photo, ThemeClass.getInstance().AvatarPadding, e.Bounds.Y + paddingBetweenDateAndContent + ThemeClass.getInstance().AvatarPadding, AvatarSize, AvatarSize);
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and the row is left as far as it was drawn; other rows still
                // paint.
                Logger.getInstance().Error("Failed to draw history item no." + e.Index + ", reason: " + ex.Message);
            }
        }

        private void lbHistory_DoubleClick(object sender, EventArgs e)
        {
            OpenDetails();
        }

        private void lbHistory_MouseClick(object sender, MouseEventArgs e)
        {
            // Placeholder rows ignore clicks, the "more" row loads older history, and on a history
            // row only the two icon areas act; double-click opens details separately.
            int index = lbHistory.IndexFromPoint(e.Location);
            if (index < 0 || lbHistory.Items.Count == 0)
            {
                return;
            }

            if (lbHistory.Items[index] is NoContentListBoxItem || lbHistory.Items[index] is ErrorListBoxItem)
            {
                return;
            }
            else if (lbHistory.Items[index] is GetMoreListBoxItem)
            {
                RequestGetMoreListBoxItem();
                return;
            }

            HistoryResult.Item item = lbHistory.Items[index] as HistoryResult.Item;
            // The offset is taken from the top of the clicked row's content, below its day header
            // if it has one: MeasureItem gives rows AvatarSize + 2*AvatarPadding, plus 20 under a
            // header. A click in the header gives a negative offset.
            Rectangle row = lbHistory.GetItemRectangle(index);
            int offsetY = e.Location.Y - row.Y - (row.Height - DataClass.getInstance().AvatarSize - 2 * ThemeClass.getInstance().AvatarPadding);
            int clickX = e.Location.X;
            // Both icons answer for offsets 6 to 48 below the content top, whatever AvatarSize is.
            // With CallBtnX 234 and SMSBtnX 260, x 240 calls and x 270 sends a message; x 260
            // exactly matches neither.
            bool callBtn = (offsetY >= 6 && offsetY <= 48 && (clickX > CallBtnX && clickX < SMSBtnX));
            bool smsBtn = (offsetY >= 6 && offsetY <= 48 && clickX > SMSBtnX);
            string phone = item.Direction == "IN" ? item.Ani : item.Dnis;
            if (callBtn)
            {
                Program.GetMainForm().CallTo(phone);
                return;
            }
            else if (smsBtn)
            {
                Program.GetMainForm().SendSMSTo(phone);
            }

        }

        /// <summary>
        /// An empty search lets every item through. Otherwise numbers match case-sensitively, with
        /// Ani checked only on incoming items and Dnis on all items, and the contact's displayed
        /// name matches case-insensitively when a person is attached.
        /// </summary>
        private bool CheckFilter(HistoryResult.Item item)
        {
            if (txtSearch.Text.Length != 0)
            {
                if (item.Direction == "IN" && item.Ani.Contains(txtSearch.Text))
                    return true;
                if (item.Dnis.Contains(txtSearch.Text))
                    return true;
                if (item.person != null && item.person.DisplayedName.ToLower().Contains(txtSearch.Text.ToLower()))
                    return true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refilters the cached history on each keystroke without asking for new data; with no
        /// cached items the list is left as it is. When nothing matches, only the "more" row
        /// remains, and no selection is restored.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            HistoryResult historyResult = DataClass.getInstance().GetHistory();
            if (historyResult == null || historyResult.items.Count == 0)
                return;
            lbHistory.BeginUpdate();
            lbHistory.Items.Clear();
            foreach (var item in historyResult.items)
            {
                if (CheckFilter(item))
                    lbHistory.Items.Add(item);
            }
            lbHistory.Items.Add(new GetMoreListBoxItem());
            lbHistory.EndUpdate();
        }

        private void picClear_Click(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged, which rebuilds the unfiltered list.
            txtSearch.Text = "";
        }

        /// <summary>
        /// Acts on the selected row: placeholders do nothing, the "more" row loads older history,
        /// message and fax rows open message details, and all other rows open call details, both by
        /// UID.
        /// </summary>
        public void OpenDetails()
        {
            if (lbHistory.SelectedIndex < 0)
                return;
            if (lbHistory.Items[lbHistory.SelectedIndex] is NoContentListBoxItem || lbHistory.Items[lbHistory.SelectedIndex] is ErrorListBoxItem)
            {
                return;
            }
            else if (lbHistory.Items[lbHistory.SelectedIndex] is GetMoreListBoxItem)
            {
                RequestGetMoreListBoxItem();
                return;
            }
            HistoryResult.Item item = lbHistory.Items[lbHistory.SelectedIndex] as HistoryResult.Item;
            if (item.Function == (int)Settings.EEventTypes.ET_SMS || item.Function == (int)Settings.EEventTypes.ET_FAX)
            {
                Program.GetMainForm().ShowSMSDetails(item.UID);
            }
            else 
            {
                Program.GetMainForm().ShowCallDetails(item.UID);
            }
        }

        private void lbHistory_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Space or Right opens details; Enter calls the row's number and Ctrl+Enter sends it a
            // message, while Enter on the "more" row does nothing.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Right)
            {
                OpenDetails();
                return;
            }
            else if (e.KeyCode == Keys.Return && lbHistory.SelectedIndex > -1)
            {
                if (lbHistory.Items[lbHistory.SelectedIndex] is HistoryResult.Item)
                {
                    HistoryResult.Item item = lbHistory.Items[lbHistory.SelectedIndex] as HistoryResult.Item;
                    string phone = item.Direction == "IN" ? item.Ani : item.Dnis;
                    if (e.Control)
                    {
                        Program.GetMainForm().SendSMSTo(phone);
                    }
                    else
                    {
                        Program.GetMainForm().CallTo(phone);
                    }
                    return;
                }
                else if (lbHistory.Items[lbHistory.SelectedIndex] is GetMoreListBoxItem)
                {
                    return;
                }
            }
            else if (Char.IsLetterOrDigit((char)(e.KeyValue)) && e.KeyCode <= Keys.Z)
            {
                // Type-to-search: KeyValue is the key code, so a letter is appended in upper case
                // whatever Shift says (the name match ignores case) and numpad digits, above
                // Keys.Z, are not caught. The append raises TextChanged, and the caret is moved to
                // the end.
                txtSearch.Text += ((char)(e.KeyValue));
                txtSearch.Focus();
                txtSearch.SelectionStart = txtSearch.Text.Length;
            }
        }

        private void panelHistory_BackColorChanged(object sender, EventArgs e)
        {
            // Keeps the search strip white whenever the panel background changes.
            panelSearch.BackColor = Color.White;
        }

        private void txtSearch_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Tab from the search box selects the first row when none is selected, so keyboard
            // actions have a target.
            if (e.KeyCode == Keys.Tab)
            {
                if (lbHistory.SelectedIndex < 0 && lbHistory.Items.Count > 0)
                {
                    lbHistory.SelectedIndex = 0;
                }
                lbHistory.Focus();
            }
        }


    }
}
