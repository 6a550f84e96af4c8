// The rules the jobs rest on: SMS sizing, request signing, the API tasks' parsing, contact and history merges, flags, panels, SIP lines, call failure text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IPPHONE4WINDOWS.Tests
{
    [Collection("app")]
    public class RuleTests
    {
        /// <summary>
        /// Flags for reading and writing private instance fields by reflection, used for the API
        /// base URL and the SIP wrapper's port fields.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The shared "app" collection fixture gives free ports, runs code on the UI thread through
        /// UI, and signs in on demand through EnsureSignedIn.
        /// </summary>
        private readonly AppFixture app;

        /// <summary>
        /// xUnit passes in the single fixture shared by every class in the "app" collection, so
        /// state it holds carries over between tests.
        /// </summary>
        public RuleTests(AppFixture app)
        {
            this.app = app;
        }

        // SolmelinAPI's protected signing, on an instance of its own with its own user and server.
        private class Api : SolmelinAPI
        {
            /// <summary>
            /// Keeps the server address so a second Api with other credentials can target the same
            /// server, as the wrong-password case does.
            /// </summary>
            public readonly string Base;

            /// <summary>
            /// Sets the base URL first and the credentials second; Url below then signs with these
            /// credentials and adds username to the query.
            /// </summary>
            public Api(string baseUrl, string user = "tester", string password = "secret")
            {
                Base = baseUrl;
                // The base URL field is private to the base class, so it is set by reflection; if
                // the field name stops matching, GetField returns null and SetValue throws
                // NullReferenceException.
                typeof(SolmelinAPI).GetField("sBaseUrl", Private).SetValue(this, baseUrl);
                setAuthUser(user, password);
            }

            /// <summary>
            /// Exposes the protected signer; with signed false it returns only the sorted, encoded
            /// query.
            /// </summary>
            public string Sign(SortedDictionary<string, string> parms, string password, bool signed) => buildUrlParamsWithSignature(parms, password, signed);

            /// <summary>
            /// Exposes the protected encoder so its exact output can be checked.
            /// </summary>
            public string Encode(string value) => UrlEncode(value);

            /// <summary>
            /// Turns alternating key/value strings into sorted parameters and builds a full signed
            /// URL from them.
            /// </summary>
            public string Url(string script, params string[] pairs) => buildFinalUrl(script, Params(pairs));
        }

        /// <summary>
        /// Reads the arguments as key, value, key, value; an odd count throws
        /// IndexOutOfRangeException at pairs[i + 1], and a repeated key keeps its last value.
        /// </summary>
        private static SortedDictionary<string, string> Params(params string[] pairs)
        {
            // A sorted map, so parameters come out ordered by key whatever order they were passed
            // in: ("b", …, "a", …) yields a before b.
            SortedDictionary<string, string> p = new SortedDictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                p[pairs[i]] = pairs[i + 1];
            return p;
        }

        // A fresh API stand-in with the tests' data (so no other test's changes show), or that data
        // edited, read under a decimal-comma culture: the replies' "1.50" must still read as 1.5.
        private static void WithServer(Action<Api> body, Func<string, string> edit = null)
        {
            // The shared XML data file is copied next to the test assembly.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testdata.xml");
            // An edit works on a temporary copy, so the shared file is never changed.
            if (edit != null)
            {
                string edited = Path.GetTempFileName();
                File.WriteAllText(edited, edit(File.ReadAllText(file)));
                file = edited;
            }
            // The edited copy is deleted right after the server is built and before Start, so the
            // edited case only works while the server has already read its data by then.
            ApiServer.ApiServer server = new ApiServer.ApiServer(file);
            if (edit != null)
                File.Delete(file);
            // A fresh free port for each server keeps servers from different tests apart.
            server.Start(AppFixture.FreePort());
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // ru-RU uses a decimal comma, so any reply parsing that followed the current culture
            // would misread "1.50"; the asserted 1.5 values prove it does not.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            try
            {
                // The Api takes the server's own base URL, with the default user and password.
                body(new Api(server.BaseUrl));
            }
            finally
            {
                // The culture is restored before stopping the server, and both happen even when an
                // assertion in body throws.
                Thread.CurrentThread.CurrentCulture = culture;
                server.Stop();
            }
        }

        /// <summary>
        /// Joins code and description with one space, for example "500 Failed to connect to
        /// server".
        /// </summary>
        private static string Result(SolmelinAPIResult r) => r.Code + " " + r.Desc;

        // Runs a task synchronously and returns what it handed its callback.
        private static T Run<T>(Func<Action<T>, SolmelinAPIRequestTask> make) where T : SolmelinAPIResult
        {
            // Stays null unless the task calls back with a non-null result, so NotNull fails both
            // when no callback runs and when a callback passes null on purpose.
            T got = null;
            // DoTask runs the task on this thread, so the callback has already set got by the time
            // it returns.
            make(r => got = r).DoTask();
            Assert.NotNull(got);
            return got;
        }

        /// <summary>
        /// Each row gives a repeated character, its count, an optional tail, the expected parts and
        /// the characters left in the last part. The rows fit a 160-character first part with 154
        /// for each later 7-bit part, and 70 then 67 for UCS-2. For example, 159 'a' plus "é" has
        /// 160 characters and makes the whole text UCS-2: 70 + 67 = 137, 23 go into a third part,
        /// and 67 − 23 = 44 are left.
        /// </summary>
        [Theory]
        [InlineData('a', 160, "", 1, 0)]
        [InlineData('\u007f', 161, "", 2, 153)]
        [InlineData('a', 314, "", 2, 0)]
        [InlineData('a', 315, "", 3, 153)]
        [InlineData('я', 70, "", 1, 0)]
        [InlineData('\u0080', 71, "", 2, 66)]
        [InlineData('я', 137, "", 2, 0)]
        [InlineData('я', 138, "", 3, 66)]
        [InlineData('a', 159, "é", 3, 44)]
        public void CalcSMSSize_CountsPartsAndCharsLeft_7BitAgainstUcs2(char c, int count, string tail, int parts, int left2next)
        {
            string text = new string(c, count) + tail;
            int n = 0, chars = 0, next = 0, left = 0;
            // The outputs in order are parts, characters, characters left to the next part, and
            // characters left overall.
            SolmelinAPI.getInstance().CalcSMSSize(text, ref n, ref chars, ref next, ref left);
            Assert.Equal(parts, n);
            Assert.Equal(text.Length, chars);
            Assert.Equal(left2next, next);
            // The overall allowance is 512 characters whatever the encoding, so 161 characters
            // leave 351.
            Assert.Equal(512 - text.Length, left);
        }

        [Fact]
        public void Signature_IsLowerMd5OfQueryAndEncodedPassword_AnonymousUrlHasNone()
        {
            Api api = new Api("http://h/");
            // Space becomes '+', each of !*()~'&= becomes an uppercase %XX, and é becomes its two
            // UTF-8 bytes.
            Assert.Equal("a+b%21%2A%28%29%7E%27%26%3D%C3%A9", api.Encode("a b!*()~'&=é"));
            // Null encodes to an empty string rather than throwing.
            Assert.Equal("", api.Encode(null));

            // Every pair, the last one included, ends in '&', with keys in sorted order.
            string query = "a=1&b=x+y%21&";
            // The hash input is the query, then "&password=" and the encoded password; because the
            // query already ends in '&', the input holds "&&".
            byte[] hash = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(query + "&password=p%28w"));
            // Each byte becomes two lowercase hex digits.
            string md5 = string.Concat(hash.Select(b => b.ToString("x2")));
            // With signed true, "signature=" and the hash follow the query's trailing '&'.
            Assert.Equal(query + "signature=" + md5, api.Sign(Params("b", "x y!", "a", "1"), "p(w", true));
            // With signed false, the query is returned alone, trailing '&' included.
            Assert.Equal(query, api.Sign(Params("b", "x y!", "a", "1"), "p(w", false));

            // The final URL adds an agent parameter, which sorts right after action, so it lands
            // second.
            Assert.StartsWith("http://h/user.php?action=profile&agent=", api.Url("user.php", "action", "profile"));
            // username sorts last among these keys, so it sits directly before the signature.
            Assert.Contains("&username=tester&signature=", api.Url("user.php", "action", "profile"));
            // The anonymous URL, used for registration, carries neither credentials nor a
            // signature.
            string anonymous = api.buildAnonymousFinalUrl("user.php", Params("action", "register"));
            Assert.DoesNotContain("signature=", anonymous);
            Assert.DoesNotContain("username=", anonymous);
        }

        [Fact]
        public void Tasks_WithNoAnswer_ReportCode500_WithTheirCookie()
        {
            // FreePort hands out a port that nothing listens on here, so every request fails at
            // connect.
            string u = "http://127.0.0.1:" + AppFixture.FreePort() + "/scripts/api/x.php?a=1";
            // Each failure comes back with the request's own cookie.
            object cookie = new object();
            SolmelinAPIResult[] results =
            {
                Run<UserInfoResult>(k => new UserInfoTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<PersonsInfoResult>(k => new LoadPersonsTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<HistoryResult>(k => new GetHistoryTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<CallsHistoryResult>(k => new GetCallsHistoryTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<SMSHistoryResult>(k => new GetSMSHistoryTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<TariffsResult>(k => new GetTariffTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<DIDListResult>(k => new LoadDIDListTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<AccessNumsListResult>(k => new LoadAccessNumsListTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<SMSSentResult>(k => new SendSMSTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<SMSStatusResult>(k => new GetSMSStatusTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<TariffPlansResult>(k => new LoadTariffPlansTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<SetTPlanResult>(k => new SetTPlanTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<UserBalanceResult>(k => new UserBalanceTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<ContactTypesResult>(k => new LoadContactTypesTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<AdsResult>(k => new LoadAdsTask((c, r) => k(c == cookie ? r : null), cookie, u)),
                Run<UserRegisterInfo>(k => new CreateUserTask((c, r) => k(c == cookie ? r : null), cookie, u)),
            };
            // All sixteen tasks report the same code and text when the connection fails.
            foreach (SolmelinAPIResult r in results)
            {
                Assert.Equal("500 Failed to connect to server", Result(r));
            }
            // The sender-ID task reports the same failure with a different text, as a failed read
            // rather than a failed connect.
            SenderIDsResult ids = Run<SenderIDsResult>(k => new SenderIDsTask((c, r) => k(c == cookie ? r : null), cookie, u));
            Assert.Equal("500 Failed to read result from server", Result(ids));
        }

        [Fact]
        public void Tasks_WithErrorReply_KeepTheServersCodeAndDesc()
        {
            WithServer(api =>
            {
                // Same server, wrong password: the server answers 401.
                string url = new Api(api.Base, "tester", "wrong").Url("user.php", "action", "profile");
                UserInfoResult user = Run<UserInfoResult>(k => new UserInfoTask((c, r) => k(r), null, url));
                Assert.Equal("401 Wrong login or password", Result(user));
                // Fields of a failed reply stay empty strings rather than null.
                Assert.Equal("", user.Login);

                url = api.Url("sms.php", "action", "send", "number", "12", "message", "hi");
                SMSSentResult sms = Run<SMSSentResult>(k => new SendSMSTask((c, r) => k(r), null, url));
                // The server's own code and message, quoted number included, come through
                // unchanged.
                Assert.Equal("400 Wrong number '12'", Result(sms));
                Assert.Equal("", sms.UID);

                url = api.Url("tariffs.php", "action", "update", "tplan", "9");
                SetTPlanResult plan = Run<SetTPlanResult>(k => new SetTPlanTask((c, r) => k(r), null, url));
                Assert.Equal("404 Unknown tariff plan '9'", Result(plan));

                // Registration goes through the anonymous URL, and the login already exists in the
                // data, hence the 409.
                url = api.buildAnonymousFinalUrl("user.php", Params("action", "register", "login", "tester", "password", "abcd"));
                UserRegisterInfo reg = Run<UserRegisterInfo>(k => new CreateUserTask((c, r) => k(r), null, url));
                Assert.Equal("409 The login 'tester' is already taken", Result(reg));
            });
        }

        [Fact]
        public void UserInfoAndBalance_ParseFieldsFlagsContactsAndVersion_WithDotDecimals()
        {
            WithServer(api =>
            {
                // The profile request with start set also brings the app version and link checked
                // below.
                string url = api.Url("user.php", "action", "profile", "start", "yes");
                UserInfoResult u = Run<UserInfoResult>(k => new UserInfoTask((c, r) => k(r), null, url));
                Assert.Equal("1|tester|Test User|5550001|100500|Economy|643|RUB|74951110000",
                    string.Join("|", u.ProfileID, u.Login, u.DisplayName, u.Account, u.SIPNumber, u.TPlanName, u.CurrencyCode, u.CurrencyShort, u.CallerID));
                // Balances read with a dot decimal despite the ru-RU culture; 1.5 and 2.0 are
                // exact doubles, so an exact compare is sound.
                Assert.Equal((200, 1.5, 2.0, 1), (u.Code, u.Balance, u.CritBalance, u.Status));
                Assert.Equal((true, false, true, false), (u.HasAPicture, u.HasAPassport, u.IsMainUser, u.IsPublicUser));
                // The profile carries exactly one contact.
                ContactInfo contact = Assert.Single(u.numbers);
                Assert.Equal("101 79161110000 1", contact.Type + " " + contact.Contact + " " + contact.IsDefault);
                Assert.Equal(("1.0", "https://www.example.com/download"), (u.AppVersion, u.AppLink));

                url = api.Url("user.php", "action", "balance");
                UserBalanceResult b = Run<UserBalanceResult>(k => new UserBalanceTask((c, r) => k(r), null, url));
                Assert.Equal((200, "643", 1.5, 2.0), (b.Code, b.CurrencyCode, b.Balance, b.CritBalance));
            });
        }

        [Fact]
        public void PersonsAndContactTypes_ParseEachPersonWithNumbers_AndTypesFromPersonTags()
        {
            WithServer(api =>
            {
                // A large count asks for every person in one reply.
                string url = api.Url("contacts.php", "action", "list", "details", "all", "count", "999");
                PersonsInfoResult p = Run<PersonsInfoResult>(k => new LoadPersonsTask((c, r) => k(r), null, url));
                Assert.Equal(200, p.Code);
                // Persons keep the reply's order.
                Assert.Equal(new[] { "p1", "p2" }, p.persons.Select(x => x.PersonUid));
                PersonInfo anna = p.persons[0];
                Assert.Equal("Anna|Petrova|Anna Petrova|Clinic|Doctor|1984-03-12|Friends",
                    string.Join("|", anna.FirstName, anna.FamilyName, anna.DisplayedName, anna.Company, anna.JobTitle, anna.BirthDate, anna.Categories));
                // HasPhoto is numeric: 1 for the first person, 0 for the second.
                Assert.Equal((1, 0), (anna.HasPhoto, p.persons[1].HasPhoto));
                // Contacts keep the reply's order, with their type codes and default marks.
                Assert.Equal(new[] { "101 79161234567 1", "700 anna@example.ru 0", "500 http://anna.example.ru 0" },
                    anna.numbers.Select(n => n.Type + " " + n.Contact + " " + n.IsDefault));

                url = api.Url("contacts.php", "action", "listtypes");
                ContactTypesResult t = Run<ContactTypesResult>(k => new LoadContactTypesTask((c, r) => k(r), null, url));
                // Each type carries an id with English and Russian descriptions.
                Assert.Equal(new[] { "100 Phone Телефон", "101 Mobile Мобильный" }, t.items.Select(x => x.Id + " " + x.Desc_eng + " " + x.Desc_rus));
            });
        }

        [Fact]
        public void HistoryAndCalls_ParseItemsNewestFirst_AndDropNestedCallTags()
        {
            WithServer(api =>
            {
                // Items are expected newest first, with SMS and call entries mixed in one list.
                string url = api.Url("stat.php", "action", "history", "count", "100", "incl", "0");
                HistoryResult h = Run<HistoryResult>(k => new GetHistoryTask((c, r) => k(r), null, url));
                Assert.Equal(200, h.Code);
                Assert.Equal(new[] { "s1 OUT 2 0 74951110000", "c2 IN 1 0 74957654321", "c1 OUT 1 185 74951110000" },
                    h.items.Select(i => i.UID + " " + i.Direction + " " + i.Function + " " + i.Duration + " " + i.Ani));
                // The middle item is a missed incoming call with cause 19.
                Assert.Equal(("MISSED", 19), (h.items[1].ItemState, h.items[1].Cause));

                // Each call item holds a <call> child of its own: those must not count as calls.
                url = api.Url("calls.php", "action", "statistics", "count", "100", "incl", "0");
                CallsHistoryResult calls = Run<CallsHistoryResult>(k => new GetCallsHistoryTask((c, r) => k(r), null, url));
                // Only the two outer items count; counting the nested <call> tags would give more
                // entries.
                Assert.Equal(new[] { 2, 1 }, calls.items.Select(i => i.Id));
                CallsHistoryResult.CallItem c1 = calls.items[1];
                Assert.Equal("OUT|PSTN|79161234567|Normal call clearing|643|RUB|Economy|Excellent",
                    string.Join("|", c1.Direction, c1.Call, c1.Dnis, c1.CauseDesc, c1.CrcyCode, c1.CrcyName, c1.TPlanName, c1.CallRatingDesc));
                // Price and tariff read as the same doubles the literals give, so an exact compare
                // holds.
                Assert.Equal((185, 0.30, 0.095, 5), (c1.Duration, c1.Price, c1.Tariff, c1.CallRating));
            });
        }

        [Fact]
        public void SmsReplies_SendGivesUidAndParts_StatusAndHistoryReadIt()
        {
            WithServer(api =>
            {
                // 161 7-bit characters need two parts by the sizing rules above.
                string text = new string('a', 161);
                string url = api.Url("sms.php", "action", "send", "number", "79161234567", "message", text, "senderid", "74951110000");
                SMSSentResult sent = Run<SMSSentResult>(k => new SendSMSTask((c, r) => k(r), null, url));
                // The server confirms two parts and returns a 32-character UID.
                Assert.Equal((200, 2, 32), (sent.Code, sent.Count, sent.UID.Length));

                url = api.Url("sms.php", "action", "state", "uid", sent.UID);
                SMSStatusResult st = Run<SMSStatusResult>(k => new GetSMSStatusTask((c, r) => k(r), null, url));
                SMSStatusResult.SMSStatusNumber n = Assert.Single(st.Numbers);
                // The status for the new UID shows both parts sent and delivered.
                Assert.Equal(sent.UID + " 79161234567 2 2 2 Delivered", n.UID + " " + n.Number + " " + n.PartsCnt + " " + n.PartsSent + " " + n.Status + " " + n.Desc);

                url = api.Url("sms.php", "action", "getsmses", "count", "100", "incl", "0");
                SMSHistoryResult hist = Run<SMSHistoryResult>(k => new GetSMSHistoryTask((c, r) => k(r), null, url));
                // The message just sent comes first, ahead of the older "s1".
                Assert.Equal(new[] { sent.UID, "s1" }, hist.items.Select(i => i.uid));
                SMSHistoryResult.SMSHistoryItemResult s1 = hist.items[1];
                Assert.Equal("OUT See you at noon 15 1 1 2 Delivered 643", s1.direction + " " + s1.message + " " + s1.message_size + " " + s1.parts + " " + s1.parts_sent + " " + s1.state + " " + s1.state_desc + " " + s1.crcy);
                // The two-part message costs twice the one-part price: 2 × 0.06 = 0.12.
                Assert.Equal((0.06, 0.12), (s1.price, hist.items[0].price));

                // SolmelinAPI hands the caller's cookie on to the send callback.
                object cookie = new object(), got = null;
                // The callback's timing is not assumed, so the test waits on an event with a
                // 10-second limit.
                ManualResetEvent replied = new ManualResetEvent(false);
                // A return of 0 means the send was accepted; the sender ID here is empty.
                Assert.Equal(0, api.sendSMS((c, r) => { got = c; replied.Set(); }, cookie, "79161234567", "", "Hi"));
                Assert.True(replied.WaitOne(10000));
                // The cookie must be the very object passed in, not a copy.
                Assert.Same(cookie, got);
            });
        }

        [Fact]
        public void TariffReplies_ParsePlansPriceEnoughMoneyAndDestinations()
        {
            WithServer(api =>
            {
                string url = api.Url("tariffs.php", "action", "list");
                TariffPlansResult plans = Run<TariffPlansResult>(k => new LoadTariffPlansTask((c, r) => k(r), null, url));
                // Plans keep the reply's order with their currency and billing increment.
                Assert.Equal(new[] { "1 Economy USD 60", "2 Standard USD 30" }, plans.TariffPlans.Select(p => p.ID + " " + p.Name + " " + p.Currency + " " + p.BillIncr));

                url = api.Url("tariffs.php", "action", "getprice", "number", "74951234567", "srv_code", "call");
                TariffsResult t = Run<TariffsResult>(k => new GetTariffTask((c, r) => k(r), null, url));
                // A single priced number, with enough money to cover it.
                Assert.Equal((200, 0.045, "USD", true, 1), (t.Code, t.dTotalPrice, t.sCurrency, t.bIsEnoughMoney, t.nCount));
                TariffsResult.NumberItem d = Assert.Single(t.numbers);
                Assert.Equal(("74951234567", "Moscow", 0.045, 1), (d.sNumber, d.sPlace, d.dPrice, d.nValidity));
            });

            // An empty billing increment reads as 0; the plans still reach the callback.
            WithServer(api =>
            {
                string url = api.Url("tariffs.php", "action", "list");
                TariffPlansResult plans = Run<TariffPlansResult>(k => new LoadTariffPlansTask((c, r) => k(r), null, url));
                // If the Replace finds no match, the data is unchanged and the second plan still
                // reads 30, so this row would fail.
                Assert.Equal(new[] { "1 60", "2 0" }, plans.TariffPlans.Select(p => p.ID + " " + p.BillIncr));
            }, data => data.Replace("billing_incr=\"30\"", "billing_incr=\"\""));
        }

        [Fact]
        public void NumberReplies_ParseDidsAccessNumbersSenderIdsAndAds()
        {
            WithServer(api =>
            {
                // Each <did> item holds a <did> child: only the items count.
                string url = api.Url("dids.php", "action", "list");
                // Only the outer <did> item counts, not its nested child.
                DIDListResult dids = Run<DIDListResult>(k => new LoadDIDListTask((c, r) => k(r), null, url));
                DIDListResult.DIDItem did = Assert.Single(dids.items);
                // Under the comma culture the fee must still print as "1.00", so it is not read as
                // a double.
                Assert.Equal("tester|74951110001|1|1|1|RUSSIA, MOSCOW|1.00|RUB",
                    string.Join("|", did.Login, did.Did, did.DidType, did.DidStatus, did.LinesCount, did.Place, did.MonthlyFee, did.Currency));

                url = api.Url("accessnums.php", "action", "default", "locateby", "settings", "service", "all", "show", "all");
                AccessNumsListResult an = Run<AccessNumsListResult>(k => new LoadAccessNumsListTask((c, r) => k(r), null, url));
                AccessNumsListResult.ANItem a = Assert.Single(an.items);
                // IsDefault prints as "True".
                Assert.Equal("74955550000|RUSSIA|MOSCOW|LOCAL|True|74955550000|+7 (495) 555-00-00",
                    string.Join("|", a.Number, a.Country, a.City, a.Service, a.IsDefault, a.FullNumber, a.Formated));

                url = api.Url("sms.php", "action", "listsenderids");
                SenderIDsResult ids = Run<SenderIDsResult>(k => new SenderIDsTask((c, r) => k(r), null, url));
                Assert.Equal(200, ids.Code);
                // The reply holds one sender ID.
                Assert.Equal(new[] { "74951110000" }, ids.Numbers);

                url = api.Url("ads.php", "action", "actual", "ad_type", "4");
                AdsResult ad = Run<AdsResult>(k => new LoadAdsTask((c, r) => k(r), null, url));
                // The ad's title, message and link come back as sent.
                Assert.Equal("Offer|Cheap calls|https://www.example.com/offer", string.Join("|", ad.Title, ad.Message, ad.Link));
            });
        }

        /// <summary>
        /// Every number becomes a contact of type 101, the mobile type in the contact-type list.
        /// </summary>
        private static PersonInfo Person(string uid, string name, params string[] numbers)
        {
            PersonInfo p = new PersonInfo { PersonUid = uid, DisplayedName = name };
            foreach (string n in numbers)
                p.numbers.Add(new ContactInfo { Contact = n, Type = 101 });
            return p;
        }

        /// <summary>
        /// Wraps persons in a 200 result, the shape OnPersonsLoaded takes.
        /// </summary>
        private static PersonsInfoResult Persons(params PersonInfo[] persons)
        {
            PersonsInfoResult r = new PersonsInfoResult { Code = 200 };
            r.persons.AddRange(persons);
            return r;
        }

        [Fact]
        public void SetPersons_MergesUpdateAndSortedInserts_AndRebuildsIndexMaps()
        {
            DataClass data = new DataClass();
            data.OnPersonsLoaded(null, Persons(Person("p1", "Anna Petrova", "79161234567"), Person("p2", "Boris Ivanov", "74957654321")));
            // The second load changes p1's name and number, adds p3 and p4, and does not mention
            // p2.
            data.OnPersonsLoaded(null, Persons(Person("p1", "Anna Smirnova", "79990000000"), Person("p3", "Alex Orlov", "79031112233"),
                Person("p4", "Zoe Kim", "79035556677")));

            // The merge keeps p2, replaces p1 in place and inserts the new persons so the list
            // stays sorted by displayed name.
            Assert.Equal(new[] { "Alex Orlov", "Anna Smirnova", "Boris Ivanov", "Zoe Kim" }, data.GetPersons().persons.Select(p => p.DisplayedName));
            Assert.Equal("Boris Ivanov", data.GetPersonByUID("p2").DisplayedName);
            Assert.Equal("Anna Smirnova", data.GetPersonByUID("p1").DisplayedName);
            // A phone lookup with exact digits finds the newly added person.
            Assert.Equal("p4", data.GetPersonByPhone("79035556677").PersonUid);
            // p1's old number no longer resolves, so the phone index is rebuilt from the merged
            // list rather than only added to.
            Assert.Null(data.GetPersonByPhone("79161234567"));
            // Person lookup by phone does not strip a leading '+', yet name lookup on the same
            // number does.
            Assert.Null(data.GetPersonByPhone("+74957654321"));
            Assert.Null(data.GetPersonByUID("p9"));
            Assert.Equal("Boris Ivanov", data.GetNameByPhone("+74957654321"));
            Assert.Equal("Anna Smirnova", data.GetNameByPhone("79990000000"));
            // An unknown number gives the localized unknown-number text, which must itself not be
            // empty.
            Assert.Equal(MainForm.GetLocString("UNKNOWN_NUMBER"), data.GetNameByPhone("79161234567"));
            Assert.NotEqual("", MainForm.GetLocString("UNKNOWN_NUMBER"));
            // An empty phone gives an empty name, not the unknown-number text.
            Assert.Equal("", data.GetNameByPhone(""));
        }

        [Fact]
        public void OnPhotoLoaded_ForAPersonNoLongerListed_StillCallsBack()
        {
            DataClass data = new DataClass();
            data.OnPersonsLoaded(null, Persons(Person("p1", "Anna Petrova", "79161234567")));
            // After clearing, p1 is no longer known to the data class.
            data.clearPersons();
            Image got = null;
            Bitmap photo = new Bitmap(4, 4);
            // The cookie type is private and nested, so it is built by reflection; the arguments
            // must match one of its constructors or CreateInstance throws MissingMethodException.
            Type cookie = typeof(DataClass).GetNestedType("LoadTaskCookie", BindingFlags.NonPublic);
            data.OnPhotoLoaded(Activator.CreateInstance(cookie, 48, "p1", (SolmelinAPI.OnPhotoLoaded)((c, img) => got = img)), photo);
            // The callback gets the very image passed in, even though its person is gone.
            Assert.Same(photo, got);
        }

        /// <summary>
        /// The rows cover a +1 number sent to ca rather than us, a 00 prefix and a leading 8 both
        /// read as ru, a short number that equals the profile's SIP number, and an unknown prefix
        /// falling back to the world flag.
        /// </summary>
        [Theory]
        [InlineData("+1 (416) 555-0100", "ca.png")]
        [InlineData("0074951234567", "ru.png")]
        [InlineData("84951234567", "ru.png")]
        [InlineData("100500", "solmelin.jpg")]
        [InlineData("99912345678", "_world.png")]
        public void GetCountryFlagByNumber_PrefixRules(string number, string key)
        {
            // Each key gets a solid colour of its own, so the returned image names its key by one
            // pixel.
            string[] keys = { "_world.png", "solmelin.jpg", "ca.png", "us.png", "ru.png" };
            Color[] colours = { Color.Blue, Color.Green, Color.Red, Color.Yellow, Color.Magenta };
            // 32-bit depth keeps the solid colours as they are when the list stores them.
            ImageList flags = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(4, 4) };
            for (int i = 0; i < keys.Length; i++)
            {
                Bitmap b = new Bitmap(4, 4);
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(colours[i]);
                flags.Images.Add(keys[i], b);
            }
            DataClass data = new DataClass();
            // Init runs before the flags are set.
            data.Init();
            data.SetCountryFlags(flags);

            Color got = ((Bitmap)data.GetCountryFlagByNumber(number)).GetPixel(1, 1);
            // If the pixel matches no colour, FindIndex gives −1 and keys[−1] throws
            // IndexOutOfRangeException.
            Assert.Equal(key, keys[Array.FindIndex(colours, c => c.ToArgb() == got.ToArgb())]);
        }

        /// <summary>
        /// Each item string is "UID Direction Ani Dnis", separated by single spaces.
        /// </summary>
        private static HistoryResult History(int code, params string[] items)
        {
            HistoryResult h = new HistoryResult { Code = code };
            foreach (string s in items)
            {
                string[] f = s.Split(' ');
                h.items.Add(new HistoryResult.Item { UID = f[0], Direction = f[1], Ani = f[2], Dnis = f[3] });
            }
            return h;
        }

        [Fact]
        public void SetHistory_KeepsFirst_NewOnTopInOrder_OlderAppended_Non200Ignored()
        {
            DataClass data = new DataClass();
            data.OnPersonsLoaded(null, Persons(Person("p1", "Anna", "79161234567"), Person("p2", "Boris", "74957654321")));
            // This first result is kept as the stored object and is changed in place by later
            // merges.
            HistoryResult first = History(200, "a IN 79161234567 100500", "b OUT 100500 74957654321");
            data.SetHistory(first);
            // "new" items go on top in their own order, n1 then n2, above the existing ones.
            data.SetHistory(History(200, "n1 IN 74957654321 79161234567", "n2 OUT 74957654321 79161234567"), "new");
            // "older" items are appended at the bottom.
            data.SetHistory(History(200, "o1 OUT 1 2"), "older");
            // A code other than 200 is ignored whatever the mode.
            data.SetHistory(History(204, "x OUT 1 2"), "new");

            HistoryResult h = data.GetHistory();
            // GetHistory returns the first result object itself, holding the merged items.
            Assert.Same(first, h);
            Assert.Equal(200, h.Code);
            // Incoming items resolve their person by Ani and outgoing ones by Dnis: n1 IN matches
            // Boris by Ani, n2 OUT matches Anna by Dnis, and o1's Dnis "2" matches nobody.
            Assert.Equal(new[] { "n1 Boris", "n2 Anna", "a Anna", "b Boris", "o1 -" },
                h.items.Select(i => i.UID + " " + (i.person == null ? "-" : i.person.DisplayedName)));
        }

        [Fact]
        public void PanelsControl_SwitchTo_ShowsOneHidesPrevious_ChoosesTab_FocusesControl()
        {
            app.UI(() =>
            {
                using (Form form = new Form())
                {
                    Panel tabs = new Panel(), one = new Panel(), two = new Panel();
                    TBButtonClass b1 = new TBButtonClass(), b2 = new TBButtonClass();
                    TextBox focus = new TextBox();
                    tabs.Controls.Add(b1);
                    tabs.Controls.Add(b2);
                    two.Controls.Add(focus);
                    form.Controls.Add(tabs);
                    form.Controls.Add(one);
                    PanelsControl panels = new PanelsControl();
                    panels.SetDefPostions(one);
                    panels.AddPanel("One", one, b1);
                    panels.AddPanel("two", two, b2, focus);
                    // The form is shown so Visible and ActiveControl reflect the real state.
                    form.Show();
                    // The chosen tab takes the theme's mouse-over colour; the others take the
                    // plain tab colour.
                    Color chosen = ThemeClass.getInstance().TabsMouseOverBkColor, plain = ThemeClass.getInstance().TabsBkColor;

                    // An unknown panel name returns false.
                    Assert.False(panels.SwitchTo("three"));
                    // Names match without regard to case: "ONE" finds "One".
                    Assert.True(panels.SwitchTo("ONE"));
                    Assert.True(one.Visible && !two.Visible);
                    Assert.Equal(chosen, b1.BackColor);
                    Assert.Equal(plain, b2.BackColor);

                    Assert.True(panels.SwitchTo("two"));
                    Assert.True(two.Visible && !one.Visible);
                    Assert.Equal(plain, b1.BackColor);
                    Assert.Equal(chosen, b2.BackColor);
                    // Switching to a panel added with a focus control puts focus on that control.
                    Assert.Same(focus, form.ActiveControl);
                }
            });
        }

        // Records what SIPWrapper passes on, in order.
        private class Sink : ISIPWrapper
        {
            /// <summary>
            /// Events may arrive from SIP threads, so the queue is used under its own lock.
            /// </summary>
            private readonly Queue<string> events = new Queue<string>();

            /// <summary>
            /// PulseAll wakes any Next call waiting on the queue.
            /// </summary>
            private void Add(string e)
            {
                lock (events)
                {
                    events.Enqueue(e);
                    Monitor.PulseAll(events);
                }
            }

            /// <summary>
            /// Waits up to ms for each wait; Monitor.Wait returns false on timeout and the assert
            /// then fails, so Next(0) fails at once on an empty queue.
            /// </summary>
            public string Next(int ms = 5000)
            {
                lock (events)
                {
                    while (events.Count == 0)
                        Assert.True(Monitor.Wait(events, ms), "no SIP event");
                    return events.Dequeue();
                }
            }

            /// <summary>
            /// Read after activity to prove that no further event arrived.
            /// </summary>
            public int Count => events.Count;

            /// <summary>
            /// Each handler records a short tag, with line, session and caller or tone where a test
            /// checks them.
            /// </summary>
            public void OnRegisterResult(int statusCode, string statusText) => Add("register " + statusCode);
            public void onInviteIncoming(int lineId, int sessionId, string caller, string callerDisplayName, string callee, string calleeDisplayName, string audioCodecName, string videoCodecName, bool hasVideo) => Add("incoming " + lineId + " " + sessionId + " " + caller);
            public void onInviteTrying(int lineId, int sessionId, string caller, string callee) => Add("trying");
            public void onInviteRinging(int lineId, int sessionId, bool hasEarlyMedia, bool hasVideo, string audioCodecName, string videoCodecName) => Add("ringing");
            public void onInviteAnswered(int lineId, int sessionId, bool hasVideo, int statusCode, string statusText, string audioCodecName, string videoCodecName) => Add("answered");
            public void onInviteFailed(int lineId, int sessionId, int statusCode, string statusText) => Add("failed");
            public void onInviteClosed(int lineId, int sessionId) => Add("closed " + lineId + " " + sessionId);
            public void onInviteUpdated(int lineId, int sessionId, bool hasVideo, string audioCodecName, string videoCodecName) => Add("updated");
            public void onInviteUASConnected(int lineId, int sessionId, int statusCode, string statusText) => Add("uas");
            public void onInviteUACConnected(int lineId, int sessionId, int statusCode, string statusText) => Add("uac");
            public void onRemoteHold(int lineId, int sessionId) => Add("hold");
            public void onRemoteUnHold(int lineId, int sessionId) => Add("unhold");
            public void onRecvDtmfTone(int lineId, int sessionId, char tone) => Add("dtmf " + lineId + " " + sessionId + " " + tone);
        }

        [Fact]
        public void SIPWrapper_CallWhileActive_IsRejectedBusy_EventsFollowTheHeldCall()
        {
            Sink sink = new Sink();
            SIPWrapper sip = new SIPWrapper();
            // Init returns 0 on success and takes the sink that receives events.
            Assert.Equal(0, sip.Init(sink));
            try
            {
                // The port is given as a string; one port here.
                sip.SetSIPDomain("sip.solmelin.com", "5060", "", 0);
                sip.SetAuth("100500", "pw");
                Assert.Equal(0, sip.Register());
                // Registration is reported through the sink with status 200.
                Assert.Equal("register 200", sink.Next());
                // The local SIP port is private, so it is read by reflection; the raw SIP messages
                // below are sent to it over UDP.
                int port = (int)typeof(SIPWrapper).GetField("m_nLocalSIPPort", Private).GetValue(sip);
                using (UdpClient udp = new UdpClient())
                {
                    Action<string> send = s =>
                    {
                        // '|' becomes CRLF, so "||" gives the blank line that ends the headers.
                        byte[] bytes = Encoding.UTF8.GetBytes(s.Replace("|", "\r\n"));
                        udp.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, port));
                    };
                    send("INVITE sip:me@127.0.0.1 SIP/2.0|From: <sip:74951234567@sip.solmelin.com>||");
                    Assert.Equal("incoming 1 1 74951234567", sink.Next());
                    // Answering makes this call the active one.
                    Assert.Equal(0, sip.AnswerCall());

                    // A second INVITE during the active call produces no incoming event; the next
                    // event is the tone on the first call.
                    send("INVITE sip:me@127.0.0.1 SIP/2.0|From: <sip:74957654321@sip.solmelin.com>||");
                    // The INFO body's Signal=5 is reported as tone 5 on the active line and
                    // session.
                    send("INFO sip:me@127.0.0.1 SIP/2.0||Signal=5");
                    Assert.Equal("dtmf 1 1 5", sink.Next());
                    // BYE closes the first call.
                    send("BYE sip:me@127.0.0.1 SIP/2.0||");
                    Assert.Equal("closed 1 1", sink.Next());
                }
                // Hanging up after the close still returns 0.
                Assert.Equal(0, sip.Hangup());
                // Nothing is left queued, so the second INVITE produced no event.
                Assert.Equal(0, sink.Count);
            }
            finally
            {
                // UnInit runs even when an assertion fails, so the engine does not outlive the
                // test.
                sip.UnInit();
            }
        }

        [Fact]
        public void SIPWrapper_DoNotDisturbRejects_ForeignSessionsIgnored_TonesMapped()
        {
            Sink sink = new Sink();
            SIPWrapper sip = new SIPWrapper();
            Assert.Equal(0, sip.Init(sink));
            try
            {
                // Hangup with no call returns 0.
                Assert.Equal(0, sip.Hangup());
                // With do-not-disturb on, incoming session 41 produces no event.
                sip.EnableDND(true);
                // Engine callbacks are called directly here, so events reach the sink before each
                // call returns and Next(0) can be used.
                sip.onInviteIncoming(0, 41, "74951234567@sip.solmelin.com", "", "me", "", "PCMA", "", false);
                Assert.Equal(0, sink.Count);

                sip.EnableDND(false);
                sip.onInviteIncoming(0, 42, "bob@example.org", "Bob", "me", "", "PCMA", "", false);
                Assert.Equal("incoming 1 42 bob@example.org", sink.Next(0));

                // Closing the rejected session 41, and any event for unknown session 7, are
                // dropped.
                sip.onInviteClosed(0, 41);
                sip.onRecvDtmfTone(0, 7, 5);
                sip.onInviteAnswered(0, 7, false, 200, "OK", "PCMA", "");
                Assert.Equal(0, sink.Count);

                // Tone codes 10 and 11 map to '*' and '#'.
                sip.onRecvDtmfTone(0, 42, 10);
                sip.onRecvDtmfTone(0, 42, 11);
                Assert.Equal("dtmf 1 42 *", sink.Next(0));
                Assert.Equal("dtmf 1 42 #", sink.Next(0));
                // Closing the accepted session is passed on.
                sip.onInviteClosed(0, 42);
                Assert.Equal("closed 1 42", sink.Next(0));
            }
            finally
            {
                sip.UnInit();
            }
        }

        [Fact]
        public void SIPWrapper_NewDomainReplacesPorts_TimeoutRegistersOnTheNextPort_UnInitEnds()
        {
            Sink sink = new Sink();
            SIPWrapper sip = new SIPWrapper();
            // The current SIP port is private and is read by reflection.
            FieldInfo port = typeof(SIPWrapper).GetField("m_nSIPPort", Private);
            Assert.Equal(0, sip.Init(sink));
            try
            {
                sip.SetSIPDomain("old.example.org", "5060", "", 0);
                // A second domain replaces the earlier port list, and the first port in
                // "5070,5080" becomes current.
                sip.SetSIPDomain("sip.solmelin.com", "5070,5080", "", 0);
                Assert.Equal(5070, port.GetValue(sip));
                sip.SetAuth("100500", "pw");
                Assert.Equal(0, sip.Register());
                Assert.Equal("register 200", sink.Next());

                // A timeout restarts the engine on the next port, with the same account.
                sip.onRegisterFailure(0, 408, "Request Timeout");
                // After a 408 the current port moves to 5080 and registration succeeds again with
                // the same account.
                Assert.Equal(5080, port.GetValue(sip));
                Assert.Equal("register 200", sink.Next());
            }
            finally
            {
                sip.UnInit();
            }
            // After UnInit the wrapper reports itself as not initialized.
            Assert.False(sip.IsInitialized());
        }

        [Theory]
        [InlineData(486, "Busy Here", "Busy")]
        [InlineData(499, "Odd Reason", "499 Odd Reason")]
        public void MakingCallForm_CallFailed_ShowsLocalizedTextOrCodeAndReason(int code, string reason, string shown)
        {
            // Signs in through the fixture before the call form is built.
            app.EnsureSignedIn();
            string text = app.UI(() =>
            {
                using (MakingCallForm form = new MakingCallForm())
                {
                    // Reading Handle creates the window without showing the form.
                    IntPtr handle = form.Handle;
                    // A known code shows localized text, so 486 gives "Busy"; an unknown one shows
                    // the code and reason, so 499 gives "499 Odd Reason".
                    form.CallFailed(code, reason);
                    // Find searches child controls recursively; [0] throws if no control has that
                    // name.
                    return form.Controls.Find("lblCallState", true)[0].Text;
                }
            });
            Assert.Equal(shown, text);
        }
    }
}
