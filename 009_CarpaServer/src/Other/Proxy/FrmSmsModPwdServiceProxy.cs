using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's FrmSmsModPwd page.
    /// </summary>
    public class FrmSmsModPwdServiceProxy : PageServiceProxy
    {
        public FrmSmsModPwdServiceProxy()
            : base("CarpaServer/CarpaServer.Other.FrmSmsModPwdService.ajax")
        {
        }

        public string GetNameOrPass(string arg0)
        {
            return base.Invoke<string>("GetNameOrPass", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public int LengthString(string value)
        {
            return base.Invoke<int>("LengthString", new Carpa.Collections.HashObject(new string[] { "value" }, new object[] { value }));
        }

        public void SmsModPwd(Carpa.Collections.IHashObject parameter, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("SmsModPwd", new Carpa.Collections.HashObject(new string[] { "parameter" }, new object[] { parameter }), onSuccess);
        }
    }
}
