// Stand-in for the PortSIP engine (not the real SDK): the enums SIPWrapper names, with only the
// members it uses. The numbers are this stand-in's own.
namespace PortSIP
{
    public enum TRANSPORT_TYPE
    {
        TRANSPORT_UDP = 0
    }

    public enum PORTSIP_LOG_LEVEL
    {
        PORTSIP_LOG_NONE = 0
    }

    public enum AUDIOCODEC_TYPE
    {
        AUDIOCODEC_PCMA  = 0,
        AUDIOCODEC_PCMU  = 1,
        AUDIOCODEC_G729  = 2,
        AUDIOCODEC_GSM   = 3,
        AUDIOCODEC_AMR   = 4,
        AUDIOCODEC_AMRWB = 5,
        AUDIOCODEC_DTMF  = 6
    }

    public enum SRTP_POLICY
    {
        SRTP_POLICY_NONE   = 0,
        SRTP_POLICY_PREFER = 1,
        SRTP_POLICY_FORCE  = 2
    }

    public enum JITTER_BUFFER_LEVEL
    {
        JITTER_SIZE_20 = 0
    }

    public enum AUDIO_RECORDING_FILEFORMAT
    {
        FILEFORMAT_WAVE = 0
    }

    public enum RECORD_MODE
    {
        RECORD_BOTH = 0
    }

    public enum AUDIOSTREAM_CALLBACK_MODE
    {
        AUDIOSTREAM_LOCAL_MIX         = 0,
        AUDIOSTREAM_LOCAL_PER_CHANNEL = 1,
        AUDIOSTREAM_REMOTE_MIX        = 2
    }

    public enum VIDEOSTREAM_CALLBACK_MODE
    {
        VIDEOSTREAM_LOCAL = 0
    }
}
