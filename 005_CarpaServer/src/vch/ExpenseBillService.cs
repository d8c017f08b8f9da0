/*
 * Serves the expense bill page, bill type 36, on top of the money bill service. Initialize stores
 * the page parameters before running the base initialization. It then adds permission and column
 * visibility flags to the context. CreateBillHelper takes those stored parameters once and passes
 * them to ExpenseBillHelper. When the parameters are present, NewBill fills the new expense bill
 * from them: employee, department, store, units, a comment naming the sale bill code, and the
 * account and currency chosen by cid. Without parameters, the system default account and currency
 * are used. Loading reads the index and money lines, and saving uses PassAchMoneyBill.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;
using CarpaServer.AC;
using CarpaServer.Account;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 费用单
    /// </summary>
    [NeedLogin]
    public class ExpenseBillService : MoneyBillService
    {
        public override void Initialize()
        {
            // The parameters must be stored before base.Initialize. CreateBillHelper reads them
            // and then clears them, so only the first helper created afterwards receives them.
            base["Salebillparam"] = PageParams;

            base.Initialize();

            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_EXPENSE_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_EXPENSE_VCHPASS;
            // BalanceProcess is true only when the base set GridReadOnly to "1".
            Context["BalanceProcess"] = (((object)Context["GridReadOnly"]).ToString() == "1" ? true : false);
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            OperatorBillAuthority auth = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(36));
            bool totalVisible = auth.CanShow("total");
            bool ntotalVisible = auth.CanShow("ntotal");
            bool baseVisible = auth.CanShow("base");
            Context["totalVisible"] = totalVisible;
            Context["ntotalVisible"] = ntotalVisible;
            Context["baseVisible"] = baseVisible;
        }

        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            IHashObject salebillparam = base["Salebillparam"] as IHashObject;
            // Parameters that hold only "isini" count as none, so {isini} opens a plain new bill.
            // An empty set is also turned into null at the return.
            if (salebillparam != null && salebillparam.Count == 1 && salebillparam.ContainsKey("isini"))
                salebillparam = null;
            base["Salebillparam"] = null;
            return new ExpenseBillHelper(dbHelper, salebillparam != null && salebillparam.Count != 0 ? salebillparam : null);
        }

        [WebMethod]
        public void getLoadedData()
        {
            // Runs the check on the billCheck object that the base service holds.
            billCheck.bCheck();
        }

        [WebMethod, NeedSyncProxy]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }
    }

    /// <summary>
    /// 费用单Helper
    /// </summary>
    public class ExpenseBillHelper : MoneyBillHelper
    {
        private IHashObject mySaleBillParam;

        public ExpenseBillHelper(DbHelper dbHelper, IHashObject mySaleBillParam)
            : base(dbHelper)
        {
            this.mySaleBillParam = mySaleBillParam;
        }

        #region ---------------公共函数--------------

        // 取得默认账套和币种
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject sbac = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return sbac;
        }
        private IHashObject GetAccountCurrencyByCID(int cid)
        {
            IHashObject rate = VoucherBillUtils.GetAccountCurrencyByCID(dbHelper, cid);
            return rate;
        }
        #endregion

        // 新建账单
        public override IHashObject NewBill()
        {
            IHashObject rate = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewMoneyBill(dbHelper, 36);
            if (mySaleBillParam != null)
            {
                bool isRenew = false;
                // If the passed employee differs from the default, the employee is replaced and
                // isRenew is set, so the bill code is regenerated below. The department is always
                // taken from the parameters.
                if (bill.GetValue<string>("etypeid", "") != mySaleBillParam.GetValue<string>("etypeid", ""))
                {
                    isRenew = true;
                    bill["etypeid"] = mySaleBillParam.GetValue<string>("etypeid", "");
                    bill["efullname"] = mySaleBillParam.GetValue<string>("efullname", "");
                }
                bill["dtypeid"] = mySaleBillParam.GetValue<string>("dtypeid", "");
                bill["dfullname"] = mySaleBillParam.GetValue<string>("dfullname", "");
                if (bill.GetValue<string>("stypeid", "") != mySaleBillParam.GetValue<string>("stypeid", ""))
                {
                    isRenew = true;
                    bill["stypeid"] = mySaleBillParam.GetValue<string>("stypeid", "");
                    bill["sfullname"] = mySaleBillParam.GetValue<string>("sfullname", "");
                }
                // When a key is missing, the id keeps the default from NewMoneyBill but the
                // matching name is set to an empty string.
                bill["dealbtypeid"] = mySaleBillParam.ContainsKey("dealbtypeid") ? mySaleBillParam["dealbtypeid"] : bill["dealbtypeid"];
                bill["dealbname"] = mySaleBillParam.ContainsKey("dealbname") ? mySaleBillParam["dealbname"] : "";
                bill["btypeid"] = mySaleBillParam.ContainsKey("btypeid") ? mySaleBillParam["btypeid"] : bill["btypeid"];
                bill["bfullname"] = mySaleBillParam.ContainsKey("bfullname") ? mySaleBillParam["bfullname"] : "";
                // If a sale bill code is passed, the comment names the sale bill this expense bill
                // belongs to.
                if (mySaleBillParam.ContainsKey("billcode") && !string.IsNullOrEmpty(mySaleBillParam["billcode"].ToString()))
                {
                    bill["comment"] = string.Format("销售单【{0}】对应费用单", mySaleBillParam["billcode"].ToString());
                }
                // Example: a default employee A with a passed employee B sets isRenew, so a new
                // code is fetched from the updated bill. An empty code is also refilled.
                if (isRenew || string.IsNullOrEmpty(bill.GetValue<string>("billcode")))
                    bill["billcode"] = BillUtils.GetBillCode(dbHelper, bill);
                bill["atypeid1name"] = mySaleBillParam.GetValue<string>("atypeid1name", "");
                bill["atypeid1"] = mySaleBillParam.GetValue<string>("atypeid1", "");
                // The account and currency come from the passed cid, which defaults to 0, instead
                // of the system default.
                IHashObject rate2 = GetAccountCurrencyByCID(mySaleBillParam.GetValue<int>("cid", 0));
                rate2.CopyTo(bill);
            }
            else
            {
                rate.CopyTo(bill);
            }
            return bill;
        }

        // 装载账单
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject SaleBill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            if (SaleBill == null) return null;
            // Uses the same type number 36 as NewMoneyBill to check for attached files.
            SaleBill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 36);
            BillUtils.LoadMoneyBill(dbHelper, SaleBill, "moneybill");

            return SaleBill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassAchMoneyBill pass = new PassAchMoneyBill();
            return pass.Pass(bill);
        }
    }
}
