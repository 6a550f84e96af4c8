/*
 * Fetches call history XML, turns each call record into a CallItem, and hands the filled
 * CallsHistoryResult to the caller's callback along with the cookie. When nothing loads, the
 * callback gets code 500 and nothing is parsed. Callback exceptions are caught in both paths, so
 * they never escape the worker thread.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS {
  public class GetCallsHistoryTask : SolmelinAPIRequestTask {
    SolmelinAPI.OnCallsHistory cbk;
    public GetCallsHistoryTask(SolmelinAPI.OnCallsHistory cbk, Object Cookie, string Url)
      : base("Get Calls", Cookie, Url) {
      this.cbk = cbk;
    }
    public override void DoTask() {
      XmlDocument xd = LoadResult(Url);
      CallsHistoryResult CallResult = new CallsHistoryResult();
      // Process Error
      if (xd == null) {
        CallResult.Code = 500;
        CallResult.Desc = "Failed to connect to server";
        try {
          cbk(Cookie, CallResult);
        } catch { }
        return;
      }
      // Process Success    
      Logger.getInstance().Info("Process '" + TaskName + "' result from API");
      // GetElementsByTagName searches every depth, so it also returns the inner call child of each
      // record, not only the records themselves.
      XmlNodeList items = xd.GetElementsByTagName("call");
      foreach (XmlNode item in items) {
        CallsHistoryResult.CallItem Call = new CallsHistoryResult.CallItem();
        foreach (XmlNode child in item.ChildNodes) {
          // Children are matched by exact name, and text nodes and unknown tags are skipped. A
          // repeated tag overwrites the earlier value. Integer fields go through Convert, which
          // throws on empty or non-numeric text.
          switch (child.Name) {
            case "username": Call.Username = child.InnerText; break;
            case "id": Call.Id = Convert.ToInt32(child.InnerText); break;
            case "direction": Call.Direction = child.InnerText; break;
            case "call": Call.Call = child.InnerText; break;
            case "answer_time": Call.AnswerTime = child.InnerText; break;
            case "wait_time": Call.WaitTime = child.InnerText; break;
            case "ani": Call.Ani = child.InnerText; break;
            case "dnis": Call.Dnis = child.InnerText; break;
            case "did": Call.DID = child.InnerText; break;
            case "duration": Call.Duration = Convert.ToInt32(child.InnerText); break;
            case "cause": Call.Cause = Convert.ToInt32(child.InnerText); break;
            case "cause_desc": Call.CauseDesc = child.InnerText; break;
            case "ani_ip": Call.AniIP = child.InnerText; break;
            // Price and tariff are parsed with the inherited provider, while the integer fields
            // use the thread's current culture.
            case "price": Call.Price = Convert.ToDouble(child.InnerText, provider); break;
            case "tariff": Call.Tariff = Convert.ToDouble(child.InnerText, provider); break;
            case "crcy": Call.CrcyCode = child.InnerText; break;
            case "crcy_nm": Call.CrcyName = child.InnerText; break;
            case "tplan_name": Call.TPlanName = child.InnerText; break;
            case "call_rating": Call.CallRating = Convert.ToInt32(child.InnerText); break;
            case "call_rating_desc": Call.CallRatingDesc = child.InnerText; break;
          }
        }
        // Drops matches with no positive id, such as the inner call elements: they hold only text,
        // so they never set Id.
        if(Call.Id > 0)
          CallResult.items.Add(Call);
      }
      // Process result
      SolmelinAPIResult cr = CallResult;
      FindResultCode(xd, ref cr);
      // Call callback function
      try {
        Logger.getInstance().Info("Call '" + TaskName + "' callback function");
        cbk(Cookie, CallResult);
      } catch {
        Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
      }
    }
  }
}
