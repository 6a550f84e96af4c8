/*
 * Retrieves the access number list, builds an ANItem for each accessnum element, and gives the
 * AccessNumsListResult to the caller's callback with the cookie. The constructor logs the request
 * URL. A null load yields code 500; otherwise the result code is read after parsing, and callback
 * failures are only logged.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS {
  public class LoadAccessNumsListTask : SolmelinAPIRequestTask {
    SolmelinAPI.OnAccessNumsList cbk;
    public LoadAccessNumsListTask(SolmelinAPI.OnAccessNumsList cbk, Object Cookie, string Url)
      : base("Get Access Nums", Cookie, Url) {
      this.cbk = cbk;
      Logger.getInstance().Info("Create load access numbers task, Url: " + Url);
    }
    public override void DoTask() {
      XmlDocument xd = LoadResult(Url);
      AccessNumsListResult ANLResult = new AccessNumsListResult();
      // Process Error
      if (xd == null) {
        ANLResult.Code = 500;
        ANLResult.Desc = "Failed to connect to server";
        try {
          cbk(Cookie, ANLResult);
        } catch { }
        return;
      }
      // Process Success    
      Logger.getInstance().Info("Process '" + TaskName + "' result from API");
      XmlNodeList items = xd.GetElementsByTagName("accessnum");
      foreach (XmlNode item in items) {
        AccessNumsListResult.ANItem ANI = new AccessNumsListResult.ANItem();
        foreach (XmlNode child in item.ChildNodes) {
          // Every field here is kept as text, so no child value can make this parse throw.
          switch (child.Name) {
            case "number": ANI.Number = child.InnerText; break;
            case "country": ANI.Country = child.InnerText; break;
            case "city": ANI.City = child.InnerText; break;
            case "service": ANI.Service = child.InnerText; break;
            // Only the exact text "1" sets IsDefault; "true", "01" and " 1" all give false.
            case "default": ANI.IsDefault = child.InnerText == "1"; break;
            case "ext": ANI.Ext = child.InnerText; break;
            case "fullnumber": ANI.FullNumber = child.InnerText; break;
            case "formated": ANI.Formated = child.InnerText; break;
          }
        }
        // An accessnum without a number child is left out of the list.
        if (ANI.Number != null)
          ANLResult.items.Add(ANI);
      }
      // Process result
      SolmelinAPIResult cr = ANLResult;
      FindResultCode(xd, ref cr);
      // Call callback function
      try {
        Logger.getInstance().Info("Call '" + TaskName + "' callback function");
        cbk(Cookie, ANLResult);
      } catch {
        Logger.getInstance().Error("Failed to Call '" + TaskName + "' callback function");
      }
    }
  }
}
