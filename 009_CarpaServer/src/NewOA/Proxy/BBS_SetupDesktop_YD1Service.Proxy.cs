namespace CarpaServer.NewOA.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class BBS_SetupDesktop_YD1ServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public BBS_SetupDesktop_YD1ServiceProxy() :
            base("CarpaServer/CarpaServer.NewOA.BBS_SetupDesktop_YD1Service.ajax")
        { }//end public BBS_SetupDesktop_YD1ServiceProxy()
        /// <summary>
        /// Sends the page parameters as one hash object; the string result arrives through
        /// onSuccess.
        /// </summary>
        public void result(Carpa.Collections.IHashObject pageParams,
        Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("result", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess, null);
        }//end public void result()

        /// <summary>
        /// 获取登录用户Id
        /// </summary>
        public void getUserID(Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            // Sends an empty parameter set, because the server operation takes no arguments.
            Invoke<string>("getUserID", new Carpa.Collections.HashObject(), onSuccess, null);
        }//end public void getUserID()

        /// <summary>
        /// 菜单排序
        /// </summary>
        public void OrderMeunSave(System.Collections.IList listObj,
            Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The key "listObj" and the operation name spelling "OrderMeunSave" must match the
            // server exactly, or the call will not bind.
            Invoke<bool>("OrderMeunSave", new Carpa.Collections.HashObject(new string[] { "listObj" }, new object[] { listObj }), onSuccess, null);
        }//end public void OrderMeunSave()

    }
}//end namespace CarpaServer.NewOA.Proxy
