namespace CarpaServer.Vip.Proxy {
    using Carpa.Collections;

    #region VipMakeCardServiceProxy
    /// <summary>
    /// 建卡
    /// </summary>
    public class VipMakeCardServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// All three methods below post to this one address and differ only by the method name
        /// string.
        /// </summary>
        public VipMakeCardServiceProxy() : base("CarpaServer/CarpaServer.Vip.VipMakeCardService.ajax") {}

        #region DelData(data)
        /// <summary>
        /// 服务器端VipMakeCardService方法 DelData(IHashObject data)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Vip.VipMakeCardService.ajax</para>
        /// <para>Class名字 : CarpaServer.Vip.VipMakeCardService</para>
        /// <para>Method名字 : DelData</para>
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
        public void DelData(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // The name "DelData" and the key "data" must match the server method and parameter.
            // The int result reaches onSuccess only, and null means no failure callback.
            this.Invoke("DelData", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }
        #endregion

        #region StopData(data)
        /// <summary>
        /// 服务器端VipMakeCardService方法 StopData(IHashObject data)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Vip.VipMakeCardService.ajax</para>
        /// <para>Class名字 : CarpaServer.Vip.VipMakeCardService</para>
        /// <para>Method名字 : StopData</para>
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
        public void StopData(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // This call has the same shape as DelData, with only the method name changed. The key
            // "data" must stay identical to the server parameter.
            this.Invoke("StopData", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }
        #endregion

        #region StartData(data)
        /// <summary>
        /// 服务器端VipMakeCardService方法 StartData(IHashObject data)的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Vip.VipMakeCardService.ajax</para>
        /// <para>Class名字 : CarpaServer.Vip.VipMakeCardService</para>
        /// <para>Method名字 : StartData</para>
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
        public void StartData(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // The method name string selects the server action. Copying this line without changing
            // "StartData" would call a different operation.
            this.Invoke("StartData", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
