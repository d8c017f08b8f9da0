/*
 * Client-side proxy that sends a list of rows to the server's SaveBarCodeInfo method and passes
 * the string the server returns to a callback. No request is made until SaveBarCodeInfo is called.
 */
namespace CarpaServer.Base.Proxy {
    using System.Collections;

    #region UUpdateBarCodePRIAllServiceProxy
    /// <summary>
    /// 商品条码批量维护
    /// </summary>
    public class UUpdateBarCodePRIAllServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// Passing this .ajax path to the base class routes every Invoke from this proxy to the
        /// matching server service class.
        /// </summary>
        public UUpdateBarCodePRIAllServiceProxy() : base("CarpaServer/CarpaServer.Base.UUpdateBarCodePRIAllService.ajax") {}

        #region SaveBarCodeInfo(list)
        /// <summary>
        /// 服务器端UUpdateBarCodePRIAllService方法 SaveBarCodeInfo(System.Collections.IList list)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Base.UUpdateBarCodePRIAllService.ajax</para>
        /// <para>Class名字 : CarpaServer.Base.UUpdateBarCodePRIAllService</para>
        /// <para>Method名字 : SaveBarCodeInfo</para>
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
        public void SaveBarCodeInfo(IList list, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            // The list is wrapped in a HashObject under the key "list", which must match the
            // server parameter name. The method returns at once, and onSuccess receives the
            // server's string later.
            this.Invoke("SaveBarCodeInfo", new Carpa.Collections.HashObject(new string[]{"list"}, new object[]{list}), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
