/*
 * Provides a goods bill page for bill type 140 on top of GoodsBillService. Initialize sets column
 * visibility from the operator's permissions for type 140 combined with the tax and discount grid
 * flags already in Context. It marks every price, total, tax and discount column read-only and
 * copies several Limit permission flags. CreateBillHelper supplies SQLiteRetailBillHelper, whose
 * NewBill builds a type-140 bill through BillUtils. GetAllBillIndex returns the Stock table.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Vch;
using CarpaServer.Service;

namespace CarpaServer.Test
{
    [NeedLogin]
    public class SQLiteRetailBillService : GoodsBillService
    {
        public override void Initialize()
        {
            // taxgridtype, discountgridtype and UserConfig are read from Context after this call.
            // The (bool) casts below throw if either flag is missing or null.
            base.Initialize();
            // 默认加载最后一张单据。
            Context["LoadAuditBill"] = true;
            // 校验保存单据格式
            Context["VaildataSave"] = true;

            // The authority uses "140", the same bill type that GetBillType and NewBill use.
            OperatorBillAuthority billAuthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(140));
            Context["qtyVisible"] = billAuthority.CanShow("qty");
            Context["priceVisible"] = billAuthority.CanShow("price");
            Context["totalVisible"] = billAuthority.CanShow("total");

            // A tax column is visible only when the tax grid is on and the operator may see that
            // field. The discount lines below follow the same rule.
            Context["taxVisible"] = (bool)Context["taxgridtype"] && billAuthority.CanShow("tax");
            Context["taxpriceVisible"] = (bool)Context["taxgridtype"] && billAuthority.CanShow("taxprice");
            Context["taxtotalVisible"] = (bool)Context["taxgridtype"] && billAuthority.CanShow("taxtotal");

            Context["discountVisible"] = (bool)Context["discountgridtype"] && billAuthority.CanShow("discount");
            Context["discountpriceVisible"] = (bool)Context["discountgridtype"] && billAuthority.CanShow("discountprice");
            Context["discounttotalVisible"] = (bool)Context["discountgridtype"] && billAuthority.CanShow("discounttotal");


            Context["baseVisible"] = billAuthority.CanShow("base");
            // Because priceReadOnly is fixed at true, every ReadOnly flag below ends up true. For
            // totalReadOnly the || short-circuits, so UserConfig's gridtype is never read, even
            // when it is "3".
            bool priceReadOnly = true;
            Context["priceReadOnly"] = priceReadOnly;
            Context["taxpriceReadOnly"] = priceReadOnly;
            Context["taxReadOnly"] = priceReadOnly;
            Context["discountpriceReadOnly"] = priceReadOnly;

            Context["totalReadOnly"] = (priceReadOnly || (string)((HashObject)Context["UserConfig"])["gridtype"] != "3");
            Context["taxtotalReadOnly"] = priceReadOnly;
            Context["discounttotalReadOnly"] = priceReadOnly;

            Context["discountReadOnly"] = priceReadOnly;

            //是否显示往来单位上次购进价等
            Context["showVkInfo"] = Limit.LIMIT_QP_HISBUYORDER;

            //是否显示商品明细
            Context["ShowPtypeDetail"] = Limit.LIMIT_QP_PTYPEDETAIL;

            //权限显示
            Context["virtualKcXj"] = Limit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE;
            Context["historyBj"] = Limit.LIMIT_QP_HISQUOTEPRICE;

            Context["stockDistribute"] = Limit.LIMIT_QP_STOCKDISTRIBUTING;

            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new SQLiteRetailBillHelper(dbHelper);
        }

        protected override int GetBillType()
        {
            // This must stay equal to the 140 used in Initialize and in
            // SQLiteRetailBillHelper.NewBill.
            return 140;
        }

        [WebMethod]
        public IHashObjectList GetAllBillIndex()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns every column of every Stock row, with no filter.
                return dbHelper.Select("select * from Stock");
            }
        }
    }

    public class SQLiteRetailBillHelper : GoodsBillHelper
    {
        public SQLiteRetailBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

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
