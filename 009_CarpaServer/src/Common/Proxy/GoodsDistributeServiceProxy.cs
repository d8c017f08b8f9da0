namespace CarpaServer.Common.Proxy {
    using Carpa.Collections;

    #region GoodsDistributeServiceProxy
    /// <summary>
    /// 配货
    /// </summary>
    public class GoodsDistributeServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The GetSaleData method below posts to this address.
        /// </summary>
        public GoodsDistributeServiceProxy() : base("CarpaServer/CarpaServer.Common.GoodsDistributeService.ajax") {}

        #region GetSaleData(data)
        /// <summary>
        /// 服务器端GoodsDistributeService方法 GetSaleData(IHashObject data)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Common.GoodsDistributeService.ajax</para>
        /// <para>Class名字 : CarpaServer.Common.GoodsDistributeService</para>
        /// <para>Method名字 : GetSaleData</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>data</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="data">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void GetSaleData(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The key "data" must match the server parameter. The result hash object arrives in
            // onSuccess.
            this.Invoke("GetSaleData", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
