/*
 * Downloads SMS history XML, maps each sms element to an SMSHistoryItemResult, and passes the
 * SMSHistoryResult to the caller's callback with the cookie. A failed load gives code 500 and
 * skips parsing entirely. The result code is filled in from the document only after all messages
 * are collected. A throwing callback is logged, not rethrown.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS {
  public class GetSMSHistoryTask : SolmelinAPIRequestTask {
    SolmelinAPI.OnSMSHistory cbk;
    public GetSMSHistoryTask(SolmelinAPI.OnSMSHistory cbk, Object Cookie, string Url)
      : base("Get SMSes", Cookie, Url) {
      this.cbk = cbk;
    }
    public override void DoTask() {
      XmlDocument xd = LoadResult(Url);
      SMSHistoryResult SMSResult = new SMSHistoryResult();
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
      // Finds sms elements anywhere in the tree, in document order, so the list order follows the
      // response.
      XmlNodeList items = xd.GetElementsByTagName("sms");
      foreach (XmlNode item in items) {
        SMSHistoryResult.SMSHistoryItemResult SMSN = new SMSHistoryResult.SMSHistoryItemResult();
        foreach (XmlNode child in item.ChildNodes) {
          // msg_read, source, message_size, parts, parts_sent, state and last_result parse with
          // the current culture and throw on empty text. price uses the inherited provider.
          switch (child.Name) {
             case "direction": SMSN.direction = child.InnerText; break;
            case "username": SMSN.username = child.InnerText; break;
            case "sent_at": SMSN.sent_at = child.InnerText; break;
            case "read_at": SMSN.read_at = child.InnerText; break;
            case "msg_read": SMSN.msg_read = Convert.ToInt32(child.InnerText); break;
            case "source": SMSN.source = Convert.ToInt32(child.InnerText); break;
            case "dnis": SMSN.dnis = child.InnerText; break;
            case "ani": SMSN.ani = child.InnerText; break;
            case "message": SMSN.message = child.InnerText; break;
            case "message_size": SMSN.message_size = Convert.ToInt32(child.InnerText); break;
            case "parts": SMSN.parts = Convert.ToInt32(child.InnerText); break;
            case "parts_sent": SMSN.parts_sent = Convert.ToInt32(child.InnerText); break;
            case "state": SMSN.state = Convert.ToInt32(child.InnerText); break;
            case "state_desc": SMSN.state_desc = child.InnerText; break;
            case "last_result": SMSN.last_result = Convert.ToInt32(child.InnerText); break;
            case "last_result_desc": SMSN.last_result_desc = child.InnerText; break;
            case "price": SMSN.price = Convert.ToDouble(child.InnerText, provider); break;
            case "crcy": SMSN.crcy = child.InnerText; break;
            case "crcy_nm": SMSN.crcy_nm = child.InnerText; break;
            case "uid": SMSN.uid = child.InnerText; break;
          }
        }
        // There is no filter here: every sms element is added, even one with none of these
        // children, and its fields then stay at their defaults.
        SMSResult.items.Add(SMSN);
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
