/*
 * Downloads the address book from the URL given at construction and parses it into a
 * PersonsInfoResult for the OnPersonsLoaded callback, which also gets the caller's cookie. Each
 * person element becomes a PersonInfo whose fields are copied as text, except the photo flag. The
 * contacts child of a person yields its ContactInfo list. A null document from LoadResult gives
 * code 500 and an immediate callback; otherwise FindResultCode sets code and desc after parsing.
 * Exceptions from the callback are caught, but conversion errors while parsing are not, and they
 * leave DoTask without a callback.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS
{
    public class LoadPersonsTask : SolmelinAPIRequestTask
    {
        private SolmelinAPI.OnPersonsLoaded cbk;

        public LoadPersonsTask(SolmelinAPI.OnPersonsLoaded cbk, object Cookie, String Url)
            : base("Get Address Book", Cookie, Url)
        {
            this.cbk = cbk;
        }

        public override void DoTask()
        {
            XmlDocument doc = LoadResult(Url);

            // This line is logged before the null check, so it appears even when the download
            // failed.
            Logger.getInstance().Info("Process '" + this.TaskName + "' result from API");

            PersonsInfoResult pir = new PersonsInfoResult();

            if (doc == null)
            {
                pir.Code = 500;
                pir.Desc = "Failed to connect to server";

                try
                {
                    cbk(this.Cookie, pir);
                }
                catch { }
                return;
            }

            // Declared outside the loops; each contact element below assigns it a fresh object
            // before its fields are read.
            ContactInfo contact = null;
            XmlNodeList nodes = doc.GetElementsByTagName("person");

            foreach (XmlNode node in nodes)
            {
                // Child elements not named in the switch are ignored, and fields for absent
                // elements keep their defaults.
                PersonInfo pi = new PersonInfo();

                foreach (XmlNode personNode in node.ChildNodes)
                {
                    
                    switch (personNode.Name)
                    {
                        case "uid":
                            pi.PersonUid = personNode.InnerText;
                            break;
                        case "first_name":
                            pi.FirstName = personNode.InnerText;
                            break;
                        case "middle_name":
                            pi.MiddleName = personNode.InnerText;
                            break;
                        case "last_name":
                            pi.FamilyName = personNode.InnerText;
                            break;
                        case "person_name":
                            pi.DisplayedName = personNode.InnerText;
                            break;
                        case "title":
                            pi.Title = personNode.InnerText;
                            break;
                        case "suffix":
                            pi.Suffix = personNode.InnerText;
                            break;
                        case "photo":
                            // photo must be an integer string; empty or other text throws a
                            // FormatException out of DoTask.
                            pi.HasPhoto = Convert.ToInt32(personNode.InnerText);
                            break;
                        case "last_modified":
                            // Dates such as last_modified, birthday and anniversary stay as the
                            // server's text, unparsed.
                            pi.LastModified = personNode.InnerText;
                            break;
                        case "company":
                            pi.Company = personNode.InnerText;
                            break;
                        case "department":
                            pi.Department = personNode.InnerText;
                            break;
                        case "job_title":
                            pi.JobTitle = personNode.InnerText;
                            break;
                        case "spouse":
                            pi.Spouse = personNode.InnerText;
                            break;
                        case "children":
                            pi.Children = personNode.InnerText;
                            break;
                        case "birthday":
                            pi.BirthDate = personNode.InnerText;
                            break;
                        case "anniversary":
                            pi.Anniversary = personNode.InnerText;
                            break;
                        case "notes":
                            pi.Notes = personNode.InnerText;
                            break;
                        case "country_name":
                            pi.CountryName = personNode.InnerText;
                            break;
                        case "city_name":
                            pi.CityName = personNode.InnerText;
                            break;
                        case "categories":
                            pi.Categories = personNode.InnerText;
                            break;
                        case "contacts":

                            foreach (XmlNode contactNode in personNode.ChildNodes)
                            {
                                // Any child whose name contains 'contact', for example 'contact'
                                // or 'contact1', counts as one entry; other children are skipped.
                                if (contactNode.Name.Contains("contact"))
                                {
                                    contact = new ContactInfo();

                                    foreach (XmlNode cNode in contactNode.ChildNodes)
                                    {
                                        switch (cNode.Name)
                                        {
                                            case "type":
                                                if (contact != null)
                                                    contact.Type = Convert.ToInt32(cNode.InnerText);
                                                break;
                                            // The address-book reply carries the contact value in
                                            // a 'number' element, while the user-info reply uses
                                            // 'value'.
                                            case "number":
                                                if (contact != null)
                                                    contact.Contact = cNode.InnerText;
                                                break;
                                            case "default":
                                                if (contact != null)
                                                    contact.IsDefault = Convert.ToInt32(cNode.InnerText);
                                                break;
                                        }
                                    }

                                    // The entry is added even when no number element was present,
                                    // so Contact may be unset.
                                    pi.numbers.Add(contact);
                                }
                            }
                            break;
                    }
                }

                // Every person element is added, including one without a uid.
                pir.persons.Add(pi);
            }

            SolmelinAPIResult res = pir;

            // Code and desc are read from result elements into pir through the base-typed
            // reference.
            FindResultCode(doc, ref res);

            try
            {
                Logger.getInstance().Info("Call '" + TaskName + "' callback function");

                cbk(this.Cookie, pir);
            }
            catch
            {
                Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
            }
        }
    }
}
