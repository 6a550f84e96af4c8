/*
 * Fetches the user's profile from the URL given at construction and passes it, with the caller's
 * cookie, to the OnUserInfo callback as a UserInfoResult. A failed download gives code 500 and an
 * immediate callback. Otherwise the children of userinfo elements fill the profile, including a
 * list of ContactInfo entries, and the children of application elements give the app version and
 * link. FindResultCode then sets code and desc. A conversion error inside userinfo is logged with
 * the element's name and text and then thrown out of DoTask, so no callback runs in that case.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS
{
    public class UserInfoTask : SolmelinAPIRequestTask
    {
        protected SolmelinAPI.OnUserInfo cbk;

        public UserInfoTask(SolmelinAPI.OnUserInfo cbk, object Cookie, String Url)
            : base("User Info", Cookie, Url)
        {
            this.cbk = cbk;
        }

        public override void DoTask()
        {
            // name and value hold the element currently being read, for the log line in the catch
            // below.
            String name = String.Empty;
            String value = String.Empty;

            XmlDocument doc = LoadResult(Url);
            UserInfoResult uir = new UserInfoResult();

            if (doc == null)
            {
                uir.Code = 500;
                uir.Desc = "Failed to connect to server";

                try
                {
                    cbk(this.Cookie, uir);
                }
                catch { }
                return;
            }

            Logger.getInstance().Info("Process '" + this.TaskName + "' result from API");

            // userinfo elements are found at any depth; each child is matched by name, and unknown
            // ones are ignored.
            XmlNodeList nodes = doc.GetElementsByTagName("userinfo");


            foreach (XmlNode resultsNode in nodes)
            {
                foreach (XmlNode resultNode in resultsNode.ChildNodes)
                {
                    // The try wraps one child at a time, so the log names the exact element that
                    // failed.
                    try
                    {
                        name = resultNode.Name;
                        value = resultNode.InnerText;

                        switch (resultNode.Name)
                        {
                            case "profileid":
                                uir.ProfileID = resultNode.InnerText;
                                break;
                            case "login":
                                uir.Login = resultNode.InnerText;
                                break;
                            case "username":
                                uir.DisplayName = resultNode.InnerText;
                                break;
                            case "country":
                                uir.CountryName = resultNode.InnerText;
                                break;
                            case "city":
                                uir.CityName = resultNode.InnerText;
                                break;
                            case "account":
                                uir.Account = resultNode.InnerText;
                                break;
                            case "crcy":
                                uir.CurrencyCode = resultNode.InnerText;
                                break;
                            case "crcy_name":
                                uir.CurrencyShort = resultNode.InnerText;
                                break;                            
                            case "sip_number":
                                uir.SIPNumber = resultNode.InnerText;
                                break;
                            case "tplan":
                                uir.TPlanName = resultNode.InnerText;
                                break;
                            case "language":
                                uir.LanguageShort = resultNode.InnerText;
                                break;
                            case "timezone":
                                uir.TimeZone = resultNode.InnerText;
                                break;
                            case "caller_id":
                                uir.CallerID = resultNode.InnerText;
                                break;
                            case "agent":
                                uir.AgentHash= resultNode.InnerText;
                                break;
                            case "brand_code":
                                uir.BrandCode = resultNode.InnerText;
                                break;
                            case "balance":
                                // Balances parse with the '.' separator provider, so '99.5' gives
                                // 99.5 regardless of culture, while empty text throws.
                                uir.Balance = Convert.ToDouble(resultNode.InnerText, provider);
                                break;
                            case "critbalance":
                                uir.CritBalance = Convert.ToDouble(resultNode.InnerText, provider);
                                break;
                            case "status":
                                // status must be an integer string; otherwise the catch below logs
                                // and rethrows.
                                uir.Status = Convert.ToInt32(resultNode.InnerText);
                                break;
                            case "picture":
                                // These flags are true only for the exact text '1'; '0', 'true', '
                                // 1' or empty all give false, and none of them throws.
                                uir.HasAPicture = resultNode.InnerText == "1";
                                break;
                            case "passport":
                                uir.HasAPassport = resultNode.InnerText == "1";
                                break;
                            case "is_main_user":
                                uir.IsMainUser = resultNode.InnerText == "1";
                                break;
                            case "is_public":
                                uir.IsPublicUser = resultNode.InnerText == "1";
                                break;
                            case "contacts":
                                // Only children whose names contain 'contact' become entries;
                                // other children under contacts are skipped.
                                foreach (XmlNode resultDetailNode in resultNode.ChildNodes)
                                {
                                    if (resultDetailNode.Name.Contains("contact"))
                                    {
                                        ContactInfo contact = new ContactInfo();

                                        foreach (XmlNode detailNode in resultDetailNode.ChildNodes)
                                        {
                                            // name and value are updated for each detail element,
                                            // so a failed type or default conversion logs that
                                            // inner element rather than 'contacts'.
                                            name = detailNode.Name;
                                            value = detailNode.InnerText;

                                            switch (detailNode.Name)
                                            {
                                                case "type":
                                                    if (contact != null)
                                                        contact.Type = Convert.ToInt32(detailNode.InnerText);
                                                    break;
                                                // The user-info reply carries the contact value in a
                                                // 'value' element, while the address-book reply uses
                                                // 'number'.
                                                case "value":
                                                    if (contact != null)
                                                        contact.Contact = detailNode.InnerText;
                                                    break;
                                                case "default":
                                                    if (contact != null)
                                                        contact.IsDefault = Convert.ToInt32(detailNode.InnerText);
                                                    break;
                                            }
                                        }
                                        
                                        // Only contacts that had a value element are kept; for
                                        // example, an entry with just type and default is dropped.
                                        if (contact != null && contact.Contact != null)
                                            uir.numbers.Add(contact);
                                    }
                                }
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.getInstance().Info("Failed to convert '" + name +
                            "', value: '" + value + "' when processing task '" + TaskName + "'. " +
                            "Message: " + e.Message);

                        // Rethrowing ends DoTask before FindResultCode and the callback, so the
                        // caller receives nothing for this request.
                        throw e;                
                    }
                }
            }

            // application elements are read separately from userinfo, and both fields here are
            // plain text, so no conversion can fail.
            nodes = doc.GetElementsByTagName("application");

            foreach (XmlNode node in nodes)
            {
                foreach (XmlNode resultNode in node.ChildNodes)
                {
                    switch (resultNode.Name)
                    {
                        case "app_ver":
                            uir.AppVersion = resultNode.InnerText;
                            break;
                        case "app_link":
                            uir.AppLink = resultNode.InnerText;
                            break;
                    }
                }
            }

            SolmelinAPIResult res = uir;

            // Code and desc are set on uir through the base-typed reference before the callback.
            FindResultCode(doc, ref res);

            try
            {
                Logger.getInstance().Info("Call '" + TaskName + "' callback function");

                // Exceptions from the callback are logged, not rethrown.
                cbk(this.Cookie, uir);
            }
            catch
            {
                Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
            }
        }
    }
}
