/*
 * Loads ad content and copies title, message and link from the response into a single AdsResult,
 * which reaches the caller's callback with the cookie. A null load gives code 500 instead, and no
 * fields are read.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS {
  public class LoadAdsTask : SolmelinAPIRequestTask {
    SolmelinAPI.OnAds cbk;
    public LoadAdsTask(SolmelinAPI.OnAds cbk, Object Cookie, string Url)
      : base("Get Ads", Cookie, Url) {
      this.cbk = cbk;
    }
    public override void DoTask() {
      XmlDocument xd = LoadResult(Url);
      AdsResult AResult = new AdsResult();
      // Process Error
      if (xd == null) {
        AResult.Code = 500;
        AResult.Desc = "Failed to connect to server";
        try {
          cbk(Cookie, AResult);
        } catch { }
        return;
      }
      // Process Success    
      Logger.getInstance().Info("Process '" + TaskName + "' result from API");
      // Every result element is read into the same AdsResult. With several of them, the last one
      // in document order wins for each field, and a field none of them carries stays at its
      // default.
      XmlNodeList items = xd.GetElementsByTagName("result");
      foreach (XmlNode item in items) {
        foreach (XmlNode child in item.ChildNodes) {
          switch (child.Name) {
            case "title": AResult.Title = child.InnerText; break;
            case "message": AResult.Message = child.InnerText; break;
            case "link": AResult.Link = child.InnerText; break;
          }
        }
      }
      // Process result
      SolmelinAPIResult cr = AResult;
      // The result code is read only after the ad fields are copied, just before the callback.
      FindResultCode(xd, ref cr);
      // Call callback function
      try {
        Logger.getInstance().Info("Call '" + TaskName + "' callback function");
        cbk(Cookie, AResult);
      } catch {
        Logger.getInstance().Error("Failed to Call '" + TaskName + "' callback function");
      }
    }
  }
}
