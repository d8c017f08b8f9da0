/*
 * Client proxy for the ChargingStandardsService address. Each method wraps its arguments in a
 * one-entry HashObject and calls Invoke; IfHave is also offered as a bool-returning overload.
 */
namespace CarpaServer.QP.Base.Proxy
{
    /// <summary>
    /// 维修基础->收费标准服务客户端
    /// </summary>
    public class ChargingStandardsServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public ChargingStandardsServiceProxy() :
            base("CarpaServer/CarpaServer.QP.Base.ChargingStandardsService.ajax")
        { }//end public ChargingStandardsServiceProxy()

        /// <summary>
        /// The data hash goes as a single nested value under "data", and the int reply is reported
        /// to onSuccess.
        /// </summary>
        public void DelData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("DelData", new Carpa.Collections.HashObject(new[] { "data" }, new object[] { data }), onSuccess, null);
        }

        public void IfHave(string typeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("IfHave", new Carpa.Collections.HashObject(new[] { "typeid" }, new object[] { typeid }), onSuccess, null);
        }
        
        public bool IfHave(string typeid)
        {
            return Invoke<bool>("IfHave", new Carpa.Collections.HashObject(new[] { "typeid" }, new object[] { typeid }));
        }

        /// <summary>
        /// SetDefault sends only the id string, and its int result can arrive only through the
        /// callback.
        /// </summary>
        public void SetDefault(string id, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("SetDefault", new Carpa.Collections.HashObject(new[] { "id" }, new object[] { id }), onSuccess, null);
        }
    }//end public class ChargingStandardsServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.QP.Base.Proxy
