/*
 * Fetches a price quote from the URL given at construction and hands it, with the caller's cookie,
 * to the OnTariff callback as a TariffsResult. DoTask downloads and parses the reply through the
 * base class's LoadResult. A null document becomes code 500 and goes straight to the callback.
 * Otherwise totals come from result elements, one NumberItem comes from each destination element,
 * and FindResultCode then sets code and desc before the callback runs. Exceptions from the
 * callback are caught, but a malformed number in the reply throws out of DoTask before any
 * callback.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS
{
    public class GetTariffTask : SolmelinAPIRequestTask
    {
        private SolmelinAPI.OnTariff cbk;

        public GetTariffTask(SolmelinAPI.OnTariff cbk, object Cookie, String Url)
            : base("Get Tariff", Cookie, Url)
        {
            this.cbk = cbk;
        }

        public override void DoTask()
        {            
            XmlDocument doc = LoadResult(Url);
            TariffsResult tr = new TariffsResult();

            if (doc == null)
            {
                // Code 500 stands for both a failed download and an unparseable reply, since
                // LoadResult returns null for either.
                tr.Code = 500;
                tr.Desc = "Failed to connect to server";

                try
                {
                    // The callback still runs so the caller learns of the failure; anything it
                    // throws is swallowed here without logging.
                    cbk(this.Cookie, tr);
                }
                catch { }
                return;
            }

            Logger.getInstance().Info("Process '" + this.TaskName + "' result from API");

            // GetElementsByTagName searches the whole document, so result elements at any depth
            // are read, and a later one overwrites earlier values.
            XmlNodeList nodes = doc.GetElementsByTagName("result");

            foreach (XmlNode resultsNode in nodes)
            {
                foreach (XmlNode resultNode in resultsNode.ChildNodes)
                {
                    switch (resultNode.Name)
                    {
                        case "total_price":
                            // Parsed with the provider whose decimal separator is '.', so '12.50'
                            // reads as 12.5 whatever the machine's culture.
                            tr.dTotalPrice = Convert.ToDouble(resultNode.InnerText, provider);
                            break;
                        case "code":
                            tr.Code = Convert.ToInt32(resultNode.InnerText);
                            break;
                        case "desc":
                            tr.Desc = resultNode.InnerText;
                            break;
                        case "total_currency":
                            tr.sCurrency = resultNode.InnerText;
                            break;
                        case "bIsEnoughMoney":
                            // Convert.ToBoolean accepts 'true' or 'false' in any letter case; '1',
                            // '0' or empty text throw.
                            tr.bIsEnoughMoney = Convert.ToBoolean(resultNode.InnerText);
                            break;
                    }
                }              
            }

            nodes = doc.GetElementsByTagName("destination");

            // nCount equals the number of destination elements, and so the number of items added
            // below.
            tr.nCount = nodes.Count;

            TariffsResult.NumberItem ni;

            foreach (XmlNode node in nodes)
            {
                // Each destination element gets a new item; fields whose elements are absent keep
                // their defaults.
                ni = new TariffsResult.NumberItem();

                foreach (XmlNode childNode in node.ChildNodes)
                {
                    switch (childNode.Name)
                    {
                        // freetime and max_calltime are matched but their values are not stored.
                        case "freetime":
                            break;
                        case "max_calltime":
                            break;
                        case "number":
                            ni.sNumber = childNode.InnerText;
                            break;
                        case "place":
                            ni.sPlace = childNode.InnerText;
                            break;
                        case "price":
                            ni.dPrice = Convert.ToDouble(childNode.InnerText, provider);
                            break;
                        case "validity":
                            ni.nValidity = Convert.ToInt32(childNode.InnerText);
                            break;
                    }
                }

                tr.numbers.Add(ni);
            }

            SolmelinAPIResult res = tr;

            // res and tr refer to the same object, so the code and desc set here are what the
            // callback receives.
            FindResultCode(doc, ref res);

            try
            {
                Logger.getInstance().Info("Call '" + TaskName + "' callback function");

                cbk(this.Cookie, tr);
            }
            catch
            {
                Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
            }
        }
    }
}
