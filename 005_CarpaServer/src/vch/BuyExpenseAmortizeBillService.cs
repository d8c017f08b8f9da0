/*
 * Page service for the expense-sharing bill. It builds on MoneyBillService but overrides
 * CreateBillHelper, so the helper the base class asks for is a BuyExpenseAmortizeBillHelper. After
 * base setup, Initialize publishes permission flags and column visibility for the page to read.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    ///<summary>
    /// 进销费用分摊单服务类
    /// 进销费用分摊单相对于其他开单模块更为简单
    /// 之所以不使用mas支持的MoneyBillService 是因为该类不适用于进销费用分摊单（Mas设计的时候还没有考虑到该需求），
    /// 从而进行重构后，该单据经常出现莫名其妙的错误，为了方便进销费用分摊单的修改，专门针对该模块抽取了小部分功能
    ///</summary>
    [NeedLogin]
    public class BuyExpenseAmortizeBillService : MoneyBillService
    {
        /// <summary>
        /// 开单页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_LOAD;
            Context["VaildataSave"] = Limit.LIMIT_BUYSHAREFEEBILL_VCHTYPE_VCHPASS;
            // Administrators always get true. Other users get the value of the upload permission.
            Context["BillUpFileVisible"] = !UserInfo.IsAdmin ? Limit.LIMIT_BILL_UPLOADFILES : true;

            // The same code 205 that the helper uses is passed here. CanShow then decides whether
            // the total and base columns are shown for this operator.
            OperatorBillAuthority auth = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(205));
            Context["totalVisible"] = auth.CanShow("total");
            Context["baseVisible"] = auth.CanShow("base");

            // These permission values are copied into the context under the names the page uses.
            Context["showVkInfo"] = Limit.LIMIT_QP_HISBUYORDER;
            Context["ShowPtypeDetail"] = Limit.LIMIT_QP_PTYPEDETAIL;
            Context["virtualKcXj"] = Limit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE;
            Context["historyBj"] = Limit.LIMIT_QP_HISQUOTEPRICE;
            Context["stockDistribute"] = Limit.LIMIT_QP_STOCKDISTRIBUTING;
            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
        }

        /// <summary>
        /// 初始化进销费用分摊单信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            // Each call returns a new helper bound to the DbHelper the base class supplies.
            return new BuyExpenseAmortizeBillHelper(dbHelper);
        }
    }
}
