/*
 * Shows the logged-in user's profile: labels, the tariff plan list, and the contact, DID and
 * access number lists. Each time DataClass raises OnUserInfoUpdated, the form refills itself from
 * the user info, DIDs and access numbers that DataClass holds. Callbacks from DataClass and
 * SolmelinAPI are marshalled onto the UI thread with Invoke before they touch any control. A plan
 * change works in a loop: SetTariffPlans supplies names and IDs, a user selection sends setTPlan,
 * and that callback requests user info again, which runs SetUserInfo once more. The three
 * owner-drawn lists share one two-line row layout of 36 pixels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IPPHONE4WINDOWS
{
    public partial class ProfileForm : Form
    {

        /// <summary>
        /// Holds the names and IDs from SetTariffPlans so that a selected plan name can be turned
        /// back into an ID. While it is null, selection changes send nothing.
        /// </summary>
        private TariffPlansResult TariffPlans = null;
        // Set while SetUserInfo selects the current plan, so that selection sends no setTPlan.
        private bool ShowingUserInfo = false;

        public ProfileForm()
        {
            InitializeComponent();
            // DataClass is a shared instance, so this form is told of every user info update,
            // including ones this form did not request.
            DataClass.getInstance().OnUserInfoUpdated += new EventHandler(OnUserInfoUpdated);
            MainForm.SetupLang(this);
        }

        void OnUserInfoUpdated(object sender, EventArgs e)
        {
            // Invoke runs the block on the thread that owns the panel and waits for it, because
            // the event may be raised from another thread.
            panelProfile.Invoke(new MethodInvoker(() =>
            {
                // The spinner is hidden before the null check, so it also goes away when no user
                // info is available.
                picLoading.Hide();
                UserInfoResult user_info = DataClass.getInstance().GetUserInfo();
                if (user_info != null)
                {
                    SetUserInfo(user_info);
                }
            }));
        }

        void SetUserInfo(UserInfoResult user_info)
        {
            // On any code other than 200 the method returns before touching a control, so the form
            // keeps showing the previous values.
            if (user_info.Code != 200) return;
            lblName.Text = user_info.DisplayName;
            lblLocation.Text = user_info.CountryName;
            // The city is appended only when it is not empty. For example, "Canada" with "Calgary"
            // gives "Canada, Calgary", and "Canada" with "" stays "Canada".
            if (user_info.CityName.Length > 0) lblLocation.Text += ", " + user_info.CityName;
            lblAccountVal.Text = user_info.Account;
            // The custom format "#,0.##" groups thousands and drops trailing zeros, so 1234.5
            // shows as "1,234.5" and 0 as "0".
            lblBalanceVal.Text = user_info.Balance.ToString("#,0.##") + " " + user_info.CurrencyShort;
            // Red below CritBalance, the label's own colour otherwise.
            if (user_info.Balance < user_info.CritBalance)
                lblBalanceVal.ForeColor = Color.Red;
            else
                lblBalanceVal.ResetForeColor();
            // The current plan name is added if SetTariffPlans has not listed it yet, so that
            // IndexOf finds it. Setting SelectedIndex raises cbTariffPlans_SelectedIndexChanged,
            // which sends nothing while ShowingUserInfo is set.
            ShowingUserInfo = true;
            if (cbTariffPlans.Items.IndexOf(user_info.TPlanName) < 0)
            {
                cbTariffPlans.Items.Add(user_info.TPlanName);
                cbTariffPlans.SelectedIndex = cbTariffPlans.Items.IndexOf(user_info.TPlanName);
            }
            else
            {
                cbTariffPlans.SelectedIndex = cbTariffPlans.Items.IndexOf(user_info.TPlanName);
            }
            ShowingUserInfo = false;

            // The Personal tab repeats the country and city in separate labels, and adds the time
            // zone.
            lblCountry.Text = user_info.CountryName;
            lblCity.Text = user_info.CityName;
            lblTimeZone.Text = user_info.TimeZone;
            
            this.picAvatar.Image = DataClass.getInstance().GetAvatar();

            // Each list is cleared before it is refilled, so repeated updates replace entries
            // rather than adding duplicates.
            lbContacts.Items.Clear();
            foreach (var item in user_info.numbers)
            {
                lbContacts.Items.Add(item);
            }

            // DIDs and access numbers come from DataClass's current data rather than from
            // user_info. What they show depends on what DataClass last loaded.
            DIDListResult DIDs = DataClass.getInstance().GetDIDs();
            lbDIDs.Items.Clear();
            foreach (var item in DIDs.items)
            {
                lbDIDs.Items.Add(item);
            }

            AccessNumsListResult AccessNums = DataClass.getInstance().GetAccessNums();
            lbAccessNums.Items.Clear();
            foreach (var item in AccessNums.items)
            {
                lbAccessNums.Items.Add(item);
            }

            // The birth date label is hidden on every successful update, whatever text it holds.
            lblBirthDate.Visible = false;
        }

        /// <summary>
        /// Completion callback for an avatar load. The cookie is ignored, and a null image is
        /// replaced by DataClass's default image.
        /// </summary>
        public void OnAvatarLoaded(object Cookie, Image img)
        {
            picAvatar.Invoke(new MethodInvoker(() =>
            {
                if (img != null) picAvatar.Image = img;
                else picAvatar.Image = DataClass.getInstance().GetDefImage(100);
            })); 
        }

        public Control GetDefaultFocus()
        {
            return tabctrlProfile;
        }

        /// <summary>
        /// Index 3 is the Access Nums page, given the designer's tab order: Account, Personal, My
        /// Contacts, Access Nums, DIDs. The main form is then switched to its profile view so that
        /// the page is visible.
        /// </summary>
        public void ShowAccessNumsPage()
        {
            tabctrlProfile.SelectTab(3);
            Program.GetMainForm().SwitchTo("profile");
        }

        /// <summary>
        /// Only names not already in the combo are added, so a plan name that SetUserInfo added
        /// earlier is not listed twice. Adding items does not change the selection, so no request
        /// is sent.
        /// </summary>
        public void SetTariffPlans(TariffPlansResult TariffPlans)
        {
            this.TariffPlans = TariffPlans;
            foreach (var item in TariffPlans.TariffPlans)
            {
                if (cbTariffPlans.Items.IndexOf(item.Name) < 0)
                    cbTariffPlans.Items.Add(item.Name);
            }
        }

        private void btnLogout_Click(object sender, EventArgs e)
        {
            Program.GetMainForm().Logout();
        }

        /// <summary>
        /// The spinner stays visible until the requested update arrives and OnUserInfoUpdated hides
        /// it.
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e)
        {
            picLoading.Show();
            DataClass.getInstance().RequestUserInfo();
        }

        

        /// <summary>
        /// The list is hidden and emptied, and the spinner is shown, until OnDIDList runs.
        /// OnDIDList only appends, so it relies on this clear. No cookie is passed.
        /// </summary>
        public void LoadDIDs()
        {
            lbDIDs.Visible = false;
            lbDIDs.Items.Clear();
            picDIDLoading.Visible = true;
            SolmelinAPI.getInstance().LoadDIDList(new SolmelinAPI.OnDIDList(OnDIDList), null);
        }

        /// <summary>
        /// Works the same way as LoadDIDs, with OnAccessNumsList as the completion step.
        /// </summary>
        public void LoadAccessNums()
        {
            lbAccessNums.Visible = false;
            lbAccessNums.Items.Clear();
            picAccessNumsLoading.Visible = true;
            SolmelinAPI.getInstance().LoadAccessNumsList(new SolmelinAPI.OnAccessNumsList(OnAccessNumsList), null);
        }

        /// <summary>
        /// Undoes LoadDIDs' hiding on the UI thread and appends the returned items.
        /// </summary>
        public void OnDIDList(object Cookie, DIDListResult result)
        {
            panelProfile.Invoke(new MethodInvoker(() =>
            {
                lbDIDs.Visible = true;
                picDIDLoading.Visible = false;
                foreach (var item in result.items)
                {
                    lbDIDs.Items.Add(item);
                }
            }));
        }

        /// <summary>
        /// Undoes LoadAccessNums' hiding on the UI thread and appends the returned items.
        /// </summary>
        public void OnAccessNumsList(object Cookie, AccessNumsListResult result)
        {
            panelProfile.Invoke(new MethodInvoker(() =>
            {
                lbAccessNums.Visible = true;
                picAccessNumsLoading.Visible = false;
                foreach (var item in result.items)
                {
                    lbAccessNums.Items.Add(item);
                }
            }));
        }

        private void tabDIDs_Enter(object sender, EventArgs e)
        {
            
        }

        private void tabAccessNums_Enter(object sender, EventArgs e)
        {
            
        }


        /// <summary>
        /// A 36-pixel row fits two 16-pixel text lines placed at offsets 2 and 20: 20 + 16 = 36.
        /// The width is taken from the form.
        /// </summary>
        private void lbDIDs_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (e.Index > -1 && lbDIDs.Items.Count > 0)
            {
                e.ItemHeight = 36;
                e.ItemWidth = this.Width;
            }
        }

        /// <summary>
        /// Any exception while drawing a row is caught and ignored, which leaves that row partly
        /// drawn. An item of another type becomes null through "as" and ends up in that catch.
        /// </summary>
        private void lbDIDs_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index > -1 && lbDIDs.Items.Count > 0)
            {
                try
                {
                    DIDListResult.DIDItem item = lbDIDs.Items[e.Index] as DIDListResult.DIDItem;
                    StringFormat f = new StringFormat();
                    f.Alignment = StringAlignment.Near;

                    LinearGradientBrush backBrush = new LinearGradientBrush(e.Bounds,
                        Color.FromArgb(121, 187, 255), Color.FromArgb(65, 151, 238), LinearGradientMode.Vertical);

                    Color textColor = ThemeClass.getInstance().ItemTextColor;

                    // A row without focus gets the theme's item background. The focused row gets
                    // the selected background and text colours. The fill extends one pixel below
                    // the item's bounds.
                    if ((e.State & DrawItemState.Focus) == 0)
                    {
                        e.Graphics.FillRectangle(new SolidBrush(ThemeClass.getInstance().ItemBkColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height + 1);
                    }
                    else
                    {
                        textColor = ThemeClass.getInstance().SelectedItemTextColor;
                        e.Graphics.FillRectangle(new SolidBrush(ThemeClass.getInstance().SelectedItemBkColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height + 1);
                    }

                    Font f1 = new Font(this.Font, FontStyle.Bold);
                    Font f2 = new Font(this.Font, FontStyle.Regular);
                    SolidBrush textbrush = new SolidBrush(textColor);
                    SolidBrush redbrush = new SolidBrush(Color.Red);
                    SolidBrush yellowbrush = new SolidBrush(Color.DarkOrange);

                    // Text starts at x = 36 and leaves the left column for the flag. The number is
                    // bold on the first line, and the monthly fee and currency are drawn from 80
                    // pixels before the right edge.
                    e.Graphics.DrawString(item.Did, f1, textbrush, new RectangleF(36, e.Bounds.Y + 2, e.Bounds.Width - 80, 16), f);
                    e.Graphics.DrawString(item.MonthlyFee + " " + item.Currency, f2, textbrush, new RectangleF(e.Bounds.Width - 80, e.Bounds.Y + 2, e.Bounds.Width - 90, 16), f);

                    e.Graphics.DrawString(item.Place, f2, textbrush, new RectangleF(36, e.Bounds.Y + 20, e.Bounds.Width - 10, 16), f);

                    // The flag is chosen from the DID number itself. When no image is found, the
                    // left column stays empty.
                    Image img = DataClass.getInstance().GetCountryFlagByNumber(item.Did);
                    if (img != null)
                    {
                        e.Graphics.DrawImage(img, 2, e.Bounds.Y + 2);
                    }

                }
                catch { }
            }
        }

        private void lbAccessNums_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (e.Index > -1 && lbAccessNums.Items.Count > 0)
            {
                e.ItemHeight = 36;
                e.ItemWidth = this.Width;
            }
        }

        /// <summary>
        /// Uses the same row layout as the DID list: the formatted number in bold, then "country,
        /// city" on the second line, with the flag chosen by the raw number.
        /// </summary>
        private void lbAccessNums_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index > -1 && lbAccessNums.Items.Count > 0)
            {
                try
                {
                    AccessNumsListResult.ANItem item = lbAccessNums.Items[e.Index] as AccessNumsListResult.ANItem;
                    StringFormat f = new StringFormat();
                    f.Alignment = StringAlignment.Near;

                    SolidBrush pbrush = new SolidBrush(Color.FromArgb(45, 131, 218));

                    LinearGradientBrush backBrush = new LinearGradientBrush(e.Bounds,
                        Color.FromArgb(121, 187, 255), Color.FromArgb(65, 151, 238), LinearGradientMode.Vertical);

                    Color textColor = ThemeClass.getInstance().ItemTextColor;

                    if ((e.State & DrawItemState.Focus) == 0)
                    {
                        e.Graphics.FillRectangle(new SolidBrush(ThemeClass.getInstance().ItemBkColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height+1);
                    }
                    else
                    {
                        textColor = ThemeClass.getInstance().SelectedItemTextColor;
                        e.Graphics.FillRectangle(new SolidBrush(ThemeClass.getInstance().SelectedItemBkColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height+1);
                    }

                    Font f1 = new Font(this.Font, FontStyle.Bold);
                    Font f2 = new Font(this.Font, FontStyle.Regular);
                    SolidBrush textbrush = new SolidBrush(textColor);
                    SolidBrush redbrush = new SolidBrush(Color.Red);
                    SolidBrush yellowbrush = new SolidBrush(Color.DarkOrange);

                    e.Graphics.DrawString(item.Formated, f1, textbrush, new RectangleF(36, e.Bounds.Y + 2, e.Bounds.Width - 46, 16), f);

                    e.Graphics.DrawString(item.Country + ", " + item.City, f2, textbrush, new RectangleF(36, e.Bounds.Y + 20, e.Bounds.Width - 46, 16), f);

                    Image img = DataClass.getInstance().GetCountryFlagByNumber(item.Number);
                    if (img != null)
                    {
                        e.Graphics.DrawImage(img, 2, e.Bounds.Y + 2);
                    }

                }
                catch { }
            }
        }

        /// <summary>
        /// Unlike the other lists, a non-ContactInfo item is skipped with an early return instead
        /// of relying on the catch.
        /// </summary>
        private void lbContacts_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index > -1 && lbContacts.Items.Count > 0)
            {
                try
                {
                    ContactInfo item = lbContacts.Items[e.Index] as ContactInfo;
                    if (item == null) return;

                    Color textColor = ThemeClass.getInstance().ItemTextColor;

                    if ((e.State & DrawItemState.Focus) == 0)
                    {
                        // Among rows without focus, a contact with IsDefault above 0 gets the
                        // theme's default-item background, so it stands out from the others.
                        if (item.IsDefault > 0)
                            e.Graphics.FillRectangle(new SolidBrush(ThemeClass.getInstance().DefItemBkColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height + 1);
                        else
                            e.Graphics.FillRectangle(new SolidBrush(ThemeClass.getInstance().ItemBkColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height + 1);
                    }
                    else
                    {
                        textColor = ThemeClass.getInstance().SelectedItemTextColor;
                        e.Graphics.FillRectangle(new SolidBrush(ThemeClass.getInstance().SelectedItemBkColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height + 1);
                    }

                    StringFormat f = new StringFormat();
                    f.Alignment = StringAlignment.Near;

                    Font f1 = new Font(this.Font, FontStyle.Bold);
                    Font f2 = new Font(this.Font, FontStyle.Regular);

                    SolidBrush pbrush = new SolidBrush(Color.FromArgb(45, 131, 218));
                    LinearGradientBrush backBrush = new LinearGradientBrush(e.Bounds,
                        Color.FromArgb(121, 187, 255), Color.FromArgb(65, 151, 238), LinearGradientMode.Vertical);
                    
                    
                    SolidBrush textbrush = new SolidBrush(textColor);
                    SolidBrush redbrush = new SolidBrush(Color.Red);
                    SolidBrush yellowbrush = new SolidBrush(Color.DarkOrange);

                    // The second line shows DataClass's description of the contact type, and the
                    // icon for the same type is drawn at (6, Y+6).
                    string type = DataClass.getInstance().GetContactTypeDescc(item.Type);

                    e.Graphics.DrawString(item.Contact, f1, textbrush, new RectangleF(36, e.Bounds.Y + 2, e.Bounds.Width - 120, 16), f);

                    e.Graphics.DrawString(type, f2, textbrush, new RectangleF(36, e.Bounds.Y + 20, e.Bounds.Width-10, 16), f);

                    Image img = DataClass.getInstance().GetContactTypeImage(item.Type);
                    if (img != null)
                    {
                        e.Graphics.DrawImage(img, 6, e.Bounds.Y + 6);
                    }

                }
                catch { }
            }
        }

        private void lbContacts_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (e.Index > -1 && lbContacts.Items.Count > 0)
            {
                e.ItemHeight = 36;
                e.ItemWidth = this.Width;
            }
        }

        /// <summary>
        /// The combo stores only names, so the ID is found by name in the stored plan list.
        /// </summary>
        private void cbTariffPlans_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Before SetTariffPlans has run, selection changes send no request, nor do those
            // made by SetUserInfo.
            if (TariffPlans != null && !ShowingUserInfo)
            {
                // planid stays 0 when no plan matches the selected name, and then no request is
                // sent. For example, a name that SetUserInfo added but SetTariffPlans never listed
                // sends nothing.
                int planid = 0;
                string planname = cbTariffPlans.SelectedItem as string;
                foreach (var item in TariffPlans.TariffPlans)
                {
                    if (item.Name == planname)
                    {
                        planid = item.ID;
                        // The first plan with a matching name wins.
                        break;
                    }
                }

                if (planid > 0)
                {
                    // The spinner shows while the change is in progress, and the reload that
                    // OnSetTPlan starts hides it again.
                    picLoading.Show();
                    SolmelinAPI.getInstance().setTPlan(new SolmelinAPI.OnSetTPlan(OnSetTPlan), null, planid);
                }
            }                        
        }

        /// <summary>
        /// The result is not inspected; the user info is requested again, as Reload does, so that
        /// later updates select the plan the server now has. The spinner shown by the selection
        /// change stays until OnUserInfoUpdated hides it at the end of that reload.
        /// </summary>
        public void OnSetTPlan(object Cookie, SetTPlanResult result)
        {
            panelProfile.Invoke(new MethodInvoker(() =>
            {
                DataClass.getInstance().RequestUserInfo();
            }));
        }

        private void linkMakePayment_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link is enabled only when OpenMakePaymentPage returns true, so a false result
            // leaves it disabled until something enables it again.
            linkMakePayment.Enabled = Program.GetMainForm().OpenMakePaymentPage();
        }


        

    }
}
