/*
 * Shows one contact's details in a read-only card and lets the user act on the contact's numbers
 * and call history. SetPersonInfo fills every label, the contacts list and the photo from a
 * PersonInfo, and the two callbacks later replace the photo, notes and numbers when asynchronous
 * loads finish. Both owner-drawn lists lay out 36-pixel rows with a type icon on the left and up
 * to two action icons on the right. The drawing handlers store the icon positions in shared
 * fields, and the click handlers hit-test against them. The contact type number decides which
 * icons appear and which action a click starts.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows;

using System.Diagnostics;

namespace IPPHONE4WINDOWS
{
    public partial class ContactInfoForm : Form
    {
        #region Fields (3)

        /// <summary>
        /// Set by SetPersonInfo and read by the history handlers, so SetPersonInfo must run before
        /// the History tab is shown.
        /// </summary>
        private PersonInfo person;
        /// <summary>
        /// Left edge of the call icon, written by both DrawItem handlers as row width minus 52 and
        /// read by both MouseClick handlers; it is 0 until a row has been drawn.
        /// </summary>
        private int CallBtnX;
        /// <summary>
        /// Left edge of the SMS/mail/web icon, written as row width minus 26; anything to its right
        /// in the icon band counts as a click on that icon.
        /// </summary>
        private int SMSBtnX;

        #endregion Fields

        #region Constructors (1)

        public ContactInfoForm()
        {
            // Controls must exist before SetupLang can apply localized text to them.
            InitializeComponent();
            MainForm.SetupLang(this);
        }

        #endregion Constructors

        #region Methods (14)


        /// <summary>
        /// Replaces everything shown with the given person's data and resets the view to the first
        /// tab and the first number.
        /// </summary>
        public void SetPersonInfo(PersonInfo person)    
        {
            this.person = person;

            // Cleared first so numbers from a previously shown person do not remain.
            lbPersonContacts.Items.Clear();

            lblDisplayedName.Text = person.DisplayedName;
            lblFirstName.Text=person.FirstName;
            lblMiddleName.Text=person.MiddleName; 
            lblLastName.Text=person.FamilyName;

            picPhoto.Image=person.PersonImage;

            txtNotes.Text=person.Notes;

            lblCompany.Text = person.Company;
            lblDepartment.Text = person.Department;
            lblJobTitle.Text = person.JobTitle;
            lblCategories.Text = person.Categories;
         
            lblSpouse.Text = person.Spouse;
            lblChildren.Text = person.Children;

            // An empty date string leaves the label blank instead of passing it to the formatter.
            if (person.Anniversary.Length > 0) {
                lblAniversary.Text = ThemeClass.getInstance().FormatLongDate(person.Anniversary);
            }
            else {
                lblAniversary.Text = "";
            }

            if (person.BirthDate.Length > 0)
            {
                lblBirthDate.Text = ThemeClass.getInstance().FormatLongDate(person.BirthDate);
            }
            else
            {
                lblBirthDate.Text = "";
            }

            // Every number is added here unfiltered; OnPersonsLoaded applies a type filter when it
            // repopulates the list.
            foreach (var numb in person.numbers)
            {
                lbPersonContacts.Items.Add(numb);
            }
            
            if (lbPersonContacts.Items.Count > 0)
            {
                lbPersonContacts.SelectedIndex = 0;
            }
           
            tabCtrlInfo.SelectedIndex = 0;

            // Requests a 100-pixel photo; the returned image replaces the one set above, and
            // OnPhotoLoaded may replace it again when loading completes.
            picPhoto.Image = DataClass.getInstance().GetImageByUID(person.PersonUid,100,OnPhotoLoaded);
            
        }

   
        public void OnPhotoLoaded(object Cookie,Image img)
        {
                // The callback can arrive on another thread, so the assignment is marshalled to
                // the panel's UI thread with Invoke.
                this.panelContactInfo.Invoke(new MethodInvoker(() 
                        =>
                    {
                        picPhoto.Image=img;
                    }));
        
        }

        /// <summary>
        /// Replaces the notes and numbers with the first person in the loaded result, marshalled to
        /// the UI thread.
        /// </summary>
        public void OnPersonsLoaded(object Cookie, PersonsInfoResult persons)
        {
            this.panelContactInfo.Invoke(new MethodInvoker(()
                    =>
            {
                 txtNotes.Text = persons.persons[0].Notes;                 
              
                lbPersonContacts.Items.Clear();

                foreach (var numb in persons.persons[0].numbers)
                {
                    // Keeps only non-empty contacts whose type is 101 to 299; for example, types
                    // 100 and 300 are both dropped.
                    if (numb.Contact.Length > 0 && numb.Type > 100 && numb.Type < 300)
                    {
                        lbPersonContacts.Items.Add(numb);
                    }
                }         

                if (lbPersonContacts.Items.Count > 0)
                {
                    lbPersonContacts.SelectedIndex = 0;
                }

            }));
        } 


        private void btnBack_Click(object sender, EventArgs e)
        {
            // Returns to the contacts view; the Backspace handler below does the same.
            Program.GetMainForm().SwitchTo("contacts");
        }


        private void lblMiddleNameL_Click(object sender, EventArgs e)
        {
            
        }

        private void lbPersonContacts_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (e.Index > -1 && this.lbPersonContacts.Items.Count > 0)
            {
                // Fixed row height of 36 pixels, which the click handler relies on when it takes
                // the Y position modulo 36.
                e.ItemHeight = 36;
                e.ItemWidth = this.Width;
            }
        }

        private void lbPersonContacts_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index <= -1 || this.lbPersonContacts.Items.Count == 0)
            {
                return;
            }

            try
            {
                ContactInfo itm = this.lbPersonContacts.Items[e.Index] as ContactInfo;
                bool Highlighted = false;
                StringFormat sfmt = new StringFormat();
                sfmt.Alignment = System.Drawing.StringAlignment.Near;

                Color TextColor = ThemeClass.getInstance().ItemTextColor;

                if ((e.State & DrawItemState.Focus) == 0)
                {
                    // Height+1 paints over the one-pixel gap below each row.
                    e.Graphics.FillRectangle(new SolidBrush(ThemeClass.getInstance().ItemBkColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height+1);
                }
                
                else
                {
                    Highlighted = true;
                    TextColor = ThemeClass.getInstance().SelectedItemTextColor;

                    e.Graphics.FillRectangle(new SolidBrush(ThemeClass.getInstance().SelectedItemBkColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height+1);
                }

                Font fntBold = new Font(this.Font, FontStyle.Bold);
                Font fntSMRegular = new Font(this.Font, FontStyle.Regular);
                SolidBrush txBrush = new SolidBrush(TextColor);

                string strTypeDesc = DataClass.getInstance().GetContactTypeDescc(itm.Type);

                // Text starts at x=36, leaving room for the type icon drawn at x=6; the first line
                // is narrowed by 120 pixels so it does not run under the action icons.
                e.Graphics.DrawString(itm.Contact, fntBold, txBrush, new RectangleF(36 , e.Bounds.Y+2, e.Bounds.Width-120, 16), sfmt);
                e.Graphics.DrawString(strTypeDesc, fntSMRegular, txBrush, new RectangleF(36 , e.Bounds.Y + 20, e.Bounds.Width - 10, 16), sfmt);
                
                // For a 268-pixel row this gives CallBtnX=216 and SMSBtnX=242, the values
                // MouseClick compares against.
                CallBtnX = e.Bounds.Width - 52;
                SMSBtnX = e.Bounds.Width - 26;

                // Types 100-199 and 300-399 show both call and SMS icons; 700-799 and 500-599 show
                // a single icon in the SMS slot; any other type shows no action icon.
                if ((itm.Type >= 100 && itm.Type<200)||(itm.Type >= 300 && itm.Type<400))
                {
                    e.Graphics.DrawImage(DataClass.getInstance().GetContactActionImg(0, Highlighted), CallBtnX, e.Bounds.Y + 6);
                    e.Graphics.DrawImage(DataClass.getInstance().GetContactActionImg(1, Highlighted), SMSBtnX, e.Bounds.Y + 6);
                }
                else if (itm.Type >= 700 && itm.Type < 800)
                {
                    e.Graphics.DrawImage(DataClass.getInstance().GetContactActionImg(2, Highlighted), SMSBtnX, e.Bounds.Y + 6);
                }
                else if (itm.Type >= 500 && itm.Type < 600)
                {
                    e.Graphics.DrawImage(DataClass.getInstance().GetContactActionImg(3, Highlighted), SMSBtnX, e.Bounds.Y + 6);
                }

                Image typeImage = DataClass.getInstance().GetContactTypeImage(itm.Type);
                if (typeImage != null)
                {
                     e.Graphics.DrawImage(typeImage, (float)6, e.Bounds.Y + 6);
                }
            }
            catch
            {
            }
        }

        private void lbPersonContacts_MouseClick(object sender, MouseEventArgs e)
        {
            // The row is taken from the current selection, not from the click point; a click has
            // already selected the row under the pointer.
            int index = this.lbPersonContacts.SelectedIndex;

            if (index < 0)
            {
                return;
            }

            ContactInfo itm = this.lbPersonContacts.Items[index] as ContactInfo;

            // Because every row is 36 pixels high, Y modulo 36 is the offset inside the row; for
            // example, Y=80 gives 8, which lies within the 6-32 icon band.
            int offsetY = e.Location.Y % 36;
            int x = e.Location.X;

            // The call zone lies strictly between the two icon edges, and the SMS zone is anything
            // right of SMSBtnX.
            bool isCall = (offsetY >= 6 && offsetY <= 32) && (x > this.CallBtnX && x < this.SMSBtnX);
            bool isSMS = (offsetY >= 6 && offsetY <= 32) && (x > this.SMSBtnX);

            if (isCall)
            {
                // A click in the call zone dials only for types that show a call icon; otherwise
                // the click does nothing.
                if ((itm.Type >= 100 && itm.Type < 200) || (itm.Type >= 300 && itm.Type < 400))
                {
                    Program.GetMainForm().CallTo(itm.Contact);
                }
                return;
            }

            if (isSMS)
            {
                // Types 700-799 open a mailto link, and types 500-599 pass the contact string
                // directly to the shell.
                if (itm.Type >= 700 && itm.Type < 800)
                {
                    Process.Start("mailto:" + itm.Contact);
                }
                else if (itm.Type >= 500 && itm.Type < 600)
                {
                    Process.Start(itm.Contact);
                }
                else
                {
                    // Every other type, including ones drawn with no SMS icon, goes to SendSMSTo.
                    Program.GetMainForm().SendSMSTo(itm.Contact);
                }
            }
        }

        /// <summary>
        /// Runs on every visibility change, both show and hide, and rebuilds the list from the full
        /// history each time.
        /// </summary>
        private void lbHistory_VisibleChanged(object sender, EventArgs e)
        {
            lbHistory.Items.Clear();

            HistoryResult res = DataClass.getInstance().GetHistory();

            // With no history at all, the list stays empty and no placeholder row is added.
            if (res == null || res.items.Count == 0)
            {
                return;
            }

            foreach (var item in res.items)
            {
                // For incoming entries the other party is the Ani, and for outgoing entries it is
                // the Dnis; only entries whose number belongs to this person are kept.
                string num = item.Direction == "IN" ? item.Ani : item.Dnis;

                if (person.HasContact(num))
                {
                    lbHistory.Items.Add(item);
                }
            }

            if (lbHistory.Items.Count == 0)
            {
                // The placeholder row is drawn as plain text by lbHistory_DrawItem and ignored by
                // lbHistory_MouseClick.
                lbHistory.Items.Add(new NoContentListBoxItem(MainForm.GetLocString("NO_HISTORY_WITH_THE_CONTACT")));
            }
        }

        private void lbHistory_MouseCaptureChanged(object sender, EventArgs e)
        {

        }

        private void lbHistory_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (e.Index > -1 && this.lbHistory.Items.Count > 0)
            {
                e.ItemHeight = 36;
                e.ItemWidth = this.Width;
            }
        }

        private void lbHistory_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index <= -1 || this.lbHistory.Items.Count == 0)
            {
                return;
            }

            try
            {
                Font fntBold = new Font(this.Font, FontStyle.Bold);
                StringFormat sfmt = new StringFormat();
                sfmt.Alignment = StringAlignment.Near;

                // Placeholder and error rows are drawn with system window colors and skip the icon
                // layout.
                if (lbHistory.Items[e.Index] is NoContentListBoxItem || lbHistory.Items[e.Index] is ErrorListBoxItem)
                {
                    e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                    e.Graphics.DrawString(lbHistory.Items[e.Index].ToString(), fntBold, new SolidBrush(SystemColors.WindowText), new RectangleF(2, e.Bounds.Y, e.Bounds.Width - 2, e.Bounds.Height), sfmt);
                    return;
                }

                HistoryResult.Item itm = this.lbHistory.Items[e.Index] as HistoryResult.Item;
                bool Highlighted = false;

                Color TextColor = ThemeClass.getInstance().ItemTextColor;

                if ((e.State & DrawItemState.Focus) == 0)
                {
                    e.Graphics.FillRectangle(new SolidBrush(ThemeClass.getInstance().ItemBkColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                }
                else
                {
                    Highlighted = true;
                    TextColor = ThemeClass.getInstance().SelectedItemTextColor;

                    e.Graphics.FillRectangle(new SolidBrush(ThemeClass.getInstance().SelectedItemBkColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                }

                Font fntRegular2 = new Font(this.Font, FontStyle.Regular);
                SolidBrush txBrush = new SolidBrush(TextColor);
                SolidBrush redBrush = new SolidBrush(Color.Red);

                // The same Ani/Dnis choice as in lbHistory_VisibleChanged, so the number shown
                // matches the one used for filtering.
                string num = itm.Direction == "IN" ? itm.Ani : itm.Dnis;
                string date = ThemeClass.getInstance().FormatDateTime(itm.ItemTime);
                string duration = ThemeClass.getInstance().FormatDuration(itm.Duration);

                SolidBrush txBrush2 = null;

                // Only the state "SUCCEEDED" keeps the normal color; any other state draws the
                // date and duration line in red.
                switch (itm.ItemState)
                {
                    case "SUCCEEDED":
                        txBrush2 = txBrush;
                        break;

                    default:
                        txBrush2 = redBrush;
                        break;
                }

                e.Graphics.DrawString(num, fntBold, txBrush, new RectangleF(36, e.Bounds.Y + 2, e.Bounds.Width - 46, 16), sfmt);
                e.Graphics.DrawString(date + ", " + duration, fntRegular2, txBrush2, new RectangleF(36, e.Bounds.Y + 20, e.Bounds.Width - 46, 16), sfmt);


                // The icons depend on the type this person has stored for the number, not on the
                // history entry itself.
                int type = person.FindContactType(num);

                // These overwrite the same fields that the contacts list writes, so whichever list
                // drew last sets the hit-test positions.
                CallBtnX = e.Bounds.Width - 52;
                SMSBtnX = e.Bounds.Width - 26;

                if ((type >= 100 && type < 200) || (type >= 300 && type < 400))
                {
                    e.Graphics.DrawImage(DataClass.getInstance().GetContactActionImg(0, Highlighted), CallBtnX, e.Bounds.Y + 6);
                    e.Graphics.DrawImage(DataClass.getInstance().GetContactActionImg(1, Highlighted), SMSBtnX, e.Bounds.Y + 6);
                }
                else if (type >= 700 && type < 800)
                {
                    e.Graphics.DrawImage(DataClass.getInstance().GetContactActionImg(2, Highlighted), SMSBtnX, e.Bounds.Y + 6);
                }
                else if (type >= 500 && type < 600)
                {
                    e.Graphics.DrawImage(DataClass.getInstance().GetContactActionImg(3, Highlighted), SMSBtnX, e.Bounds.Y + 6);
                }

                Image typeImage = DataClass.getInstance().GetContactTypeImage(type);
                if (typeImage != null)
                {
                    e.Graphics.DrawImage(typeImage, (float)6, e.Bounds.Y + 6);
                }
            }
            catch
            {
            }
        }

        private void lbHistory_MouseClick(object sender, MouseEventArgs e)
        {
            int index = this.lbHistory.SelectedIndex;

            if (index < 0)
            {
                return;
            }

            // Placeholder, error and get-more rows carry no number, so clicks on them are ignored.
            if (lbHistory.Items[lbHistory.SelectedIndex] is NoContentListBoxItem || lbHistory.Items[lbHistory.SelectedIndex] is ErrorListBoxItem)
            {
                return;
            }

            if (lbHistory.Items[lbHistory.SelectedIndex] is GetMoreListBoxItem)
            {
                return;
            }

            HistoryResult.Item itm = this.lbHistory.Items[index] as HistoryResult.Item;
            string num = itm.Direction == "IN" ? itm.Ani : itm.Dnis;

            int offsetY = e.Location.Y % 36;
            int x = e.Location.X;

            bool isCall = (offsetY >= 6 && offsetY <= 32) && (x > this.CallBtnX && x < this.SMSBtnX);
            bool isSMS = (offsetY >= 6 && offsetY <= 32) && (x > this.SMSBtnX);

            int type = person.FindContactType(num);

            if (isCall)
            {
                // Here the call range is 100-299, which is wider than the 100-199 and 300-399
                // ranges used to decide whether a call icon is drawn.
                if (type >= 100 && type < 300)
                {
                    Program.GetMainForm().CallTo(num);
                }
                return;
            }

            // Same dispatch as the contacts list, but based on the number's stored type: mailto,
            // shell start, or SMS.
            if (isSMS)
            {
                if (type >= 700 && type < 800)
                {
                    Process.Start("mailto:" + num);
                }
                else if (type >= 500 && type < 600)
                {
                    Process.Start(num);
                }
                else
                {
                    Program.GetMainForm().SendSMSTo(num);
                }
            }
        }

        private void panelContactInfo_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Backspace acts like the Back button only while the panel receives the key preview.
            if (e.KeyCode == Keys.Back)
            {
                Program.GetMainForm().SwitchTo("contacts");
            }
        }

        #endregion Methods
    }
}
