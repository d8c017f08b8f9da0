/*
 * Client proxy that forwards calls to the bill-set service endpoint passed to the base
 * constructor.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    /// <summary>代理服务客户端</summary>
    public class BillSetBaseServiceProxy : PageServiceProxy
    {
        /// <summary>初始化服务代理类型。</summary>
        public BillSetBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.BillSetBaseService.ajax") {}

        public void SaveAtype(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The argument is sent under the parameter name "obj", and onSuccess receives the
            // IHashObject result.
            base.Invoke<IHashObject>("SaveAtype", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
    }
}
