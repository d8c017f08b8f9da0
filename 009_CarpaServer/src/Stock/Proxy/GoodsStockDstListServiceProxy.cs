namespace CarpaServer.Stock.Proxy {
    using Carpa.Collections;

    #region GoodsStockDstListServiceProxy
    /// <summary>
    /// 批次管理
    /// </summary>
    public class GoodsStockDstListServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The three methods below share this address.
        /// </summary>
        public GoodsStockDstListServiceProxy() : base("CarpaServer/CarpaServer.Stock.GoodsStockDstListService.ajax") {}

        #region GetDefaultStockGroup
        /// <summary>
        /// 服务器端GoodsStockDstListService方法 GetDefaultStockGroup()的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Stock.GoodsStockDstListService.ajax</para>
        /// <para>Class名字 : CarpaServer.Stock.GoodsStockDstListService</para>
        /// <para>Method名字 : GetDefaultStockGroup</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        /// </list>
        /// </remarks>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void GetDefaultStockGroup(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The empty HashObject is passed because the server method takes no parameters.
            this.Invoke("GetDefaultStockGroup", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        #endregion

        #region SetDefaultStockGroup(groupID)
        /// <summary>
        /// 服务器端GoodsStockDstListService方法 SetDefaultStockGroup(string groupID)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Stock.GoodsStockDstListService.ajax</para>
        /// <para>Class名字 : CarpaServer.Stock.GoodsStockDstListService</para>
        /// <para>Method名字 : SetDefaultStockGroup</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>groupID</term><description>string对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="groupID">string对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void SetDefaultStockGroup(string groupID, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            // The key "groupID" keeps the server's capitalisation. The bool result arrives in
            // onSuccess.
            this.Invoke("SetDefaultStockGroup", new Carpa.Collections.HashObject(new string[]{"groupID"}, new object[]{groupID}), onSuccess, null);
        }
        #endregion

        #region DeleteStockGroup
        /// <summary>
        /// 服务器端GoodsStockDstListService方法 DeleteStockGroup()的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Stock.GoodsStockDstListService.ajax</para>
        /// <para>Class名字 : CarpaServer.Stock.GoodsStockDstListService</para>
        /// <para>Method名字 : DeleteStockGroup</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        /// </list>
        /// </remarks>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void DeleteStockGroup(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            // This call takes no arguments, so an empty HashObject is sent. The bool result
            // arrives in onSuccess.
            this.Invoke("DeleteStockGroup", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
