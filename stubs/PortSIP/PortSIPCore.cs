// Stand-in for the PortSIP engine (not the real SDK): a plain, deterministic engine that lets the
// project's code run. It keeps every setting it is given, has one stand-in microphone and one
// stand-in speaker, plays the SIP server and the far end itself, and takes SIP requests as text in
// UDP datagrams on 127.0.0.1 at the local SIP port given to setUserInfo. Every callback is raised
// on the engine's own thread, in the order the events happen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PortSIP
{
    public class PortSIPCore
    {
        const int ERROR = -1;
        /// <summary>
        /// Pause before each engine event, counted from the event queued before it. It also lets
        /// the caller of call() store the returned session id before the first event about it.
        /// </summary>
        const int STEP_DELAY_MS = 250;
        /// <summary>
        /// How long a sender must be quiet before the pieces it sent count as one whole request.
        /// </summary>
        const int PIECE_WAIT_MS = 100;
        static readonly Regex REQUEST_LINE = new Regex(@"^[A-Za-z]+ \S+ SIP/2\.0(\r?\n|$)");
        const string RECORDING_DEVICE = "Stand-in microphone";
        const string PLAYOUT_DEVICE = "Stand-in speaker";

        readonly int _callbackObject;
        readonly SIPCallbackEvents _events;
        readonly object _lock = new object();
        /// <summary>
        /// Events for the engine thread with the time each one is due, raised strictly in order.
        /// </summary>
        readonly Queue<KeyValuePair<DateTime, Action>> _queue = new Queue<KeyValuePair<DateTime, Action>>();
        DateTime _lastDue = DateTime.MinValue;
        readonly Dictionary<string, object> _settings = new Dictionary<string, object>();
        readonly List<AUDIOCODEC_TYPE> _codecs = new List<AUDIOCODEC_TYPE>();
        /// <summary>
        /// Open sessions in the order they began; the last one is the current session.
        /// </summary>
        readonly List<int> _sessions = new List<int>();

        bool _initialized;
        bool _registered;
        Thread _engineThread;
        UdpClient _udp;
        string _userName = "";
        string _userDomain = "";
        int _nextSessionId = 1;
        int _speakerVolume = 100;
        int _micVolume = 100;

        public PortSIPCore(int callbackObject, SIPCallbackEvents callbackEvents)
        {
            _callbackObject = callbackObject;
            _events = callbackEvents;
        }

        public void createCallbackHandlers() { }
        public void shutdownCallbackHandlers() { }
        public void releaseCallbackHandlers() { }

        /// <summary>
        /// Starts the engine thread; a second call while initialised changes nothing.
        /// </summary>
        public bool initialize(TRANSPORT_TYPE transport, PORTSIP_LOG_LEVEL logLevel, string logFilePath,
                               int maxLines, string agent, string stunServer, int stunServerPort,
                               bool useLocalDlls, bool enableAudioDevice, out int result)
        {
            result = 0;
            lock (_lock)
            {
                Keep("transport", transport);
                Keep("maxLines", maxLines);
                Keep("agent", agent);
                if (!_initialized)
                {
                    _initialized = true;
                    _engineThread = new Thread(RunEngine);
                    _engineThread.Name = "PortSIP stand-in engine";
                    _engineThread.IsBackground = true;
                    _engineThread.Start();
                }
            }
            return true;
        }

        /// <summary>
        /// Closes the listener, drops pending events and sessions, and lets the engine thread end.
        /// Safe to call at any time and any number of times, also from a callback.
        /// </summary>
        public void unInitialize()
        {
            Thread engine;
            lock (_lock)
            {
                _initialized = false;
                _registered = false;
                _sessions.Clear();
                _queue.Clear();
                _lastDue = DateTime.MinValue;
                CloseListener();
                engine = _engineThread;
                _engineThread = null;
                Monitor.PulseAll(_lock);
            }
            if (engine != null && engine != Thread.CurrentThread)
            {
                engine.Join(1000);
            }
        }

        public int getLocalIP(int index, StringBuilder ip, int size)
        {
            return WriteText(ip, size, "127.0.0.1");
        }

        /// <summary>
        /// Keeps the account and starts listening for SIP requests on 127.0.0.1:localSIPPort.
        /// Fails while not initialised or when the port cannot be bound.
        /// </summary>
        public int setUserInfo(string userName, string displayName, string authName, string password,
                               string localIP, int localSIPPort, string userDomain, string SIPServer,
                               int SIPServerPort, string outboundServer, int outboundServerPort)
        {
            lock (_lock)
            {
                _userName = userName ?? "";
                _userDomain = userDomain ?? "";
                Keep("server", SIPServer + ":" + SIPServerPort);
                if (!_initialized)
                {
                    return ERROR;
                }
                CloseListener();
                try
                {
                    _udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, localSIPPort));
                }
                catch (SocketException)
                {
                    return ERROR;
                }
                Thread listener = new Thread(Listen);
                listener.Name = "PortSIP stand-in listener";
                listener.IsBackground = true;
                listener.Start(_udp.Client);
            }
            return 0;
        }

        /// <summary>
        /// The server accepts any account with a user name: 200 OK, otherwise 403 Forbidden.
        /// </summary>
        public int registerServer(int expires)
        {
            bool accepted;
            lock (_lock)
            {
                if (!_initialized)
                {
                    return ERROR;
                }
                Keep("expires", expires);
                accepted = _userName.Length > 0;
                _registered = accepted;
            }
            if (accepted)
            {
                Post(delegate { _events.onRegisterSuccess(_callbackObject, 200, "OK"); });
            }
            else
            {
                Post(delegate { _events.onRegisterFailure(_callbackObject, 403, "Forbidden"); });
            }
            return 0;
        }

        public int unRegisterServer()
        {
            lock (_lock)
            {
                _registered = false;
            }
            return 0;
        }

        /// <summary>
        /// No licence key is accepted, so the engine keeps running as the unlicensed stand-in.
        /// </summary>
        public int setLicenseKey(string key)
        {
            return ERROR;
        }

        public int setKeepAliveTime(int seconds) { return Keep("keepAliveTime", seconds); }
        public int addExtensionHeader(string name, string value) { return Keep("header " + name, value); }
        public int enableCallbackSentSignaling(bool enable) { return Keep("sentSignaling", enable); }
        public int setAudioCodecParameter(AUDIOCODEC_TYPE codec, string parameter) { return Keep("codec " + codec, parameter); }
        public int setAudioJitterBufferLevel(JITTER_BUFFER_LEVEL level) { return Keep("jitterBuffer", level); }
        public int enableDTMFOfRFC2833(int payloadType) { return Keep("rfc2833", payloadType); }
        public int setDtmfSamples(int samples) { return Keep("dtmfSamples", samples); }
        public int enableAEC(bool enable) { return Keep("aec", enable); }
        public int enableVAD(bool enable) { return Keep("vad", enable); }
        public int enableCNG(bool enable) { return Keep("cng", enable); }
        public int enableAGC(bool enable) { return Keep("agc", enable); }
        public int setSrtpPolicy(SRTP_POLICY policy) { return Keep("srtp", policy); }
        public int muteMicrophone(bool mute) { return Keep("muteMicrophone", mute); }
        public int muteSpeaker(bool mute) { return Keep("muteSpeaker", mute); }
        public int setAudioDeviceId(int recordingDeviceId, int playoutDeviceId) { return Keep("devices", recordingDeviceId + "," + playoutDeviceId); }

        public void clearAudioCodec()
        {
            lock (_lock)
            {
                _codecs.Clear();
            }
        }

        public int addAudioCodec(AUDIOCODEC_TYPE codec)
        {
            lock (_lock)
            {
                _codecs.Add(codec);
            }
            return 0;
        }

        /// <summary>
        /// Places a call when registered: the far end answers, or is busy (486) when the callee is
        /// the account's own user name. Returns the new session id with 0 in result, or -1 in
        /// both when the call cannot be placed.
        /// </summary>
        public int call(string callee, bool sendSdp, out int result)
        {
            int sessionId;
            bool busy;
            string codec;
            lock (_lock)
            {
                if (!_initialized || !_registered || string.IsNullOrEmpty(callee))
                {
                    result = ERROR;
                    return ERROR;
                }
                sessionId = _nextSessionId++;
                _sessions.Add(sessionId);
                busy = UserPart(callee) == _userName;
                codec = FirstCodecName();
            }
            string caller = _userName + "@" + _userDomain;
            PostForSession(sessionId, false, delegate { _events.onInviteTrying(_callbackObject, sessionId, caller, callee); });
            if (busy)
            {
                PostForSession(sessionId, true, delegate { _events.onInviteFailure(_callbackObject, sessionId, 486, "Busy Here"); });
            }
            else
            {
                PostForSession(sessionId, false, delegate { _events.onInviteRinging(_callbackObject, sessionId, false, false, codec, ""); });
                PostForSession(sessionId, false, delegate { _events.onInviteAnswered(_callbackObject, sessionId, false, 200, "OK", codec, ""); });
            }
            result = 0;
            return sessionId;
        }

        public int answerCall(int sessionId) { return IsOpen(sessionId, false) ? 0 : ERROR; }
        public int rejectCall(int sessionId, int code, string reason) { return IsOpen(sessionId, true) ? 0 : ERROR; }
        public int terminateCall(int sessionId) { return IsOpen(sessionId, true) ? 0 : ERROR; }
        public int sendDtmf(int sessionId, char key) { return ToneOf(key) >= 0 && IsOpen(sessionId, false) ? 0 : ERROR; }

        public int setSpeakerVolume(int volume) { _speakerVolume = volume; return 0; }
        public int getSpeakerVolume() { return _speakerVolume; }
        public int setMicVolume(int volume) { _micVolume = volume; return 0; }
        public int getMicVolume() { return _micVolume; }

        /// <summary>
        /// No sound reaches the stand-in microphone or comes from the far end: both levels are 0.
        /// </summary>
        public int getDynamicVolumeLevel(out int speakerVolume, out int microphoneVolume)
        {
            speakerVolume = 0;
            microphoneVolume = 0;
            return 0;
        }

        public int getAudioRtpStatistics(int sessionId, out int averageJitterMs, out int maxJitterMs, out int discardedPackets)
        {
            averageJitterMs = maxJitterMs = discardedPackets = 0;
            return 0;
        }

        public int getVideoRtpStatistics(int sessionId, out int bytesSent, out int packetsSent,
                                         out int bytesReceived, out int packetsReceived)
        {
            bytesSent = packetsSent = bytesReceived = packetsReceived = 0;
            return 0;
        }

        public int getNetworkStatistics(int sessionId, out int currentBufferSize, out int preferredBufferSize,
                                        out int currentPacketLossRate, out int currentDiscardRate,
                                        out int currentExpandRate, out int currentPreemptiveRate,
                                        out int currentAccelerateRate)
        {
            currentBufferSize = preferredBufferSize = currentPacketLossRate = currentDiscardRate = 0;
            currentExpandRate = currentPreemptiveRate = currentAccelerateRate = 0;
            return 0;
        }

        public int getNumOfPlayoutDevices() { return 1; }
        public int getNumOfRecordingDevices() { return 1; }
        public int getNumOfVideoCaptureDevices() { return 0; }

        public int getPlayoutDeviceName(int index, StringBuilder name, int size)
        {
            return index == 0 ? WriteText(name, size, PLAYOUT_DEVICE) : ERROR;
        }

        public int getRecordingDeviceName(int index, StringBuilder name, int size)
        {
            return index == 0 ? WriteText(name, size, RECORDING_DEVICE) : ERROR;
        }

        public int getVideoCaptureDeviceName(int index, StringBuilder name, int nameSize,
                                             StringBuilder uniqueName, int uniqueNameSize)
        {
            return ERROR;
        }

        /// <summary>
        /// Nothing is played; a null file name (stop playing) and an existing file both give 0.
        /// </summary>
        public int playLocalWaveFile(string fileName, bool loop)
        {
            return fileName == null || File.Exists(fileName) ? 0 : ERROR;
        }

        /// <summary>
        /// Writes fileName.wav into filePath: one second of silence, 8 kHz 16-bit mono PCM.
        /// </summary>
        public int startAudioRecording(string filePath, string fileName, bool appendTimeStamp,
                                       AUDIO_RECORDING_FILEFORMAT fileFormat, RECORD_MODE recordMode)
        {
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(fileName) || !Directory.Exists(filePath))
            {
                return ERROR;
            }
            const int sampleRate = 8000;
            const int dataSize = sampleRate * 2;
            try
            {
                using (BinaryWriter wav = new BinaryWriter(File.Create(Path.Combine(filePath, fileName + ".wav"))))
                {
                    wav.Write(Encoding.ASCII.GetBytes("RIFF"));
                    wav.Write(36 + dataSize);
                    wav.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                    wav.Write(16);                  // size of the format chunk
                    wav.Write((short)1);            // PCM
                    wav.Write((short)1);            // mono
                    wav.Write(sampleRate);
                    wav.Write(sampleRate * 2);      // bytes per second
                    wav.Write((short)2);            // bytes per sample
                    wav.Write((short)16);           // bits per sample
                    wav.Write(Encoding.ASCII.GetBytes("data"));
                    wav.Write(dataSize);
                    wav.Write(new byte[dataSize]);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                return ERROR;
            }
            return 0;
        }

        public int stopAudioRecording() { return 0; }

        int Keep(string name, object value)
        {
            lock (_lock)
            {
                _settings[name] = value;
            }
            return 0;
        }

        static int WriteText(StringBuilder buffer, int size, string text)
        {
            if (buffer == null || size <= text.Length)
            {
                return ERROR;
            }
            buffer.Length = 0;
            buffer.Append(text);
            return 0;
        }

        string FirstCodecName()
        {
            return _codecs.Count > 0 ? _codecs[0].ToString().Replace("AUDIOCODEC_", "") : "";
        }

        /// <summary>
        /// Tells whether the session is open, and closes it when asked to.
        /// </summary>
        bool IsOpen(int sessionId, bool close)
        {
            lock (_lock)
            {
                return close ? _sessions.Remove(sessionId) : _sessions.Contains(sessionId);
            }
        }

        /// <summary>
        /// Queues an event for the engine thread, due STEP_DELAY_MS after the event queued before
        /// it. Nothing is queued while not initialised or without a callback object.
        /// </summary>
        void Post(Action raise)
        {
            lock (_lock)
            {
                if (!_initialized || _events == null)
                {
                    return;
                }
                DateTime now = DateTime.UtcNow;
                _lastDue = (_lastDue > now ? _lastDue : now).AddMilliseconds(STEP_DELAY_MS);
                _queue.Enqueue(new KeyValuePair<DateTime, Action>(_lastDue, raise));
                Monitor.PulseAll(_lock);
            }
        }

        /// <summary>
        /// Queues an event about one session; it is dropped if the session has ended by the time
        /// it is due. An event that ends the session closes it before it is raised.
        /// </summary>
        void PostForSession(int sessionId, bool endsSession, Action raise)
        {
            Post(delegate
            {
                if (IsOpen(sessionId, endsSession))
                {
                    raise();
                }
            });
        }

        /// <summary>
        /// Queues an event about the current (latest open) session, chosen when it is due.
        /// </summary>
        void PostForCurrentSession(bool endsSession, Action<int> raise)
        {
            Post(delegate
            {
                int sessionId;
                lock (_lock)
                {
                    if (_sessions.Count == 0)
                    {
                        return;
                    }
                    sessionId = _sessions[_sessions.Count - 1];
                }
                if (IsOpen(sessionId, endsSession))
                {
                    raise(sessionId);
                }
            });
        }

        void RunEngine()
        {
            while (true)
            {
                Action raise;
                lock (_lock)
                {
                    if (_engineThread != Thread.CurrentThread)
                    {
                        return;
                    }
                    if (_queue.Count == 0)
                    {
                        Monitor.Wait(_lock);
                        continue;
                    }
                    TimeSpan wait = _queue.Peek().Key - DateTime.UtcNow;
                    if (wait > TimeSpan.Zero)
                    {
                        Monitor.Wait(_lock, wait);
                        continue;
                    }
                    raise = _queue.Dequeue().Value;
                }
                try
                {
                    raise();
                }
                catch (Exception e)
                {
                    // A failing callback must not end the engine thread, as it would the process.
                    Console.Error.WriteLine("PortSIP stand-in: callback failed: " + e);
                }
            }
        }

        void CloseListener()
        {
            if (_udp != null)
            {
                _udp.Close();
                _udp = null;
            }
        }

        /// <summary>
        /// Receives requests until the listener is closed. A request may come in pieces, such as
        /// the one datagram per line that bash's printf sends to /dev/udp: the pieces from one
        /// sender are joined until it sends a new request line or is quiet for PIECE_WAIT_MS.
        /// </summary>
        void Listen(object state)
        {
            Socket socket = (Socket)state;
            byte[] buffer = new byte[65536];
            Dictionary<string, KeyValuePair<DateTime, string>> pending = new Dictionary<string, KeyValuePair<DateTime, string>>();
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                string piece = null;
                try
                {
                    socket.ReceiveTimeout = pending.Count > 0 ? PIECE_WAIT_MS : 0;
                    piece = Encoding.UTF8.GetString(buffer, 0, socket.ReceiveFrom(buffer, ref from));
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                    lock (_lock)
                    {
                        if (_udp == null || _udp.Client != socket)
                        {
                            return;
                        }
                    }
                }
                DateTime now = DateTime.UtcNow;
                string sender = from.ToString();
                if (piece != null && pending.ContainsKey(sender) && REQUEST_LINE.IsMatch(piece))
                {
                    HandleRequest(pending[sender].Value);
                    pending.Remove(sender);
                }
                if (piece != null)
                {
                    string before = pending.ContainsKey(sender) ? pending[sender].Value : "";
                    pending[sender] = new KeyValuePair<DateTime, string>(now, before + piece);
                }
                foreach (string quiet in pending.Where(p => (now - p.Value.Key).TotalMilliseconds >= PIECE_WAIT_MS).Select(p => p.Key).ToList())
                {
                    HandleRequest(pending[quiet].Value);
                    pending.Remove(quiet);
                }
            }
        }

        /// <summary>
        /// Takes one SIP request: INVITE rings the phone, BYE and CANCEL end the current session,
        /// INFO with a "Signal=key" body is a DTMF tone on it. Anything else is ignored.
        /// </summary>
        void HandleRequest(string request)
        {
            string[] lines = request.Replace("\r\n", "\n").Split('\n');
            string[] requestLine = lines[0].Trim().Split(' ');
            switch (requestLine[0].ToUpperInvariant())
            {
                case "INVITE":
                    {
                        string from = Header(lines, "From", "f");
                        string caller = Address(from);
                        if (caller.IndexOf('@') < 0)
                        {
                            return;
                        }
                        string callerName = from.IndexOf('<') > 0 ? from.Substring(0, from.IndexOf('<')).Trim().Trim('"') : "";
                        string callee = requestLine.Length > 1 ? Address(requestLine[1]) : "";
                        int sessionId;
                        string codec;
                        lock (_lock)
                        {
                            if (!_initialized)
                            {
                                return;
                            }
                            sessionId = _nextSessionId++;
                            _sessions.Add(sessionId);
                            codec = FirstCodecName();
                        }
                        PostForSession(sessionId, false, delegate
                        {
                            _events.onInviteIncoming(_callbackObject, sessionId, caller, callerName, callee, "", codec, "", false);
                        });
                    }
                    break;
                case "BYE":
                case "CANCEL":
                    PostForCurrentSession(true, delegate (int sessionId) { _events.onInviteClosed(_callbackObject, sessionId); });
                    break;
                case "INFO":
                    {
                        int signal = request.IndexOf("Signal=", StringComparison.OrdinalIgnoreCase);
                        string key = signal < 0 ? "" : request.Substring(signal + "Signal=".Length).Trim();
                        int tone = key.Length > 0 ? ToneOf(key[0]) : -1;
                        if (tone >= 0)
                        {
                            PostForCurrentSession(false, delegate (int sessionId) { _events.onRecvDtmfTone(_callbackObject, sessionId, tone); });
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The value of the first header with the given full or compact name, or "".
        /// </summary>
        static string Header(string[] lines, string name, string compactName)
        {
            for (int i = 1; i < lines.Length && lines[i].Trim().Length > 0; i++)
            {
                int colon = lines[i].IndexOf(':');
                string header = colon > 0 ? lines[i].Substring(0, colon).Trim() : "";
                if (header.Equals(name, StringComparison.OrdinalIgnoreCase) || header.Equals(compactName, StringComparison.OrdinalIgnoreCase))
                {
                    return lines[i].Substring(colon + 1).Trim();
                }
            }
            return "";
        }

        /// <summary>
        /// Turns a SIP URI or name-addr, e.g. "Bob" &lt;sip:bob@host:5060;tag=1&gt;, into bob@host.
        /// </summary>
        static string Address(string value)
        {
            int open = value.IndexOf('<');
            int close = value.IndexOf('>');
            if (open >= 0 && close > open)
            {
                value = value.Substring(open + 1, close - open - 1);
            }
            value = value.Trim();
            int scheme = value.IndexOf(':');
            string prefix = scheme > 0 ? value.Substring(0, scheme).ToLowerInvariant() : "";
            if (prefix == "sip" || prefix == "sips")
            {
                value = value.Substring(scheme + 1);
            }
            int end = value.IndexOfAny(new char[] { ';', '?', '>', ' ' });
            if (end >= 0)
            {
                value = value.Substring(0, end);
            }
            int at = value.IndexOf('@');
            int port = value.IndexOf(':', at + 1);
            return port >= 0 ? value.Substring(0, port) : value;
        }

        static string UserPart(string address)
        {
            string value = Address(address);
            int at = value.IndexOf('@');
            return at >= 0 ? value.Substring(0, at) : value;
        }

        /// <summary>
        /// The tone number of a keypad key: 0-9 as themselves, * as 10, # as 11; -1 for others.
        /// </summary>
        static int ToneOf(char key)
        {
            if (key >= '0' && key <= '9')
            {
                return key - '0';
            }
            return key == '*' ? 10 : key == '#' ? 11 : -1;
        }
    }
}
