/*
 * Fetches contact types from the URL given at construction and delivers them, with the caller's
 * cookie, to the OnContactTypes callback as a ContactTypesResult. A failed download gives code 500
 * and an immediate callback. Otherwise each person element becomes a ContactType, and
 * FindResultCode then fills code and desc.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS
{
    public class LoadContactTypesTask : SolmelinAPIRequestTask
    {
        private SolmelinAPI.OnContactTypes cbk;

        public LoadContactTypesTask(SolmelinAPI.OnContactTypes cbk, object Cookie, String Url)
            : base("Contact Types", Cookie, Url)
        {
            this.cbk = cbk;
        }

        public override void DoTask()
        {            
            XmlDocument doc = LoadResult(Url);
            ContactTypesResult ctr = new ContactTypesResult();

            if (doc == null)
            {
                ctr.Code = 500;
                ctr.Desc = "Failed to connect to server";

                try
                {
                    cbk(this.Cookie, ctr);
                }
                catch { }
                return;
            }

            Logger.getInstance().Info("Process '" + this.TaskName + "' result from API");

            // Contact types arrive in person elements, which are searched at any depth in the
            // document.
            XmlNodeList nodes = doc.GetElementsByTagName("person");

            foreach (XmlNode node in nodes)
            {
                ContactType contact = new ContactType();

                foreach (XmlNode childNode in node.ChildNodes)
                {
                
                    switch (childNode.Name)
                    {
                        case "id":
                            // A non-numeric or empty id throws a FormatException out of DoTask,
                            // and the callback does not run.
                            contact.Id = Convert.ToInt32(childNode.InnerText);
                            break;
                        case "descr":
                            contact.Desc_eng = childNode.InnerText;
                            break;
                        case "descr_rus":
                            contact.Desc_rus = childNode.InnerText;
                            break;

                    }
                }

                // Entries whose id is zero or negative are dropped, so only positive ids reach the
                // callback.
                if(contact.Id > 0)
                    ctr.items.Add(contact);
            }

            SolmelinAPIResult res = ctr;

            FindResultCode(doc, ref res);

            try
            {
                Logger.getInstance().Info("Call '" + TaskName + "' callback function");

                // Exceptions from the callback are logged and not rethrown.
                cbk(this.Cookie, ctr);               
            }
            catch
            {
                Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
            }
        }
    }
}
