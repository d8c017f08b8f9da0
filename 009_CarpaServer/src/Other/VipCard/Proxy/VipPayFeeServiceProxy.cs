using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipPayFee page.
    /// </summary>
    public class VipPayFeeServiceProxy : PageServiceProxy
    {
        public VipPayFeeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipPayFeeService.ajax")
        {
        }

        public Carpa.Collections.IHashObject DoSave(Carpa.Collections.IHashObject saveData)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("DoSave", new Carpa.Collections.HashObject(new string[] { "saveData" }, new object[] { saveData }));
        }

        public object GetWxMchid(string atypeid)
        {
            return base.Invoke<object>("GetWxMchid", new Carpa.Collections.HashObject(new string[] { "atypeid" }, new object[] { atypeid }));
        }
    }
}
