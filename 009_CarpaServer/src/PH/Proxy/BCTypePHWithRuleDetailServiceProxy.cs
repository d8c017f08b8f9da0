namespace CarpaServer.PH.Proxy {
    using System.Collections;
    using Carpa.Collections;

    #region BCTypePHWithRuleDetailServiceProxy
    /// <summary>
    /// This proxy reaches the BCTypePHWithRuleDetailService methods over one shared address.
    /// </summary>
    public class BCTypePHWithRuleDetailServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The namespace segment "PH" in the path must match the server class.
        /// </summary>
        public BCTypePHWithRuleDetailServiceProxy() : base("CarpaServer/CarpaServer.PH.BCTypePHWithRuleDetailService.ajax") {}

        #region GetDataForGridBWihtSaleQTY(gridBData, formData, dayNum)
        /// <summary>
        /// 服务器端BCTypePHWithRuleDetailService方法 GetDataForGridBWihtSaleQTY(IList gridBData,IHashObject formData,int dayNum)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.PH.BCTypePHWithRuleDetailService.ajax</para>
        /// <para>Class名字 : CarpaServer.PH.BCTypePHWithRuleDetailService</para>
        /// <para>Method名字 : GetDataForGridBWihtSaleQTY</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>gridBData</term><description>System.Collections.IList对象。</description></item>
        ///     <item><term>formData</term><description>Carpa.Collections.IHashObject对象。</description></item>
        ///     <item><term>dayNum</term><description>int对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="gridBData">System.Collections.IList对象。</param>
        /// <param name="formData">Carpa.Collections.IHashObject对象。</param>
        /// <param name="dayNum">int对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void GetDataForGridBWihtSaleQTY(IList gridBData, IHashObject formData, int dayNum, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // The server method name contains "Wiht" and must be sent spelled that way. The three
            // keys pair with their values by index.
            this.Invoke("GetDataForGridBWihtSaleQTY", new Carpa.Collections.HashObject(new string[]{"gridBData", "formData", "dayNum"}, new object[]{gridBData, formData, dayNum}), onSuccess, null);
        }
        #endregion

        #region SaveTempBill(gridPData, gridBData, formData)
        /// <summary>
        /// 服务器端BCTypePHWithRuleDetailService方法 SaveTempBill(IList gridPData,IList gridBData,IHashObject formData)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.PH.BCTypePHWithRuleDetailService.ajax</para>
        /// <para>Class名字 : CarpaServer.PH.BCTypePHWithRuleDetailService</para>
        /// <para>Method名字 : SaveTempBill</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>gridPData</term><description>System.Collections.IList对象。</description></item>
        ///     <item><term>gridBData</term><description>System.Collections.IList对象。</description></item>
        ///     <item><term>formData</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="gridPData">System.Collections.IList对象。</param>
        /// <param name="gridBData">System.Collections.IList对象。</param>
        /// <param name="formData">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void SaveTempBill(System.Collections.IList gridPData, System.Collections.IList gridBData, Carpa.Collections.IHashObject formData, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // The gridPData, gridBData and formData values bind by position. Swapping the two
            // lists in one array sends each grid under the other's name.
            this.Invoke("SaveTempBill", new Carpa.Collections.HashObject(new string[]{"gridPData", "gridBData", "formData"}, new object[]{gridPData, gridBData, formData}), onSuccess, null);
        }
        #endregion

        #region GetTempDataForRefreshGrid
        /// <summary>
        /// 服务器端BCTypePHWithRuleDetailService方法 GetTempDataForRefreshGrid()的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.PH.BCTypePHWithRuleDetailService.ajax</para>
        /// <para>Class名字 : CarpaServer.PH.BCTypePHWithRuleDetailService</para>
        /// <para>Method名字 : GetTempDataForRefreshGrid</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        /// </list>
        /// </remarks>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void GetTempDataForRefreshGrid(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // This call takes no arguments, so an empty HashObject is sent. The result arrives as
            // a hash object.
            this.Invoke("GetTempDataForRefreshGrid", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        #endregion

        #region CreatBill(gridPData, gridBData, formData)
        /// <summary>
        /// 服务器端BCTypePHWithRuleDetailService方法 CreatBill(IList gridPData,IList gridBData,IHashObject formData)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.PH.BCTypePHWithRuleDetailService.ajax</para>
        /// <para>Class名字 : CarpaServer.PH.BCTypePHWithRuleDetailService</para>
        /// <para>Method名字 : CreatBill</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>gridPData</term><description>System.Collections.IList对象。</description></item>
        ///     <item><term>gridBData</term><description>System.Collections.IList对象。</description></item>
        ///     <item><term>formData</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="gridPData">System.Collections.IList对象。</param>
        /// <param name="gridBData">System.Collections.IList对象。</param>
        /// <param name="formData">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void CreatBill(System.Collections.IList gridPData, System.Collections.IList gridBData, Carpa.Collections.IHashObject formData, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // The name "CreatBill" must match the server method spelled as is. The key order
            // follows the same pattern as SaveTempBill.
            this.Invoke("CreatBill", new Carpa.Collections.HashObject(new string[]{"gridPData", "gridBData", "formData"}, new object[]{gridPData, gridBData, formData}), onSuccess, null);
        }
        #endregion

        #region IsHaveTempPHBill
        /// <summary>
        /// 服务器端BCTypePHWithRuleDetailService方法 IsHaveTempPHBill()的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.PH.BCTypePHWithRuleDetailService.ajax</para>
        /// <para>Class名字 : CarpaServer.PH.BCTypePHWithRuleDetailService</para>
        /// <para>Method名字 : IsHaveTempPHBill</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        /// </list>
        /// </remarks>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void IsHaveTempPHBill(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            // This call takes no arguments. The bool answer arrives in onSuccess.
            this.Invoke("IsHaveTempPHBill", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
