namespace CarpaServer.Pos.Proxy {
    #region PosAtypeServiceProxy
    /// <summary>
    /// PosAtype
    /// </summary>
    public class PosAtypeServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The Delete method below posts to this address.
        /// </summary>
        public PosAtypeServiceProxy() : base("CarpaServer/CarpaServer.Pos.PosAtypeService.ajax") {}

        #region Delete(recId)
        /// <summary>
        /// 服务器端PosAtypeService方法 Delete(int recId)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Pos.PosAtypeService.ajax</para>
        /// <para>Class名字 : CarpaServer.Pos.PosAtypeService</para>
        /// <para>Method名字 : Delete</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>recId</term><description>int对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="recId">int对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void Delete(int recId, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // The key "recId" must match the server parameter. The int result arrives in
            // onSuccess.
            this.Invoke("Delete", new Carpa.Collections.HashObject(new string[]{"recId"}, new object[]{recId}), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
