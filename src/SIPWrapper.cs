/*
 * Drives a PortSIP engine (PortSIPCore) for one softphone account and passes its events on to an
 * application sink. A typical setup runs Init with an ISIPWrapper sink, then SetSIPDomain, SetAuth
 * and Register. SetAuth sends the engine the local IP and port found by Init, and the domain and
 * server port chosen by SetSIPDomain. The engine calls back into the SIPCallbackEvents methods of
 * this same object, which map each session id to a call slot in _CallSessions and forward the
 * event when a sink is set. Public calls and callbacks share _core, the _SIPInited guard and the
 * slot array, and a registration timeout restarts the engine on the next configured server port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

using PortSIP;

namespace IPPHONE4WINDOWS
{
    /// <summary>
    /// Init passes this object to PortSIPCore as the callback target, so the engine raises its
    /// events through the on... methods at the end of this class.
    /// </summary>
    class SIPWrapper : SIPCallbackEvents
    {
        /// <summary>
        /// With LINE_BASE = 1 and MAX_LINES = 2, the loops in FindLineBySession and FindFreeLine
        /// run i from 1 to 1. Slot 1 is the only one ever searched. Slot 0 is created and reset by
        /// Init but never matched.
        /// </summary>
        const int MAX_LINES = 2;
        const int LINE_BASE = 1;

        /// <summary>
        /// Results of the wrapper's own methods. Call and AnswerCall also return SWE_FAILED_TO_INIT
        /// (-1) for failures after init. Several pass-through methods return the engine's code
        /// unchanged instead.
        /// </summary>
        public enum SIPWrapperResult
        {
            SWE_SUCCESS              = 0,
            SWE_FAILED_TO_INIT       = -1,
            SWE_FAILED_TO_GET_LOCAL_IP = -2,
            SWE_FAILED_TO_REGISTER      = -3
        }

        /// <summary>
        /// Codec choices on the application side. InitDefaultAudioCodecs maps each value to the
        /// engine's AUDIOCODEC_TYPE: G711A becomes PCMA, G711U becomes PCMU, and the others map to
        /// the engine value of the same name.
        /// </summary>
        public enum AUDIO_CODECS
        {
            AUDIOCODEC_G711A             = 0,
            AUDIOCODEC_G711U             = 1,
            AUDIOCODEC_G729              = 2,
            AUDIOCODEC_GSM               = 3,
            AUDIOCODEC_AMR               = 4,
            AUDIOCODEC_AMRWB             = 5,
        };

        /// <summary>
        /// Policy choices on the application side. SetSRTPType maps each one to the engine's
        /// SRTP_POLICY of the same level.
        /// </summary>
        public enum SIP_SRTP_POLICY
        {
            SSP_SRTP_POLICY_NONE          = 0, 
            SSP_SRTP_POLICY_PREFER        = 1, 
            SSP_SRTP_POLICY_FORCE         = 2
        };

        /// <summary>
        /// Instance handed out by getInstance. The constructor is public, so other instances can
        /// still be created directly.
        /// </summary>
        private static SIPWrapper sipwrapper = null;
        
        /// <summary>
        /// Receives registration results and call events. Every callback checks it for null before
        /// forwarding, so nothing is delivered after UnInit clears it.
        /// </summary>
        private ISIPWrapper m_Sink;

        /// <summary>
        /// Index into m_arSIPPorts of the port now in use. SetSIPDomain sets it to 0, and only
        /// onRegisterFailure increases it, on a timeout, so ports already tried are not retried.
        /// </summary>
        private int         m_nCurPortPos;
        /// <summary>
        /// The credentials are kept so that onRegisterFailure can pass them to SetAuth again after
        /// restarting the engine on another port.
        /// </summary>
        private string      m_sSIPID = "";
        private string      m_sPassword = "";
        /// <summary>
        /// Used by SetAuth as both the server and the domain argument of setUserInfo. SetSIPDomain
        /// replaces it.
        /// </summary>
        private string      m_sSIPDomain = "sip.solmelin.com";
        /// <summary>
        /// Only Init reads this flag. Setting it takes effect at the next Init, which includes the
        /// re-Init done by onRegisterFailure.
        /// </summary>
        private bool        _UseSTUN;
        private string      m_sSTUNServer = "stun.solmelin.com";
        private string      m_sUserAgent = "IP-PHONE for Windows";
        /// <summary>
        /// Sent to the server as the value of the AgentHash extension header, which Init adds.
        /// </summary>
        private string      m_sAgentHash = "YOUR_AGENT_HASH";

        /// <summary>
        /// Passed to setKeepAliveTime once, during Init.
        /// </summary>
        private int         m_nKeepAliveSec = 30;
        /// <summary>
        /// Filled by SetSIPDomain, which replaces the ports from earlier calls.
        /// </summary>
        List<int>           m_arSIPPorts = new List<int>();

        /// <summary>
        /// Filled by Init from getLocalIP and passed to setUserInfo by SetAuth.
        /// </summary>
        private string      m_sLocalIP = "";
        /// <summary>
        /// Overwritten by Init with a random port, so the value assigned here is never sent to the
        /// engine.
        /// </summary>
        private int         m_nLocalSIPPort = 5060;
        /// <summary>
        /// Server port handed to setUserInfo. SetSIPDomain sets it to the first parsed port, and
        /// onRegisterFailure moves it to the next one.
        /// </summary>
        private int         m_nSIPPort = 5060;
        private int         m_nSTUNPort = 3478;
        /// <summary>
        /// Registration refresh time that Register uses whenever it is called with 0 or a negative
        /// value.
        /// </summary>
        private int         m_nRegisterTime = 300;

        /// <summary>
        /// Changed only by the register callbacks and by UnRegister. Register itself does not set
        /// it, because the outcome arrives later through a callback.
        /// </summary>
        private bool        m_bIsRegistered = false;

        /// <summary>
        /// SetCodecs replaces this reference. InitDefaultAudioCodecs adds G711A to it when it is
        /// empty.
        /// </summary>
        List<AUDIO_CODECS> m_arCodecs = new List<AUDIO_CODECS>();
        /// <summary>
        /// Slot that every call-control method and most callbacks act on. It starts at LINE_BASE,
        /// and no method here changes it.
        /// </summary>
        int _CurrentlyLine = LINE_BASE;
        /// <summary>
        /// Filled with fresh Session objects by each Init.
        /// </summary>
        Session[] _CallSessions = new Session[MAX_LINES];
        /// <summary>
        /// Checked only by onInviteIncoming, so it affects incoming calls and leaves outgoing calls
        /// alone.
        /// </summary>
        bool m_bDND = false;
        /// <summary>
        /// These four flags are stored by the Enable methods and applied by InitSettings, which
        /// runs in SetAuth and in each Call. A change takes effect only at the next of those.
        /// </summary>
        bool m_bAEC = false;
        bool m_bVAD = false;
        bool m_bCNG = false;
        bool m_bAGC = false;
        PortSIPCore _core;
        /// <summary>
        /// Set true only at the end of a fully successful Init. UnInit and the failure paths of
        /// SetAuth and Register clear it, and most methods return early while it is false.
        /// </summary>
        bool _SIPInited = false;
        TRANSPORT_TYPE _Transport;
        /// <summary>
        /// Last policy chosen by SetSRTPType. It keeps its earlier value when an unmatched policy
        /// is passed in.
        /// </summary>
        SRTP_POLICY _SRTPPolicy;

        /// <summary>
        /// Set before calling Init, because the STUN server and port are handed to the engine only
        /// during initialization.
        /// </summary>
        public bool UseSTUN
        {
            get { return _UseSTUN; }
            set { _UseSTUN = value; }
        }

        public SIPWrapper()
        {
        }

        /// <summary>
        /// Releases the engine's callback handlers only while the engine is still initialized.
        /// After UnInit, or after a failed setup, the flag is false and the finalizer only clears
        /// the sink.
        /// </summary>
        ~SIPWrapper()
        {
            if(_core != null && _SIPInited)
            {
                _core.shutdownCallbackHandlers();
                _core.releaseCallbackHandlers();
            }
            m_Sink = null;
        }

        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static SIPWrapper getInstance()
        {
            if (sipwrapper == null)
            {
                sipwrapper = new SIPWrapper();
            }
 
            return sipwrapper;
        }

        public bool IsInitialized()
        {
            return _SIPInited;
        }

        /// <summary>
        /// Builds a new engine and configures it step by step. It returns SWE_SUCCESS,
        /// SWE_FAILED_TO_INIT or SWE_FAILED_TO_GET_LOCAL_IP, and it sets _SIPInited only when every
        /// step has succeeded. It does not read _SIPInited, so each call replaces _core.
        /// </summary>
        public int Init(ISIPWrapper Sink)
        {
            m_Sink = Sink;

            // Passing this makes the engine invoke the SIPCallbackEvents methods of this object.
            // The handlers are created before initialize, and every failure path below releases
            // them.
            _core = new PortSIPCore(0,this);
            _core.createCallbackHandlers();
            // Replaces every slot with a reset Session. A re-Init therefore also drops any call
            // state from the previous engine.
            for (int index=0; index<MAX_LINES; ++index) 
            {
                _CallSessions[index] = new Session();
                _CallSessions[index].reset();
            }

            int proxyPort = 0;

            // Requests MAX_LINES lines from the engine. When UseSTUN is off, it passes an empty
            // STUN server and port 0.
            bool bInited = _core.initialize(
                _Transport, 
                PORTSIP_LOG_LEVEL.PORTSIP_LOG_NONE,
                "c:\\",
                MAX_LINES,
                m_sUserAgent,
                _UseSTUN?m_sSTUNServer:"",
                _UseSTUN?m_nSTUNPort:0,
                false, // Don't load DLL's from cur directory
                false, // do not enable audio device
                out proxyPort
                );

            // Nothing else has been configured at this point, so shutting down and releasing the
            // handlers is enough. _SIPInited stays false.
            if (!bInited)
            {
                _core.shutdownCallbackHandlers();
                _core.releaseCallbackHandlers();
                return (int)SIPWrapperResult.SWE_FAILED_TO_INIT;
            }

            // Sets the AMR-WB parameters once per Init, whether or not AMRWB is later added to the
            // codec list.
            _core.setAudioCodecParameter(AUDIOCODEC_TYPE.AUDIOCODEC_AMRWB, "mode-set=0; octet-align=1; robust-sorting=0");


            _core.addExtensionHeader("AgentHash", m_sAgentHash);

            _core.enableCallbackSentSignaling(true);

            Random rnd = new Random();
            // Random.Next(1000, 5000) returns 1000 to 4999, so the local port falls between 5000
            // and 8999. For example, a draw of 1234 gives port 5234.
            m_nLocalSIPPort = rnd.Next(1000, 5000) + 4000;

            StringBuilder sIP = new StringBuilder();
            // The length is set to 64 so the builder has room for the native call to write the
            // address into it.
            sIP.Length = 64;
            int nRetVal = _core.getLocalIP(0, sIP, 64);
            
            // On failure the engine is uninitialized and its handlers released, and _SIPInited
            // remains false.
            if (nRetVal != 0)
            {
                _core.unInitialize();
                _core.releaseCallbackHandlers();
                return (int)SIPWrapperResult.SWE_FAILED_TO_GET_LOCAL_IP;
            }
            m_sLocalIP = sIP.ToString();

            _core.setKeepAliveTime(m_nKeepAliveSec);

            string licenseKey = "YOUR_PORTSIP_LICENSE_KEY";
            _core.setLicenseKey(licenseKey);

            // Set only here, after every step above has succeeded, so later calls can rely on a
            // fully configured engine.
            _SIPInited = true;
            Logger.getInstance().Info(
                string.Format("SIP library initialized: useragent={0}, stun={1}:{2}", 
                              m_sUserAgent, _UseSTUN?m_sSTUNServer:"", _UseSTUN?m_nSTUNPort:0));
            return (int)SIPWrapperResult.SWE_SUCCESS;
        }

        /// <summary>
        /// Tears down in the order unregister, uninitialize, release handlers. It clears the sink
        /// first, so no more events reach the application, and the flag, so later calls and the
        /// finalizer leave the released engine alone until the next Init.
        /// </summary>
        public void UnInit()
        {
            if (!_SIPInited)
            {
                Logger.getInstance().Warning("Try to unitialize when SIP library is not initialized");
                return;
            }
            m_Sink = null;
            Logger.getInstance().Info("Unregistering from server...");
            _core.unRegisterServer();
            Logger.getInstance().Info("UnInitializing portSIP...");
            _core.unInitialize();
            Logger.getInstance().Info("Relasing callback portSIP handlers...");
            _core.releaseCallbackHandlers();
            _SIPInited = false;
            Logger.getInstance().Info("Uninitialization done");
        }

        /// <summary>
        /// Stores the credentials before the init check, so onRegisterFailure can reuse them even
        /// when this call returns early. It uses m_sLocalIP and m_nLocalSIPPort from Init and
        /// m_sSIPDomain and m_nSIPPort from SetSIPDomain, and it passes the same id as user name,
        /// display name and auth name.
        /// </summary>
        public void SetAuth(string sSIPID, string sPassword)
        {
            m_sSIPID = sSIPID;
            m_sPassword = sPassword;
            
            if (!_SIPInited)
            {
                Logger.getInstance().Error("Try to set Auth information when SIP library is not initialized");
                return;
            }

            // setUserInfo always receives an empty proxy address and proxy port 0.
            string sProxyIP = "";
            int iProxyPort = 0;
            int iRet = _core.setUserInfo(m_sSIPID, 
                                    m_sSIPID, 
                                     m_sSIPID,
                                     m_sPassword, 
                                     m_sLocalIP, 
                                     m_nLocalSIPPort,
                                     m_sSIPDomain, 
                                     m_sSIPDomain,
                                     m_nSIPPort, 
                                     sProxyIP, 
                                     iProxyPort);
            if (iRet != 0)
            {
                Logger.getInstance().Error(string.Format("Failed to set user information, reason: {0}", iRet));
                // Tears the engine down and clears the flag, so later calls leave it alone.
                _core.shutdownCallbackHandlers();
                _core.unInitialize();
                _core.releaseCallbackHandlers();
                _SIPInited = false;
                return;
            }
            Logger.getInstance().Info(string.Format("Auth information is setup with params: sipid={0}, localip={1}, localport={2}, sipserver={3}:{4}, proxy={5}:{6}",
                                                    m_sSIPID, m_sLocalIP, m_nLocalSIPPort, m_sSIPDomain, m_nSIPPort, sProxyIP, iProxyPort));

 
            // Each successful SetAuth resets SRTP to NONE. A different policy stays in force only
            // if SetSRTPType is called after SetAuth.
            SetSRTPType(SIP_SRTP_POLICY.SSP_SRTP_POLICY_NONE);

            InitDefaultAudioCodecs();
            InitSettings();
        }
        /// <summary>
        /// Parses a comma-separated port list such as "5060,5080" into m_arSIPPorts and selects the
        /// first port. Entries that fail to parse are logged and skipped. If no valid
        /// port is left, m_nSIPPort stays 0.
        /// </summary>
        public void SetSIPDomain(string SIPDomain, string Ports, string SIPProxy, int ProxyPort)
        {
            m_nSIPPort = 0;
            m_arSIPPorts.Clear();
            m_nCurPortPos = 0;
            m_sSIPDomain = SIPDomain;
            // Convert.ToInt32 accepts surrounding spaces, so "5060, 5080" yields two ports.
            // Entries such as "x", an empty entry or an out-of-range number throw and are logged.
            // Negative values parse and are kept as they are. A null Ports throws at Split, before
            // any parsing.
            string[] arPorts = Ports.Split(new char[] { ',' });
            for (int i = 0; i < arPorts.Count(); i++)
            {
                try
                {
                    int port = Convert.ToInt32(arPorts[i]);
                    m_arSIPPorts.Add(port);
                }
                catch
                {
                    Logger.getInstance().Error(string.Format("Failed to add SIP port {0}", arPorts[i]));
                }
            }
            if (m_arSIPPorts.Count == 0)
            {
                Logger.getInstance().Error("No SIP ports added");
                return;
            }

            m_nSIPPort = m_arSIPPorts[m_nCurPortPos];
        }
        /// <summary>
        /// A success result only means the request was sent. The outcome arrives through
        /// onRegisterSuccess or onRegisterFailure.
        /// </summary>
        public int Register( int ReRegisterTime = 0)
        {
            if (!_SIPInited)
            {
                Logger.getInstance().Warning("Try to register when SIP library is not initialized");
                return (int)SIPWrapperResult.SWE_FAILED_TO_REGISTER;
            }

            // A value of 0 or less falls back to m_nRegisterTime. For example, Register(0) asks
            // for 300.
            if (ReRegisterTime <= 0)
            {
                ReRegisterTime = m_nRegisterTime;
            }

            int iRet = _core.registerServer(ReRegisterTime);
            if (iRet != 0)
            {
                Logger.getInstance().Error(string.Format("Failed to register on SIP server, reason: {0}", iRet));
                // An engine error here tears the engine down completely, so Init and SetAuth must
                // run again before the next Register.
                _core.shutdownCallbackHandlers();
                _core.unInitialize();
                _core.releaseCallbackHandlers();
                _SIPInited = false;
                return (int)SIPWrapperResult.SWE_FAILED_TO_REGISTER;
            }
            Logger.getInstance().Info("Register request sent to server");
            return (int)SIPWrapperResult.SWE_SUCCESS;
        }
                    
        /// <summary>
        /// Clears the registered flag first, even when the engine is not initialized, and returns
        /// SWE_SUCCESS in both cases.
        /// </summary>
        public int UnRegister()
        {
            m_bIsRegistered = false;

            if (!_SIPInited)
            {
                Logger.getInstance().Warning("Try to unregister when SIP library is not initialized");
                return (int)SIPWrapperResult.SWE_SUCCESS;
            }
    
            _core.unRegisterServer();
            return (int)SIPWrapperResult.SWE_SUCCESS;
        }
        
        /// <summary>
        /// Stores the list reference itself. InitDefaultAudioCodecs can later add to that same
        /// list, and the new order is applied at the next SetAuth or Call.
        /// </summary>
        public void SetCodecs(List<AUDIO_CODECS> arCodecs)
        {
            m_arCodecs = arCodecs;
        }

        /// <summary>
        /// Reapplies codecs and audio settings before each outgoing call, so changes made through
        /// SetCodecs and the Enable methods take effect here. It returns the engine's session id on
        /// success, or -1 when the engine is not initialized or the call fails.
        /// </summary>
        public int Call(string dialednum)
        {
            if (!_SIPInited)
            {
                Logger.getInstance().Warning("Try to make call when SIP library is not initialized");
                return (int)SIPWrapperResult.SWE_FAILED_TO_INIT;
            }
            InitDefaultAudioCodecs();
            InitSettings();

			_core.setAudioJitterBufferLevel(JITTER_BUFFER_LEVEL.JITTER_SIZE_20);

            bool bEarlyMedia = true;
            int nErrorCode;
            int iRet = _core.call(dialednum, bEarlyMedia,out nErrorCode);
            // Success is judged by the error code, not by iRet, because iRet holds the session id
            // the engine assigned.
            if (nErrorCode != 0)
            {
                Logger.getInstance().Error(string.Format("Failed to make outgoing call, reason: {0}", nErrorCode));
                return (int)SIPWrapperResult.SWE_FAILED_TO_INIT;
            }
            // Stores the session in the current slot and marks it active, which is how the later
            // callbacks find this call.
            _CallSessions[_CurrentlyLine].setSessionId(iRet);
            _CallSessions[_CurrentlyLine].setSessionState(true);
            return iRet;
        }

        /// <summary>
        /// Answers only when the current slot is marked ringing, a state set by onInviteIncoming.
        /// lineId appears only in the log messages.
        /// </summary>
        public int AnswerCall(int lineId = 0)
        {
            if (!_CallSessions[_CurrentlyLine].getRecvCallState()) // not ringing, do nothing
            {
                Logger.getInstance().Error(string.Format("Failed to answer call on line {0}, reason: state is invalid",lineId));
                return (int)SIPWrapperResult.SWE_FAILED_TO_INIT;
            }
            // The slot moves from ringing to active before the engine answers. A later Hangup on
            // this call therefore terminates it instead of rejecting it.
            _CallSessions[_CurrentlyLine].setRecvCallState(false);
            _CallSessions[_CurrentlyLine].setSessionState(true);

            int iRet = _core.answerCall(_CallSessions[_CurrentlyLine].getSessionId());
            if (iRet != 0)
            {
                Logger.getInstance().Error(string.Format("Failed to answer call on line {0}, reason: {1}", lineId, iRet));
            }
            return iRet;
        }
        /// <summary>
        /// A ringing incoming call is rejected with 486 "Busy here", and an active call is
        /// terminated. In both cases the slot is reset. When the slot is neither ringing nor
        /// active, it returns 0 and does nothing.
        /// </summary>
        public int Hangup(int lineId = 0)
        {
            int iRet = 0;
            if (_CallSessions[_CurrentlyLine].getRecvCallState())
            {
                iRet = _core.rejectCall(_CallSessions[_CurrentlyLine].getSessionId(), 486, "Busy here");
                _CallSessions[_CurrentlyLine].reset();
            }
            else if (_CallSessions[_CurrentlyLine].getSessionState())
            {
                iRet = _core.terminateCall(_CallSessions[_CurrentlyLine].getSessionId());
                _CallSessions[_CurrentlyLine].reset();
            }
            if (iRet != 0)
            {
                Logger.getInstance().Error(string.Format("Failed to hangup call on line {0}, reason: {1}", lineId, iRet));
            }
            return iRet;
        }

        public void EnableAEC(bool bFlag)
        {
            m_bAEC = bFlag;
        }
        public void EnableVAD(bool bFlag)
        {
            m_bVAD = bFlag;
        }
        public void EnableCNG(bool bFlag)
        {
            m_bCNG = bFlag;
        }
        public void EnableAGC(bool bFlag)
        {
            m_bAGC = bFlag;
        }

        /// <summary>
        /// Sends the tone on the session held in the current slot. lineId is used only in the log
        /// message.
        /// </summary>
        public int SendDTMF(int lineId, char cDTMF)
        {
            int iRet = _core.sendDtmf(_CallSessions[_CurrentlyLine].getSessionId(), cDTMF);
            if (iRet != 0)
            {
                Logger.getInstance().Error(string.Format("Failed to send DTMF on line {0}, reason: {1}", lineId, iRet));
            }
            return iRet;
        }

        public void MuteMicrophone(bool bFlag)
        {
             _core.muteMicrophone(bFlag);
        }
        public void MuteSpeaker(bool bFlag)
        {
            _core.muteSpeaker(bFlag);
        }

        public int SetSpeakerVolume(int nVolume)
        {
            return _core.setSpeakerVolume(nVolume);
        }
        public int GetSpeakerVolume()
        {
            return _core.getSpeakerVolume();
        }
        public int SetMicVolume(int nVolume)
        {
            return _core.setMicVolume(nVolume);
        }
        public int GetMicVolume()
        {
            return _core.getMicVolume();
        }
        /// <summary>
        /// Always returns SWE_SUCCESS and discards the engine's return value. Only the two out
        /// values come from the engine.
        /// </summary>
        public int GetDynamicVolume(out int speakerVol, out int micVol)
        {

            _core.getDynamicVolumeLevel(out speakerVol, out micVol);

            return (int)SIPWrapperResult.SWE_SUCCESS;
        }

        /// <summary>
        /// Like the other statistics methods below, it queries the session in slot _CurrentlyLine
        /// and returns the engine's own code.
        /// </summary>
        public int GetAudioRtpStatistics(int LineId, out int avgJitterMs, out int maxJitterMs, out int discardedPackets)
        {
            return _core.getAudioRtpStatistics(
                _CallSessions[_CurrentlyLine].getSessionId(),
                out avgJitterMs,
                out maxJitterMs,
                out discardedPackets);
        }

        public int GetVideoRtpStatistics(int LineId, out int bytesSent, out int packetsSent, out int bytesReceived, out int packetsReceived)
        {
            return _core.getVideoRtpStatistics(
                _CallSessions[_CurrentlyLine].getSessionId(),
                out bytesSent,
                out packetsSent,
                out bytesReceived,
                out packetsReceived);
        }

        public int GetNetworkStatistics(int LineId, out int currentBufferSize, out int preferredBufferSize,
                                                    out int currentPacketLossRate, out int currentDiscardRate,
                                                    out int currentExpandRate, out int currentPreemptiveRate,
                                                    out int currentAccelerateRate)
        {
            return _core.getNetworkStatistics(
                _CallSessions[_CurrentlyLine].getSessionId(),
                out currentBufferSize,
                out preferredBufferSize,
                out currentPacketLossRate,
                out currentDiscardRate,
                out currentExpandRate,
                out currentPreemptiveRate,
                out currentAccelerateRate);
        }

        /// <summary>
        /// Does nothing before Init. Once the engine is initialized, it maps the policy and sends
        /// it to the engine straight away.
        /// </summary>
        public void SetSRTPType(SIP_SRTP_POLICY srtp_policy = SIP_SRTP_POLICY.SSP_SRTP_POLICY_NONE)
        {
            if (!_SIPInited)return;
            switch (srtp_policy)
            {
                case SIP_SRTP_POLICY.SSP_SRTP_POLICY_NONE:
                    {
                        _SRTPPolicy = SRTP_POLICY.SRTP_POLICY_NONE;
                    }
                    break;
                case SIP_SRTP_POLICY.SSP_SRTP_POLICY_PREFER:
                    {
                        _SRTPPolicy = SRTP_POLICY.SRTP_POLICY_PREFER;
                    }
                    break;
                case SIP_SRTP_POLICY.SSP_SRTP_POLICY_FORCE:
                    {
                        _SRTPPolicy = SRTP_POLICY.SRTP_POLICY_FORCE;
                    }
                    break;

                // An unmatched value leaves _SRTPPolicy as it was, and that earlier policy is sent
                // to the engine again.
                default:
                    break;

            }
            _core.setSrtpPolicy(_SRTPPolicy);
        }

        /// <summary>
        /// Rebuilds the engine's codec list in the order of m_arCodecs, always ending with DTMF.
        /// For example, [G729, G711U] gives G729, PCMU, DTMF. An empty list gets G711A added
        /// permanently before the loop runs.
        /// </summary>
        void InitDefaultAudioCodecs()
        {
            if (!_SIPInited)
            {
                Logger.getInstance().Warning("Failed to init default audio codecs, reason: SIP library uninitialized");
                return;
            }
            _core.clearAudioCodec();
            if (m_arCodecs.Count == 0)
            {
                m_arCodecs.Add(AUDIO_CODECS.AUDIOCODEC_G711A);
            }

            foreach (AUDIO_CODECS codec in m_arCodecs)
            {
                switch (codec)
                {
                    case AUDIO_CODECS.AUDIOCODEC_G711A:
                        {
                            _core.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_PCMA);
                        }
                        break;
                    case AUDIO_CODECS.AUDIOCODEC_G711U:
                        {
                            _core.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_PCMU);
                        }
                        break;
                    case AUDIO_CODECS.AUDIOCODEC_G729:
                        {
                            _core.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_G729);
                        }
                        break;
                    case AUDIO_CODECS.AUDIOCODEC_GSM:
                        {
                            _core.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_GSM);
                        }
                        break;
                    case AUDIO_CODECS.AUDIOCODEC_AMR:
                        {
                            _core.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_AMR);
                        }
                        break;
                    case AUDIO_CODECS.AUDIOCODEC_AMRWB:
                        {
                            _core.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_AMRWB);
                        }
                        break;
                }
            }

            _core.addAudioCodec(AUDIOCODEC_TYPE.AUDIOCODEC_DTMF);
        }

        /// <summary>
        /// Applies the fixed DTMF values (101 and 160) and the four stored audio flags. It is
        /// called by SetAuth and by each Call.
        /// </summary>
        void InitSettings()
        {
            if (!_SIPInited)
            {
                Logger.getInstance().Warning("Failed to setup init settings, reason: SIP library uninitialized");
                return;
            }
            _core.enableDTMFOfRFC2833(101);
            _core.setDtmfSamples(160);
            _core.enableAEC(m_bAEC);
            _core.enableVAD(m_bVAD);
            _core.enableCNG(m_bCNG);
            _core.enableAGC(m_bAGC);
        }

        void loadDevices()
        {
            if (!_SIPInited)
            {
                Logger.getInstance().Warning("Failed to load audio devices, reason: SIP library uninitialized");
                return;
            }

            int iDeviceNum = _core.getNumOfPlayoutDevices();
            for (int i = 0; i < iDeviceNum; i++)
            {
                StringBuilder sName = new StringBuilder();
                sName.Length = 256;
                _core.getPlayoutDeviceName(i, sName, 256);
            }

            iDeviceNum = _core.getNumOfRecordingDevices();
            for (int i = 0; i < iDeviceNum; i++)
            {
                StringBuilder sName = new StringBuilder();
                sName.Length = 256;
                _core.getRecordingDeviceName(i, sName, 256);
            }

            iDeviceNum = _core.getNumOfVideoCaptureDevices();
            for (int i = 0; i < iDeviceNum; i++)
            {
                StringBuilder sName = new StringBuilder();
                sName.Length = 256;
                StringBuilder sUniqueName = new StringBuilder();
                sUniqueName.Length = 256;
                _core.getVideoCaptureDeviceName(i, sName, 256, sUniqueName, 256);
            }
           
            int nVolume = _core.getSpeakerVolume();
            nVolume = _core.getMicVolume();
        }

        /// <summary>
        /// Only stores the flag. onInviteIncoming reads it when an invite arrives.
        /// </summary>
        public void EnableDND(bool bFlag)
        {
            m_bDND = bFlag;
        }

        /// <summary>
        /// Returns the slot whose session id matches, searching indexes LINE_BASE to MAX_LINES - 1,
        /// or -1 when none matches. The callbacks ignore events that return -1.
        /// </summary>
        int FindLineBySession(int sessionId)
        {
            int i = -1;
            Boolean bFind = false;
            for (i = LINE_BASE; i < MAX_LINES; i++)
            {
                if (_CallSessions[i].getSessionId() == sessionId)
                {
                    bFind = true;
                    break;
                }
            }
            if (!bFind)
            {
                return -1;
            }
            return i;
        }

        /// <summary>
        /// A slot is free when it is neither active nor ringing. The chosen slot is marked ringing
        /// right away, so it is reserved as well as found. A result of -1 means every searched slot
        /// is busy.
        /// </summary>
        int FindFreeLine()
        {
            int i = 0;
            Boolean bFind = false;
            for (i = LINE_BASE; i < MAX_LINES; i++)
            {
                if (!_CallSessions[i].getSessionState() && !_CallSessions[i].getRecvCallState())
                {
                    bFind = true;
                    _CallSessions[i].setRecvCallState(true);
                    break;
                }
            }
            if (!bFind)
            {
                return -1;
            }
            return i;
        }

        /// <summary>
        /// Maps each device index to its name. An index whose name query returns a nonzero code is
        /// left out, so the keys can skip numbers. Each name is passed through
        /// UtilsClass.DecodeString with UTF8 and Default encodings.
        /// </summary>
        public void GetRecordingDevices(out SortedDictionary<int,string> recorders)
        {
            int count = _core.getNumOfRecordingDevices();
          
            recorders = new SortedDictionary<int,string>();
            for (int i = 0; i < count; i++)
            {
                StringBuilder sName = new StringBuilder();
                sName.Capacity = 2048;
                if (_core.getRecordingDeviceName(i, sName, sName.Capacity) == (int)SIPWrapperResult.SWE_SUCCESS)
                {
                    recorders[i]=UtilsClass.DecodeString(sName.ToString(), Encoding.UTF8, Encoding.Default);
                }
            }
        }
        /// <summary>
        /// Works like GetRecordingDevices, but over playout devices.
        /// </summary>
        public void GetPlaybackDevices(out SortedDictionary<int, string> playbacks)
        {
            int count = _core.getNumOfPlayoutDevices();
          
            playbacks = new SortedDictionary<int, string>();
            for (int i = 0; i < count; i++)
            {
                StringBuilder sName = new StringBuilder();
                sName.Capacity = 2048;
                if (_core.getPlayoutDeviceName(i, sName, sName.Capacity) == (int)SIPWrapperResult.SWE_SUCCESS)
                {
                    playbacks[i] = UtilsClass.DecodeString(sName.ToString(), Encoding.UTF8, Encoding.Default);
                }
            }
        }
        /// <summary>
        /// Passes both device ids straight to the engine, recorder first, and returns the engine's
        /// code.
        /// </summary>
        public int SetAudioDevices(int RecorderId, int SpeakerId)
        {
            return _core.setAudioDeviceId(RecorderId, SpeakerId);
        }

        /// <summary>
        /// Reflects the most recent register callback or UnRegister call, not a live query to the
        /// server.
        /// </summary>
        public bool IsRegistered()
        {
            return m_bIsRegistered;
        }

        public int PlayWavFile(string wavFile, bool loop)
        {
            return _core.playLocalWaveFile(wavFile, loop);
        }

        /// <summary>
        /// Records both directions of audio into a WAVE file at the given path and name, and
        /// returns the engine's code.
        /// </summary>
        public int StartAudioRecording(string FilePath, string FileName)
        {
            return _core.startAudioRecording(FilePath, FileName, false, 
                AUDIO_RECORDING_FILEFORMAT.FILEFORMAT_WAVE, 
                RECORD_MODE.RECORD_BOTH);
        }

        public int StopAudioRecording()
        {
            return _core.stopAudioRecording();
        }
        /// <summary>
        /// Sets the flag before notifying the sink, so the sink sees IsRegistered return true from
        /// inside OnRegisterResult.
        /// </summary>
        public int onRegisterSuccess(int callbackObject,
                              int statusCode,
                              string statusText)

        {
            m_bIsRegistered = true;
            if (m_Sink != null)
            {
                m_Sink.OnRegisterResult(statusCode, statusText);
            }
            return 0;
        }
        /// <summary>
        /// Engine callback. On 408 (Request Timeout), it restarts the engine on the next port from
        /// SetSIPDomain with the same credentials and registers again without telling the sink.
        /// For example, with ports "5060,5080" a timeout on 5060 switches to 5080. Any other
        /// status, a timeout on the last port, or a restart that fails, is reported to the sink.
        /// </summary>
        public int onRegisterFailure(int callbackObject,
                              int statusCode,
                              string statusText)
        {
            m_bIsRegistered = false;
        

            // Trace with ports [5060, 5080]: the first timeout moves the position from 0 to 1 and
            // retries on 5080. A second timeout moves it to 2, which is not less than 2, so the
            // sink receives the 408.
            if (statusCode == 408)
            {
                m_nCurPortPos++;
                if (m_nCurPortPos < m_arSIPPorts.Count)
                {
                    m_nSIPPort = m_arSIPPorts[m_nCurPortPos];
                    // The old engine is uninitialized and its handlers released before Init builds
                    // a new PortSIPCore. Clearing the flag keeps UnInit and the finalizer away
                    // from the released engine if Init fails.
                    _core.unInitialize();
                    _core.releaseCallbackHandlers();
                    _SIPInited = false;
                    if (Init(m_Sink) == (int)SIPWrapperResult.SWE_SUCCESS)
                    {
                        // If SetAuth fails, it tears down the new engine, so Register returns
                        // SWE_FAILED_TO_REGISTER and control falls through to the sink report
                        // below.
                        SetAuth(m_sSIPID, m_sPassword);
                        if (Register(0) == (int)SIPWrapperResult.SWE_SUCCESS)
                            return 0;
                    }
                }
            }
            if (m_Sink != null)
            {
                m_Sink.OnRegisterResult(statusCode, statusText); 
            }
            return 0;
        }

        public int onInviteIncoming(int callbackObject,
                             int sessionId ,
                             string caller ,
                             string callerDisplayName,
                             string callee,
                             string calleeDisplayName,
        					 string audioCodecName,
        					 string videoCodecName,
        					 bool hasVideo)
        {
            // FindFreeLine reserves the slot it returns. With no free slot, the invite is rejected
            // and the sink is not told about it.
            int freeLine = FindFreeLine();
            if (freeLine < 0)
            {
                _core.rejectCall(sessionId, 486, "Busy here");
                return 0;
            }
            // The DND check runs after the reservation, so the reset below releases the slot that
            // FindFreeLine just marked ringing.
            if (m_bDND)
            {
                _core.rejectCall(sessionId, 486, "Busy here");
                _CallSessions[_CurrentlyLine].reset();
                return 0;
            }
            // _CurrentlyLine and freeLine are both slot 1, the only slot FindFreeLine searches.
            // The ringing state and the session id set here let AnswerCall and Hangup act on this
            // call.
            _CallSessions[_CurrentlyLine].setRecvCallState(true);
            _CallSessions[_CurrentlyLine].setSessionId(sessionId);

            // For callers from the sip.solmelin. domain only, the part before '@' is kept. This
            // assumes the caller string contains '@'; without one, Substring throws.
            if (caller.Contains("sip.solmelin."))
            {
                caller = caller.Substring(0 ,caller.IndexOf('@'));
            }
            if (m_Sink != null)
            {
                m_Sink.onInviteIncoming(freeLine, sessionId, caller, callerDisplayName, callee, calleeDisplayName, audioCodecName, videoCodecName, hasVideo);
            }

            return 0;
        }

        /// <summary>
        /// Looks up the slot for the session and forwards the event only for a known session.
        /// Unknown sessions are dropped silently, and most session callbacks below follow the same
        /// pattern.
        /// </summary>
        public int onInviteTrying(int callbackObject,
                               int sessionId,
                               string caller,
                               string callee)
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            if (m_Sink != null)
            {
                m_Sink.onInviteTrying(index, sessionId, caller, callee);
            }
            return 0;
        }

        public int onInviteRinging(int callbackObject,
                            int sessionId,
                            bool hasEarlyMedia,
                            bool hasVideo,
                            string audioCodecName,
                            string videoCodecName)
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            if (m_Sink != null)
            {
                m_Sink.onInviteRinging(index, sessionId, hasEarlyMedia, hasVideo, audioCodecName, videoCodecName);
            }
            return 0;
        }
        public int onInviteAnswered(int callbackObject,
                             int sessionId,
                             bool hasVideo,
        					 int statusCode,
        					 string statusText,
        					 string audioCodecName,
        					 string videoCodecName)
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            // Marks the slot active, so a later Hangup terminates the call.
            _CallSessions[_CurrentlyLine].setSessionState(true);
            if (m_Sink != null)
            {
                m_Sink.onInviteAnswered(index, sessionId, hasVideo, statusCode, statusText, audioCodecName, videoCodecName);
            }
            return 0;
        }

        public int onInviteFailure(
           int callbackObject,
           int sessionId,
           int statusCode,
           string statusText)
        {
            int index = FindLineBySession(sessionId);
            if(index < 0)
            {
                return 0;
            }
            // Resetting the slot makes FindFreeLine treat it as free again for the next invite.
            _CallSessions[_CurrentlyLine].reset();
            if (m_Sink != null)
            {
                m_Sink.onInviteFailed(index, sessionId, statusCode, statusText);
            }
            return 0;
        }

        public int onInviteClosed(
            int callbackObject,
            int sessionId)
        {
            int index = FindLineBySession(sessionId);
            if(index < 0)
            {
                return 0;
            }
            
            // The closed call's slot is reset before the sink hears of it, so the sink can start a
            // new call on it at once.
            _CallSessions[_CurrentlyLine].reset();
            if (m_Sink != null)
            {
                m_Sink.onInviteClosed(index, sessionId);
            }
            return 0;
        }

        public int onInviteUpdated(
            int callbackObject,
            int sessionId,
            bool hasVideo,
            string audioCodecName,
            string videoCodecName)
        {
            int index = FindLineBySession(sessionId);
            if(index < 0)
            {
                return 0;
            }
            if (m_Sink != null)
            {
                m_Sink.onInviteUpdated(index, sessionId, hasVideo, audioCodecName, videoCodecName);
            }
            return 0;
        }

        public int onInviteUASConnected(
            int callbackObject,
            int sessionId,
            int statusCode,     
            string statusText   
            )
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            if (m_Sink != null)
            {
                m_Sink.onInviteUASConnected(index, sessionId, statusCode, statusText);
            }
            return 0;
        }
        public int onInviteUACConnected(
                                int callbackObject,
                                int sessionId,
                                int statusCode,     
                                string statusText
                                )
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            if (m_Sink != null)
            {
                m_Sink.onInviteUACConnected(index, sessionId, statusCode, statusText);
            }
            return 0;
        }
        public int onInviteBeginingForward(
            int callbackObject,
            string forwardingTo)
        {

            return 0;
        }
        public int onRemoteHold(
            int callbackObject,
            int sessionId)
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            if (m_Sink != null)
            {
                m_Sink.onRemoteHold(index, sessionId);
            }
            return 0;
        }
        public int onRemoteUnHold(
            int callbackObject,
            int sessionId)
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            if (m_Sink != null)
            {
                m_Sink.onRemoteUnHold(index, sessionId);
            }
            return 0;
        }
        public int onTransferTrying(int callbackObject,
                                int sessionId,
                                string referTo)
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            return 0;
        }
        public int onTransferRinging(int callbackObject,
                                int sessionId,
                                bool hasVideo)
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            return 0;
        }

        public int onPASVTransferSuccess(int callbackObject,
                                int sessionId,
                                bool hasVideo
                                )
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            return 0;
        }
        public int onPASVTransferFailure(int callbackObject,
                                    int sessionId,
                                    int statusCode,
                                    string statusText)
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            return 0;
        }
        public int onACTVTransferSuccess(int callbackObject,
                                int sessionId)
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            // After a successful active transfer the call has left this phone, so the slot is
            // freed.
            _CallSessions[index].reset();
            return 0;
        }
        public int onACTVTransferFailure(int callbackObject,
                                    int sessionId,
                                    int statusCode,
                                    string statusText)
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            return 0;
        }
        public int onRecvPagerMessage(int callbackObject,
                                string from,
                                string fromDisplayName,
                                StringBuilder message)
        {
        
            return 0;
        }
        public int onSendPagerMessageSuccess(int callbackObject,
                                            string caller,
                                            string callerDisplayName,
                                            string callee,
                                            string calleeDisplayName)
        {
            
            return 0;
        }
        public int onSendPagerMessageFailure(int callbackObject,
                                            string caller,
                                            string callerDisplayName,
                                            string callee,
                                            string calleeDisplayName,
                                            int statusCode,     
                                            string statusText)
        {
            
            return 0;
        }
        public int onArrivedSignaling(int callbackObject,
                                      int sessionId,
                               StringBuilder signaling)
        {
        
            return 0;
        }
        public int onSentSignaling(int callbackObject,
                            StringBuilder signaling)
        {
        
            return 0;
        }
        public int onWaitingVoiceMessage(int callbackObject,
                                          string messageAccount,
                                          int urgentNewMessageCount,
                                          int urgentOldMessageCount,
                                          int newMessageCount,
                                          int oldMessageCount)
        {
        
            return 0;
        }
        public int onWaitingFaxMessage(int callbackObject,
                                           string messageAccount,
                                          int urgentNewMessageCount,
                                          int urgentOldMessageCount,
                                          int newMessageCount,
                                          int oldMessageCount)
        {
        
            return 0;
        }
        public int onRecvDtmfTone(int callbackObject,
                                  int sessionId,
                                  int tone)
        {
            int index = FindLineBySession(sessionId);
            if(index < 0)
            {
                return 0;
            }
            // Tones 10 and 11 become "*" and "#", and tones 0 to 9 keep their digit. For example,
            // tone 10 sends '*' and tone 3 sends '3', because the sink receives only the first
            // character.
            String sTone = tone.ToString();
            if (sTone == "10")
            {
                sTone = "*";
            }
            else if (sTone == "11")
            {
                sTone = "#";
            }
            if (m_Sink != null)
            {
                m_Sink.onRecvDtmfTone(index, sessionId, sTone[0]);
            }
            return 0;
        }
        public int onPresenceRecvSubscribe(int callbackObject,
                                        int subscribeId,
                                        string from,
                                        string fromDisplayName,
                                        string subject
            )
        {
        
            return 0;
        }

        public int onPresenceOnline(int callbackObject,
                                    string from,
                                    string fromDisplayName,
                                    string stateText
                                    )
        {
        
            return 0;
        }
        public int onPresenceOffline(int callbackObject,
                                    string from,
                                    string fromDisplayName
            )
        {
        
            return 0;
        }

        public int onRecvOptions(
            int callbackObject,
            StringBuilder optionsMessage)
        {
        
            return 0;
        }

        public int onRecvInfo(
            int callbackObject,
            int sessionId,
            StringBuilder infoMessage)
        {
            int index = FindLineBySession(sessionId);
            if(index < 0)
            {
                return 0;
            }
        
            return 0;
        }

        public int onRecvMessage(
            int callbackObject,
            int sessionId,
            StringBuilder message)
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
            return 0;
        }

        public int onRecvBinaryMessage(
            int callbackObject,
            int sessionId,
            StringBuilder message,
            byte[] messageBody,
            int length)
        {
            int index = FindLineBySession(sessionId);
            if (index < 0)
            {
                return 0;
            }
        
            return 0;
        }

        public int onRecvBinaryPagerMessage(int callbackObject,
            StringBuilder from,
            StringBuilder fromDisplayName,
            byte[] messageBody,
            int length)
        {
        
            return 0;
        }

        public int onReceivedRtpPacket(
            System.IntPtr callbackObject,
            int sessionId,
            bool isAudio,
            byte[] RTPPacket,
            int packetSize)
        {
            return 0;
        }
        public int onSendingRtpPacket(
            System.IntPtr callbackObject,
            int sessionId,
            bool isAudio,
            byte[] RTPPacket,
            int packetSize)
        {
            return 0;
        }
        public int onAudioRawCallback(
                System.IntPtr callbackObject,
                int sessionId,
                int callbackType,
                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 4)]
                byte[] data,
                int dataLength,
                int samplingFreqHz)
        {
            switch (callbackType)
            {
                case (int)AUDIOSTREAM_CALLBACK_MODE.AUDIOSTREAM_LOCAL_MIX:
                    break;
                case (int)AUDIOSTREAM_CALLBACK_MODE.AUDIOSTREAM_REMOTE_MIX:
                    break;
                default:            
                case (int)AUDIOSTREAM_CALLBACK_MODE.AUDIOSTREAM_LOCAL_PER_CHANNEL:
                    break;
            }
            return 0;
        }
        public int onVideoRawCallback(System.IntPtr callbackObject,
                                int sessionId,
                                int callbackType,
                                /*In piexl, be 0 if the width is unknown.*/
                                int width,
                                /*In piexl, be 0 if the height is unknown*/
                                int height,
                                [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 6)]
                                byte[] data,
                                int dataLength)
        {
            switch (callbackType)
            {
                case (int)VIDEOSTREAM_CALLBACK_MODE.VIDEOSTREAM_LOCAL:
                    break;
                default:
                    break;
            }
            return 0;
        }
        public int onPlayAviFileFinished(System.IntPtr callbackObject, int sessionId)
        {
        
            return 0;
        }
        public int onPlayWaveFileFinished(System.IntPtr callbackObject, int sessionId, string fileName)
        {
        
            return 0;
        }
    }
}
