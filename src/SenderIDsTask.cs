/*
 * Fetches sender IDs from the URL given at construction and passes them, with the caller's cookie,
 * to the OnSenderIDs callback in a SenderIDsResult. A failed download gives code 500 and an
 * immediate callback. Otherwise the child node values of each SenderID element are collected, and
 * FindResultCode sets code and desc.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS
{
    public class SenderIDsTask : SolmelinAPIRequestTask
    {
        private SolmelinAPI.OnSenderIDs cbk;

        public SenderIDsTask(SolmelinAPI.OnSenderIDs cbk, object Cookie, String Url)
            : base("Get SenderIDs", Cookie, Url)
        {
            this.cbk = cbk;
        }

        public override void DoTask()
        {

            XmlDocument doc = this.LoadResult(this.Url);
            SenderIDsResult result = new SenderIDsResult();

            if (doc == null)
            {
                result.Code = 500;
                // The wording differs from the other tasks, but the code is the same 500.
                result.Desc = "Failed to read result from server";

                try
                {
                    cbk(this.Cookie, result);
                }
                catch { }
                return;
            }

            Logger.getInstance().Info("Process '" + this.TaskName + "' result from API");

            XmlNodeList nodes = doc.GetElementsByTagName("SenderID");

            foreach (XmlNode node in nodes)
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    // Value is read from each child node, so a text child gives its text and an
                    // element child adds null; for example, '<SenderID>ABC</SenderID>' adds 'ABC'.
                    result.Numbers.Add(childNode.Value);
                }
            }

            SolmelinAPIResult res = result;

            FindResultCode(doc, ref res);

            try
            {
                Logger.getInstance().Info("Call '" + TaskName + "' callback function");

                // Exceptions from the callback are logged, not rethrown.
                this.cbk(this.Cookie, result);
            }
            catch
            {
                Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
            }
            
        }
    }
}
