namespace CarpaServer.Demo.Proxy {
    #region DataImportDemoServiceProxy
    /// <summary>
    /// 导入Demo
    /// </summary>
    public class DataImportDemoServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The DoBaseInfoTest method below posts to this address.
        /// </summary>
        public DataImportDemoServiceProxy() : base("CarpaServer/CarpaServer.Demo.DataImportDemoService.ajax") {}

        #region DoBaseInfoTest
        /// <summary>
        /// 服务器端DataImportDemoService方法 DoBaseInfoTest()的客户端异步调用代理。
        /// </summary>
        /// <remarks>
        /// <para>WebSite路径 : CarpaServer/CarpaServer.Demo.DataImportDemoService.ajax</para>
        /// <para>Class名字 : CarpaServer.Demo.DataImportDemoService</para>
        /// <para>Method名字 : DoBaseInfoTest</para>
        /// <list type="table">
        ///     <listheader>
        ///         <term>参数名</term>
        ///         <description>说明</description>
        ///     </listheader>
        /// </list>
        /// </remarks>
        /// <param name="onSuccess">远程方法成功调用的回调方法委托。</param>
        public void DoBaseInfoTest(Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            // The empty HashObject is sent because the server method takes no parameters. The
            // non-generic handler receives no result.
            this.Invoke("DoBaseInfoTest", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        #endregion
    }
    #endregion

}
