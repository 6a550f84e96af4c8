/*
 * Serves as the base class of the API tasks. It holds the request URL, a cookie handed back to
 * callbacks and a task name used in log lines, and it provides the helpers that subclasses' DoTask
 * overrides call. LoadResult fetches the URL and parses the body as XML, returning null on any
 * failure, which the tasks turn into code 500. FindResultCode copies code and desc from result
 * elements into a result object. The three-argument constructor sets Url, which DoTask reads; the
 * parameterless one leaves it empty.
 */
using System;
using System.Net;
using System.Drawing;	
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace IPPHONE4WINDOWS
{
    public abstract class SolmelinAPIRequestTask
    {
        protected object Cookie;
        protected String TaskName = "Basic Task";
        protected String Url = "";
        protected String DecimalSep = ".";

        protected System.Globalization.NumberFormatInfo provider;

        public SolmelinAPIRequestTask()
        {
            InitNumFormatInfo();                       
        }

        public SolmelinAPIRequestTask(String TaskName, object Cookie, String Url)
        {
            InitNumFormatInfo();

            this.Cookie = Cookie;
            this.Url = Url;
            this.TaskName = TaskName;

            Logger.getInstance().Info("Create " + this.TaskName + " task, Url: " + Url);
        }

        protected void InitNumFormatInfo()
        {
            provider = new System.Globalization.NumberFormatInfo();
            provider.NumberDecimalSeparator = @".";

            DecimalSep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        public XmlDocument LoadResult(String Url)
        {
            XmlDocument doc = null;

            try
            {
                // WebRequest.Create throws for a malformed URL, and GetResponse throws a
                // WebException on an HTTP error status; both land in the catch and give null.
                HttpWebRequest req = WebRequest.Create(Url) as HttpWebRequest;
                String respStr;
                // The response and its reader are closed also when reading fails.
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                {
                    respStr = sr.ReadToEnd();
                }

                doc = new XmlDocument();
                // A null XmlResolver keeps LoadXml from fetching external DTDs or entities that
                // the reply names.
                doc.XmlResolver = null;
                doc.LoadXml(respStr);
            }
            catch 
            {
                // Any failure, whether network or XML, is logged at Info level and reported as
                // null.
                Logger.getInstance().Info("Failed to load data for " + TaskName + " task from url: " + Url);
                doc = null;
            }

            return doc;
        }

        /// <summary>
        /// Code and Desc are set on the object the caller passed, which the caller also holds under
        /// its own type. Result elements are searched at any depth, and a later code or desc
        /// overwrites an earlier one. A non-integer code throws out to DoTask.
        /// </summary>
        public void FindResultCode(XmlDocument doc, ref SolmelinAPIResult result)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("result");

            foreach (XmlNode resultsNode in nodes)
            {
                foreach (XmlNode resultNode in resultsNode.ChildNodes)
                {
                    
                    switch (resultNode.Name)
                    {
                        case "code":
                            result.Code = Convert.ToInt32(resultNode.InnerText);
                            break;
                        case "desc":
                            result.Desc = resultNode.InnerText;
                            break;
                    }
                }
            }

            Logger.getInstance().Info("Task '" + this.TaskName + "': " + "code=" + result.Code + ", desc='" + result.Desc + "'");
        }

        public Image LoadImage(String Url)
        {
            // The URL is loaded synchronously through a PictureBox, and its Image is returned; a
            // failed load throws to the caller.
            PictureBox pb = new PictureBox();

            pb.Load(Url);
            return pb.Image;
        }
        
        /// <summary>
        /// Subclasses override this; the base version does nothing.
        /// </summary>
        public virtual void DoTask() { }
    }
}
