using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's FrmSmSUseReg page.
    /// </summary>
    public class FrmSmSUseRegServiceProxy : PageServiceProxy
    {
        public FrmSmSUseRegServiceProxy()
            : base("CarpaServer/CarpaServer.Other.FrmSmSUseRegService.ajax")
        {
        }

        public int LengthString(string value)
        {
            return base.Invoke<int>("LengthString", new Carpa.Collections.HashObject(new string[] { "value" }, new object[] { value }));
        }

        public void SmsUserReg(Carpa.Collections.IHashObject pars, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("SmsUserReg", new Carpa.Collections.HashObject(new string[] { "pars" }, new object[] { pars }), onSuccess);
        }
    }
}
