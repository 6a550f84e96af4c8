// Stand-in for the PortSIP engine (not the real SDK): the callbacks the stand-in raises, with the
// parameter lists SIPWrapper implements. All of them run on the engine's own thread.
namespace PortSIP
{
    public interface SIPCallbackEvents
    {
        int onRegisterSuccess(int callbackObject, int statusCode, string statusText);

        int onRegisterFailure(int callbackObject, int statusCode, string statusText);

        int onInviteIncoming(int callbackObject,
                             int sessionId,
                             string caller,
                             string callerDisplayName,
                             string callee,
                             string calleeDisplayName,
                             string audioCodecName,
                             string videoCodecName,
                             bool hasVideo);

        int onInviteTrying(int callbackObject, int sessionId, string caller, string callee);

        int onInviteRinging(int callbackObject,
                            int sessionId,
                            bool hasEarlyMedia,
                            bool hasVideo,
                            string audioCodecName,
                            string videoCodecName);

        int onInviteAnswered(int callbackObject,
                             int sessionId,
                             bool hasVideo,
                             int statusCode,
                             string statusText,
                             string audioCodecName,
                             string videoCodecName);

        int onInviteFailure(int callbackObject, int sessionId, int statusCode, string statusText);

        int onInviteClosed(int callbackObject, int sessionId);

        int onRecvDtmfTone(int callbackObject, int sessionId, int tone);
    }
}
