/*
 * Client proxy bound by its constructor to the BBS_SetupDesktop_SXService ajax address, with one
 * call that forwards a list to the remote UpdateCatalog method.
 */
namespace CarpaServer.NewOA.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class BBS_SetupDesktop_SXServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public BBS_SetupDesktop_SXServiceProxy() :
            base("CarpaServer/CarpaServer.NewOA.BBS_SetupDesktop_SXService.ajax")
        { }//end public BBS_SetupDesktop_SXServiceProxy()
        /// <summary>
        /// This call is callback-only and uses the untyped success handler; the list travels as the
        /// single value under the key "list".
        /// </summary>
        public void UpdateCatalog(System.Collections.IList list,
         Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("UpdateCatalog", new Carpa.Collections.HashObject(new string[] { "list" }, new object[] { list }), onSuccess, null);
        }

    }
}//end namespace CarpaServer.NewOA.Proxy
