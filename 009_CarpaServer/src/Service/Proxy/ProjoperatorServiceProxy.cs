namespace CarpaServer.Service.Proxy {
    #region ProjoperatorServiceProxy
    /// <summary>
    /// Projoperator
    /// </summary>
    public class ProjoperatorServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// Both operator methods below post to this address.
        /// </summary>
        public ProjoperatorServiceProxy() : base("CarpaServer/CarpaServer.Service.ProjoperatorService.ajax") {}

        #region DeleteOperator(operatorID)
        /// <summary>
        /// 服务器端ProjoperatorService方法 DeleteOperator(string operatorID)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Service.ProjoperatorService.ajax</para>
        /// <para>Class名字 : CarpaServer.Service.ProjoperatorService</para>
        /// <para>Method名字 : DeleteOperator</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>operatorID</term><description>string对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="operatorID">string对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void DeleteOperator(string operatorID, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            // The non-generic handler means no return value is delivered, only completion. The key
            // "operatorID" must match the server.
            this.Invoke("DeleteOperator", new Carpa.Collections.HashObject(new string[]{"operatorID"}, new object[]{operatorID}), onSuccess, null);
        }
        #endregion

        #region AddOperator(typeid)
        /// <summary>
        /// 服务器端ProjoperatorService方法 AddOperator(string typeid)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Service.ProjoperatorService.ajax</para>
        /// <para>Class名字 : CarpaServer.Service.ProjoperatorService</para>
        /// <para>Method名字 : AddOperator</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>typeid</term><description>string对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="typeid">string对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void AddOperator(string typeid, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            // This call has the same shape as DeleteOperator, but the key here is "typeid", not
            // "operatorID".
            this.Invoke("AddOperator", new Carpa.Collections.HashObject(new string[]{"typeid"}, new object[]{typeid}), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
