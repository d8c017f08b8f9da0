namespace CarpaServer.vch.Retail.Proxy {
    using Carpa.Collections;

    #region BillPrintPwdServiceProxy
    /// <summary>
    /// 小票密码页面
    /// </summary>
    public class BillPrintPwdServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The checkPwd method below posts to this address.
        /// </summary>
        public BillPrintPwdServiceProxy() : base("CarpaServer/CarpaServer.vch.Retail.BillPrintPwdService.ajax") {}

        #region checkPwd(obj)
        /// <summary>
        /// 服务器端BillPrintPwdService方法 checkPwd(IHashObject obj)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.vch.Retail.BillPrintPwdService.ajax</para>
        /// <para>Class名字 : CarpaServer.vch.Retail.BillPrintPwdService</para>
        /// <para>Method名字 : checkPwd</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        ///     <item><term>obj</term><description>Carpa.Collections.IHashObject对象。</description></item>
        /// </list>
        /// </remarks>
        /// <param name="obj">Carpa.Collections.IHashObject对象。</param>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void checkPwd(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            // The method name is lowercase "checkPwd" and is matched as written. The key "obj"
            // must equal the server parameter name.
            this.Invoke("checkPwd", new Carpa.Collections.HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
