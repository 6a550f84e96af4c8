/*
 * Requests the URL given at construction and reports the server's answer to the OnSMSSentToServer
 * callback, with the caller's cookie, as an SMSSentResult. A failed download gives code 500 and an
 * immediate callback. Otherwise uid, count, code and desc are read directly from result elements,
 * and no FindResultCode call follows.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS
{
    public class SendSMSTask : SolmelinAPIRequestTask
    {
        private SolmelinAPI.OnSMSSentToServer cbk;

        public SendSMSTask(SolmelinAPI.OnSMSSentToServer cbk, object Cookie, String Url)
            : base("Send SMS", Cookie, Url)
        {
            this.cbk = cbk;
        }

        public override void DoTask()
        {
            XmlDocument doc = this.LoadResult(this.Url);
            SMSSentResult res = new SMSSentResult();

            if (doc == null)
            {
                res.Code = 500;
                res.Desc = "Failed to connect to server";

                try
                {
                    cbk(this.Cookie, res);
                }
                catch { }
                return;
            }

            Logger.getInstance().Info("Process '" + this.TaskName + "' result from API");

            // Result elements at any depth are read, and a later one overwrites earlier fields.
            XmlNodeList nodes = doc.GetElementsByTagName("result");

            foreach (XmlNode resultsNode in nodes)
            {
                foreach (XmlNode resultNode in resultsNode.ChildNodes)
                {
                    switch (resultNode.Name)
                    {
                        case "uid":
                            res.UID = resultNode.InnerText;
                            break;
                        case "count":
                            // count must be an integer string; otherwise the FormatException
                            // leaves DoTask without a callback.
                            res.Count = Convert.ToInt32(resultNode.InnerText);
                            break;
                        case "code":
                            res.Code = Convert.ToInt32(resultNode.InnerText);
                            break;
                        case "desc":
                            res.Desc = resultNode.InnerText;
                            break;
                    }
                }
            }
            
            // Unlike the failure path above, an exception from the callback here is logged.
            try
            {
                Logger.getInstance().Info("Call '" + TaskName + "' callback function");

                cbk(this.Cookie, res);
                
            }
            catch
            {
                Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
            }
        }
    }
}
