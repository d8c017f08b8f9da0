using Carpa.Net;

namespace CarpaServer.Other.VipCard.Proxy
{
    /// <summary>
    /// The page service of the client's VipPwdValid page.
    /// </summary>
    public class VipPwdValidServiceProxy : PageServiceProxy
    {
        public VipPwdValidServiceProxy()
            : base("CarpaServer/CarpaServer.Other.VipCard.VipPwdValidService.ajax")
        {
        }

        public object CheckPwd(Carpa.Collections.IHashObject obj)
        {
            return base.Invoke<object>("CheckPwd", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }));
        }
    }
}
