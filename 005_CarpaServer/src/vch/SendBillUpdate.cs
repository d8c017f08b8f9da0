/*
 * Serves the repair send bill page. Initialize adds repair modes, states and properties from
 * RepairBillUtils, then sets button limits and column rights. CreateBillHelper links the page to
 * RepairSendBillHelper. That helper creates new bills filled with base account currency values,
 * loads stored bills with their send details and saves through the pass routine.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.AC;
using CarpaServer.Common;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 维修发出单
    /// </summary>
    [NeedLogin]
    public class RepairSendBillService : GoodsBillService
    {

        public override void Initialize()
        {
            base.Initialize();
            Context["RepairMode"] = RepairBillUtils.GetRepairMode();
            Context["State"] = RepairBillUtils.GetState();
            Context["WxProperty"] = RepairBillUtils.GetWxProperty();

            //按钮权限
            Context["VaildataSave"] = Limit.LIMIT_WX_SEND_BILL_VCHPASS;
            Context["LoadAuditBill"] = Limit.LIMIT_WX_SEND_BILL_LOAD;

            // The default row count ends up two below the value already in the context: 10 becomes
            // 8.
            Context["DefaultRowCount"] = Convert.ToInt32(Context["DefaultRowCount"]) - 2;

            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES; //单据上传文件按钮


            // Rights are keyed by the repair send bill type number alone, with no In or Out
            // suffix.
            OperatorBillAuthority m_Authority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)BillType.WX_SEND_VCHTYPE));
            Context["qtyVisible"] = m_Authority.CanShow("qty");
            Context["wxtotalVisible"] = m_Authority.CanShow("wxtotal");
            Context["commentVisible"] = m_Authority.CanShow("comment");

            // The column for quantity not yet sent back also needs btnCloseVisible in the context
            // to be true.
            Context["nosendbackqtyVisible"] = m_Authority.CanShow("nosendbackqty") && Convert.ToBoolean(Context["btnCloseVisible"]) ;
        } 

       protected override IGoodsBillHelper  CreateBillHelper(DbHelper dbHelper)
        {
            return new RepairSendBillHelper(dbHelper);
        }

       #region web Service

       //加载通用对方单据
       [WebMethod]
       [NeedSyncProxy]
       public IHashObject LoadReceiveReGetBillCode(HashObject bill)
       {
           using (DbHelper dbHelper = AppUtils.CreateDbHelper())
           {
               // Passes the client's bill to the shared BillUtils loader and returns its result;
               // the connection is disposed afterwards.
               return BillUtils.BuySaleLoadOrderReGetBillCode(dbHelper, bill);
           }
       }

       #endregion
      
    }

    /// <summary>
    /// 维修发出单
    /// </summary>
    public class RepairSendBillHelper : GoodsBillHelper
    {
        public RepairSendBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject resultBill = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return resultBill;
        }
        public override IHashObject NewBill()
        {
            IHashObject baseA = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, (int)BillType.WX_SEND_VCHTYPE);
            // Base account currency values are copied into the blank repair send bill.
            baseA.CopyTo(bill);
            return bill;
        }
        public override IHashObject LoadBill(int billnumberId)
        {
            // Stored bills load through the repair index rather than the general bill index; a
            // missing one returns null.
            IHashObject bill = RepairBillUtils.LoadRepairBillIndex(dbHelper, billnumberId);
            if (bill == null) return null;

            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)BillType.WX_SEND_VCHTYPE);
            // Send details are filled into the same bill object after the attachment flag is set.
            RepairBillUtils.LoadSendBillDetail(dbHelper, bill);

            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving goes entirely through the repair send pass routine, and its result is
            // returned unchanged.
            PassWxSend pass = new PassWxSend();
            return pass.Pass(bill);
        }

    }

}
