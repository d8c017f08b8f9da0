// Stand-in for aqSMSCom, the COM client of a paid SMS gateway (see ../../README.md, Stand-ins).
// The gateway is an outside paid service that cannot be had here: this stand-in reaches none, so
// no account verifies, the balance reads 0 and no message is sent.
namespace aqSMSCom
{
    public interface IService
    {
        void AQSetServiceURL(string url);
        bool AQAccVerify(string account, string password);
        bool AQAccFeeInfo(string account, string password);
        string AQAccFeeInfoReturnValues(string name);
        bool AQCustomSend(string account, string password, string recvNos, string content, string sendTime);
        bool AQSendMulti(string account, string password, string recvNos, string content, string comment, string sendTime);
    }

    public class ServiceClass : IService
    {
        private string serviceUrl;

        public void AQSetServiceURL(string url)
        {
            serviceUrl = url;
        }

        public bool AQAccVerify(string account, string password)
        {
            return false;
        }

        public bool AQAccFeeInfo(string account, string password)
        {
            return false;
        }

        public string AQAccFeeInfoReturnValues(string name)
        {
            return "0";
        }

        public bool AQCustomSend(string account, string password, string recvNos, string content, string sendTime)
        {
            return false;
        }

        public bool AQSendMulti(string account, string password, string recvNos, string content, string comment, string sendTime)
        {
            return false;
        }
    }
}
