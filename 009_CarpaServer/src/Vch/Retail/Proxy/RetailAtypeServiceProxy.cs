namespace CarpaServer.vch.Retail.Proxy {
    #region RetailAtypeServiceProxy
    /// <summary>
    /// Atype
    /// </summary>
    public class RetailAtypeServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The namespace segment "vch.Retail" in this path must match the server class namespace.
        /// </summary>
        public RetailAtypeServiceProxy() : base("CarpaServer/CarpaServer.vch.Retail.RetailAtypeService.ajax") {}

        #region IsUsedByDraft(bctypeid)
        /// <summary>
        /// 服务器端RetailAtypeService方法 IsUsedByDraft(string bctypeid)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.Retail.RetailAtypeService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.Retail.RetailAtypeService</para>
        /// <para>Method名字 : IsUsedByDraft</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>bctypeid</term><description>string对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="bctypeid">string对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void IsUsedByDraft(string bctypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            // The key is lowercase "bctypeid", matching the server parameter. The bool result
            // arrives in onSuccess.
            this.Invoke("IsUsedByDraft", new Carpa.Collections.HashObject(new string[]{"bctypeid"}, new object[]{bctypeid}), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
