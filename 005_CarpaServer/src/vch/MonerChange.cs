/*
 * Covers how money bills such as expense, fixed-asset and other-income bills are saved, and the
 * page service and helper for the money change bill, type 77. PassAchMoneyBill extends PassVch:
 * CheckDetails validates each detail's account against a category chosen by bill type and sets the
 * bill totals. Detail rows are then written either one call per row or as one table parameter, and
 * attachments carrying the bill's GUID are linked to the bill number. AutoCreateComment builds a
 * default summary from the first detail. MoneyChangeBillService hands the type-77 column rights to
 * the page, and MoneyChangeBillHelper creates, loads and saves type-77 bills.
 */
using System;
using Galbenia.Web.Script;
using Carpa;
using System.Collections.Generic;
using CarpaServer;
using System.Web.Services;
using Galbenia.Web.Ajax;
using CarpaServer.Vch;
using CarpaServer.AC;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    using System.Data;
using Galbenia.Web.Script;
    public class PassAchMoneyBill : PassVch
    {
        public PassAchMoneyBill() { }

        /// <summary>
        /// 保存单据明细
        /// </summary>
        protected override void BillDetailSave()
        {
            // Each detail is inserted by its own GP_InsertMoneyBill call. A failure is handed to
            // CheckSystemExceptionError with the message "创建单据明细失败".
            foreach (var detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@ATypeID", detail.typeid);
                    dbHelper.AddParameter("@Total", detail.total);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertMoneyBill");
                }
                catch (Exception err)
                {
                    utils.CheckSystemExceptionError(true, err, "创建单据明细失败，请确认后重试！");
                }
            }
            // Attachment rows in both BillAttachFilesLog and BillAttachFiles that carry this bill
            // GUID receive the bill's number. When billguid is empty this step is skipped.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        protected override void BillDetailSaveDT()
        {
            // The value assignments below use the same i++ sequence, so they must stay in this
            // array's order.
            string[] fieldArray = { "ATypeId", "Total", "Comment", "NTotal" };


            // The columns are added without a type, so the DataTable column type is string, and
            // the values are converted on assignment.
            DataTable tb = new DataTable();
            int i = 0;
            for (; i < fieldArray.Length; i++)
            {
                tb.Columns.Add(fieldArray[i]);
            }
            DataRow dr;
            foreach (var detail in bill.Details)
            {
                dr = tb.NewRow();
                i = 0;
                dr[fieldArray[i++]] = detail.nid;
                dr[fieldArray[i++]] = detail.total;
                dr[fieldArray[i++]] = detail.Base;
                dr[fieldArray[i++]] = detail.NTotal;
                tb.Rows.Add(dr);
            }
            try
            {
                dbHelper.AddParameter("@BillNumberId", bill.billnumberid);
                dbHelper.AddParameter("@STypeID", bill.stypeid);
                dbHelper.AddParameter("@tb", tb);
                // All details go to the database in one procedure call, through the table
                // parameter @tb.
                dbHelper.ExecuteNonQueryProcedure("GP_InsertMoneyBillDT");
            }
            catch (Exception err)
            {
                utils.CheckSystemExceptionError(true, err, "创建单据明细失败，请确认后重试！");
            }

            // After the detail insert, the bill's quantity and money totals are passed to
            // UpdateIniBillJs.
            utils.UpdateIniBillJs(bill.Ext.totalQty, bill.ncomleteQty, bill.ntotalmoney, bill.ncompletetotal);
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        /// <summary>
        /// 检查单据明细
        /// </summary>
        protected override void CheckDetails()
        {
            base.CheckDetails();
            //检查明细科目
            int atype = 1;

            // The category each detail's account must belong to: 2 for expense, allocation and
            // cash-expense bills; 4 for the three fixed-asset bills; 3 for other income; 1 for
            // expense-happen and every other type.
            switch (bill.BillType)
            {
                case BillType.EXPENSE_VCHTYPE:
                    atype = 2;
                    break;
                case BillType.FIXED_BUY_VCHTYPE:
                    atype = 4;
                    break;
                case BillType.FIXED_SALE_VCHTYPE:
                    atype = 4;
                    break;
                case BillType.FIXED_DEPRECIATION_VCHTYPE:
                    atype = 4;
                    break;
                case BillType.EXPENSE_HAPPEN_VCHTYPE:
                    atype = 1;
                    break;
                case BillType.EXPENSE_ALLOCATE_VCHTYPE:
                    atype = 2;
                    break;
                case BillType.EXPENSE_CASH_VCHTYPE:
                    atype = 2;
                    break;
                case BillType.OTHER_INCOME_VCHTYPE:
                    atype = 3;
                    break;
                default:
                    atype = 1;
                    break;
            }

            decimal amount = 0m, ntotal = 0m;
            Detail row;
            // Every detail's account is checked, then its total and NTotal are added; for example
            // totals of 100 and 50 make totalMoney 150.
            for (int i = 0; i < bill.Details.Count; i++)
            {
                row = bill.Details[i];
                utils.CheckDetailsAType(row, atype);
                amount = amount + row.total;
                ntotal = ntotal + row.NTotal;
            }
            bill.Ext.totalMoney = amount;
            bill.ntotalmoney = ntotal;
            // Only cash-expense bills also copy the two sums into the in-money fields.
            if (bill.BillType == BillType.EXPENSE_CASH_VCHTYPE)
            {
                bill.totalInMoney = amount;
                bill.ntotalinmoney = ntotal;
            }
        }

        /// <summary>
        /// 自动生成摘要
        /// </summary>
        /// <returns></returns>
        protected override string AutoCreateComment()
        {
            // The summary uses the first detail's name, so the bill must have at least one detail
            // by this point.
            string firstBase = bill.efullname;
            string firstA = bill.Details[0].fullname;
            decimal amt = bill.Ext.totalMoney;
            // The amount appears only in the expense, cash-expense and other-income texts,
            // formatted to 2 places by FormatNumberZero. Any bill type not listed gets an empty
            // summary.
            switch (bill.BillType)
            {
                case BillType.EXPENSE_VCHTYPE:
                    return string.Format("【{0}】等费用共{1}元：{2}", firstA, AppUtils.FormatNumberZero(amt, 2), firstBase);
                case BillType.FIXED_BUY_VCHTYPE:
                    return string.Format("购置【{0}】等固定资产：{1}", firstA, firstBase);
                case BillType.FIXED_SALE_VCHTYPE:
                    return string.Format("变卖【{0}】等固定资产：{1}", firstA, firstBase);
                case BillType.FIXED_DEPRECIATION_VCHTYPE:
                    return string.Format("折旧【{0}】等固定资产：{1}", firstA, firstBase);
                case BillType.EXPENSE_HAPPEN_VCHTYPE:
                    return string.Format("待摊：{0}", firstBase);
                case BillType.EXPENSE_ALLOCATE_VCHTYPE:
                    return string.Format("摊销：{0}", firstBase);
                case BillType.EXPENSE_CASH_VCHTYPE:
                    return string.Format("付【{0}】等费用{1}元：{2}", firstA, AppUtils.FormatNumberZero(amt, 2), firstBase);
                case BillType.OTHER_INCOME_VCHTYPE:
                    return string.Format("【{0}】等收入共{1}元：{2}", firstA, AppUtils.FormatNumberZero(amt, 2), firstBase);
                default:
                    break;
            }
            return string.Empty;
        }
    }

[NeedLogin]
public class MoneyChangeBillService : MoneyBillService
{
    public override void Initialize()
    {
        base.Initialize();
        // The two limits that control loading audited bills and validating saves are passed to the
        // page.
        Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_MONEY_CHANGE_VCHTYPE;
        Context["VaildataSave"] = Limit.LIMIT_MONEY_CHANGE_VCHPASS;
        // Administrators always see the upload control; other users see it only when they hold
        // LIMIT_BILL_UPLOADFILES.
        Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;

        // The column rights for bill type 77 control whether the total, ntotal and base columns
        // are shown.
        OperatorBillAuthority authInfo = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(77));
        Context["totalVisible"] = authInfo.CanShow("total");
        Context["ntotalVisible"] = authInfo.CanShow("ntotal");
        Context["baseVisible"] = authInfo.CanShow("base");
    }

    /// <summary>
    /// The base MoneyBillService obtains this type's helper through this factory.
    /// </summary>
    protected override IMoneyBillHelper CreateBillHelper(DbHelper dbHelper)
    {
        return new MoneyChangeBillHelper(dbHelper);
    }
}
public class MoneyChangeBillHelper : MoneyBillHelper
{
    public MoneyChangeBillHelper(DbHelper dbHelper)
        : base(dbHelper)
    {

    }

    /// <summary>
    /// 得到系统帐套、本位币等系统默认表头
    /// </summary>
    /// <returns></returns>
    private IHashObject GetSysBaseAccountCurrency()
    {
        IHashObject newBill = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
        return newBill;
    }

    public override IHashObject NewBill()
    {
        // The system default header is copied into a new type-77 money bill index, and that index
        // is returned.
        IHashObject newBill = GetSysBaseAccountCurrency();
        IHashObject billIndex = BillUtils.NewMoneyBill(dbHelper, 77);

        newBill.CopyTo(billIndex);
        return billIndex;
    }

    public override Galbenia.Web.Script.IHashObject LoadBill(int billnumberId)
    {
        IHashObject billIndex = BillUtils.LoadBillIndex(dbHelper, billnumberId);
        // Returns null when no bill index exists for the number, and does not load any details.
        if (billIndex == null) return null;
        billIndex["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), 77);

        // Details are loaded under the key "MoveMoneyBill".
        BillUtils.LoadMoneyBill(dbHelper, billIndex, "MoveMoneyBill");
        return billIndex;
    }

    public override Galbenia.Web.Script.IHashObjectList SaveBill(Galbenia.Web.Script.IHashObject bill)
    {
        // Saving is delegated to PassAchMoveMoney, and the list its Pass method returns is passed
        // back to the caller.
        PassAchMoveMoney pass = new PassAchMoveMoney();

        return pass.Pass(bill);
    }
}

}
