/*
 * Client proxy for one server method, VIPCZMore. It packs a hash object of fill details, posts it
 * to the service path set in the constructor, and passes the server's string reply to a callback.
 */
namespace CarpaServer.Vip.Proxy {
    using Carpa.Collections;

    #region UVipCardsFillMoneyMoreServiceProxy
    /// <summary>
    /// VIP充值(批量)
    /// </summary>
    public class UVipCardsFillMoneyMoreServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// Passing this .ajax path to the base class routes every Invoke from this proxy to the
        /// matching server service class.
        /// </summary>
        public UVipCardsFillMoneyMoreServiceProxy() : base("CarpaServer/CarpaServer.Vip.UVipCardsFillMoneyMoreService.ajax") {}

        #region VIPCZMore(fillinfo)
        /// <summary>
        /// 服务器端UVipCardsFillMoneyMoreService方法 VIPCZMore(IHashObject fillinfo)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Vip.UVipCardsFillMoneyMoreService.ajax</para>
        /// <para>Class名字 : CarpaServer.Vip.UVipCardsFillMoneyMoreService</para>
        /// <para>Method名字 : VIPCZMore</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>fillinfo</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="fillinfo">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void VIPCZMore(IHashObject fillinfo, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            // The key "fillinfo" must match the server parameter name. The call returns at once,
            // and onSuccess receives the string result later.
            this.Invoke("VIPCZMore", new Carpa.Collections.HashObject(new string[]{"fillinfo"}, new object[]{fillinfo}), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
