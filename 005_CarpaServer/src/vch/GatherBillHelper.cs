/*
 * Supplies new, loaded and saved gathering bills, bill type 4, to the money bill framework.
 * NewBill adds empty balance fields and the base account currency fields. LoadBill loads the money
 * bill, marks whether it is balanced and fills the member card code and balance into each detail
 * row. SaveBill passes the bill to PassAchGathering.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class GatherBillHelper : MoneyBillHelper
    {
        public GatherBillHelper(DbHelper dbHelper) : base(dbHelper) { }
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject result = AC.VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return result;
        }
        public override IHashObject NewBill()
        {
            IHashObject acfldset = GetSysBaseAccountCurrency();
            IHashObject ret = BillUtils.NewMoneyBill(dbHelper, 4);
            // A new bill starts unbalanced, with no balance details and empty receivable and
            // payable totals, before the currency fields are copied over it.
            ret["balancedetails"] = null;
            ret["ifbalance"] = false;
            ret["araptotal"] = "";
            ret["ysyftotal"] = "";
            acfldset.CopyTo(ret);
            return ret;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject ret = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            if (ret == null)
                return null;
            // The balance check uses the helper's dbHelper and runs before the bill body is
            // loaded.
            ret["ifbalance"] = BillUtils.CheckPayGatherBillBalance(dbHelper, billnumberId);
            ret["balancedetails"] = null;//收款单硬不存结算明细了
            ret["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 4);
            BillUtils.LoadMoneyBill(dbHelper, ret,"gatheringbill");

            // The cast assumes LoadMoneyBill left an IHashObjectList under details.
            LoadVipCardCzyemoney((IHashObjectList)ret["details"]);
            return ret;
        }

        /// <summary>
        /// Uses its own DbHelper rather than the helper's dbHelper and runs one query per detail
        /// row. Rows whose vipcardid is -1 are skipped. Other rows get the card code and stored
        /// balance when a card row is found, and are left as they are when none is.
        /// </summary>
        private void LoadVipCardCzyemoney(IHashObjectList billdetails)
        {
            string sqlcmd = "";
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                foreach (IHashObject row in billdetails)
                {
                    if (row["vipcardid"].ToString() == "-1")
                        continue;
                    // Single quotes are doubled before the ID is placed in the SQL text.
                    sqlcmd = string.Format("SELECT vipcardcode,czyemoney FROM nVipCardSign WHERE VipCardID='{0}' ",row["vipcardid"].ToString().Replace("'", "''"));
                    DataRow ret = dbhelper.ExecuteFirstRowSQL(sqlcmd);
                    if (ret != null)
                    {
                        row["vipcardcode"] = ret["vipcardcode"].ToString();
                        row["czyemoney"]= ret["czyemoney"].ToString();
                    }

                }

            }

        }
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            //执行单据保存及审核
            PassAchGathering command = new PassAchGathering();
            return command.Pass(bill);
        }
    }
}
