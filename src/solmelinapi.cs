using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.Net;
using System.Xml.XPath;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Drawing;

namespace IPPHONE4WINDOWS
{
    public class SolmelinAPI
    {
        private static SolmelinAPI api;
        private string sBaseUrl = Properties.Settings.Default.ApiBaseUrl;
        private string sUserAPI = "user.php";
        private string sImgAPI = "profimg.php";
        private string sSmsAPI = "sms.php";
        private string sDidAPI = "dids.php";
        private string sContactsAPI = "contacts.php";
        private string sTariffsAPI = "tariffs.php";
        private string sCallsAPI = "calls.php";
        private string sStatAPI = "stat.php";

        private string sSession = "";
        private string sLang = "eng";
        private string sAgent = "YOUR_AGENT_KEY";
        private string sUserName;
        private string sPassword;

        public SMSHistoryResult cached_sms_history = new SMSHistoryResult();

        public static SolmelinAPI getInstance()
        {
            if (api == null)
            {
                api = new SolmelinAPI();
            }
            return api;
        }

        public void StopRequests()
        {

            return;
        }

        public void setAuthUser(string sUserName, string sPassword)
        {
            this.sUserName = sUserName;
            this.sPassword = sPassword;
        }

        public void SetLang(string sLang)
        {
            if (sLang.ToLower() == "rus" || sLang.ToLower() == "eng")
            {
                this.sLang = sLang.ToLower();
            }
            else
            {
                this.sLang = "eng";
            }
        }

        public void CalcSMSSize(string sMessage, ref int nSMSCnt, ref int nChars, ref int nCharsLeft2NextSms, ref int nCharsLeft)
        {
            bool en_sense = true;
            for (int i = 0; i < sMessage.Length; i++)
            {
                if (Convert.ToInt32(sMessage[i]) > 127)
                {
                    en_sense = false;
                    break;
                }
            }
            int nSMSMax = 512;
            int nCharsInFirst = (en_sense) ? 160 : 70;
            int nCharsInOther = (en_sense) ? 154 : 67;
            
            nChars = sMessage.Length;
            nSMSCnt = (nChars <= nCharsInFirst) ? 1 : 1 + (nChars - nCharsInFirst + nCharsInOther - 1) / nCharsInOther;
            nCharsLeft2NextSms = (nChars <= nCharsInFirst) ? nCharsInFirst - nChars : (nCharsInOther - (nChars - nCharsInFirst) % nCharsInOther) % nCharsInOther;
            nCharsLeft = nSMSMax - nChars;
        }
        static string getMD5Sum(string str)
        {
            MD5 md5 = MD5.Create();
            byte[] bytes = Encoding.ASCII.GetBytes(str);
            byte[] hash = md5.ComputeHash(bytes);

            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < hash.Length; i++)
                stringBuilder.Append(hash[i].ToString("X2"));

            return stringBuilder.ToString();
        }

        //values will be escaped using UrlEncode if not already URL-safe.
        protected string UrlEncode(string sValue)
        {
            if (sValue == null) { return ""; }

            string escaped = Uri.EscapeDataString(sValue).Replace("%20", "+");
            
            escaped = escaped.Replace("!", "%21");
            escaped = escaped.Replace("*", "%2A");
            escaped = escaped.Replace("(", "%28");
            escaped = escaped.Replace(")", "%29");
            escaped = escaped.Replace("~", "%7E");
            escaped = escaped.Replace("'", "%27");
            return escaped;
        }
        protected string buildUrlParamsWithSignature(SortedDictionary<string, string> parms, string password, bool bSignature = true)
        {
            string qs = "";
            string value;
            string signature;
            foreach (KeyValuePair<string, string> kvp in parms)
            {
                //make sure each value is escaped
                value = UrlEncode(kvp.Value);
                qs += kvp.Key + "=" + value + "&";
            }
            if (bSignature)   //create signature
            {
                signature = getMD5Sum(qs + "&password=" + UrlEncode(password));
                qs += "signature=" + signature.ToLower();
            }
            return qs;
        }
        public string buildFinalUrl(string sAPI, SortedDictionary<string, string> api_params, bool bSignature = true)
        {
            //add username
            api_params.Add("username", sUserName);

            //add API agent if set
            if (sAgent.Length > 0) { api_params.Add("agent", sAgent); }

            //add session if set
            if (sSession.Length > 0) { api_params.Add("session", sSession); }

            //add language if set
            if (sLang.Length > 0) { api_params.Add("ulang", sLang); }

            //build URL and signature
            return sBaseUrl + sAPI + "?" + buildUrlParamsWithSignature(api_params, sPassword, bSignature);
        }
        public string buildAnonymousFinalUrl(string sAPI, SortedDictionary<string, string> api_params)
        {
            //add API agent if set
            if (sAgent.Length > 0) { api_params.Add("agent", sAgent); }

            //build URL
            return sBaseUrl + sAPI + "?" + buildUrlParamsWithSignature(api_params, sPassword, false);
        }

        public string BuildUrl4PhotoByPhone(string sPhone, int nSize = 60)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["width"] = Convert.ToString(nSize);
            api_params["height"] = Convert.ToString(nSize);
            api_params["contact"] = sPhone;            
            api_params["src"] = "abook";
            return buildFinalUrl(sImgAPI, api_params);
        }
        public string BuildUrl4PhotoByUID(string sUID, int nSize = 60)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["width"] = Convert.ToString(nSize);
            api_params["height"] = Convert.ToString(nSize);
            api_params["uid"] = sUID;
            api_params["src"] = "abook";
            return buildFinalUrl(sImgAPI, api_params);
        }

        public string BuildUrl4UserAvatar(int Size = 60)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["width"] = Size.ToString();
            api_params["height"] = Size.ToString();
            api_params["src"] = "profile";
            return buildFinalUrl(sImgAPI, api_params);
        }

        public delegate void OnSMSSentToServer(object Cookie, SMSSentResult result);
        public delegate void OnSMSStatus(object Cookie, SMSStatusResult result);
        public delegate void OnSMSHistory(object Cookie, SMSHistoryResult result);
        public delegate void OnUserInfo(object Cookie, UserInfoResult user_info);
        public delegate void OnUserBalance(object Cookie, UserBalanceResult user_balance);
        public delegate void OnSenderIDs(object Cookie, SenderIDsResult senderIDs);
        public delegate void OnPhotoLoaded(object Cookie, System.Drawing.Image img);
        public delegate void OnOnePhotoLoaded(object Cookie, string UID, Image img);
        public delegate void OnPersonsLoaded(object Cookie, PersonsInfoResult persons);
        public delegate void OnSetTPlan(object Cookie, SetTPlanResult result);
        public delegate void OnTariffsPlans(object Cookie, TariffPlansResult TariffPlans);
        public delegate void OnTariff(object Cookie, TariffsResult result);
        public delegate void OnCallsHistory(object Cookie, CallsHistoryResult result);
        public delegate void OnHistory(object Cookie, HistoryResult result);
        public delegate void OnDIDList(object Cookie, DIDListResult result);
        public delegate void OnAccessNumsList(object Cookie, AccessNumsListResult result);
        public delegate void OnRegistered(object Cookie, UserRegisterInfo user_register);
        public delegate void OnAds(object Cookie, AdsResult result);
        public delegate void OnContactTypes(object Cookie, ContactTypesResult contact_types);


        private int DoAsyncRequest(SolmelinAPIRequestTask TaskInfo)
        {
            try
            {
                ThreadPool.SetMaxThreads(10, 10);
                ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadProc), TaskInfo);
                return 0;
            }
            catch { return -1; }
        }

        static void ThreadProc(Object stateInfo)
        {
            SolmelinAPIRequestTask TaskInfo = (SolmelinAPIRequestTask)stateInfo;
            TaskInfo.DoTask();
        }

        //запросить информацию о пользователе с дополнением параметрами
        public int GetUserInfoOnLogin(OnUserInfo cbk, object Cookie, string AppVersion, string OSVersion)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "profile";
            api_params["start"] = "yes";
            api_params["appver"] = AppVersion;
            api_params["osver"] = OSVersion;
            api_params["device"] = "PC";
            return DoAsyncRequest(new UserInfoTask(cbk, Cookie, buildFinalUrl(sUserAPI, api_params)));
        }

        //запросить информацию о пользователе
        public int GetUserInfo(OnUserInfo cbk, object Cookie)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "profile";
            return DoAsyncRequest(new UserInfoTask(cbk, Cookie, buildFinalUrl(sUserAPI, api_params)));
        }

        //запросить состояние счета пользователя
        public int GetUserBalance(OnUserBalance cbk, object Cookie)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "balance";
            return DoAsyncRequest(new UserBalanceTask(cbk, Cookie, buildFinalUrl(sUserAPI, api_params)));
        }

        //запросить список подписей отправителя
        public int GetSenderIDList(OnSenderIDs cbk, object Cookie)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "listsenderids";
            return DoAsyncRequest(new SenderIDsTask(cbk, Cookie, buildFinalUrl(sSmsAPI, api_params)));
        }

        //запросить аватар пользователя
        public int LoadAvatorPhoto(OnPhotoLoaded cbk, object Cookie, int nSize = 60)
        {
            return DoAsyncRequest(new LoadImageTask(cbk, Cookie, BuildUrl4UserAvatar(nSize)));
        }

        //запросить фото контакта по телефону
        public int LoadPhotoByPhone(OnPhotoLoaded cbk, object Cookie, string sPhone, int nSize = 60)
        {
            return DoAsyncRequest(new LoadImageTask(cbk, Cookie, BuildUrl4PhotoByPhone(sPhone, nSize)));
        }

        //запросить фото контакта по UID
        public int LoadPhotoByPeronsUID(OnPhotoLoaded cbk, object Cookie, string sUID, int nSize = 60)
        {
            return DoAsyncRequest(new LoadImageTask(cbk, Cookie, BuildUrl4PhotoByUID(sUID, nSize)));
        }

        //запросить фото контакта по UIDs
        public int LoadPhotosByPeronsUID(OnOnePhotoLoaded cbk, object Cookie, List<string> UIDs, int nSize = 60)
        {
            SortedDictionary<string, string> Urls = new SortedDictionary<string, string>();

            foreach (string UID in UIDs)
            {
                Urls.Add(UID, BuildUrl4PhotoByUID(UID, nSize));
            }
            return DoAsyncRequest(new LoadImagesTask(cbk, Cookie, Urls));
        }

        //запросить информацию о контактах
        public int LoadPersons(OnPersonsLoaded cbk, object Cookie, int nCount = 0, string sUpdatedAfter = "")
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "list";
            api_params["details"] = "all";
            if (sUpdatedAfter.Length > 0) { api_params["updated_after"] = sUpdatedAfter; }
            api_params["count"] = Convert.ToString(nCount);
            return DoAsyncRequest(new LoadPersonsTask(cbk, Cookie, buildFinalUrl(sContactsAPI, api_params)));
        }

        //запросить информацию по UID
        public int LoadPersonInfo(OnPersonsLoaded cbk, object Cookie, string UID)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "list";
            api_params["details"] = "all";
            api_params["uid"] = UID;
            api_params["count"] = "0";
            return DoAsyncRequest(new LoadPersonsTask(cbk, Cookie, buildFinalUrl(sContactsAPI, api_params)));
        }

        //запросить информацию о типах контактов
        public int LoadContactTypes(OnContactTypes cbk, object Cookie, string UID)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "listtypes";
            return DoAsyncRequest(new LoadContactTypesTask(cbk, Cookie, buildFinalUrl(sContactsAPI, api_params)));
        }

        //отправить SMS
        public int sendSMS(OnSMSSentToServer cbk, object Cookie, string sTo, string sFrom, string sMessage)
        {
            if (sTo.Length < 6) { return -1; }
            if (sMessage.Length == 0) { return -1; }

            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "send";
            api_params["message"] = sMessage;
            api_params["number"] = sTo;
            if (sFrom.Length > 0) { api_params["senderid"] = sFrom; }
            
            return DoAsyncRequest(new SendSMSTask(cbk, Cookie, buildFinalUrl(sSmsAPI, api_params)));
        }

        //запросить состояние отправленных SMS
        public int checkSMSStatus(OnSMSStatus cbk, object Cookie, string sUID)
        {
            if (sUID.Length == 0) { return -1; }
            
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "state";
            api_params["uid"] = sUID;
            
            return DoAsyncRequest(new GetSMSStatusTask(cbk, Cookie, buildFinalUrl(sSmsAPI, api_params)));
        }

        //получить историю отправки SMS
        public int getSMSHistory(OnSMSHistory cbk, object Cookie, string sFrom, string sUntil, int nCount)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "getsmses";
            api_params["count"] = Convert.ToString(nCount);
            api_params["incl"]="0";
            if (sFrom.Length > 0) { api_params["fromdttm"] = sFrom; }
            if (sUntil.Length > 0) { api_params["untildttm"] = sUntil; }
            
            return DoAsyncRequest(new GetSMSHistoryTask(cbk, Cookie, buildFinalUrl(sSmsAPI, api_params)));
        }

        //получить информацию о SMS
        public int GetSMSDetails(OnSMSHistory cbk, object Cookie, string sUID)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "getsmses";
            api_params["count"] = "1";
            api_params["uid"] = sUID;

            return DoAsyncRequest(new GetSMSHistoryTask(cbk, Cookie, buildFinalUrl(sSmsAPI, api_params)));
        }

        //запросить тарифные планы
        public int LoadTariffPlans(OnTariffsPlans cbk, object Cookie)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "list";
            return DoAsyncRequest(new LoadTariffPlansTask(cbk, Cookie, buildFinalUrl(sTariffsAPI, api_params)));
        }

        //получить информацию о тарифе
        public int getTariffs(OnTariff cbk, object Cookie, string sNumber, string sServCode)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "getprice";
            api_params["number"] = sNumber;
            api_params["srv_code"] = sServCode;
            return DoAsyncRequest(new GetTariffTask(cbk, Cookie,  buildFinalUrl(sTariffsAPI, api_params)));
        }

        //установить тарифный план
        public int setTPlan(OnSetTPlan cbk, object Cookie, int nTPlanId)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "update";
            api_params["tplan"] = nTPlanId.ToString();
            return DoAsyncRequest(new SetTPlanTask(cbk, Cookie, buildFinalUrl(sTariffsAPI, api_params)));
        }

        //получить историю звонков
        public int GetCallsHistory(OnCallsHistory cbk, object Cookie, string sFrom, string sUntil, int nCount)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "statistics";
            api_params["count"] = Convert.ToString(nCount);
            api_params["incl"] = "0";
            if (sFrom.Length > 0) { api_params["fromdttm"] = sFrom; }
            if (sUntil.Length > 0) { api_params["untildttm"] = sUntil; }
            
            return DoAsyncRequest(new GetCallsHistoryTask(cbk, Cookie, buildFinalUrl(sCallsAPI, api_params)));
        }

        //получить информацию о звонке
        public int GetCallDetails(OnCallsHistory cbk, object Cookie, string sUID)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "statistics";
            api_params["count"] = "1";
            api_params["uid"] = sUID;
            return DoAsyncRequest(new GetCallsHistoryTask(cbk, Cookie, buildFinalUrl(sCallsAPI, api_params)));
        }

        //получить общую историю
        public int GetHistory(OnHistory cbk, object Cookie, string sFrom, string sUntil, int nCount)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "history";
            api_params["count"] = Convert.ToString(nCount);
            api_params["incl"]="0";
            if (sFrom.Length > 0) { api_params["fromdttm"] = sFrom; }
            if (sUntil.Length > 0) { api_params["untildttm"] = sUntil; }
            
            return DoAsyncRequest(new GetHistoryTask(cbk, Cookie, buildFinalUrl(sStatAPI, api_params)));
        }

        //запросить список DID
        public int LoadDIDList(OnDIDList cbk, object Cookie)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "list";
            return DoAsyncRequest(new LoadDIDListTask(cbk, Cookie, buildFinalUrl(sDidAPI, api_params)));
        }

        //запросить список свободных номеров
        public int LoadAccessNumsList(OnAccessNumsList cbk, object Cookie)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "default";
            api_params["locateby"] = "settings";
            api_params["service"] = "all";
            api_params["show"] = "all";
            return DoAsyncRequest(new LoadAccessNumsListTask(cbk, Cookie, buildFinalUrl("accessnums.php", api_params)));
        }

        //регистрация клиента
        public int RegisterUser(OnRegistered cbk, string DisplayName, string UserName, string Password, string Email, string Mobile, object Cookie)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "register";
            api_params["display_name"] = DisplayName;
            api_params["login"] = UserName;
            api_params["password"] = Password;
            api_params["email"] = Email;
            api_params["mobile"] = Mobile;
            return DoAsyncRequest(new CreateUserTask(cbk, Cookie, buildAnonymousFinalUrl(sUserAPI, api_params)));
        }

        //запрос рекламы
        public int LoadAds(OnAds cbk, object Cookie)
        {
            SortedDictionary<string, string> api_params = new SortedDictionary<string, string>();
            api_params["action"] = "actual";
            api_params["ad_type"] = "4";
            return DoAsyncRequest(new LoadAdsTask(cbk, Cookie, buildFinalUrl("ads.php", api_params)));
        }
    }
}
