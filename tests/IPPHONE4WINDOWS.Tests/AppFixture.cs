using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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
            // The API stand-in runs in this process and takes its requests on pool threads too. With
            // SolmelinAPI's cap of 10 pool threads, requests waiting for it could take them all; a
            // higher minimum makes the cap refused here, as a server of its own would not share the pool.
            ThreadPool.SetMinThreads(32, 32);
            Server = new ApiServer.ApiServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testdata.xml"));
            Server.Start(FreePort());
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

        public static int FreePort()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        public T UI<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void UI(Action a)
        {
            Form.Invoke(a);
        }

        // A control by name, or by "panel/name" where the forms' panels hold controls of the same name.
        public Control C(string path)
        {
            return UI(() =>
            {
                Control parent = Form;
                string[] names = path.Split('/');
                foreach (string name in names)
                    parent = parent.Controls.Find(name, true)[0];
                return parent;
            });
        }

        public string Text(string path)
        {
            return UI(() => C(path).Text);
        }

        public bool Visible(string path)
        {
            return UI(() => C(path).Visible);
        }

        public void Click(string path)
        {
            UI(() => ((Button)C(path)).PerformClick());
        }

        public void SetText(string path, string text)
        {
            UI(() => C(path).Text = text);
        }

        // Raises a control's event as a user's click or key would: Raise("lbContacts", "OnDoubleClick", EventArgs.Empty).
        public void Raise(string path, string method, EventArgs args)
        {
            UI(() =>
            {
                Control c = C(path);
                c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(c, new object[] { args });
            });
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
            if (C("btnDialpad").Enabled)
                UI(() => Form.Logout());
            SetText("txtLogin", login);
            SetText("txtPassword", password);
            Click("btnSignIn");
            WaitFor(() => C("btnSignIn").Enabled, "sign-in reply");
        }

        public void EnsureSignedIn()
        {
            if (!C("btnDialpad").Enabled)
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
