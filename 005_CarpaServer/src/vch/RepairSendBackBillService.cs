/*
 * Login-protected service for the repair send-back bill. Initialize adds repair mode, state lists,
 * permission flags and per-operator column visibility to Context. CreateBillHelper supplies the
 * RepairSendBackBillHelper that creates, loads and saves the bill. IfValidateAccount exposes a
 * system setting as a web method.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;
using CarpaServer;
using CarpaServer.Vch;
using CarpaServer.AC;
using CarpaServer.Service;
namespace CarpaServer.Vch
{
    [NeedLogin]
    public class RepairSendBackBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["RepairMode"] = RepairBillUtils.GetRepairMode();
            Context["State"] = RepairBillUtils.GetState();
            Context["VaildataSave"] = Limit.LIMIT_WX_SENDBACK_BILL_VCHPASS;
            Context["LoadAuditBill"] = Limit.LIMIT_WX_SENDBACK_BILL_LOAD;

            // Takes 3 off the DefaultRowCount already in Context, so 10 becomes 7. BalanceProcess
            // is true only when GridReadOnly reads "1", and it expects GridReadOnly to be present.
            Context["DefaultRowCount"] = System.Convert.ToInt32(Context["DefaultRowCount"]) - 3;
            Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1" ? true : false;
            // Admins always see the upload control, and other users follow the upload-files limit.
            // The column visibility flags below are looked up for the current user and bill type
            // 170.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            OperatorBillAuthority operatorBillAuthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(170));
            Context["qtyVisible"] = operatorBillAuthority.CanShow("qty");
            Context["wxtotalVisible"] = operatorBillAuthority.CanShow("wxtotal");
            Context["commentVisible"] = operatorBillAuthority.CanShow("comment");
            Context["sendqtyVisible"] = operatorBillAuthority.CanShow("sendqty");
            Context["sendnobackqtyVisible"] = operatorBillAuthority.CanShow("sendnobackqty");
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new RepairSendBackBillHelper(dbHelper);
        }

        /// <summary>
        /// 是否验证帐套
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }
    }
}
