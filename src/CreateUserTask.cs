/*
 * Runs one user-creation request on a worker thread and reports the outcome to the caller's
 * callback, together with the caller's cookie. If nothing loads, the callback gets code 500 and
 * returns early; otherwise the result code is read from the response before the callback runs.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS {
  public class CreateUserTask : SolmelinAPIRequestTask {
    private SolmelinAPI.OnRegistered cbk;
    public CreateUserTask(SolmelinAPI.OnRegistered cbk, Object Cookie, string Url)
      : base("Create User", Cookie, Url) {
      this.cbk = cbk;
    }
    public override void DoTask() {
      XmlDocument xd = LoadResult(Url);
      UserRegisterInfo URInfo = new UserRegisterInfo();
      // Process Error
      if (xd == null) {
        URInfo.Code = 500;
        URInfo.Desc = "Failed to connect to server";
        try {
          cbk(Cookie, URInfo);
        } catch { }
        return;
      }
      // Process Success    
      Logger.getInstance().Info("Process '" + TaskName + "' result from API");

      // A ref argument must match the parameter type exactly, which is why this base-typed alias
      // of URInfo exists.
      SolmelinAPIResult cr = URInfo;
      FindResultCode(xd, ref cr);
      // Call callback function
      try {
        Logger.getInstance().Info("Call '" + TaskName + "' callback function");
        cbk(Cookie, URInfo);
      } catch {
        Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
      }
    }
  }
}
