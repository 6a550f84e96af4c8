using System;

namespace IPPHONE4WINDOWS
{
    /// <summary>
    /// One call line: its engine session, whether it rings (incoming call not yet answered)
    /// and whether it is in a call.
    /// </summary>
    public class Session
    {
        private int m_nSessionId;
        private bool m_bSessionState;
        private bool m_bRecvCallState;

        public Session()
        {
            reset();
        }

        public void reset()
        {
            m_nSessionId = -1;
            m_bSessionState = false;
            m_bRecvCallState = false;
        }

        public int getSessionId() { return m_nSessionId; }
        public void setSessionId(int sessionId) { m_nSessionId = sessionId; }

        public bool getSessionState() { return m_bSessionState; }
        public void setSessionState(bool state) { m_bSessionState = state; }

        public bool getRecvCallState() { return m_bRecvCallState; }
        public void setRecvCallState(bool state) { m_bRecvCallState = state; }
    }
}
