/*
 * Envelope that every service reply is parsed into. An iResultID of 0 means success.
 */
namespace ClassLibRalteVia
{
    public class WS_ResultInfo
    {
        public string szRequestID;
        public int iResultID;
        public string szResultData;
        public int iExtraInteger;
        public string szExtraString;
    }
}
