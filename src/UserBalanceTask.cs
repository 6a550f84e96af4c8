/*
 * Fetches the user's balance from the URL given at construction and passes it, with the caller's
 * cookie, to the OnUserBalance callback as a UserBalanceResult. A failed download gives code 500
 * and an immediate callback. Otherwise currency, balance and critical balance come from result
 * elements, and FindResultCode then sets code and desc.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS
{
    public class UserBalanceTask : SolmelinAPIRequestTask
    {
        /// <summary>
        /// Protected, unlike the private callback fields of the other tasks, so subclasses can read
        /// it.
        /// </summary>
        protected SolmelinAPI.OnUserBalance cbk;

        public UserBalanceTask(SolmelinAPI.OnUserBalance cbk, object Cookie, String Url)
            : base("User Balance", Cookie, Url)
        {
            this.cbk = cbk;
        }

        public override void DoTask()
        {            
            XmlDocument doc = LoadResult(Url);
            UserBalanceResult ubr = new UserBalanceResult();

            if (doc == null)
            {
                ubr.Code = 500;
                ubr.Desc = "Failed to connect to server";

                try
                {
                    cbk(this.Cookie, ubr);
                }
                catch { }
                return;
            }

            Logger.getInstance().Info("Process '" + this.TaskName + "' result from API");

            XmlNodeList nodes = doc.GetElementsByTagName("result");


            foreach (XmlNode resultsNode in nodes)
            {
                foreach (XmlNode resultNode in resultsNode.ChildNodes)
                {
                    switch (resultNode.Name)
                    {
                        case "crcy":
                            ubr.CurrencyCode = resultNode.InnerText;
                            break;
                        case "balance":
                            // Parsed with the '.' separator provider; for example, '150.25' gives
                            // 150.25, while empty or malformed text throws out of DoTask without a
                            // callback.
                            ubr.Balance = Convert.ToDouble(resultNode.InnerText, provider);
                            break;
                        case "critbalance":
                            ubr.CritBalance = Convert.ToDouble(resultNode.InnerText, provider);
                            break;
                    }
                }
            }

            SolmelinAPIResult res = ubr;

            FindResultCode(doc, ref res);

            try
            {
                Logger.getInstance().Info("Call '" + TaskName + "' callback function");

                // Exceptions from the callback are logged, not rethrown.
                cbk(this.Cookie, ubr);
            }
            catch
            {
                Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
            }

        }
    }
}
