namespace CarpaServer.Service.Proxy
{
    /// <summary>
    ///IP地址上网权限
    /// </summary>
    public class AddIpAddrServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public AddIpAddrServiceProxy() :
            base("CarpaServer/CarpaServer.Service.AddIpAddrService.ajax")
        { }//end public AddIpAddrServiceProxy()




        /// <summary>
        /// 保存
        /// </summary>
        public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            // This uses the non-generic Invoke, so the callback receives no typed result; the key
            // "data" must match the server parameter name.
            this.Invoke("Save", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }

    }//end public class AddIpAddrServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.Service.Proxy
