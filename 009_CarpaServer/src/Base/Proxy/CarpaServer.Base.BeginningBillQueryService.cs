using System.Linq;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// Description of BeginningBillQueryServiceDelegate.
    /// </summary>
    public class BeginningBillQueryServiceProxy : PageServiceProxy {

        /// <summary>
        /// Description of BeginningBillQueryServiceDelegate.
        /// </summary>
        public BeginningBillQueryServiceProxy(): base("CarpaServer/CarpaServer.Base.BeginningBillQueryService.ajax") {
        }
        /// <summary>
        /// (删除单据)
        /// </summary>
        /// <param name="objList">单据对象</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void DelBatchBill(System.Collections.IList objList, WebServiceSucceedEventHandler onSuccess){
            // The bills' billnumberids go as the one "A,B,C" string the server's DelBatchBill(nBillIds)
            // reads; the untyped handler only signals completion, with no per-item result.
            string nBillIds = string.Join(",", objList.Cast<IHashObject>().Select(bill => bill["billnumberid"]));
            Invoke("DelBatchBill", new HashObject(new string[] { "nBillIds" }, new object[] { nBillIds }), onSuccess);
        }
        /// <summary>
        /// （判断单据是否有删除权限）【你是否使用了此单据】
        /// </summary>
        /// <param name="BillNumberId">单据编号</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void IsDelete(string BillNumberId, string billType, WebServiceSucceedEventHandler<bool> onSuccess){
            // Two values are sent; the names array and values array are matched by position, so
            // their order must stay aligned.
            Invoke("IsDelete", new HashObject(new string[] { "BillNumberId", "billType" }, new object[] { BillNumberId, billType }), onSuccess);
        }

        /// <summary>
        /// （判断单据是否有删除权限）【你是否使用了此单据】
        /// </summary>
        /// <param name="BillNumberId">单据编号</param>
        public bool IsDelete(string BillNumberId, string billType){
            // Blocking form; it keeps the same key order and capitalisation ("BillNumberId",
            // "billType") as the callback form.
            return Invoke<bool>("IsDelete", new HashObject(new string[] { "BillNumberId", "billType" }, new object[] { BillNumberId, billType }));
        }
        /// <summary>
        /// （获取单据类型）
        /// </summary>
        /// <param name="typeid">单据编号</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void TypeidIsOutAccount(string typeid, WebServiceSucceedEventHandler<bool> onSuccess){
            // The id is sent as a string under "typeid"; onSuccess receives a boolean, not a type
            // value.
            Invoke("TypeidIsOutAccount", new HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess);
        }

        /// <summary>
        /// （获取单据类型）
        /// </summary>
        /// <param name="typeid">单据编号</param>
        public bool TypeidIsOutAccount(string typeid){
            // Blocking form returning the server's boolean directly.
            return Invoke<bool>("TypeidIsOutAccount", new HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }
        /// <summary>
        /// (判断该单据是否被核销（暂不用）)
        /// </summary>
        /// <param name="billnumberid">单据编号</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void BillIsChargeOff(int billnumberid, int billtype, WebServiceSucceedEventHandler<bool> onSuccess){
            // Both ids are sent as integers, unlike the string ids used elsewhere in this class;
            // keys and values are paired by position.
            Invoke("BillIsChargeOff", new HashObject(new string[] { "billnumberid", "billtype" }, new object[] { billnumberid, billtype }), onSuccess);
        }

        /// <summary>
        /// (判断该单据是否被核销（暂不用）)
        /// </summary>
        /// <param name="billnumberid">单据编号</param>
        /// <param name="billtype">单据类型</param>
        public bool BillIsChargeOff(int billnumberid, int billtype){
            // Blocking form with the same integer arguments and key order.
            return Invoke<bool>("BillIsChargeOff", new HashObject(new string[] { "billnumberid", "billtype" }, new object[] { billnumberid, billtype }));
        }
        /// <summary>
        /// 业务单据修改时不能修改单据关系
        /// </summary>
        /// <param name="billnumberid">单据号</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="billcode">单据编码</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void CheckBillRelation(int billnumberid, int billtype, string billcode, WebServiceSucceedEventHandler onSuccess){
            // Three keys are paired by position with three values; the untyped handler carries no
            // result, only completion.
            Invoke("CheckBillRelation", new HashObject(new string[] { "billnumberid", "billtype", "billcode" }, new object[] { billnumberid, billtype, billcode }), onSuccess);
        }

        /// <summary>
        /// 业务单据修改时不能修改单据关系
        /// </summary>
        /// <param name="billnumberid">单据号</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="billcode">单据编码</param>
        public void CheckBillRelation(int billnumberid, int billtype, string billcode){
            // Blocking form with no return value; it waits for the server before returning.
            Invoke("CheckBillRelation", new HashObject(new string[] { "billnumberid", "billtype", "billcode" }, new object[] { billnumberid, billtype, billcode }));
        }
    }
}
//END OF FILE
