// Stands in for the service's HTTP API (not the real server): the scripts and their actions, as
// SolmelinAPI calls them, answering with the element names its request tasks read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ApiServer
{
    public partial class ApiServer
    {
        // History "function" codes (Settings.EEventTypes in the client).
        public const int EtCall = 1;
        public const int EtSms = 2;
        public const int EtFax = 3;

        static readonly string[] SmsStates = { "Queued", "Sent", "Delivered", "Failed", "Received" };
        static readonly string[] Ratings = { "Not rated", "Bad", "Poor", "Fair", "Good", "Excellent" };

        static ApiException UnknownAction(string action)
        {
            return new ApiException(400, "Unknown action '" + action + "'");
        }

        XElement Plan(XElement acc)
        {
            return data.Elements("tplans").Elements("tplan").FirstOrDefault(p => A(p, "id") == A(acc, "tplan"));
        }

        /// <summary>The plan's rate for a number: the longest matching prefix; a rate with "digits" only
        /// fits numbers of that length and comes first (the service's own 6-digit numbers).</summary>
        static XElement FindRate(XElement plan, string number)
        {
            if (plan == null)
            {
                return null;
            }
            return plan.Elements("rate")
                .Where(r => number.StartsWith(A(r, "prefix"), StringComparison.Ordinal)
                    && (A(r, "digits").Length == 0 || A(r, "digits") == number.Length.ToString(Inv)))
                .OrderByDescending(r => A(r, "digits").Length > 0)
                .ThenByDescending(r => A(r, "prefix").Length)
                .FirstOrDefault();
        }

        static DateTime? DateArg(Dictionary<string, string> q, string name)
        {
            string s = Arg(q, name);
            if (s.Length == 0)
            {
                return null;
            }
            DateTime? t = ParseDate(s);
            Check(t != null, 400, "Wrong date in '" + name + "': " + s);
            return t;
        }

        static int CountArg(Dictionary<string, string> q)
        {
            int n = 0;
            Check(Arg(q, "count").Length == 0 || int.TryParse(Arg(q, "count"), NumberStyles.Integer, Inv, out n), 400, "Wrong count");
            return n;
        }

        /// <summary>
        /// Newest first; fromdttm keeps newer items, untildttm older ones (incl=1 keeps the bound too).
        /// With count, a "newer than" page holds the items next to fromdttm, any other the newest ones.
        /// </summary>
        static List<XElement> Page(IEnumerable<XElement> items, Dictionary<string, string> q)
        {
            bool incl = Arg(q, "incl") == "1";
            DateTime? from = DateArg(q, "fromdttm");
            DateTime? until = DateArg(q, "untildttm");
            int count = CountArg(q);
            List<XElement> list = items
                .Where(i => from == null || (incl ? Time(i) >= from : Time(i) > from))
                .Where(i => until == null || (incl ? Time(i) <= until : Time(i) < until))
                .OrderByDescending(Time).ThenByDescending(i => Int(i, "id")).ToList();
            if (count > 0 && list.Count > count)
            {
                list = (from != null && until == null ? list.Skip(list.Count - count) : list.Take(count)).ToList();
            }
            return list;
        }

        static bool SmsDone(XElement sms)
        {
            long state = Int(sms, "state");
            return state == 1 || state == 2 || state == 4;
        }

        // ---- user.php ----

        Reply UserApi(string action, Dictionary<string, string> q, XElement acc)
        {
            switch (action)
            {
                case "profile":
                    XElement info = new XElement("userinfo",
                        Fields(acc, "profileid", "login", "username", "first_name", "last_name", "country", "city",
                            "account", "crcy", "crcy_name", "sip_number"),
                        new XElement("tplan", A(Plan(acc), "name")),
                        Fields(acc, "language", "timezone", "caller_id", "agent", "brand_code"),
                        new XElement("balance", Fmt(Money(acc, "balance"))),
                        new XElement("critbalance", Fmt(Money(acc, "critbalance"))),
                        new XElement("status", Int(acc, "status")),
                        new XElement("picture", A(acc, "picture").Length > 0 ? 1 : 0),
                        new XElement("passport", Int(acc, "passport")),
                        new XElement("is_main_user", Int(acc, "is_main_user")),
                        new XElement("is_public", Int(acc, "is_public")),
                        new XElement("contacts", acc.Elements("contact").Select(c => new XElement("contact",
                            new XElement("type", Int(c, "type")), Fields(c, "value"), new XElement("default", Int(c, "default"))))));
                    XElement app = data.Element("app");
                    return Ok(info, Arg(q, "start") == "yes" && app != null
                        ? new XElement("application", new XElement("app_ver", A(app, "ver")), new XElement("app_link", A(app, "link")))
                        : null);
                case "balance":
                    return Xml(Result(200, "OK", Fields(acc, "crcy"), new XElement("balance", Fmt(Money(acc, "balance"))),
                        new XElement("critbalance", Fmt(Money(acc, "critbalance")))));
                default:
                    throw UnknownAction(action);
            }
        }

        /// <summary>user.php?action=register, the one unsigned request: a new account that can sign in.</summary>
        Reply Register(Dictionary<string, string> q)
        {
            string login = Arg(q, "login").Trim();
            string password = Arg(q, "password");
            string email = Arg(q, "email").Trim();
            string mobile = Digits(Arg(q, "mobile"));
            Check(Regex.IsMatch(login, @"^[A-Za-z0-9._@-]{3,40}$"), 400, "Wrong login: 3 to 40 letters, digits or . _ - @");
            Check(password.Length >= 4, 400, "The password must have at least 4 characters");
            Check(email.Length == 0 || Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"), 400, "Wrong e-mail address");
            Check(Arg(q, "mobile").Trim().Length == 0 || (mobile.Length >= 6 && mobile.Length <= 15), 400, "Wrong mobile number");
            Check(FindAccount(login) == null, 409, "The login '" + login + "' is already taken");

            if (data.Element("accounts") == null)
            {
                data.Add(new XElement("accounts"));
            }
            List<XElement> all = data.Element("accounts").Elements("account").ToList();
            Func<string, long, long> next = (attr, start) => Math.Max(start, all.Select(a => Int(a, attr)).DefaultIfEmpty(0).Max()) + 1;
            XElement template = data.Element("newaccount");
            XElement acc = new XElement("account", template == null ? null : template.Attributes());
            acc.SetAttributeValue("login", login);
            acc.SetAttributeValue("password", password);
            acc.SetAttributeValue("username", Arg(q, "display_name").Trim().Length > 0 ? Arg(q, "display_name").Trim() : login);
            acc.SetAttributeValue("profileid", next("profileid", 1000));
            acc.SetAttributeValue("account", next("account", 1000000000));
            acc.SetAttributeValue("sip_number", next("sip_number", 100000));
            if (Plan(acc) == null)
            {
                acc.SetAttributeValue("tplan", A(data.Elements("tplans").Elements("tplan").FirstOrDefault(), "id"));
            }
            if (mobile.Length > 0)
            {
                acc.Add(new XElement("contact", new XAttribute("type", 101), new XAttribute("value", mobile), new XAttribute("default", 1)));
                acc.Add(new XElement("senderid", mobile));
                acc.SetAttributeValue("caller_id", mobile);
            }
            if (email.Length > 0)
            {
                acc.Add(new XElement("contact", new XAttribute("type", 700), new XAttribute("value", email), new XAttribute("default", 0)));
            }
            data.Element("accounts").Add(acc);
            return Xml(Result(200, "User '" + login + "' registered"));
        }

        // ---- contacts.php ----

        Reply ContactsApi(string action, Dictionary<string, string> q, XElement acc)
        {
            switch (action)
            {
                case "list":
                    IEnumerable<XElement> persons = acc.Elements("person");
                    string uid = Arg(q, "uid");
                    if (uid.Length > 0)
                    {
                        persons = persons.Where(p => A(p, "uid") == uid).ToList();
                        Check(persons.Any(), 404, "Contact '" + uid + "' not found");
                    }
                    DateTime? after = DateArg(q, "updated_after");
                    List<XElement> list = persons
                        .Where(p => after == null || (ParseDate(A(p, "last_modified")) ?? DateTime.MinValue) > after)
                        .OrderBy(p => A(p, "person_name"), StringComparer.CurrentCulture).ToList();
                    int count = CountArg(q);
                    if (count > 0)
                    {
                        list = list.Take(count).ToList();
                    }
                    if (list.Count == 0)
                    {
                        return Fail(204, "No contacts");
                    }
                    return Ok(new XElement("persons", list.Select(PersonItem)));
                case "listtypes":
                    return Ok(new XElement("types", data.Elements("contacttypes").Elements("type").Select(t =>
                        new XElement("person", Fields(t, "id", "descr", "descr_rus")))));
                default:
                    throw UnknownAction(action);
            }
        }

        static XElement PersonItem(XElement p)
        {
            return new XElement("person",
                Fields(p, "uid", "first_name", "middle_name", "last_name", "person_name", "title", "suffix"),
                new XElement("photo", A(p, "picture").Length > 0 ? 1 : 0),
                Fields(p, "last_modified", "company", "department", "job_title", "spouse", "children", "birthday",
                    "anniversary", "notes", "country_name", "city_name", "categories"),
                new XElement("contacts", p.Elements("contact").Select(c => new XElement("contact",
                    new XElement("type", Int(c, "type")), Fields(c, "number"), new XElement("default", Int(c, "default"))))));
        }

        // ---- stat.php, calls.php ----

        Reply StatApi(string action, Dictionary<string, string> q, XElement acc)
        {
            if (action != "history")
            {
                throw UnknownAction(action);
            }
            List<XElement> items = Page(acc.Elements().Where(e => e.Name == "call" || e.Name == "sms"), q);
            if (items.Count == 0)
            {
                return Fail(204, "No history");
            }
            return Ok(new XElement("history", items.Select(e =>
            {
                bool sms = e.Name == "sms";
                return new XElement("item",
                    Fields(e, "id", "uid"), new XElement("username", A(acc, "login")), Fields(e, "direction"),
                    new XElement("item_time", A(e, "time")), Fields(e, "dnis", "ani"),
                    new XElement("duration", sms ? 0 : Int(e, "duration")),
                    new XElement("cause", Int(e, sms ? "result" : "cause")),
                    new XElement("item_state", sms ? (SmsDone(e) ? "SUCCEEDED" : "FAILED") : A(e, "state")),
                    new XElement("count_items", 1),
                    new XElement("function", sms ? EtSms : EtCall));
            })));
        }

        Reply CallsApi(string action, Dictionary<string, string> q, XElement acc)
        {
            if (action != "statistics")
            {
                throw UnknownAction(action);
            }
            List<XElement> calls;
            string uid = Arg(q, "uid");
            if (uid.Length > 0)
            {
                calls = acc.Elements("call").Where(c => A(c, "uid") == uid).ToList();
                Check(calls.Count > 0, 404, "Call '" + uid + "' not found");
            }
            else
            {
                calls = Page(acc.Elements("call"), q);
            }
            if (calls.Count == 0)
            {
                return Fail(204, "No calls");
            }
            return Ok(new XElement("calls", calls.Select(c =>
            {
                long wait = Int(c, "wait");
                DateTime answer = A(c, "state") == "SUCCEEDED" ? Time(c).AddSeconds(wait) : Time(c);
                long rating = Math.Max(0, Math.Min(5, Int(c, "rating")));
                return new XElement("call",
                    new XElement("username", A(acc, "login")), Fields(c, "id", "uid", "direction"),
                    new XElement("call", A(c, "kind")),
                    new XElement("answer_time", answer.ToString(DateFormat, Inv)), new XElement("wait_time", wait),
                    Fields(c, "ani", "dnis", "did"), new XElement("duration", Int(c, "duration")),
                    new XElement("cause", Int(c, "cause")), Fields(c, "cause_desc", "ani_ip"),
                    new XElement("price", Fmt(Money(c, "price"))), new XElement("tariff", Fmt(Money(c, "tariff"))),
                    new XElement("crcy", A(acc, "crcy")), new XElement("crcy_nm", A(acc, "crcy_name")),
                    new XElement("tplan_name", A(c, "tplan").Length > 0 ? A(c, "tplan") : A(Plan(acc), "name")),
                    new XElement("call_rating", rating), new XElement("call_rating_desc", Ratings[rating]));
            })));
        }

        // ---- sms.php ----

        Reply SmsApi(string action, Dictionary<string, string> q, XElement acc)
        {
            string uid = Arg(q, "uid");
            XElement found = acc.Elements("sms").FirstOrDefault(s => uid.Length > 0 && A(s, "uid") == uid);
            switch (action)
            {
                case "send":
                    return SendSms(q, acc);
                case "state":
                    Check(uid.Length > 0, 400, "No uid given");
                    Check(found != null, 404, "SMS '" + uid + "' not found");
                    long state = Int(found, "state");
                    int parts = SmsParts(A(found, "message"));
                    return Ok(new XElement("items", new XElement("item",
                        Fields(found, "uid"), new XElement("sent_at", A(found, "time")), new XElement("number", A(found, "dnis")),
                        new XElement("parts_cnt", parts), new XElement("parts_sent", SmsDone(found) ? parts : 0),
                        new XElement("status", state), new XElement("desc", SmsStates[state]))));
                case "getsmses":
                    List<XElement> list;
                    if (uid.Length > 0)
                    {
                        Check(found != null, 404, "SMS '" + uid + "' not found");
                        list = new List<XElement> { found };
                    }
                    else
                    {
                        list = Page(acc.Elements("sms"), q);
                    }
                    if (list.Count == 0)
                    {
                        return Fail(204, "No SMS");
                    }
                    return Ok(new XElement("smses", list.Select(s => SmsItem(s, acc))));
                case "listsenderids":
                    return Ok(new XElement("senderids", acc.Elements("senderid").Select(s => new XElement("SenderID", s.Value))));
                default:
                    throw UnknownAction(action);
            }
        }

        static XElement SmsItem(XElement s, XElement acc)
        {
            string message = A(s, "message");
            int parts = SmsParts(message);
            long state = Int(s, "state");
            return new XElement("sms",
                Fields(s, "uid", "direction"), new XElement("username", A(acc, "login")),
                new XElement("sent_at", A(s, "time")), Fields(s, "read_at"),
                new XElement("msg_read", A(s, "direction") == "IN" ? Int(s, "read") : 1),
                new XElement("source", Int(s, "source", 1)), Fields(s, "dnis", "ani", "message"),
                new XElement("message_size", message.Length), new XElement("parts", parts),
                new XElement("parts_sent", SmsDone(s) ? parts : 0),
                new XElement("state", state), new XElement("state_desc", SmsStates[state]),
                new XElement("last_result", Int(s, "result")),
                new XElement("last_result_desc", A(s, "result_desc").Length > 0 ? A(s, "result_desc") : "OK"),
                new XElement("price", Fmt(Money(s, "price"))),
                new XElement("crcy", A(acc, "crcy")), new XElement("crcy_nm", A(acc, "crcy_name")));
        }

        /// <summary>Checks number, message and sender id, charges parts x the plan's SMS price, stores the
        /// message as delivered and answers its uid and part count.</summary>
        Reply SendSms(Dictionary<string, string> q, XElement acc)
        {
            string raw = Arg(q, "number").Trim();
            string number = raw.TrimStart('+');
            string message = Arg(q, "message");
            string sender = Arg(q, "senderid");
            Check(number.Length >= 6 && number.Length <= 15 && number.All(char.IsDigit), 400, "Wrong number '" + raw + "'");
            Check(message.Length > 0, 400, "The message is empty");
            Check(message.Length <= 512, 400, "The message is longer than 512 characters");
            Check(sender.Length == 0 || acc.Elements("senderid").Any(s => s.Value == sender), 400, "Unknown sender id '" + sender + "'");
            XElement rate = FindRate(Plan(acc), number);
            Check(rate != null, 404, "SMS to " + number + " cannot be sent");
            int parts = SmsParts(message);
            decimal price = parts * Money(rate, "sms");
            decimal balance = Money(acc, "balance");
            Check(balance >= price, 402, "Not enough money on the balance");

            long id = data.Descendants("sms").Select(s => Int(s, "id")).DefaultIfEmpty(5000).Max() + 1;
            string uid = Guid.NewGuid().ToString("N");
            acc.Add(new XElement("sms", new XAttribute("id", id), new XAttribute("uid", uid), new XAttribute("direction", "OUT"),
                new XAttribute("time", DateTime.Now.ToString(DateFormat, Inv)),
                new XAttribute("ani", sender.Length > 0 ? sender : A(acc, "caller_id")), new XAttribute("dnis", number),
                new XAttribute("message", message), new XAttribute("state", 2), new XAttribute("price", Fmt(price))));
            acc.SetAttributeValue("balance", Fmt(balance - price));
            return Xml(Result(200, "SMS accepted", new XElement("uid", uid), new XElement("count", parts)));
        }

        // ---- tariffs.php ----

        Reply TariffsApi(string action, Dictionary<string, string> q, XElement acc)
        {
            switch (action)
            {
                case "list":
                    return Ok(new XElement("tplans", data.Elements("tplans").Elements("tplan").Select(p => new XElement("tplan",
                        Fields(p, "id"), new XElement("tplan_name", A(p, "name")), Fields(p, "currency", "billing_incr")))));
                case "update":
                    string id = Arg(q, "tplan");
                    XElement plan = data.Elements("tplans").Elements("tplan").FirstOrDefault(p => A(p, "id") == id);
                    Check(plan != null, 404, "Unknown tariff plan '" + id + "'");
                    acc.SetAttributeValue("tplan", id);
                    return Xml(Result(200, "Tariff plan changed to " + A(plan, "name")));
                case "getprice":
                    string number = Digits(Arg(q, "number"));
                    Check(number.Length > 0, 400, "Wrong number '" + Arg(q, "number") + "'");
                    XElement rate = FindRate(Plan(acc), number);
                    Check(rate != null, 404, "No tariff for " + number);
                    decimal price = Money(rate, "price");
                    decimal balance = Money(acc, "balance");
                    return Xml(Result(200, "OK",
                            new XElement("total_price", Fmt(price)), new XElement("total_currency", A(Plan(acc), "currency")),
                            new XElement("bIsEnoughMoney", balance >= price && balance > 0 ? "true" : "false")),
                        new XElement("destinations", new XElement("destination",
                            new XElement("number", number), Fields(rate, "place"), new XElement("price", Fmt(price)),
                            new XElement("validity", Int(rate, "validity", 1)), new XElement("freetime", 0),
                            new XElement("max_calltime", price > 0 ? (long)(balance / price) * 60 : 0))));
                default:
                    throw UnknownAction(action);
            }
        }

        // ---- dids.php, accessnums.php, ads.php, profimg.php ----

        Reply DidsApi(string action, Dictionary<string, string> q, XElement acc)
        {
            if (action != "list")
            {
                throw UnknownAction(action);
            }
            return Ok(new XElement("dids", acc.Elements("did").Select(d => new XElement("did",
                new XElement("user_login", A(acc, "login")), Fields(d, "did"),
                new XElement("did_type", Int(d, "did_type")), new XElement("did_status", Int(d, "did_status")),
                new XElement("line_cnt", Int(d, "line_cnt")), Fields(d, "place", "connected", "when_charge", "monthly_fee", "crcy")))));
        }

        Reply AccessNumsApi(string action, Dictionary<string, string> q, XElement acc)
        {
            if (action != "default")
            {
                throw UnknownAction(action);
            }
            string service = Arg(q, "service");
            bool all = Arg(q, "show") == "all";
            return Ok(new XElement("accessnums", data.Elements("accessnums").Elements("accessnum")
                .Where(n => (service.Length == 0 || service == "all" || string.Equals(A(n, "service"), service, StringComparison.OrdinalIgnoreCase))
                    && (all || A(n, "default") == "1"))
                .Select(n => new XElement("accessnum", Fields(n, "number", "country", "city", "service"),
                    new XElement("default", A(n, "default") == "1" ? 1 : 0), Fields(n, "ext"),
                    new XElement("fullnumber", A(n, "number") + A(n, "ext")), Fields(n, "formated")))));
        }

        Reply AdsApi(string action, Dictionary<string, string> q, XElement acc)
        {
            if (action != "actual")
            {
                throw UnknownAction(action);
            }
            string type = Arg(q, "ad_type");
            XElement ad = data.Elements("ads").Elements("ad").FirstOrDefault(a => type.Length == 0 || A(a, "type") == type);
            if (ad == null)
            {
                return Fail(204, "No ads");
            }
            return Xml(Result(200, "OK", Fields(ad, "title", "message", "link")));
        }

        /// <summary>The account's picture (src=profile) or a contact's (src=abook, by uid or by contact
        /// number) as PNG; HTTP 404 where there is none.</summary>
        Reply Picture(Dictionary<string, string> q, XElement acc)
        {
            Func<string, int> size = name =>
            {
                int v;
                return int.TryParse(Arg(q, name), out v) ? Math.Max(1, Math.Min(1024, v)) : 60;
            };
            string colour;
            switch (Arg(q, "src"))
            {
                case "profile":
                    colour = A(acc, "picture");
                    break;
                case "abook":
                    string uid = Arg(q, "uid");
                    string contact = Arg(q, "contact").Trim();
                    string digits = Digits(contact);
                    XElement person = acc.Elements("person").FirstOrDefault(p => uid.Length > 0
                        ? A(p, "uid") == uid
                        : contact.Length > 0 && p.Elements("contact").Any(c => string.Equals(A(c, "number"), contact, StringComparison.OrdinalIgnoreCase)
                            || (digits.Length > 0 && Digits(A(c, "number")) == digits)));
                    colour = A(person, "picture");
                    break;
                default:
                    throw new ApiException(400, "Unknown picture source");
            }
            Check(colour.Length > 0, 404, "No picture");
            return Png(RenderPicture(colour, size("width"), size("height")));
        }
    }
}
