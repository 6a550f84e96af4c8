/*
 * Starts the app's message loop on one shared MainForm, created on first request, so later
 * GetMainForm calls return that same window.
 */
using System;
using System.Windows.Forms;

namespace IPPHONE4WINDOWS
{
    static class Program
    {
        private static MainForm mainForm;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, which is why GetMainForm is first called only
            // after it.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(GetMainForm());
        }

        //единственное главное окно программы (создается при первом обращении)
        public static MainForm GetMainForm()
        {
            if (mainForm == null)
                mainForm = new MainForm();
            return mainForm;
        }
    }
}
