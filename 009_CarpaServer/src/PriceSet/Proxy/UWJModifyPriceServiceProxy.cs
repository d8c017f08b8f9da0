namespace CarpaServer.PriceSet.Proxy {
    using Carpa.Collections;

    #region UWJModifyPriceServiceProxy
    /// <summary>
    /// 无簿价格修改
    /// </summary>
    public class UWJModifyPriceServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// Both price methods below share this address.
        /// </summary>
        public UWJModifyPriceServiceProxy() : base("CarpaServer/CarpaServer.PriceSet.UWJModifyPriceService.ajax") {}

        #region GetNewDataSource(ptypeid, mode)
        /// <summary>
        /// 服务器端UWJModifyPriceService方法 GetNewDataSource(string ptypeid,string mode)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.PriceSet.UWJModifyPriceService.ajax</para>
        /// <para>Class名字 : CarpaServer.PriceSet.UWJModifyPriceService</para>
        /// <para>Method名字 : GetNewDataSource</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>ptypeid</term><description>string对象。</description></item>
        ///     <item><term>mode</term><description>string对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="ptypeid">string对象。</param>
        /// <param name="mode">string对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void GetNewDataSource(string ptypeid, string mode, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The ptypeid and mode values are matched to keys by array position.
            this.Invoke("GetNewDataSource", new Carpa.Collections.HashObject(new string[]{"ptypeid", "mode"}, new object[]{ptypeid, mode}), onSuccess, null);
        }
        #endregion

        #region SavePriceSettings(data, listData)
        /// <summary>
        /// 服务器端UWJModifyPriceService方法 SavePriceSettings(IHashObject data,IList listData)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.PriceSet.UWJModifyPriceService.ajax</para>
        /// <para>Class名字 : CarpaServer.PriceSet.UWJModifyPriceService</para>
        /// <para>Method名字 : SavePriceSettings</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>data</term><description>Carpa.Collections.IHashObject对象。</description></item>
        ///     <item><term>listData</term><description>System.Collections.IList对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="data">Carpa.Collections.IHashObject对象。</param>
        /// <param name="listData">System.Collections.IList对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void SavePriceSettings(IHashObject data, System.Collections.IList listData, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // The data and listData values travel under these two keys in this order. The int
            // result arrives in onSuccess.
            this.Invoke("SavePriceSettings", new Carpa.Collections.HashObject(new string[]{"data", "listData"}, new object[]{data, listData}), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
