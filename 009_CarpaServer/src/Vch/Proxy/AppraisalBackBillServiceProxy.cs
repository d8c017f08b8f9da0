/*
 * Client proxy for the AppraisalBackBillService endpoint that derives from GoodsBillServiceProxy
 * instead of PageServiceProxy and passes its path to that base constructor. It adds an account
 * check in callback and return-value forms, a call that loads an earlier bill, and a warehouse
 * info lookup.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class AppraisalBackBillServiceProxy : GoodsBillServiceProxy
    {

        #region 构造方法
        public AppraisalBackBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.AppraisalBackBillService.ajax")
        {

        }
        #endregion

        #region 验证是否当前登录操作员在当前账套存在
        public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Sends an empty HashObject because the remote method takes no arguments.
            base.Invoke("IfValidateAccount", new HashObject(), onSuccess, null);
        }

        public bool IfValidateAccount()
        {
            // Uses the same argument-free request, but returns the bool directly.
            return base.Invoke<bool>("IfValidateAccount", new HashObject());
        }
        #endregion
        #region 补充单据

        public void LoadOldAppBackBill(string oldBillnumberid,int billType, string ktypeid, string ids, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Sends billType as an int and the other three values as strings. The key order
            // matches the value order.
            base.Invoke("LoadOldAppBackBill", new HashObject(new string[] { "oldBillnumberid","billType","ktypeid", "ids" },
                new object[] { oldBillnumberid,billType,ktypeid, ids }), onSuccess, null);
        }
        #endregion

        #region 获取仓库信息
        public void GetKtypeInfo(string typeid, int billtype, string contrlName, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Sends typeid, the int billtype and contrlName keyed by name.
            base.Invoke("GetKtypeInfo", new HashObject(new string[] { "typeid", "billtype", "contrlName" }, new object[] { typeid, billtype, contrlName }), onSuccess, null);
        }

        #endregion
    }
}
