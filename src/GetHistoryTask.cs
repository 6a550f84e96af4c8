/*
 * Loads history XML and collects each item element into a HistoryResult, which the caller's
 * callback receives with its cookie. A null load short-circuits to code 500 without parsing.
 * Otherwise the result code is read after the item loop, and the callback then runs inside a try,
 * so a failure there is only logged.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS {
  public class GetHistoryTask : SolmelinAPIRequestTask {
    SolmelinAPI.OnHistory cbk;
    public GetHistoryTask(SolmelinAPI.OnHistory cbk, Object Cookie, string Url)
      : base("Get History", Cookie, Url) {
      this.cbk = cbk;
    }
    public override void DoTask() {
      XmlDocument xd = LoadResult(Url);
      HistoryResult HResult = new HistoryResult();
      // Process Error
      if (xd == null) {
        HResult.Code = 500;
        HResult.Desc = "Failed to connect to server";
        try {
          cbk(Cookie, HResult);
        } catch { }
        return;
      }
      // Process Success    
      Logger.getInstance().Info("Process '" + TaskName + "' result from API");
      // Matches item elements at any depth, not only direct children of the root.
      XmlNodeList items = xd.GetElementsByTagName("item");
      foreach (XmlNode item in items) {
        HistoryResult.Item Item = new HistoryResult.Item();
        foreach (XmlNode child in item.ChildNodes) {
          // Unknown child names and text nodes fall through the switch. id, duration, cause,
          // count_items and function must parse as integers, or the exception leaves DoTask before
          // the callback.
          switch (child.Name) {
            case "id": Item.ID = Convert.ToInt32(child.InnerText); break;
            case "uid": Item.UID = child.InnerText; break;
            case "username": Item.UserName = child.InnerText; break;
            case "direction": Item.Direction = child.InnerText; break;
            case "item_time": Item.ItemTime = child.InnerText; break;
            case "dnis": Item.Dnis = child.InnerText; break;
            case "ani": Item.Ani = child.InnerText; break;
            case "duration": Item.Duration = Convert.ToInt32(child.InnerText); break;
            case "cause": Item.Cause = Convert.ToInt32(child.InnerText); break;
            case "item_state": Item.ItemState = child.InnerText; break;
            case "count_items": Item.CountItems = Convert.ToInt32(child.InnerText); break;
            case "function": Item.Function = Convert.ToInt32(child.InnerText); break;
          }
        }
        // Keeps only records that carried a uid child. An item without one, for example an empty
        // item element, is discarded.
        if (Item.UID != null)
          HResult.items.Add(Item);
      }
      // Process result
      SolmelinAPIResult cr = HResult;
      FindResultCode(xd, ref cr);
      // Call callback function
      try {
        Logger.getInstance().Info("Call '" + TaskName + "' callback function");
        cbk(Cookie, HResult);
      } catch {
        Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
      }
    }
  }
}
