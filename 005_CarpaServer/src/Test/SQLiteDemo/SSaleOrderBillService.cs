/*
 * Serves a goods bill of type 140 together with a set of whole-table lookups. Initialize fills
 * Context with per-field visibility from the operator's permissions for bill type 140, combined
 * with the tax and discount grid flags. It also marks price and amount fields read-only and copies
 * several Limit permissions into Context. CreateBillHelper and GetBillType hand GoodsBillService
 * this bill type and an SSaleOrderBillHelper, which creates new bills through BillUtils. Each
 * [WebMethod] getter opens its own DbHelper and returns every row of one table.
 */
#region

using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;
using CarpaServer.Vch;

#endregion

namespace CarpaServer.Test.SQLiteDemo
{
    [NeedLogin]
    public class SSaleOrderBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = true;
            Context["VaildataSave"] = true;
            // The same bill type number that GetBillType returns is passed here as a string, so
            // the permission lookup and the bill stay in step; change both together.
            OperatorBillAuthority bill = new OperatorBillAuthority(UserInfo.UserID, (140).ToString());
            Context["qtyVisible"] = bill.CanShow("qty");
            Context["priceVisible"] = bill.CanShow("price");
            Context["totalVisible"] = bill.CanShow("total");
            // Context["taxgridtype"] must already hold a bool here because it is unboxed directly.
            // A tax column is visible only when that grid flag is on and the operator may see the
            // field; the discount lines below follow the same rule with discountgridtype.
            Context["taxVisible"] = (bool) Context["taxgridtype"] && bill.CanShow("tax");
            Context["taxpriceVisible"] = (bool) Context["taxgridtype"] && bill.CanShow("taxprice");
            Context["taxtotalVisible"] = (bool) Context["taxgridtype"] && bill.CanShow("taxtotal");
            Context["discountVisible"] = (bool) Context["discountgridtype"] && bill.CanShow("discount");
            Context["discountpriceVisible"] = (bool) Context["discountgridtype"] && bill.CanShow("discountprice");
            Context["discounttotalVisible"] = (bool) Context["discountgridtype"] && bill.CanShow("discounttotal");
            Context["baseVisible"] = bill.CanShow("base");

            bool limitReadOnly = true;
            Context["priceReadOnly"] = limitReadOnly;
            Context["taxpriceReadOnly"] = limitReadOnly;
            Context["taxReadOnly"] = limitReadOnly;
            Context["discountpriceReadOnly"] = limitReadOnly;
            // Because limitReadOnly is true, the || short-circuits and UserConfig's gridtype is
            // never read. If limitReadOnly became false, total would be editable only when
            // gridtype equals "3", and UserConfig would then have to be a HashObject holding a
            // string gridtype.
            Context["totalReadOnly"] = limitReadOnly || ((string) ((HashObject) Context["UserConfig"])["gridtype"] != "3");
            Context["taxtotalReadOnly"] = limitReadOnly;
            Context["discounttotalReadOnly"] = limitReadOnly;
            Context["discountReadOnly"] = limitReadOnly;

            // Each Limit value is stored under a differently named Context key, so renaming either
            // side breaks the pairing.
            Context["showVkInfo"] = Limit.LIMIT_QP_HISBUYORDER;
            Context["ShowPtypeDetail"] = Limit.LIMIT_QP_PTYPEDETAIL;
            Context["virtualKcXj"] = Limit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE;
            Context["historyBj"] = Limit.LIMIT_QP_HISQUOTEPRICE;
            Context["stockDistribute"] = Limit.LIMIT_QP_STOCKDISTRIBUTING;
            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
        }

        /// <summary>
        /// Each call wraps the supplied dbHelper in a new SSaleOrderBillHelper, which works with
        /// bill type 140.
        /// </summary>
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new SSaleOrderBillHelper(dbHelper);
        }

        protected override int GetBillType()
        {
            return 140;
        }

        /// <summary>
        /// Each lookup below opens a fresh DbHelper, returns every row of one table with no filter
        /// or ordering, and disposes the helper when the using block exits.
        /// </summary>
        [WebMethod]
        public IHashObjectList GetAtypeData()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select * from atype");
            }
        }

        [WebMethod]
        public IHashObjectList GetBillIndex()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select * from billindex");
            }
        }

        [WebMethod]
        public IHashObjectList GetBtype()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select * from btype");
            }
        }

        [WebMethod]
        public IHashObjectList GetDepartment()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select * from department");
            }
        }

        [WebMethod]
        public IHashObjectList GetEmployee()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select * from employee");
            }
        }

        [WebMethod]
        public IHashObjectList GetGoodsStocks()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select * from goodsstocks");
            }
        }

        [WebMethod]
        public IHashObjectList GetInOutStocktable()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select * from InOutstocktable");
            }
        }

        [WebMethod]
        public IHashObjectList GetOrderBill()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select * from orderbill");
            }
        }

        [WebMethod]
        public IHashObjectList GetOrderIndex()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select * from orderindex");
            }
        }

        [WebMethod]
        public IHashObjectList GetPtype()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select * from ptype");
            }
        }

        [WebMethod]
        public IHashObjectList GetSaleBill()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select * from SaleBill");
            }
        }

        [WebMethod]
        public IHashObjectList GetStock()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                var data = dbHelper.Select("select * from Stock");
                // Each row's value under "add" is copied to the key "[Add]" before the old key is
                // removed, so the value survives the rename and callers see only "[Add]".
                foreach (var item in data)
                {
                    item["[Add]"] = item["add"];
                    item.Remove("add");
                }
                return data;
            }
        }

        [WebMethod]
        public IHashObjectList GetStype()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select * from stype");
            }
        }
    }

    public class SSaleOrderBillHelper : GoodsBillHelper
    {
        public SSaleOrderBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        /// <summary>
        /// Builds an empty goods bill of type 140 through BillUtils, using this helper's dbHelper.
        /// </summary>
        public override IHashObject NewBill()
        {
            return BillUtils.NewGoodsBill(dbHelper, 140);
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            return null;
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            return null;
        }
    }
}
