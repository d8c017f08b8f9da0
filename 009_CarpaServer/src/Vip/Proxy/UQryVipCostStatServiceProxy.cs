namespace CarpaServer.Vip.Proxy {
    #region UQryVipCostStatServiceProxy
    /// <summary>
    /// 会员消费统计查询
    /// </summary>
    public class UQryVipCostStatServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// Both VipCardId overloads below use this address.
        /// </summary>
        public UQryVipCostStatServiceProxy() : base("CarpaServer/CarpaServer.Vip.UQryVipCostStatService.ajax") {}

        #region VipCardId(vipCardNo)
        /// <summary>
        /// 服务器端UQryVipCostStatService方法 VipCardId(string vipCardNo)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Vip.UQryVipCostStatService.ajax</para>
        /// <para>Class名字 : CarpaServer.Vip.UQryVipCostStatService</para>
        /// <para>Method名字 : VipCardId</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>vipCardNo</term><description>string对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="vipCardNo">string对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void VipCardId(string vipCardNo, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            // This is the asynchronous form. The result string arrives in onSuccess, and null
            // means no failure callback.
            this.Invoke("VipCardId", new Carpa.Collections.HashObject(new string[]{"vipCardNo"}, new object[]{vipCardNo}), onSuccess, null);
        }
        #endregion

        #region VipCardId(vipCardNo)
        /// <summary>
        /// 服务器端UQryVipCostStatService方法 VipCardId(string vipCardNo)的客户端同步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Vip.UQryVipCostStatService.ajax</para>
        /// <para>Class名字 : CarpaServer.Vip.UQryVipCostStatService</para>
        /// <para>Method名字 : VipCardId</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>vipCardNo</term><description>string对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="vipCardNo">string对象。</param>
        /// <return>string</return>
        public string VipCardId(string vipCardNo) {
            // This is the synchronous form, and it blocks until the server returns. Both overloads
            // must keep the key "vipCardNo" in step with the server.
            return this.Invoke<string>("VipCardId", new Carpa.Collections.HashObject(new string[]{"vipCardNo"}, new object[]{vipCardNo}));
        }
        #endregion
    }
    #endregion

}
