using Carpa.Net;

namespace CarpaServer.SMS.Proxy
{
    /// <summary>
    /// The page service of the client's SMSSendBoard page.
    /// </summary>
    public class SMSSendBoardServiceProxy : PageServiceProxy
    {
        public SMSSendBoardServiceProxy()
            : base("CarpaServer/CarpaServer.SMS.SMSSendBoardService.ajax")
        {
        }

        public System.Collections.IList GetSmSContact(string arg0, string tel)
        {
            return base.Invoke<System.Collections.IList>("GetSmSContact", new Carpa.Collections.HashObject(new string[] { "arg0", "tel" }, new object[] { arg0, tel }));
        }

        public void SaveAndAutoSendSMS(string mTel, string mMessage, Carpa.Collections.IHashObject indata)
        {
            base.Invoke("SaveAndAutoSendSMS", new Carpa.Collections.HashObject(new string[] { "mTel", "mMessage", "indata" }, new object[] { mTel, mMessage, indata }));
        }

        public int SaveSMSRecord(Carpa.Collections.IHashObject dataSendRecord)
        {
            return base.Invoke<int>("SaveSMSRecord", new Carpa.Collections.HashObject(new string[] { "dataSendRecord" }, new object[] { dataSendRecord }));
        }

        public string SendSMS(string tels, string message, string ids, string flag)
        {
            return base.Invoke<string>("SendSMS", new Carpa.Collections.HashObject(new string[] { "tels", "message", "ids", "flag" }, new object[] { tels, message, ids, flag }));
        }

        public void SendSMSVipBirthDay(Carpa.Collections.IHashObject searchcondition, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SendSMSVipBirthDay", new Carpa.Collections.HashObject(new string[] { "searchcondition" }, new object[] { searchcondition }), onSuccess);
        }

        public void SMSSendMessage(Carpa.Collections.IHashObject para, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("SMSSendMessage", new Carpa.Collections.HashObject(new string[] { "para" }, new object[] { para }), onSuccess);
        }
    }
}
