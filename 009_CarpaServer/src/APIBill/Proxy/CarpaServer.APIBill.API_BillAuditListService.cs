/*
 * Wraps the bill audit list page service: every method packs its arguments into a HashObject and
 * calls Invoke with the remote method's name, and each call comes as a callback overload and a
 * returning overload that send the same name and keys.
 */
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.APIBill.Proxy {
    /// <summary>
    /// 业务单据审核列表
    /// </summary>
    public class API_BillAuditListServiceProxy : PageServiceProxy {

        /// <summary>
        /// 业务单据审核列表
        /// </summary>
        public API_BillAuditListServiceProxy(): base("CarpaServer/CarpaServer.APIBill.API_BillAuditListService.ajax") {
        }
        /// <summary>
        /// 取得反审核限制口令（异步）
        /// </summary>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void getPassWord(WebServiceSucceedEventHandler<string> onSuccess){
            Invoke("getPassWord", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 取得反审核限制口令（同步）
        /// </summary>
        public string getPassWord(){
            // Same call as the callback overload, but the string comes back from Invoke<string>.
            return Invoke<string>("getPassWord", new HashObject());
        }
        #region 审核
        /// <summary>
        /// 进行单据审核操作处理
        /// </summary>
        /// <param name="data">审核数据队列(数据结构参考BillAudit表)</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void Audit(System.Collections.IList data, WebServiceSucceedEventHandler<bool> onSuccess){
            // The whole list travels under the single key "data", so all its records go in one
            // Audit call.
            Invoke("Audit", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>
        /// 进行单据审核操作处理
        /// </summary>
        /// <param name="data">审核数据队列(数据结构参考BillAudit表)</param>
        public bool Audit(System.Collections.IList data){
            return Invoke<bool>("Audit", new HashObject(new string[] { "data" }, new object[] { data }));
        }
        #endregion
    }
}
//END OF FILE
