/*
 * Client proxy for the RepairAutoTypeEditService address. AddData sends one hash through a
 * callback, while ExistsCode sends four strings in both callback and returning forms.
 */
namespace CarpaServer.QP.Base.Proxy
{
    /// <summary>
    /// 维修基础->汽车车型档案->厂商档案服务客户端
    /// </summary>
    public class RepairAutoTypeEditServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public RepairAutoTypeEditServiceProxy() :
            base("CarpaServer/CarpaServer.QP.Base.RepairAutoTypeEditService.ajax")
        { }//end public RepairAutoTypeEditServiceProxy()

        public void AddData(Carpa.Collections.IHashObject data,Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("AddData", new Carpa.Collections.HashObject(new[] { "data" }, new object[] { data }), onSuccess, null);
        }
        /// <summary>
        /// The key array and the value array are paired by position, so typeid, usercode, ntype and
        /// pycode must stay in the same order in both arrays.
        /// </summary>
        public void ExistsCode(string typeid,string usercode,string ntype,string pycode, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("ExistsCode", new Carpa.Collections.HashObject(new[] { "typeid","usercode","ntype","pycode" }, new object[] {typeid,usercode,ntype,pycode}), onSuccess, null);
        }

        /// <summary>
        /// This uses the same four keys in the same order as the callback form, and the string
        /// result is returned directly.
        /// </summary>
        public string ExistsCode(string typeid, string usercode, string ntype, string pycode)
        {
            return Invoke<string>("ExistsCode", new Carpa.Collections.HashObject(new[] { "typeid", "usercode", "ntype", "pycode" }, new object[] { typeid, usercode, ntype, pycode }));
        }

    }//end public class RepairAutoTypeEditServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.QP.Base.Proxy
