using System.Globalization;
using System.Threading;
using Xunit;

namespace IPPHONE4WINDOWS.Tests
{
    // One short test a job of ../shared/JOBS.md, through the program's own classes as MainForm joins them.
    [Collection("app")]
    public class JobTests
    {
        private readonly AppFixture app;

        public JobTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void Start_OpensOnSignInPanel_InEnglishOrRussian()
        {
            app.UI(() => app.Form.Logout());
            Assert.True(app.Visible("panelLogin"));
            Assert.False(app.Visible("panelDialpad"));
            Assert.False(app.C("btnContacts").Enabled);
            Assert.Equal("Sign in", app.Text("btnSignIn"));

            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru-RU");
            try
            {
                Assert.Equal("Войти", MainForm.GetLocString("btnSignIn"));
                Assert.Equal("NO_SUCH_KEY", MainForm.GetLocString("NO_SUCH_KEY"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
