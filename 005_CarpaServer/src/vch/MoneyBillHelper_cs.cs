/*
 * Bill helpers for money bills. The abstract base keeps a caller-supplied DbHelper and resolves
 * grid base-info lookups, leaving new, load and save to subclasses. PreSettleBillHelper builds a
 * new bill of type 189 from page parameters, filling parties, the department account, bill code,
 * balances and currency. It loads a saved bill with its details and each card's stored balance,
 * and hands saving to PassAchPreBill. BillUtils calls run on the shared DbHelper, while the
 * department-account and card-balance queries open their own.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Common;
using Galbenia.Web.Script;
using CarpaServer.Service;
using CarpaServer.AC;
using System.Data;

namespace CarpaServer.Vch
{
    public abstract class MoneyBillHelper : IMoneyBillHelper
    {
        /// <summary>
        /// Supplied by the caller and not disposed by these classes.
        /// </summary>
        protected DbHelper dbHelper;

        public MoneyBillHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Returns the single matching record when exactly one comes back, and null when none does.
        /// With several hits, a record is kept only if the typed usercode or fullname passes
        /// AppUtils.CheckExists against that record's code or name joined with its pycode. Exactly
        /// one survivor is returned; otherwise the result is a record holding only usercode "*".
        /// </summary>
        public virtual IHashObject GridQueryInfo(HashObject info)
        {
            IHashObjectList list = BillUtils.QueryGridBaseInfo(dbHelper, info);
            if (list.Count == 0)
            {
                return null;
            }
            else if (list.Count == 1)
            {
                return list[0];
            }
            else
            {
                HashObjectList newList = new HashObjectList();
                for (int i = 0, count = list.Count; i < count; i++)
                {
                    IHashObject rec = list[i];
                    // For a record with usercode A01 and pycode XS, the first test checks info's
                    // usercode against "A01,XS".
                    if (AppUtils.CheckExists((string)info["usercode"], rec["usercode"] + "," + rec["pycode"])
                        || AppUtils.CheckExists((string)info["fullname"], rec["fullname"] + "," + rec["pycode"]))
                        newList.Add(rec);
                }
                if (newList.Count == 1)
                    return newList[0];
                else
                {
                    // Zero survivors and several survivors both end here with the same "*" marker
                    // record.
                    HashObject newRec = new HashObject();
                    newRec["usercode"] = "*";
                    return newRec;
                }
            }
        }

        public abstract IHashObject NewBill();
        public abstract IHashObject LoadBill(int billNumberId);
        public abstract IHashObjectList SaveBill(IHashObject bill);
    }

    public class PreSettleBillHelper : MoneyBillHelper
    {
        /// <summary>
        /// Page parameters from the creating service. Null, empty, or an isini entry alone all lead
        /// NewBill to the base-currency branch.
        /// </summary>
        private IHashObject queryparams = null;

        public PreSettleBillHelper(DbHelper dbHelper, IHashObject pageparams)
            : base(dbHelper)
        {
            this.queryparams = pageparams;
        }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject hor = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return hor;
        }

        private IHashObject GetAccountCurrencyByCID(int cid)
        {
            IHashObject hor = VoucherBillUtils.GetAccountCurrencyByCID(dbHelper, cid);
            return hor;
        }

        /// <summary>
        /// Starts from BillUtils' default money bill of type 189, with blank balance fields. A
        /// changed etypeid, stypeid or billdate, or an empty bill code, produces a fresh bill code.
        /// Balances and the currency for cid are then filled in.
        /// </summary>
        public override IHashObject NewBill()
        {
            IHashObject baseSetting = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewMoneyBill(dbHelper, 189);
            bill["araptotal"] = "";		//往来余额
            bill["ysyftotal"] = "";		//预收预付余额
            // A request whose only entry is isini is treated as having no parameters.
            if (queryparams != null
                && queryparams.Count != 0
                && !(queryparams.Count == 1 && queryparams.ContainsKey("isini")))
            {
                bool createBillCode = false;
                if (bill.GetValue<string>("etypeid", "") != queryparams.GetValue<string>("etypeid", ""))
                {
                    createBillCode = true;
                    bill["etypeid"] = queryparams.GetValue<string>("etypeid", "");
                    bill["efullname"] = queryparams.GetValue<string>("efullname", "");
                }

                bill["dtypeid"] = queryparams.GetValue<string>("dtypeid", "");
                bill["dfullname"] = queryparams.GetValue<string>("dfullname", "");

                // A changed stypeid also fetches the default account for that stypeid and bill
                // type through Web_GetAtype. If no row comes back, atypeid1 keeps its default.
                if (bill.GetValue<string>("stypeid", "") != queryparams.GetValue<string>("stypeid", ""))
                {
                    createBillCode = true;
                    bill["stypeid"] = queryparams.GetValue<string>("stypeid", "");
                    bill["sfullname"] = queryparams.GetValue<string>("sfullname", "");
                    //根据部门带出对应的账户
                    using (DbHelper db = AppUtils.CreateDbHelper())
                    {
                        int ret = 0;
                        db.AddParameter("stypeid", bill["stypeid"]);
                        db.AddParameter("billtypeid", bill["billtype"]);
                        DataTable dt = db.ExecuteProcedureAndReturnValue("Web_GetAtype",ref ret);
                        if (dt.Rows.Count > 0)
                        {
                            bill["atypeid1"] = dt.Rows[0]["atypeid1"];
                            bill["atypeid1name"] = dt.Rows[0]["atypeid1name"];
                        }
                    }
                }
                bill["dealbtypeid"] = queryparams.GetValue<string>("dealbtypeid", "");
                bill["dealbname"] = queryparams.GetValue<string>("dealbname", "");

                bill["btypeid"] = queryparams.GetValue<string>("btypeid", "");
                bill["bfullname"] = queryparams.GetValue<string>("bfullname", "");

                bill["comment"] = queryparams.GetValue<string>("comment", "");
                //判断单据日期是否更改
                if(bill.GetValue<DateTime>("billdate",DateTime.MinValue)!=queryparams.GetValue<DateTime>("billdate",DateTime.MinValue))
                {
                    createBillCode = true;
                    bill["billdate"] = queryparams.GetValue<string>("billdate", "");
                }
                // Runs only after etypeid, stypeid and billdate are settled, because the whole
                // bill is passed to GetBillCode.
                if (createBillCode || string.IsNullOrEmpty(bill.GetValue<string>("billcode")))
                    bill["billcode"] = BillUtils.GetBillCode(dbHelper, bill);

                //客户往来和部门往来余额
                string bTypeID = bill["btypeid"].ToString();
                // Falls back to the user's stypeid only when the bill has no stypeid key.
                string sTypeID = (bill.ContainsKey("stypeid")) ? bill["stypeid"].ToString() : UserInfo.StypeID;
                //增加币种参数
                if (!string.IsNullOrEmpty(bTypeID) && !string.IsNullOrEmpty(sTypeID))
                {
                    // Reached only when both ids are non-empty; otherwise araptotal and ysyftotal
                    // stay empty strings. Values are formatted to 2 decimals.
                    IHashObject ht = CarpaServer.Stat.StatUtils.GetBtypeArApTotalByCID(bTypeID, sTypeID, queryparams.GetValue<string>("cid", ""));
                    bill["araptotal"] = AppUtils.FormatNumberZero(ht["artotal"], 2);
                    bill["ysyftotal"] = AppUtils.FormatNumberZero(ht["ystotal"], 2);
                }

                // A missing cid becomes 0. The returned currency fields are copied over the bill.
                IHashObject accountCurrency = GetAccountCurrencyByCID(queryparams.GetValue<int>("cid", 0));
                accountCurrency.CopyTo(bill);
            }
            else
                baseSetting.CopyTo(bill);
            return bill;
        }

        /// <summary>
        /// Returns null when no bill index exists for the id. Otherwise it attaches the
        /// include-file flag, loads the money details as PreBill, and then adds each detail's card
        /// code and stored balance.
        /// </summary>
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            if (bill == null)
                return null;
            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 189);
            //使用“预收单”替代“收款单”
            BillUtils.LoadMoneyBill(dbHelper, bill, "PreBill");
            LoadVipCardCzyemoney((IHashObjectList)bill["details"]);
            return bill;
        }

        /// <summary>
        /// Opens its own connection and runs one query per detail. Details whose vipcardid is -1
        /// are skipped, and a card with no nVipCardSign row leaves its detail unchanged.
        /// </summary>
        private void LoadVipCardCzyemoney(IHashObjectList billdetails)
        {
            string sql = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                foreach (IHashObject det in billdetails)
                {

                    if (det["vipcardid"].ToString() == "-1")//预收帐
                    {
                        continue;
                    }
                    sql = "SELECT vipcardcode,czyemoney FROM nVipCardSign WHERE VipCardID=@vipcardid ";
                    dbHelper.AddParameter("vipcardid", det["vipcardid"].ToString());
                    DataRow dr = dbHelper.ExecuteFirstRowSQL(sql);
                    if (dr != null)
                    {
                        det["vipcardcode"] = dr["vipcardcode"].ToString();
                        det["czyemoney"] = dr["czyemoney"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Saving goes to a new PassAchPreBill, and its Pass result is returned unchanged.
        /// </summary>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassAchPreBill pass = new PassAchPreBill();
            return pass.Pass(bill);
        }
    }
}
