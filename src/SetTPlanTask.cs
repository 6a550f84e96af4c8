/*
 * Requests the URL given at construction and passes the outcome, with the caller's cookie, to the
 * OnSetTPlan callback as a SetTPlanResult. Only code and desc are read from the reply, through
 * FindResultCode. A failed download gives code 500 instead.
 */
using System;
using System.Xml;

namespace IPPHONE4WINDOWS
{
    public class SetTPlanTask : SolmelinAPIRequestTask
    {
        private SolmelinAPI.OnSetTPlan cbk;

        public SetTPlanTask(SolmelinAPI.OnSetTPlan cbk, object Cookie, String Url)
            : base("Set Tariff Plan", Cookie, Url)
        {
            this.cbk = cbk;
        }

        public override void DoTask()
        {
            XmlDocument doc = LoadResult(Url);
            SetTPlanResult res = new SetTPlanResult();

            if (doc == null)
            {
                res.Code = 500;
                res.Desc = "Failed to connect to server";

                try
                {
                    cbk(this.Cookie, res);
                }
                catch { }
                return;
            }

            Logger.getInstance().Info("Process '" + this.TaskName + "' result from API");
            
            // pRes and res refer to the same object, so the code and desc that FindResultCode sets
            // are what the callback receives.
            SolmelinAPIResult pRes = res;

            FindResultCode(doc, ref pRes);

            try
            {
                Logger.getInstance().Info("Call '" + TaskName + "' callback function");

                // Exceptions from the callback are logged, not rethrown.
                cbk(this.Cookie, res);
            }
            catch
            {
                Logger.getInstance().Error("Failed to call '" + TaskName + "' callback function");
            }
        }
    }
}
