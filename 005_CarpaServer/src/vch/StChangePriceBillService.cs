/*
 * Runs the price adjustment bill page. Initialize exposes limit flags and per-field visibility,
 * combining the operator's bill authority with the tax and discount grid flags already placed in
 * Context by base.Initialize. StChangePriceBillHelper creates, loads and saves bills through
 * shared bill utilities. PassAchBTypeBill saves account adjustment details either row by row or as
 * one table parameter. It validates each detail's counterpart unit against a type-dependent
 * filter, totals the amounts, and builds an automatic comment that depends on the bill type.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using CarpaServer.Account;
using CarpaServer.AC;
using Galbenia.Web.Ajax;
using CarpaServer.Common;
using CarpaServer.Service;
using System.Data;
using System.Data.SqlClient;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class StChangePriceBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_CHANGE_PRICE_VCHTYPE;
            Context["VaildataSave"] = Limit.LIMIT_COMMISSION_BUY_CHANGE_PRICE_VCHPASS;
            // Administrators can always upload files; other users depend on the upload limit.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;

            OperatorBillAuthority oba = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE));
            Context["qtyVisible"] = oba.CanShow("qty");
            Context["priceVisible"] = oba.CanShow("price");
            Context["totalVisible"] = oba.CanShow("total");
            // Context["taxgridtype"] must already hold a bool from base.Initialize, or the cast
            // throws; && skips CanShow when the grid flag is false.
            Context["taxVisible"] = (bool)Context["taxgridtype"] && oba.CanShow("tax");
            Context["taxpriceVisible"] = (bool)Context["taxgridtype"] && oba.CanShow("taxprice");
            Context["taxtotalVisible"] = (bool)Context["taxgridtype"] && oba.CanShow("taxtotal");
            // Discount fields follow the same rule, using the discount grid flag.
            Context["discountVisible"] = (bool)Context["discountgridtype"] && oba.CanShow("discount");
            Context["discountpriceVisible"] = (bool)Context["discountgridtype"] && oba.CanShow("discountprice");
            Context["discounttotalVisible"] = (bool)Context["discountgridtype"] && oba.CanShow("discounttotal");
            Context["baseVisible"] = oba.CanShow("base");
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            // The base service uses this factory to get the price-adjustment helper bound to its
            // database helper.
            return new StChangePriceBillHelper(dbHelper);
        }
    }

    /// <summary>
    /// 价格调整业务单据代码文件
    /// </summary>
    public class StChangePriceBillHelper : GoodsBillHelper
    {
        public StChangePriceBillHelper(DbHelper dbHelper) : base(dbHelper) { }



        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject rs = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return rs;
        }

        public override IHashObject NewBill()
        {
            // The system base-currency values are copied into the freshly created goods bill of
            // this bill type.
            IHashObject bill1 = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, (int)BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE);
            bill1.CopyTo(bill);
            return bill;
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            // Returns null when no bill index exists for the id, before any detail loading.
            IHashObject bill = BillUtils.LoadBillIndex(dbHelper, billnumberId);
            if (bill == null)
                return null;

            bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE);
            BillUtils.LoadBuySaleBillDetails(dbHelper, bill, "CommissionBill", "1");
            // When cost-price checking is not allowed, the bill and every detail row are marked
            // nocostlimit; the details entry must be a HashObjectList.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                bill["nocostlimit"] = true;
                HashObjectList detailsList = (HashObjectList)bill["details"];
                for (int i = 0; i < detailsList.Count; i++)
                {
                    detailsList[i]["nocostlimit"] = true;
                }
            }
            return bill;

        }


        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving is handed entirely to PassVchCommission, and its result is returned
            // unchanged.
            PassVchCommission VchCom = new PassVchCommission();
            return VchCom.Pass(bill);
        }
    }

    public class PassAchBTypeBill : PassVch
    {
        protected override void BillDetailSave()
        {
            // Calls GP_InsertAdDebtBill once per detail and re-adds every parameter each time. The
            // detail's Base value is stored as the comment. Any exception goes to
            // CheckSystemExceptionError with the detail-creation message.
            foreach (Detail entry in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BTypeID", entry.typeid);
                    dbHelper.AddParameter("@Total", entry.total);
                    dbHelper.AddParameter("@Comment", entry.Base);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertAdDebtBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
            // A non-empty bill guid links attachment rows that were uploaded before the bill had a
            // number to the saved billnumberid.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;" +
                    "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }

        }
        protected override void BillDetailSaveDT()
        {
            // Column order must match the j++ assignments below, because each value is placed by
            // position in this array.
            string[] arrstrCols = { "BillNumberID", "BTypeID", "Total", "Comment", "STypeID", "ntotal", "NCompleteTotal", "completetotal" };

            DataTable dt = new DataTable();
            int j = 0;
            for (; j < arrstrCols.Length; j++)
            {
                dt.Columns.Add(arrstrCols[j]);
            }
            foreach (Detail entry in bill.Details)
            {
                DataRow row = dt.NewRow();
                j = 0;
                row[arrstrCols[j++]] = bill.billnumberid;
                row[arrstrCols[j++]] = entry.typeid;
                row[arrstrCols[j++]] = entry.total;
                row[arrstrCols[j++]] = entry.Base;
                row[arrstrCols[j++]] = bill.stypeid;
                row[arrstrCols[j++]] = entry.NTotal;
                row[arrstrCols[j++]] = entry.NCompleteTotal;
                row[arrstrCols[j++]] = entry.CompleteTotal;
                dt.Rows.Add(row);
            }
            try
            {
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertAdDebtBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }
            // Runs after the batch insert, passing the bill's totals; the row-by-row save path
            // does not make this call.
            utils.UpdateIniBillJs(0, 0, bill.ntotalmoney, bill.ncompletetotal);

            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;" +
                    "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }
        protected override void CheckDetails()
        {
            base.CheckDetails();

            string addtop;

            //收入，对外预收
            if (bill.BillType == BillType.GETMONEY_REDUCE_VCHTYPE || bill.BillType == BillType.GETMONEY_ADD_VCHTYPE)
            {
                addtop = string.Format(" AND LEFT(TypeID,5)='00001' AND TypeID LIKE '{0}'", UserInfo.PublicManBty + "%");
            }
            else if (bill.BillType == BillType.PUTMONEY_ADD_VCHTYPE || bill.BillType == BillType.PUTMONEY_REDUCE_VCHTYPE)
            {
                addtop = string.Format(" AND LEFT(TypeID,5)='00002' AND TypeID LIKE '{0}'", UserInfo.PublicManBty2 + "%");
            }
            else
            {
                addtop = string.Empty;
            }
            // When IfBillCode is set, it replaces the type-based filter with a filter matching
            // either prefix.
            if (UserConfig.IfBillCode)
            {
                addtop = string.Format(" AND (TypeID LIKE '{0}' OR TypeID LIKE '{1}')", UserInfo.PublicManBty + "%", UserInfo.PublicManBty2 + "%");

            }

            decimal totaloriginal = 0;
            decimal total = 0;
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail entry = bill.Details[i];
                // A valid unit is a leaf (SonNum = 0), not deleted, and not at level 0 or 1.
                String sqlstr = "SELECT TOP 1 TypeID FROM BType WHERE SonNum=0 AND Deleted=0 AND Leveal NOT IN (0,1) AND TypeID=@typeid" + addtop;
                dbHelper.AddParameter("@typeid", entry.typeid);
                IHashObject row = dbHelper.SelectFirstRow(sqlstr);
                // The row index is shown one-based in the error message.
                VchUtils.CheckError(row == null, "单据第{0}行，【{1}】不是一个正确的往来单位！", entry.__rowIndex + 1, entry.fullname);
                totaloriginal += entry.total;
                total += entry.NTotal;
                // For opening bills, the completed totals are added onto the bill's existing
                // values, not reset first.
                if (bill.isini == 1)
                {
                    bill.ncompletetotal += entry.NCompleteTotal;
                    bill.completetotal += entry.CompleteTotal;
                }
            }

            bill.Ext.totalMoney = totaloriginal;
            bill.ntotalmoney = total;

        }

        protected override string AutoCreateComment()
        {
            // GETMONEY_ADD and PUTMONEY_REDUCE produce the profit wording ("盈利"); GETMONEY_REDUCE
            // and PUTMONEY_ADD produce the loss wording ("亏损"). Both use the first detail's name
            // and ntotalmoney formatted to two decimals, so the bill needs at least one detail.
            // Any other type yields an empty comment.
            if (bill.BillType == BillType.GETMONEY_ADD_VCHTYPE || bill.BillType == BillType.PUTMONEY_REDUCE_VCHTYPE)
            {
                return "调账：在【" + bill.Details[0].fullname + "】等的往来账上盈利" + AppUtils.FormatNumberZero(bill.ntotalmoney, 2) + bill.fullname + "：" + bill.efullname;

            }
            else if (bill.BillType == BillType.GETMONEY_REDUCE_VCHTYPE || bill.BillType == BillType.PUTMONEY_ADD_VCHTYPE)
            {
                return "调账：在【" + bill.Details[0].fullname + "】等的往来账上亏损" + AppUtils.FormatNumberZero(bill.ntotalmoney, 2) + bill.fullname + "：" + bill.efullname;
            }
            return string.Empty;
        }
    }
}
