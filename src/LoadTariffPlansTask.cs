/*
 * Fetches the available tariff plans from the URL given at construction and passes them, with the
 * caller's cookie, to the OnTariffsPlans callback as a TariffPlansResult. Each tplan element
 * becomes one TariffPlan. Its numeric fields use TryParse, so unlike the Convert calls in the
 * sibling tasks, bad numbers do not abort parsing. A failed download gives code 500 and an
 * immediate callback; otherwise FindResultCode sets code and desc after the plans are read.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS
{
    public class LoadTariffPlansTask : SolmelinAPIRequestTask
    {
        private SolmelinAPI.OnTariffsPlans cbk;

        public LoadTariffPlansTask(SolmelinAPI.OnTariffsPlans cbk, object Cookie, String Url)
            : base("Get Tariff Plans", Cookie, Url)
        {
            this.cbk = cbk;
        }

        public override void DoTask()
        {            
            XmlDocument doc = LoadResult(Url);
            TariffPlansResult tpr = new TariffPlansResult();

            if (doc == null)
            {
                tpr.Code = 500;
                tpr.Desc = "Failed to connect to server";

                try
                {
                    cbk(this.Cookie, tpr);
                }
                catch { }
                return;
            }

            Logger.getInstance().Info("Process '" + this.TaskName + "' result from API");

            // Plans are found at any depth of the reply.
            XmlNodeList nodes = doc.GetElementsByTagName("tplan");

            foreach (XmlNode resultsNode in nodes)
            {
                // Each tplan element gets one plan, and unknown children are ignored.
                TariffPlansResult.TariffPlan TPlan = new TariffPlansResult.TariffPlan();

                foreach (XmlNode resultNode in resultsNode.ChildNodes)
                {
                    switch (resultNode.Name)
                    {
                        case "id":
                            // A non-numeric or empty id or billing increment reads as 0, as a
                            // missing one does, so the callback still gets the plans.
                            int.TryParse(resultNode.InnerText, out TPlan.ID);
                            break;
                        case "tplan_name":
                            TPlan.Name = resultNode.InnerText;
                            break;
                        case "currency":
                            TPlan.Currency = resultNode.InnerText;
                            break;
                        case "billing_incr":
                            // For example, '60' gives 60, while '1.5' fails TryParse and gives 0.
                            int.TryParse(resultNode.InnerText, out TPlan.BillIncr);
                            break;
                    }
                }

                // Every tplan element is added, including one whose id stayed 0.
                tpr.TariffPlans.Add(TPlan);
            }

            SolmelinAPIResult res = tpr;

            FindResultCode(doc, ref res);

            try
            {
                Logger.getInstance().Info("Call '" + TaskName + "' callback function");

                // Exceptions from the callback are logged, not rethrown.
                cbk(this.Cookie, tpr);
            }
            catch
            {
                Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
            }
        }
    }
}
