/*
 * Payment bill page service built on MoneyBillService: setup sets totalVisible and baseVisible to
 * true and passes two Limit values into Context, CreateBillHelper supplies a helper whose new
 * bills are payment bills, and GetBankTotal returns bank totals for a list of bill details.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Vch.test
{
    [NeedLogin]
    public class torbevioService: MoneyBillService
    {
		
		

        public override void Initialize()
        {
            base.Initialize();
            this.Context["totalVisible"] = true;

            this.Context["baseVisible"] = true;
            this.Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_PAYMENT_VCHTYPE;
            this.Context["VaildataSave"] = Limit.LIMIT_PAY_VCHPASS;


        }

        /// <summary>
        /// 提供给子类进行复写
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            // Returns torbevioBillHelper, whose NewBill creates bills of type 付款单.
            return new torbevioBillHelper(dbHelper);
        }


        #region 银行合计 余 余外 未 外 收 支 合计



        /// <param name="details">需要获取合计的单据List </param>
        /// <param name="stypeid">需要计算的银行id</param>
        [WebMethod]
        public HashObjectList GetBankTotal(HashObjectList details, String stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A connection is opened for each call and disposed after BillUtils.GetBanTotal
                // computes the totals for stypeid.
                return BillUtils.GetBanTotal(dbHelper, details, stypeid);
            }
        }




        #endregion
    }

   
    public class torbevioBillHelper : PayBillHelper
    {
        public torbevioBillHelper(DbHelper dbHelper) : base(dbHelper) { }

        public override IHashObject NewBill()
        {
            // The new bill is created as a money bill of type 付款单, using the helper's dbHelper.
            IHashObject bill = BillUtils.NewMoneyBill(dbHelper, BillTypeCode.付款单);
            
            return bill;
        }
    }
}
