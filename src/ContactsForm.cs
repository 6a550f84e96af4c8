/*
 * Shows the persons held by the DataClass singleton in an owner-drawn list box, filtered by the
 * search box text. The constructor subscribes to the contacts-updated event, and each change of
 * the list box's visibility asks DataClass for persons again. The update handler runs on the UI
 * thread through Invoke and rebuilds the rows, or shows one error or placeholder row. DrawItem
 * paints each person row with avatar, name, first number and two icons, and stores the icon
 * x-positions in two fields that the mouse-click handler reads to choose between calling and
 * texting. Letter and digit keys pressed in the list are passed on to the search box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace IPPHONE4WINDOWS
{
	public partial class ContactsForm : Form
	{ 
		/// <summary>
		/// Left edge of the call icon. DrawItem writes it on every person row it paints and the
		/// click handler reads it; it stays 0 until a person row has been drawn.
		/// </summary>
		private int CallBtnX;
		/// <summary>
		/// Left edge of the SMS icon; any click to its right, inside the icon band, counts as SMS.
		/// </summary>
		private int SMSBtnX;

		#region Init
		public ContactsForm()
		{
			InitializeComponent();
			DataClass.getInstance().OnContactsUpdated += OnContactsUpdated;
			// The spinner stays visible until the first update arrives, and the handler then hides
			// it.
			picLoading.Show();
			lbContacts.BorderStyle = BorderStyle.None;
			MainForm.SetupLang(this);
		}

		public Control GetDefaultFocus()
		{
			return txtSearch;
		}

		public void OnContactsUpdated(object sender, ContactsEventArgs e)
		{
			// Invoke runs the delegate on the panel's UI thread, so the event may be raised from
			// any thread. Control reaches the filtered rebuild only when the cache has persons and
			// the event code is not 204.
			panelContacts.Invoke(new MethodInvoker(
					delegate()
					{
						picLoading.Hide();
						PersonsInfoResult persinf = DataClass.getInstance().GetPersons();
						// A 204 while the cache still holds persons leaves the current rows
						// untouched.
						if (e.persons.Code == 204 && persinf.persons.Count > 0)
							return;
						if (e.persons.Code != 200 && e.persons.Code != 204
							&& persinf.persons.Count == 0)
						{
							// Only a lone placeholder or error row is removed; if other rows are
							// present, the error row is appended below them.
							if (lbContacts.Items.Count == 1)
							{
								if (lbContacts.Items[0] is NoContentListBoxItem || lbContacts.Items[0] is ErrorListBoxItem)
									lbContacts.Items.Clear();
							}
							lbContacts.Items.Add(new ErrorListBoxItem(persinf.Code, persinf.Desc));
							return;
						}
						if (e.persons.Code == 204 && persinf.persons.Count == 0)
						{
							if (lbContacts.Items.Count == 1) {
								if (lbContacts.Items[0] is NoContentListBoxItem || lbContacts.Items[0] is ErrorListBoxItem)
									lbContacts.Items.Clear();
							}
							lbContacts.Items.Add(new NoContentListBoxItem(MainForm.GetLocString("NO_CONTACTS")));
							return;
						}
						// At this point the event code is 200, or the cache has persons. With an
						// empty cache the cached result's own Code decides between an error row
						// and the no-contacts row.
						if (persinf.persons.Count == 0) {
							lbContacts.Items.Clear();
							if(persinf.Code != 200)
							{
								lbContacts.Items.Add(new ErrorListBoxItem(persinf.Code, persinf.Desc));
								return;
							}
							lbContacts.Items.Add(new NoContentListBoxItem(MainForm.GetLocString("NO_CONTACTS")));
							return;
						}

						// BeginUpdate stops repainting until EndUpdate, so rows are not drawn one
						// by one during the rebuild.
						lbContacts.BeginUpdate();
						lbContacts.Items.Clear();

						foreach (PersonInfo person in persinf.persons) 
						{
							if (CheckFilter(person)) 
								lbContacts.Items.Add(person);
						}

						// The count row holds the total number of persons, not the number that
						// passed the filter. For example, 50 persons with 3 matches gives 3 rows
						// and a count of 50.
						lbContacts.Items.Add(new ItemCountListBoxItem(MainForm.GetLocString("TOTAL_CONTACTS_COUNT"), persinf.persons.Count));
						lbContacts.EndUpdate();
						picLoading.Hide();
					}
				));
		}

		public void ClearContacts()
		{
			lbContacts.Items.Clear();
		}

		private void lbContacts_MouseClick(object sender, MouseEventArgs e)
		{
			// IndexFromPoint returns -1 when no row lies under the cursor.
			int index = lbContacts.IndexFromPoint(e.Location);
			if (index < 0 || lbContacts.Items.Count == 0)
				return;

			if (lbContacts.Items[index] is NoContentListBoxItem || lbContacts.Items[index] is ErrorListBoxItem || lbContacts.Items[index] is ItemCountListBoxItem) {
				return;
			}

			if (lbContacts.Items[index] is GetMoreListBoxItem) {
				return;
			}

			PersonInfo person = lbContacts.Items[index] as PersonInfo;
			// Only the first number counts, and only when its Type is from 100 to 299. DrawItem
			// applies the same rule, so a click can act only on rows that show the icons.
			string number = person.numbers.Count > 0 && person.numbers[0].Type >= 100 && person.numbers[0].Type < 300 ? person.numbers[0].Contact : string.Empty;
			if (number == string.Empty)
				return;
			// The hit band is 24 pixels centred on the clicked row's middle, where DrawItem puts
			// the icons. With AvatarSize 48 and padding 2 that is offsets 14 to 38 in the row.
			Rectangle row = lbContacts.GetItemRectangle(index);
			int offsetY = e.Location.Y - row.Y;
			int fromSectionY = row.Height / 2 - 12;
			int toSectionY = row.Height / 2 + 12;
			int pointX = e.Location.X;
			// Call is strictly between the two icon edges, and SMS is anything right of the SMS
			// edge. On a 288-pixel row the edges are 236 and 262, so call covers x 237 to 261 and
			// SMS covers x 263 and beyond.
			bool clickedCall = offsetY >= fromSectionY && offsetY <= toSectionY 
				&& (pointX > CallBtnX && pointX < SMSBtnX);
			bool clickedSMS = offsetY >= fromSectionY && offsetY <= toSectionY
				&& (pointX > SMSBtnX);
			if (clickedCall)
				Program.GetMainForm().CallTo(number);
			else if (clickedSMS)
				Program.GetMainForm().SendSMSTo(number);
		}

		private void lbContacts_DoubleClick(object sender, EventArgs e)
		{
			// A double click acts on the selected row, not on the row under the cursor.
			if (lbContacts.SelectedIndex < 0)
				return;
			if (lbContacts.Items[lbContacts.SelectedIndex] is NoContentListBoxItem || lbContacts.Items[lbContacts.SelectedIndex] is ErrorListBoxItem 
				|| lbContacts.Items[lbContacts.SelectedIndex] is ItemCountListBoxItem){
				return;
			}

			if (lbContacts.Items[lbContacts.SelectedIndex] is GetMoreListBoxItem) {
				return;
			}
			PersonInfo person = (lbContacts.Items[lbContacts.SelectedIndex] as PersonInfo);
			Program.GetMainForm().ShowPersonInfo(person);
		}

		private void lbContacts_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			// With OwnerDrawVariable this runs once for each row added. The count row takes the
			// theme header height, and every other row takes the avatar size plus padding above
			// and below.
			if (e.Index <= -1 || lbContacts.Items.Count == 0)
			{
				return;
			}
			else
			{
				if (lbContacts.Items[e.Index] is ItemCountListBoxItem) {
					e.ItemHeight = ThemeClass.getInstance().HeaderHeight;
				} else {
					e.ItemHeight = DataClass.getInstance().AvatarSize + 2 * ThemeClass.getInstance().AvatarPadding;
				}
				e.ItemWidth = this.Width;
			}
		}

		private void lbContacts_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if (e.Index <= -1 || lbContacts.Items.Count == 0)
				return;
			// Any exception while a row is painted is swallowed by the empty catch, so that row
			// may be left partly drawn.
			try
			{
				// The cast gives null for non-person rows, and each of those kinds returns before
				// person is used.
				PersonInfo person = lbContacts.Items[e.Index] as PersonInfo;
				int imgSize = DataClass.getInstance().AvatarSize;
				bool is_selected = false;

				StringFormat drawFormat = new StringFormat();
				drawFormat.Alignment = StringAlignment.Near;
				Font boldNameFont = new Font(Font, FontStyle.Bold);
				Font nameFont = new Font(Font.FontFamily, 12.0f, FontStyle.Regular);
				Font numberFont = new Font(Font, FontStyle.Regular);
				SolidBrush darkBlue = new SolidBrush(Color.FromArgb(45, 131, 218));
				LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, Color.FromArgb(121, 187, 255),
					Color.FromArgb(65, 151, 238), LinearGradientMode.Vertical);
				Color fontColor = Color.Black;

				if (lbContacts.Items[e.Index] is NoContentListBoxItem || lbContacts.Items[e.Index] is ErrorListBoxItem) {
					e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
					e.Graphics.DrawString(lbContacts.Items[e.Index].ToString(), boldNameFont, new SolidBrush(SystemColors.WindowText), new RectangleF(2, e.Bounds.Y, e.Bounds.Width-2, e.Bounds.Height), drawFormat);
					return;
				}

				if (lbContacts.Items[e.Index] is GetMoreListBoxItem) {
					ThemeClass.getInstance().DrawLBItemMore(sender, e, Font, lbContacts.Items[e.Index].ToString());
					return;
				}

				if (lbContacts.Items[e.Index] is ItemCountListBoxItem) {
					StringFormat centerStringFormat = new StringFormat() { Alignment=StringAlignment.Center};
					e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
					e.Graphics.DrawString(lbContacts.Items[e.Index].ToString(), boldNameFont, new SolidBrush(SystemColors.WindowText), new RectangleF(2, e.Bounds.Y, e.Bounds.Width - 2, e.Bounds.Height), centerStringFormat);
					return;
				}

				string name = person.DisplayedName;
				string number = person.numbers.Count > 0 && person.numbers[0].Type >= 100 && person.numbers[0].Type < 300 ? person.numbers[0].Contact : "";

				// The theme paints the row background; a true result switches to the selected text
				// colour and the selected icon images.
				if (ThemeClass.getInstance().DrawLBItemRectangle(sender, e, false)) {
					is_selected = true;
					fontColor = ThemeClass.getInstance().SelectedItemTextColor;
				}

				// Name width is the row width minus 52 for the two icons, minus the text's left
				// offset, minus 5. For width 288, avatar 48 and padding 2 this is 288-52-54-5 =
				// 177.
				int nameWidth = e.Bounds.Width - 52 - (imgSize + 2 + 2*ThemeClass.getInstance().AvatarPadding)-5;
				e.Graphics.DrawString(name, nameFont,
					new SolidBrush(fontColor),
					new RectangleF(imgSize+2+2*ThemeClass.getInstance().AvatarPadding, e.Bounds.Y+2+ThemeClass.getInstance().AvatarPadding, nameWidth, 20), drawFormat);

				// These are written for every person row, even one with no number, because the
				// click handler reads them.
				CallBtnX = e.Bounds.Width - 52;
				SMSBtnX = e.Bounds.Width - 26;

				if (number.Length > 0) {
					// The icons' top sits 12 pixels above the row's middle, which matches the
					// click handler's hit band.
					int imageLocation = e.Bounds.Y + e.Bounds.Height / 2 - 12;
					// The " ..." suffix marks that the person has more than one contact.
					if (person.numbers.Count > 1) {
						number += " ...";
					} 
					e.Graphics.DrawString(number, numberFont,
						new SolidBrush(fontColor),
						new RectangleF(imgSize + 2 + 2 * ThemeClass.getInstance().AvatarPadding, e.Bounds.Y+30+ThemeClass.getInstance().AvatarPadding, nameWidth, 14), drawFormat);
					e.Graphics.DrawImage(DataClass.getInstance().GetContactActionImg(0, is_selected), CallBtnX, imageLocation);
					e.Graphics.DrawImage(DataClass.getInstance().GetContactActionImg(1, is_selected), SMSBtnX, imageLocation);
				}

				Image img = DataClass.getInstance().GetImageByUID(person.PersonUid, imgSize, null);
				// When no image comes back, the avatar area keeps the background colour.
				if(img != null)
					e.Graphics.DrawImage(img, ThemeClass.getInstance().AvatarPadding, e.Bounds.Y + ThemeClass.getInstance().AvatarPadding, imgSize, imgSize);
			}
			catch { }
		}
		#endregion

		#region Filtering Contacts

		/// <summary>
		/// An empty search matches everyone. Otherwise the test is a lowercase substring match over
		/// the name fields, notes, spouse, children, categories and any stored contact, so each of
		/// those strings must be non-null.
		/// </summary>
		private bool CheckFilter(PersonInfo person)
		{
			return txtSearch.Text.Length == 0 
				|| person.DisplayedName.ToLower().Contains(txtSearch.Text.ToLower())
				|| person.FirstName.ToLower().Contains(txtSearch.Text.ToLower())
				|| person.FamilyName.ToLower().Contains(txtSearch.Text.ToLower())
				|| person.MiddleName.ToLower().Contains(txtSearch.Text.ToLower())
				|| person.Notes.ToLower().Contains(txtSearch.Text.ToLower())
				|| person.Spouse.ToLower().Contains(txtSearch.Text.ToLower())
				|| person.Children.ToLower().Contains(txtSearch.Text.ToLower())
				|| person.HasContact(txtSearch.Text.ToLower())
				|| person.Categories.ToLower().Contains(txtSearch.Text.ToLower());
		}

		/// <summary>
		/// This rebuilds from the cached persons on every keystroke. With an empty cache the list
		/// stays empty, with no placeholder row.
		/// </summary>
		private void txtSearch_TextChanged(object sender, EventArgs e)
		{
			lbContacts.Items.Clear();
			PersonsInfoResult persinf = DataClass.getInstance().GetPersons();
			if (persinf.persons.Count == 0) {
				return;
			}

			lbContacts.BeginUpdate();

			foreach(PersonInfo person in persinf.persons) {
				if (CheckFilter(person))
					lbContacts.Items.Add(person);
			}

			lbContacts.Items.Add(new ItemCountListBoxItem(MainForm.GetLocString("TOTAL_CONTACTS_COUNT"), persinf.persons.Count));
			lbContacts.EndUpdate();
		}

		private void picClear_Click(object sender, EventArgs e)
		{
			// Setting Text raises TextChanged, which reloads the list without a filter.
			txtSearch.Text = "";
		}
		#endregion

		#region Keyboard Control
		private void lbContacts_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Right) {
				// Only a person row opens; the count, placeholder and error rows do nothing.
				if (lbContacts.SelectedIndex < 0 || !(lbContacts.Items[lbContacts.SelectedIndex] is PersonInfo)) {
					return;
				}
				PersonInfo person = (lbContacts.Items[lbContacts.SelectedIndex] as PersonInfo);
				Program.GetMainForm().ShowPersonInfo(person);
			}
			else if (e.KeyCode == Keys.Return && lbContacts.SelectedIndex > -1)
			{
				// Unlike the click handler, Return uses the first number whatever its Type.
				// Ctrl+Return sends an SMS and plain Return makes a call.
				if (lbContacts.Items[lbContacts.SelectedIndex] is PersonInfo)
				{
					PersonInfo person = (lbContacts.Items[lbContacts.SelectedIndex] as PersonInfo);
					if (person.numbers.Count == 0)
						return;
					if (e.Control)
						Program.GetMainForm().SendSMSTo(person.numbers[0].Contact);
					else
						Program.GetMainForm().CallTo(person.numbers[0].Contact);
				}
			}
			else if (Char.IsLetterOrDigit((char)e.KeyCode) && e.KeyCode <= Keys.Z)
			{
				// The key code is used as a character, so the letter A appends 'A' (65). Case
				// doesn't matter because the filter lowercases. Codes above Z, such as the keypad
				// and function keys, are not characters and add nothing.
				txtSearch.Text += (char)e.KeyCode;
				// Focus moves to the search box with the caret at the end, so further typing goes
				// on from there.
				txtSearch.Focus();
				txtSearch.SelectionStart = txtSearch.Text.Length;
			}

		}

		private void lbContacts_VisibleChanged(object sender, EventArgs e)
		{
			// This runs on both show and hide, so each change of visibility sends a new request.
			DataClass.getInstance().RequestPersons(true);
		}
		#endregion

		private void panelContacts_BackColorChanged(object sender, EventArgs e)
		{
			// The search panel is forced back to white whenever the outer panel's colour changes.
			panelSearch.BackColor = Color.White;
		}
	}
}
