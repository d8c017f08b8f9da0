/*
 * Serves the borrow return bill page, bill type 72. Initialize sets upload and field visibility,
 * and CreateBillHelper builds a BorrowBackBillHelper carrying the showsourcebill page flag. The
 * helper creates a new goods bill or loads an existing lend and borrow bill, adding the base
 * account currency entries to both, and saves through PassVchLendBorrow.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System;
using CarpaServer.Repair;
using CarpaServer.Service;
using System.Windows.Forms;
using CarpaServer.Account;
using CarpaServer.AC;

namespace CarpaServer.Vch
{

    [NeedLogin]
    public class BorrowBackBillService : GoodsBillService
    {
        override public void Initialize()
        {
            base.Initialize();

            // Administrators can always upload attachments; others need the upload permission.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            //部分字段权限

            OperatorBillAuthority operatorbillauthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(72));
            Context["qtyVisible"] = operatorbillauthority.CanShow("qty");
            Context["baseVisible"] = operatorbillauthority.CanShow("base");
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            // A missing showsourcebill parameter defaults to "0".
            return new BorrowBackBillHelper(dbHelper, PageParams.GetValue<string>("showsourcebill", "0"));
        }
    }

    public class BorrowBackBillHelper : GoodsBillHelper
    {

        private string showSourceBill;
        public BorrowBackBillHelper(DbHelper dbHelper, string showsourcebill)
            : base(dbHelper)
        {
            showSourceBill = showsourcebill;
        }

        #region 有关方法

        /// <summary>
        /// 币种信息
        /// </summary>
        /// <returns></returns>
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject sys = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return sys;
        }
        #endregion


        public override IHashObject NewBill()
        {
            IHashObject sys = GetSysBaseAccountCurrency();

            IHashObject result = BillUtils.NewGoodsBill(dbHelper,72);
            // The new bill takes the base account currency entries so the page has currency data
            // from the start.
            sys.CopyTo(result);

            return result;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            //出库单，是否显示原始单据
            IHashObject bill = BillUtils.LoadLendBowrrowBillIndex(dbHelper, billnumberId, showSourceBill);            
            // An unknown bill number gives null, and no detail, file or currency data is loaded.
            if (bill == null)
                return null;
            //该单据是否附加了文件
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 72);
            // Detail loading needs the header already read, so it runs after the index load.
            BillUtils.LoadLendBorrowBill(dbHelper, bill, "LendBill");

            //获取账套账本信息
            IHashObject sys = GetSysBaseAccountCurrency();
            // Currency entries are added last, after header and details are in place.
            sys.CopyTo(bill);

            return bill;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchLendBorrow vch = new PassVchLendBorrow();
            // Saving runs the lend and borrow posting, whose returned list goes back to the page.
            return vch.Pass(bill);
        }
    }
}
