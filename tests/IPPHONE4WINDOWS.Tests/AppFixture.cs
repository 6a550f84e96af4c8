using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IPPHONE4WINDOWS.Tests
{
    // Starts the API stand-in on a free loopback port with the tests' own data, points the API address
    // setting at it, and runs the program's one main window on a UI thread of its own, as Program.Main does.
    public class AppFixture : IDisposable
    {
        public readonly ApiServer.ApiServer Server;
        public MainForm Form { get; private set; }
        private readonly Thread ui;

        public AppFixture()
        {
            Server = new ApiServer.ApiServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testdata.xml"));
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Server.Start(port);
            Properties.Settings.Default["ApiBaseUrl"] = Server.BaseUrl;

            ManualResetEvent shown = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Form = Program.GetMainForm();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(30000), "main window not shown");
        }

        public T UI<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void UI(Action a)
        {
            Form.Invoke(a);
        }

        public T Find<T>(string name) where T : Control
        {
            return UI(() => (T)Form.Controls.Find(name, true)[0]);
        }

        public string Text(string name)
        {
            return UI(() => Form.Controls.Find(name, true)[0].Text);
        }

        public bool Visible(string name)
        {
            return UI(() => Form.Controls.Find(name, true)[0].Visible);
        }

        public void Click(string name)
        {
            UI(() => ((Button)Form.Controls.Find(name, true)[0]).PerformClick());
        }

        public void SetText(string name, string text)
        {
            UI(() => Form.Controls.Find(name, true)[0].Text = text);
        }

        public void WaitFor(Func<bool> condition, string what, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!UI(condition))
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        public void SignIn(string login = "tester", string password = "secret")
        {
            if (Find<Control>("btnDialpad").Enabled)
                UI(() => Form.Logout());
            SetText("txtLogin", login);
            SetText("txtPassword", password);
            Click("btnSignIn");
            WaitFor(() => Find<Control>("btnSignIn").Enabled, "sign-in reply");
        }

        public void EnsureSignedIn()
        {
            if (!Find<Control>("btnDialpad").Enabled)
            {
                SignIn();
                WaitFor(() => Text("lblSIPState") == MainForm.GetLocString("SIP_ONLINE"), "SIP online");
            }
        }

        public void Dispose()
        {
            UI(() => Form.Close());
            ui.Join(10000);
            Server.Stop();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
