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

        /// <summary>
        /// Each "tplan" element becomes one plan, even if it has no recognised children.
        /// </summary>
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
                    // On connection failure the callback gets null instead of the Cookie.
                    cbk(null, tpr);
                }
                catch { }
                return;
            }

            Logger.getInstance().Info("Process '" + this.TaskName + "' result from API");

            XmlNodeList nodes = doc.GetElementsByTagName("tplan");

            foreach (XmlNode resultsNode in nodes)
            {
                TariffPlansResult.TariffPlan TPlan = new TariffPlansResult.TariffPlan();

                foreach (XmlNode resultNode in resultsNode.ChildNodes)
                {
                    switch (resultNode.Name)
                    {
                        case "id":
                            // Non-numeric id or billing increment throws out of DoTask before the
                            // callback.
                            TPlan.ID = Convert.ToInt32(resultNode.InnerText);
                            break;
                        case "tplan_name":
                            TPlan.Name = resultNode.InnerText;
                            break;
                        case "currency":
                            TPlan.Currency = resultNode.InnerText;
                            break;
                        case "billing_incr":
                            TPlan.BillIncr = Convert.ToInt32(resultNode.InnerText);
                            break;
                    }
                }

                tpr.TariffPlans.Add(TPlan);
            }

            SolmelinAPIResult res = tpr;

            FindResultCode(doc, ref res);

            try
            {
                Logger.getInstance().Info("Call '" + TaskName + "' callback function");

                cbk(this.Cookie, tpr);
            }
            catch
            {
                Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
            }
        }
    }
}
