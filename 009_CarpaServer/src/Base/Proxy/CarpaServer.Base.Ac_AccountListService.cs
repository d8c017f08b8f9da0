using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// Description of Ac_ListServiceDelegate.
    /// </summary>
    public class Ac_AccountListServiceProxy : PageServiceProxy {

        /// <summary>
        /// Description of Ac_ListServiceDelegate.
        /// </summary>
        public Ac_AccountListServiceProxy(): base("CarpaServer/CarpaServer.Base.Ac_AccountListService.ajax") {
        }
        /// <summary>
        /// 会计科目列表表格获取数据（异步）
        /// 查询条件数据
        /// </summary>
        /// <param name="queryParams">声明参数时必须附带 as x 类型指示</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void GetGridData(IHashObject queryParams, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess){
            // Callback only; the query conditions go under "queryParams" and the row list comes
            // back through onSuccess.
            Invoke("GetGridData", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }), onSuccess);
        }
        /// <summary>
        /// 获取辅助核算项个数
        /// </summary>
        /// <param name="par">声明参数时必须附带 as x 类型指示</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void GetAssistCount(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess){
            // Returns a count as an integer through onSuccess; the conditions are sent under
            // "par".
            Invoke("GetAssistCount", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }

        /// <summary>
        /// 获取辅助核算项个数
        /// </summary>
        /// <param name="par">声明参数时必须附带 as x 类型指示</param>
        public int GetAssistCount(IHashObject par){
            // Blocking form of the count; returns the integer directly.
            return Invoke<int>("GetAssistCount", new HashObject(new string[] { "par" }, new object[] { par }));
        }
        /// <summary>
        /// (判断是否可以停/启用)
        /// </summary>
        /// <param name="param">声明参数时必须附带 as x 类型指示</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void GtAccountUsage(IHashObject param, WebServiceSucceedEventHandler<bool> onSuccess){
            // The operation name string is "GtAccountUsage" and must match the server exactly, as
            // must the key "param".
            Invoke("GtAccountUsage", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }
        /// <summary>
        /// 修改会计科目（停用/启用）
        /// </summary>
        /// <param name="obj">一个记录的参数</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void StartAndStop(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess){
            // Sends one account record under "obj"; onSuccess receives whether the change was
            // applied.
            Invoke("StartAndStop", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="TypeId">科目类别</param>
        /// <param name="STypeId">科目类型</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void DeleteAcCount(string TypeId, string STypeId, WebServiceSucceedEventHandler<bool> onSuccess){
            // Sends two string ids paired by position with the keys "TypeId" and "STypeId";
            // swapping either array's order mismatches them.
            Invoke("DeleteAcCount", new HashObject(new string[] { "TypeId", "STypeId" }, new object[] { TypeId, STypeId }), onSuccess);
        }
        /// <summary>
        /// 可给出利润的科目
        /// </summary>
        /// <param name="par">声明参数时必须附带 as x 类型指示</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void GetHaveMoneyByTypeId(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess){
            // The conditions go under "par"; the result is a boolean, passed to onSuccess.
            Invoke("GetHaveMoneyByTypeId", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess);
        }

        /// <summary>
        /// 可给出利润的科目
        /// </summary>
        /// <param name="par">声明参数时必须附带 as x 类型指示</param>
        public bool GetHaveMoneyByTypeId(IHashObject par){
            // Blocking form with the same name and key.
            return Invoke<bool>("GetHaveMoneyByTypeId", new HashObject(new string[] { "par" }, new object[] { par }));
        }
    }
}
//END OF FILE
