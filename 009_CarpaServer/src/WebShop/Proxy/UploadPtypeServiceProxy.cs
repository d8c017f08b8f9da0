namespace CarpaServer.WebShop.Proxy {
    using System.Collections;

    #region UploadPtypeServiceProxy
    /// <summary>
    /// UploadPtype商品上传
    /// </summary>
    public class UploadPtypeServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The path passed to the base class must match the server page service address, or every
        /// call from this proxy goes to the wrong endpoint.
        /// </summary>
        public UploadPtypeServiceProxy() : base("CarpaServer/CarpaServer.WebShop.UploadPtypeService.ajax") {}

        #region UpdatePtype(list)
        /// <summary>
        /// 服务器端UploadPtypeService方法 UpdatePtype(IList list)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.WebShop.UploadPtypeService.ajax</para>
        /// <para>Class名字 : CarpaServer.WebShop.UploadPtypeService</para>
        /// <para>Method名字 : UpdatePtype</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>list</term><description>System.Collections.IList对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="list">System.Collections.IList对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void UpdatePtype(IList list, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // The key "list" must match the server parameter name exactly, because arguments are
            // bound by name. The fourth argument is null, so no failure callback is registered
            // here.
            this.Invoke("UpdatePtype", new Carpa.Collections.HashObject(new string[]{"list"}, new object[]{list}), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
