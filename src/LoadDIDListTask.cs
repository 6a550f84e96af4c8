/*
 * Fetches the user's DIDs, maps each did record into a DIDItem, and passes the DIDListResult to
 * the caller's callback with the cookie. A null load yields code 500 with no parsing. Otherwise
 * the code is read after the loop, and callback failures are logged.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS {
  public class LoadDIDListTask : SolmelinAPIRequestTask {
    SolmelinAPI.OnDIDList cbk;
    public LoadDIDListTask(SolmelinAPI.OnDIDList cbk, Object Cookie, string Url)
      : base("Get DIDs", Cookie, Url) {
      this.cbk = cbk;
    }
    public override void DoTask() {
      XmlDocument xd = LoadResult(Url);
      DIDListResult DLResult = new DIDListResult();
      // Process Error
      if (xd == null) {
        DLResult.Code = 500;
        DLResult.Desc = "Failed to connect to server";
        try {
          cbk(Cookie, DLResult);
        } catch { }
        return;
      }
      // Process Success    
      Logger.getInstance().Info("Process '" + TaskName + "' result from API");
      // The tag search covers all depths, so the inner did child of each record is returned
      // alongside the records themselves.
      XmlNodeList items = xd.GetElementsByTagName("did");
      foreach (XmlNode item in items) {
        DIDListResult.DIDItem Item = new DIDListResult.DIDItem();
        foreach (XmlNode child in item.ChildNodes) {
          // did_type, did_status and line_cnt must hold integer text; the other fields stay as
          // strings.
          switch (child.Name) {
            case "user_login": Item.Login = child.InnerText; break;
            case "did": Item.Did = child.InnerText; break;
            case "did_type": Item.DidType = Convert.ToInt32(child.InnerText); break;
            case "did_status": Item.DidStatus = Convert.ToInt32(child.InnerText); break;
            case "line_cnt": Item.LinesCount = Convert.ToInt32(child.InnerText); break;
            case "place": Item.Place = child.InnerText; break;
            case "connected": Item.Connected = child.InnerText; break;
            case "when_charge": Item.WhenCharge = child.InnerText; break;
            case "monthly_fee": Item.MonthlyFee = child.InnerText; break;
            case "crcy": Item.Currency = child.InnerText; break;
          }
        }
        // The inner did matches contain only text, so Did stays unset and they are skipped here.
        if (Item.Did != null) {
          // An empty monthly_fee, e.g. "<monthly_fee/>", is reported as "0.00".
          if (Item.MonthlyFee.Length == 0) 
            Item.MonthlyFee = "0.00";
          DLResult.items.Add(Item);
        }
      }
      // Process result
      SolmelinAPIResult cr = DLResult;
      FindResultCode(xd, ref cr);
      // Call callback function
      try {
        Logger.getInstance().Info("Call '" + TaskName + "' callback function");
        cbk(Cookie, DLResult);
      } catch {
        Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
      }
    }
  }
}
