/*
 * Central theme for owner-drawn list boxes and other controls, plus helpers that turn seconds and
 * date strings into display text. A single shared ThemeClass instance comes from getInstance(),
 * and its public color and brush fields are read by callers and by the drawing methods here.
 * DrawLBItemMore builds on DrawLBItemRectangle: the rectangle call paints the row and reports
 * whether it counts as selected, and that result picks the text color. The format helpers are
 * independent of the drawing code and of each other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace IPPHONE4WINDOWS
{
    class ThemeClass
    {
        private static ThemeClass ThemeClassPtr;

        /// <summary>
        /// Creates the instance on the first call and returns the same one afterwards, so a color
        /// changed through it is seen by every later caller.
        /// </summary>
        public static ThemeClass getInstance()
        {
            if (ThemeClassPtr == null)
            {
                ThemeClassPtr = new ThemeClass();
            }
            return ThemeClassPtr;
        }

        /// <summary>
        /// Pixels left unpainted at the top of a row when DrawLBItemRectangle is asked to reserve a
        /// header.
        /// </summary>
        public int HeaderHeight = 20;
        public int AvatarPadding = 2;
        //Items ListBox
        public Color ItemBkColor = Color.White;
        public Color ItemTextColor = Color.Black;
        public Color InterItemLineColor = Color.FromArgb(207, 207, 207);
        public Color SelectedItemBkColor = Color.FromArgb(229, 243, 251);
        public Color SelectedItemTextColor = Color.Black;
        //Default
        public Color DefItemBkColor = Color.FromArgb(220, 220, 220);
        public Color DefItemTextColor = Color.White;
        //Tab Button
        public Color TabsBkColor = Color.FromArgb(255, 255, 255);
        public Color TabsTextColor = Color.Black;
        public Color TabsMouseOverBkColor = Color.FromArgb(232, 234, 237);
        //Items Top Header
        public Color ItemsHeaderBkColor = Color.FromArgb(62, 76, 94);
        public Color ItemsHeaderTextColor = Color.White;
        //SolidBrushes
        public SolidBrush BlackBrush = new SolidBrush(Color.Black);
        public SolidBrush RedBrush = new SolidBrush(Color.Red);
        public SolidBrush GreenBrush = new SolidBrush(Color.Green);
        public SolidBrush OrangeBrush = new SolidBrush(Color.DarkOrange);
        //****Dialer
        public Color DialerBkColor = Color.FromArgb(108, 174, 244);
        public Color DialerTextColor = Color.FromArgb(33, 33, 33);
        public Color DialerMouseOverBkColor = Color.FromArgb(108, 174, 244);
        //Call Button
        public Color CallBtnBkColor = Color.FromArgb(22,154,12);
        public Color CallBtnTextColor = Color.FromArgb(255, 255, 255);
        //Sms Button
        public Color SmsBtnBkColor = Color.FromArgb(218, 125, 5);
        public Color SmsBtnTextColor = Color.FromArgb(255, 255, 255);
        //Conversation TopPanel
        public Color TopInfoPanelBkColor = Color.FromArgb(232, 234, 237);
        public Color TopInfoPanelTextColor = Color.Black;

        

        /// <summary>
        /// Colors come from the shared instance through getInstance(), while the header offset uses
        /// this instance's HeaderHeight.
        /// </summary>
        public bool DrawLBItemRectangle(object sender, DrawItemEventArgs e, bool IsThereHeaderHeight = false)
        {
            int HD;
            // With a header, the fill starts HD pixels lower and is HD pixels shorter, e.g. bounds
            // Y=40, Height=30 fill from Y=60 with height 10.
            if (IsThereHeaderHeight)
                HD = HeaderHeight;
            else
                HD = 0;
            //Y position of line
            int y = e.Bounds.Y + e.Bounds.Height - 1;
            
            // The plain background applies only when the item is neither focused nor selected;
            // either flag alone takes the highlighted path.
            if ((e.State & DrawItemState.Focus) == 0 && (e.State & DrawItemState.Selected) == 0)
            {
              
                    e.Graphics.FillRectangle(new SolidBrush(
                        getInstance().ItemBkColor),
                        e.Bounds.X, e.Bounds.Y + HD, e.Bounds.Width, e.Bounds.Height - HD);


                    //Draw Line requires a pen as argument
                    Pen pen = new Pen(new SolidBrush(getInstance().InterItemLineColor));
                    //Pen Style
                    pen.DashStyle = DashStyle.Solid;
                    // The separator runs from x=0 to the item's width, not from e.Bounds.X.
                    e.Graphics.DrawLine(pen, new Point(0, y), new Point(e.Bounds.Width, y));
               
                return false;
            }
            //IsSelected
            e.Graphics.FillRectangle(new SolidBrush(
                getInstance().SelectedItemBkColor),
                e.Bounds.X, e.Bounds.Y + HD, e.Bounds.Width, e.Bounds.Height - HD);

            Pen pen2 = new Pen(new SolidBrush(getInstance().InterItemLineColor));
            pen2.DashStyle = DashStyle.Solid;
            e.Graphics.DrawLine(pen2, new Point(0, y), new Point(e.Bounds.Width, y));

            // True tells the caller the highlight colors were used.
            return true;
        }

        public bool DrawLBItemMore(object sender, DrawItemEventArgs e, Font MsgFont, String Msg)
        {
            bool IsSelected = false;
            Color itemTextColor = getInstance().ItemTextColor;
            // No header offset is requested, so the whole row is filled.
            if (DrawLBItemRectangle(sender, e))
            {
                IsSelected = true;
                itemTextColor = getInstance().SelectedItemTextColor;
            }
            //Center the text in the middle.
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            Font BoldStyleMsgFont = new Font(MsgFont, FontStyle.Bold);

            // Text sits in a 16-pixel band around the row's vertical middle, e.g. Y=40, Height=30
            // gives a band from 47 to 63, inset 2 pixels on the left.
            e.Graphics.DrawString(Msg, BoldStyleMsgFont, new SolidBrush(itemTextColor), new RectangleF(2, e.Bounds.Y + e.Bounds.Height / 2 - 8, (e.Bounds.Width - 2), 16), stringFormat);

            return IsSelected;
        }

        public string FormatDuration(int Duration)
        {
            // For durations under a day, "c" gives "hh:mm:ss", so 3725 seconds becomes "01:02:05".
            TimeSpan time = new TimeSpan(0, 0, Duration);
            return (time.ToString("c").Substring(0,8));
        }

        public string FormatDateTime(string dttm)
        {
            // Parsing uses the current culture, and DateTime.Parse throws on null or unparseable
            // input.
            DateTime datetime = DateTime.Parse(dttm);
            // The time part follows the current culture's long time pattern.
            return datetime.ToString("dd MMM yyyy") +" "+datetime.ToLongTimeString();
        }
        public string FormatTime(string dttm)
        {
            DateTime datetime = DateTime.Parse(dttm);
            return datetime.ToLongTimeString();
        }
        public string GetFormattedCurrentDateTime()
        {
            DateTime datetime = DateTime.Now;
            // Uses local time in a fixed 24-hour layout that does not depend on culture.
            return datetime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public string FormatDate(string dttm)
        {
            DateTime datetime = DateTime.Parse(dttm);
            return datetime.ToString("dd MMM yyyy");
        }

        public string FormatLongDate(string dttm)
        {
            DateTime datetime = DateTime.Parse(dttm);
            // Differs from FormatDate only in spelling out the full month name.
            return datetime.ToString("dd MMMM yyyy");
        }


    }
}
