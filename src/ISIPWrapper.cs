/*
 * Declares the callbacks an event source calls for registration results and call-session changes.
 * Every call event carries both a line id and a session id, so an implementer can tell concurrent
 * calls apart.
 */
using System;

namespace IPPHONE4WINDOWS
{
    /// <summary>
    /// Receiver of the SIP engine's events, as SIPWrapper forwards them with the line index added.
    /// </summary>
    public interface ISIPWrapper
    {
        /// <summary>
        /// The only member with neither a line id nor a session id; it reports registration status
        /// as a numeric code plus text.
        /// </summary>
        void OnRegisterResult(int statusCode, string statusText);
        /// <summary>
        /// Caller and callee each arrive as an address plus a display name, alongside codec names
        /// and a video flag.
        /// </summary>
        void onInviteIncoming(int lineId, int sessionId, string caller, string callerDisplayName, string callee, string calleeDisplayName, string audioCodecName, string videoCodecName, bool hasVideo);
        void onInviteTrying(int lineId, int sessionId, string caller, string callee);
        void onInviteRinging(int lineId, int sessionId, bool hasEarlyMedia, bool hasVideo, string audioCodecName, string videoCodecName);
        void onInviteAnswered(int lineId, int sessionId, bool hasVideo, int statusCode, string statusText, string audioCodecName, string videoCodecName);
        void onInviteFailed(int lineId, int sessionId, int statusCode, string statusText);
        void onInviteClosed(int lineId, int sessionId);
        void onInviteUpdated(int lineId, int sessionId, bool hasVideo, string audioCodecName, string videoCodecName);
        void onInviteUASConnected(int lineId, int sessionId, int statusCode, string statusText);
        void onInviteUACConnected(int lineId, int sessionId, int statusCode, string statusText);
        void onRemoteHold(int lineId, int sessionId);
        void onRemoteUnHold(int lineId, int sessionId);
        /// <summary>
        /// One DTMF key per call, passed as a char.
        /// </summary>
        void onRecvDtmfTone(int lineId, int sessionId, char tone);
    }
}
