/*
 * Tab buttons are flat and borderless, with theme colors. Choosing one resets every sibling tab
 * button to the normal tab color and then gives the chosen one the mouse-over color.
 */
using System;
using System.Windows.Forms;

namespace IPPHONE4WINDOWS
{
    //кнопка панели вкладок; выбранная вкладка выделяется цветом
    public class TBButtonClass : Button
    {
        public TBButtonClass()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            BackColor = ThemeClass.getInstance().TabsBkColor;
            ForeColor = ThemeClass.getInstance().TabsTextColor;
        }

        //отметить кнопку как выбранную, остальные кнопки родителя - как невыбранные
        public void Choose()
        {
            if (Parent != null)
            {
                foreach (Control ctrl in Parent.Controls)
                {
                    if (ctrl is TBButtonClass)
                        ctrl.BackColor = ThemeClass.getInstance().TabsBkColor;
                }
            }
            // Set after the loop, because the loop also resets this button, which is itself one of
            // its parent's controls.
            BackColor = ThemeClass.getInstance().TabsMouseOverBkColor;
        }
    }
}
