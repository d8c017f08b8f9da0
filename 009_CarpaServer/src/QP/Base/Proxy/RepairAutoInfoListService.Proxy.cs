/*
 * Client proxy for the RepairAutoInfoListService address. GetLayerPath and IfHave come as callback
 * and returning pairs, while DelData has only a callback form. Every call packs its arguments into
 * a HashObject keyed by parameter name before calling Invoke.
 */
namespace CarpaServer.QP.Base.Proxy
{
    /// <summary>
    /// 维修基础->汽车车型档案服务客户端
    /// </summary>
    public class RepairAutoInfoListServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public RepairAutoInfoListServiceProxy() :
            base("CarpaServer/CarpaServer.QP.Base.RepairAutoInfoListService.ajax")
        { }//end public RepairAutoInfoListServiceProxy()

        /// <summary>
        /// The typeid is sent under "typeid", and the remote string result is handed to onSuccess.
        /// </summary>
        public void GetLayerPath(string typeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("GetLayerPath", new Carpa.Collections.HashObject(new[] { "typeid" }, new object[] { typeid }), onSuccess, null);
        }
        /// <summary>
        /// This is the returning twin of the overload above; the string is whatever Invoke yields.
        /// </summary>
        public string GetLayerPath(string typeid)
        {
           return Invoke<string>("GetLayerPath", new Carpa.Collections.HashObject(new[] { "typeid" }, new object[] { typeid }));
        }

        /// <summary>
        /// The data hash travels as one nested value, and onSuccess receives an int.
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
    }//end public class RepairAutoInfoListServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.QP.Base.Proxy
