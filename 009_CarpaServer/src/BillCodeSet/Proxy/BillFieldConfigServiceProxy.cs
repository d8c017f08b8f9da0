namespace CarpaServer.BillCodeSet.Proxy {
    #region BillFieldConfigServiceProxy
    /// <summary>
    /// 单据关联关系设置
    /// </summary>
    public class BillFieldConfigServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The DeleteData method below posts to this address.
        /// </summary>
        public BillFieldConfigServiceProxy() : base("CarpaServer/CarpaServer.BillCodeSet.BillFieldConfigService.ajax") {}

        #region DeleteData(SetType, SetFileValue, SetFileId, ForeFileValue)
        /// <summary>
        /// 服务器端BillFieldConfigService方法 DeleteData(string SetType,string SetFileValue,string SetFileId,string ForeFileValue)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.BillCodeSet.BillFieldConfigService.ajax</para>
        /// <para>Class名字 : CarpaServer.BillCodeSet.BillFieldConfigService</para>
        /// <para>Method名字 : DeleteData</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>SetType</term><description>string对象。</description></item>
        ///     <item><term>SetFileValue</term><description>string对象。</description></item>
        ///     <item><term>SetFileId</term><description>string对象。</description></item>
        ///     <item><term>ForeFileValue</term><description>string对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="SetType">string对象。</param>
        /// <param name="SetFileValue">string对象。</param>
        /// <param name="SetFileId">string对象。</param>
        /// <param name="ForeFileValue">string对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void DeleteData(string SetType, string SetFileValue, string SetFileId, string ForeFileValue, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // The four string arguments bind by index to these keys, which keep the server's
            // spelling. Reordering either array sends values under the wrong names.
            this.Invoke("DeleteData", new Carpa.Collections.HashObject(new string[]{"SetType", "SetFileValue", "SetFileId", "ForeFileValue"}, new object[]{SetType, SetFileValue, SetFileId, ForeFileValue}), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
