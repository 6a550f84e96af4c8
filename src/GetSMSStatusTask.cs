/*
 * Queries delivery status and turns each item element into an SMSStatusNumber in
 * SMSStatusResult.Numbers, which the caller's callback then receives with its cookie. A null
 * document gives code 500 and an immediate callback. On success the code parses the items, then
 * reads the result code, then calls back.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS {
  public class GetSMSStatusTask : SolmelinAPIRequestTask {
    SolmelinAPI.OnSMSStatus cbk;
    public GetSMSStatusTask(SolmelinAPI.OnSMSStatus cbk, Object Cookie, string Url)
      : base("SMS Status", Cookie, Url) {
      this.cbk = cbk;
    }
    public override void DoTask() {
      XmlDocument xd = LoadResult(Url);
      SMSStatusResult SMSResult = new SMSStatusResult();
      // Process Error
      if (xd == null) {
        SMSResult.Code = 500;
        SMSResult.Desc = "Failed to connect to server";
        try {
          cbk(Cookie, SMSResult);
        } catch {}
        return;
      }
      // Process Success    
      Logger.getInstance().Info("Process '" + TaskName + "' result from API");
      // Every item element at any depth becomes an entry; nothing checks for a uid or number
      // first.
      XmlNodeList items = xd.GetElementsByTagName("item");
      foreach (XmlNode item in items) {
        SMSStatusResult.SMSStatusNumber SMSN = new SMSStatusResult.SMSStatusNumber();
        foreach (XmlNode child in item.ChildNodes) {
          // parts_cnt, parts_sent and status must hold integer text. A non-numeric value throws
          // out of DoTask before the callback is reached.
          switch (child.Name) {
            case "uid": SMSN.UID = child.InnerText; break;
            case "sent_at": SMSN.SentAt = child.InnerText; break;
            case "number": SMSN.Number = child.InnerText; break;
            case "parts_cnt": SMSN.PartsCnt = Convert.ToInt32(child.InnerText); break;
            case "parts_sent": SMSN.PartsSent = Convert.ToInt32(child.InnerText); break;
            case "status": SMSN.Status = Convert.ToInt32(child.InnerText); break;
            case "desc": SMSN.Desc = child.InnerText; break;
          }
        }
        // As a result, Numbers holds exactly one entry per item element found.
        SMSResult.Numbers.Add(SMSN);
      }
      // Process result
      SolmelinAPIResult cr = SMSResult;
      FindResultCode(xd, ref cr);
      // Call callback function
      try {
        Logger.getInstance().Info("Call '" + TaskName + "' callback function");
        cbk(Cookie, SMSResult);
      } catch {
        Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
      }
    }
  }
}
