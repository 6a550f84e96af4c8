// Stands in for the service's HTTP API (not the real server): an HttpListener on 127.0.0.1 that
// answers the requests SolmelinAPI builds with the XML its tasks parse. The data comes from one XML
// file, is loaded at start and kept in memory; changes (plan, new users, sent SMS) are never saved.
// This file holds the HTTP side, request signing and helpers; Handlers.cs holds the scripts.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace ApiServer
{
    /// <summary>
    /// The API stand-in. Tests use it in-process: new ApiServer(dataFile), Start(port), BaseUrl, Stop().
    /// </summary>
    public partial class ApiServer
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        readonly XElement data;
        readonly object sync = new object();
        HttpListener listener;
        Thread thread;

        /// <summary>
        /// Loads the data file. Attribute values like "-2d 09:15:00" (two days before today at 09:15)
        /// or "+12d" (now plus 12 days) become absolute "yyyy-MM-dd HH:mm:ss" times.
        /// </summary>
        public ApiServer(string dataFile)
        {
            data = XElement.Load(dataFile);
            Regex rel = new Regex(@"^([+-]\d+)d(?: (\d\d:\d\d(?::\d\d)?))?$");
            foreach (XAttribute a in data.DescendantsAndSelf().Attributes())
            {
                Match m = rel.Match(a.Value);
                if (!m.Success)
                {
                    continue;
                }
                DateTime t = m.Groups[2].Success
                    ? DateTime.Today.AddDays(int.Parse(m.Groups[1].Value, Inv)).Add(TimeSpan.Parse(m.Groups[2].Value, Inv))
                    : DateTime.Now.AddDays(int.Parse(m.Groups[1].Value, Inv));
                a.Value = t.ToString(DateFormat, Inv);
            }
        }

        public int Port { get; private set; }

        /// <summary>The base URL the client uses (its sBaseUrl): http://127.0.0.1:PORT/scripts/api/</summary>
        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port + "/scripts/api/"; }
        }

        public void Start(int port)
        {
            HttpListener l = new HttpListener();
            l.Prefixes.Add("http://127.0.0.1:" + port + "/");
            l.Start();
            listener = l;
            Port = port;
            thread = new Thread(() => Loop(l));
            thread.IsBackground = true;
            thread.Name = "ApiServer";
            thread.Start();
        }

        public void Stop()
        {
            HttpListener l = listener;
            listener = null;
            if (l == null)
            {
                return;
            }
            l.Close();
            thread.Join(3000);
        }

        void Loop(HttpListener l)
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = l.GetContext();
                }
                catch
                {
                    return;
                }
                try
                {
                    Serve(ctx);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("ApiServer: " + e.Message);
                    try
                    {
                        ctx.Response.Abort();
                    }
                    catch
                    {
                    }
                }
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            string raw = ctx.Request.RawUrl;
            int qm = raw.IndexOf('?');
            string path = qm < 0 ? raw : raw.Substring(0, qm);
            string query = qm < 0 ? "" : raw.Substring(qm + 1);
            string script = path.Substring(path.LastIndexOf('/') + 1).ToLowerInvariant();
            Reply reply;
            lock (sync)
            {
                reply = Dispatch(script, query, ParseQuery(query));
            }
            HttpListenerResponse resp = ctx.Response;
            resp.StatusCode = reply.Status;
            resp.ContentType = reply.ContentType;
            byte[] body = reply.Body ?? new byte[0];
            resp.ContentLength64 = body.Length;
            resp.OutputStream.Write(body, 0, body.Length);
            resp.Close();
        }

        Reply Dispatch(string script, string query, Dictionary<string, string> q)
        {
            string action = Arg(q, "action");
            try
            {
                if (script == "user.php" && action == "register")
                {
                    return Register(q);
                }
                XElement acc = Authenticate(query, q);
                if (acc == null)
                {
                    throw new ApiException(401, "Wrong login or password");
                }
                switch (script)
                {
                    case "user.php": return UserApi(action, q, acc);
                    case "contacts.php": return ContactsApi(action, q, acc);
                    case "stat.php": return StatApi(action, q, acc);
                    case "calls.php": return CallsApi(action, q, acc);
                    case "sms.php": return SmsApi(action, q, acc);
                    case "tariffs.php": return TariffsApi(action, q, acc);
                    case "dids.php": return DidsApi(action, q, acc);
                    case "accessnums.php": return AccessNumsApi(action, q, acc);
                    case "ads.php": return AdsApi(action, q, acc);
                    case "profimg.php": return Picture(q, acc);
                    default: throw new ApiException(404, "Unknown API script '" + script + "'");
                }
            }
            catch (ApiException e)
            {
                // Pictures answer with the HTTP status itself (the client only loads the image).
                return script == "profimg.php" ? new Reply { Status = e.Code } : Fail(e.Code, e.Message);
            }
            catch (Exception e)
            {
                return script == "profimg.php" ? new Reply { Status = 500 } : Fail(500, "Internal error: " + e.Message);
            }
        }

        /// <summary>
        /// The user named by "username" must exist, and "signature" must be the MD5 (hex) of the query
        /// as sent up to "signature=" (ending in '&amp;') followed by "&amp;password=" and the encoded password,
        /// as SolmelinAPI.buildUrlParamsWithSignature makes it. Returns the account or null.
        /// </summary>
        XElement Authenticate(string query, Dictionary<string, string> q)
        {
            XElement acc = FindAccount(Arg(q, "username"));
            string signature = Arg(q, "signature");
            int at = query.StartsWith("signature=") ? 0 : query.LastIndexOf("&signature=") + 1;
            if (acc == null || signature.Length == 0 || (at == 0 && !query.StartsWith("signature=")))
            {
                return null;
            }
            string signed = query.Substring(0, at);
            string tail = "&password=" + UrlEncode(A(acc, "password"));
            // The same text rebuilt from the decoded values, in case a client library re-escaped the URL.
            StringBuilder rebuilt = new StringBuilder();
            foreach (string pair in signed.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq);
                rebuilt.Append(Decode(key) + "=" + UrlEncode(eq < 0 ? "" : Decode(pair.Substring(eq + 1))) + "&");
            }
            return string.Equals(Md5(signed + tail), signature, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Md5(rebuilt + tail), signature, StringComparison.OrdinalIgnoreCase) ? acc : null;
        }

        XElement FindAccount(string login)
        {
            return data.Elements("accounts").Elements("account")
                .FirstOrDefault(a => login.Length > 0 && string.Equals(A(a, "login"), login, StringComparison.OrdinalIgnoreCase));
        }

        static string Md5(string s)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.ASCII.GetBytes(s));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        /// <summary>The client's SolmelinAPI.UrlEncode.</summary>
        public static string UrlEncode(string value)
        {
            if (value == null)
            {
                return "";
            }
            return Uri.EscapeDataString(value).Replace("%20", "+").Replace("!", "%21").Replace("*", "%2A")
                .Replace("(", "%28").Replace(")", "%29").Replace("~", "%7E").Replace("'", "%27");
        }

        static string Decode(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> q = new Dictionary<string, string>();
            foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                q[Decode(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : Decode(pair.Substring(eq + 1));
            }
            return q;
        }

        // ---- replies ----

        class Reply
        {
            public int Status = 200;
            public string ContentType = "text/xml; charset=utf-8";
            public byte[] Body;
        }

        class ApiException : Exception
        {
            public readonly int Code;

            public ApiException(int code, string desc) : base(desc)
            {
                Code = code;
            }
        }

        static void Check(bool ok, int code, string desc)
        {
            if (!ok)
            {
                throw new ApiException(code, desc);
            }
        }

        /// <summary>&lt;result&gt;&lt;code/&gt;&lt;desc/&gt; and any extra fields the task reads from result.</summary>
        static XElement Result(int code, string desc, params object[] extras)
        {
            return new XElement("result", new XElement("code", code), new XElement("desc", desc), extras);
        }

        static Reply Xml(XElement result, params object[] content)
        {
            XElement root = new XElement("response", result, content);
            return new Reply { Body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + root) };
        }

        static Reply Ok(params object[] content)
        {
            return Xml(Result(200, "OK"), content);
        }

        static Reply Fail(int code, string desc)
        {
            return Xml(Result(code, desc));
        }

        static Reply Png(byte[] png)
        {
            return new Reply { ContentType = "image/png", Body = png };
        }

        // ---- data helpers ----

        /// <summary>An attribute's value, "" when missing.</summary>
        static string A(XElement e, string name)
        {
            XAttribute a = e == null ? null : e.Attribute(name);
            return a == null ? "" : a.Value;
        }

        static string Arg(Dictionary<string, string> q, string name)
        {
            string v;
            return q.TryGetValue(name, out v) ? v : "";
        }

        /// <summary>Child elements named like the given attributes, with their values.</summary>
        static IEnumerable<XElement> Fields(XElement src, params string[] names)
        {
            return names.Select(n => new XElement(n, A(src, n)));
        }

        /// <summary>A whole-number attribute, or the fallback when it is missing or not a number.</summary>
        static long Int(XElement e, string name, long fallback = 0)
        {
            long v;
            return long.TryParse(A(e, name), NumberStyles.Integer, Inv, out v) ? v : fallback;
        }

        static decimal Money(XElement e, string name)
        {
            decimal v;
            return decimal.TryParse(A(e, name), NumberStyles.Number, Inv, out v) ? v : 0m;
        }

        static string Fmt(decimal v)
        {
            return v.ToString("0.00##", Inv);
        }

        static DateTime Time(XElement e)
        {
            return ParseDate(A(e, "time")) ?? DateTime.MinValue;
        }

        static DateTime? ParseDate(string s)
        {
            DateTime t;
            if (DateTime.TryParseExact(s, DateFormat, Inv, DateTimeStyles.None, out t)
                || DateTime.TryParse(s, Inv, DateTimeStyles.None, out t))
            {
                return t;
            }
            return null;
        }

        /// <summary>A phone number's digits, without a leading '+' or "00".</summary>
        static string Digits(string number)
        {
            string d = new string(number.Where(char.IsDigit).ToArray());
            return number.TrimStart().StartsWith("00") && d.Length > 2 ? d.Substring(2) : d;
        }

        /// <summary>The number of SMS parts, as SolmelinAPI.CalcSMSSize counts them.</summary>
        static int SmsParts(string message)
        {
            bool latin = message.All(c => c <= 127);
            int first = latin ? 160 : 70;
            int other = latin ? 154 : 67;
            return message.Length <= first ? 1 : 1 + (message.Length - first + other - 1) / other;
        }

        /// <summary>
        /// A PNG of the given size made from a stored colour ("#RRGGBB"): a plain silhouette on that
        /// colour, so no picture files are needed.
        /// </summary>
        static byte[] RenderPicture(string colour, int width, int height)
        {
            Color bg;
            try
            {
                bg = ColorTranslator.FromHtml(colour);
            }
            catch
            {
                bg = Color.Gray;
            }
            using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (SolidBrush fg = new SolidBrush(Color.FromArgb(210, 255, 255, 255)))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(bg);
                    g.FillEllipse(fg, width * 0.31f, height * 0.14f, width * 0.38f, height * 0.38f);
                    g.FillEllipse(fg, width * 0.12f, height * 0.58f, width * 0.76f, height * 0.8f);
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Png);
                    return ms.ToArray();
                }
            }
        }
    }
}
