/*
 * Page service for the pre-settle bill. Initialize fills context flags from the user's limits and
 * the field-visibility rights for bill type 189. CreateBillHelper supplies a PreSettleBillHelper
 * bound to the page parameters. The Ajax methods serve client lookups for card stored balances,
 * partner balances and the account-validation setting.
 */
using System;
using System.Data;
using System.Collections;
using CarpaServer.Common;
using CarpaServer.Service;
using CarpaServer.Stat;
using CarpaServer.AC;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Ajax = Galbenia.Web.Ajax;



namespace CarpaServer.Vch
{
	[NeedLogin]
	 public class PreSettleBillService : MoneyBillService
	{
        public override void Initialize() {
            base.Initialize();
            doIni();
        }
        private void doIni()
        {
            OperatorBillAuthority oba = null;
            Context["LoadAuditBill"] = Limit.PREGATHER_VCHTYPE;
			Context["VaildataSave"]=Limit.PREGATHER_VCHTYPE_VCHPASS;
            // Admins always see the upload control; other users need LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin?true:Limit.LIMIT_BILL_UPLOADFILES;
            oba = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(189));
            // The total field shows only when the operator may see it and foreign currency is
            // enabled.
            Context["totalVisible"] = oba.CanShow("total") && (SysData.IsForeignCurrency);
            Context["ntotalVisible"] = oba.CanShow("ntotal");
            Context["baseVisible"] = oba.CanShow("base");
        }

        [Ajax.WebMethod]
        public System.Collections.IList GetczyeMoney(System.Collections.IList del)
        {
            // Rows whose usercode is not "2181" are left untouched. Matching rows get czyemoney
            // from their card, or 0 when the card code is unknown. The same list is changed in
            // place and returned.
            using (DbHelper db=AppUtils.CreateDbHelper())
            {
                foreach (IHashObject row in del)
                {
                    if (row["usercode"].ToString()!="2181")
                    {
                        continue;
                    }
                    string sql = "SELECT czyemoney FROM nVipCardSign where VipCardCode=@vipcardcode";
                    db.AddParameter("vipcardcode", row.GetValue<string>("vipcardcode", ""));
                    var first = db.SelectFirstRow(sql);
                    if (first==null)
                    {
                        row["czyemoney"] = 0;
                    }
                    else
                    {
                        row["czyemoney"] = first["czyemoney"];
                    }
                }
                return del;
            }
        }


        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            // The helper reads PageParams, so NewBill reflects the parameters of the current
            // request.
            return new PreSettleBillHelper(dbHelper, PageParams);
        }

        [Ajax.WebMethod]
        [Ajax.NeedSyncProxy]
        public IHashObject GetBtypeArApTotal(string btypeid, string stypeid)
        {
            return StatUtils.GetBtypeArApTotal(btypeid, stypeid, ""); 
        }

        [Ajax.WebMethod]
        [Ajax.NeedSyncProxy]
        public IHashObject GetBtypeArApTotalByCID(string btypeid, string stypeid, string cid)
        {
            return StatUtils.GetBtypeArApTotalByCID(btypeid, stypeid, cid); 
        }

        /// <summary>
        /// 根据往来类型获取往来金额和预收预付金额
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [Ajax.WebMethod]
        [Ajax.NeedSyncProxy]
        public decimal GetBtypeArApByCID(IHashObject param)//根据指定访问传递往来类型变量和币种返回往来金额和预收预付金额
        {
            // Each of these lookups opens its own DbHelper and disposes it when done.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return StatUtils.GetBtypeArApByCID(dbHelper, param); 
            }
        }

        [Ajax.NeedSyncProxy]
        [Ajax.WebMethod]
        public IHashObject GetArApFromBType(IHashObject param)//idhashobject格式的往来
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return StatUtils.GetArApFromBtype(dbHelper, param);
            }
        }

        [Ajax.NeedSyncProxy]
        [Ajax.WebMethod]
        public bool IfValidateAccount()
        {
            return SysData.IfValidateAccount;
        }
    }

}
