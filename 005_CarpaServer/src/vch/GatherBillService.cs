/*
 * Configures the gathering bill page and uses GatherBillHelper for bill work. Initialize adds
 * permission and visibility flags for bill type 4. The web methods fetch member card balances for
 * detail rows and look up receivable and payable totals for a trading unit. Each one opens its own
 * DbHelper or delegates straight to StatUtils.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using CarpaServer;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class GatherBillService : MoneyBillService
    {
        #region PageService 成员

        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_GATHERING_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_GATHERING_VCHPASS;
            // BalanceProcess is true only when base.Initialize left "1" in GridReadOnly.
            Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1";
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;
            CarpaServer.Service.OperatorBillAuthority op = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString(4));
            // The total column shows only when the operator may see it and foreign currency is
            // enabled.
            Context["totalVisible"] = op.CanShow("total") && SysData.IsForeignCurrency;
            Context["ntotalVisible"] = op.CanShow("ntotal");
            Context["baseVisible"] = op.CanShow("base");
        }
        
        #endregion

        protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new GatherBillHelper(dbHelper);
        }

        /// <summary>
        /// Changes the given rows in place and returns the same list. Only rows whose usercode is
        /// 2181 are updated. A card that is not found gets 0; otherwise the stored balance is
        /// converted by CurrencyRateUse with rate and IsMult.
        /// </summary>
        [WebMethod]
        public IList GetczyeMoney(IList del, decimal rate, int IsMult)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql;
                foreach (IHashObject code in del)
                {
                    if (code["usercode"].ToString() != "2181")
                        continue;

                    // A missing vipcardcode becomes an empty string, and single quotes are doubled
                    // before it enters the SQL.
                    sql = string.Format("SELECT czyemoney FROM nVipCardSign where VipCardCode='{0}'", code.GetValue<string>("vipcardcode", "").Replace("'", "''"));
                    // When a row is found, the same query runs a second time to read its balance.
                    if (dbHelper.SelectFirstRow(sql) == null)
                        code["czyemoney"] = 0;
                    else
                        code["czyemoney"] = new CarpaServer.AC.CurrencyRateUse(Convert.ToDecimal(dbHelper.SelectFirstRow(sql)["czyemoney"]), rate, IsMult).GetMoney();
                }
                return del;
            }
        }

        [WebMethod]
        public void getLoadedData()
        {
            CarpaServer.Base.BaseCheck.bCheck();
        }
        /// <summary>
        /// 获取往来单位的应收应付总额
        /// </summary>
        /// <param name="btypeid">往来单位类别</param>
        /// <param name="stypeid">往来单位子类</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetBtypeArApTotal(string btypeid, string stypeid)
        {
            // Passes an empty third argument where the CID variant passes cid.
            return Stat.StatUtils.GetBtypeArApTotal(btypeid, stypeid,"");
        }
        /// <summary>
        /// 获取往来单位的应收应付总额
        /// </summary>
        /// <param name="btypeid">往来单位类别</param>
        /// <param name="stypeid">往来单位子类</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetBtypeArApTotalByCID(string btypeid, string stypeid,string cid)
        {
            return Stat.StatUtils.GetBtypeArApTotalByCID(btypeid, stypeid,cid);
        }

        [WebMethod, NeedSyncProxy]
        public decimal GetBtypeArAp(IHashObject param)
        {
            // Each of these lookups opens its own DbHelper and disposes it when the StatUtils call
            // returns.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return Stat.StatUtils.GetBtypeArAp(dbHelper, param);
            }
        }
        [WebMethod, NeedSyncProxy]
        public decimal GetBtypeArApByCID(IHashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return Stat.StatUtils.GetBtypeArApByCID(dbHelper, param);
            }
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject GetArApFromBType(IHashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return Stat.StatUtils.GetArApFromBtype(dbHelper, param);
            }
        }
    }
}
