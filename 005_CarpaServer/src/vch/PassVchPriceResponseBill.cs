/*
 * Handles posting of a price-quote bill by overriding PassVch steps. CheckDetails validates each
 * row, builds per-row confirmation prompts with optional cost and stock-alarm checks, and totals
 * quantity and tax amounts. Save runs the base save and then CheckPromotePrice with bill.flag
 * forced to 1. Details are written either row by row through Gp_InsertQuotePriceBill or all at
 * once as a table to Gp_InsertQuotePriceBillDT, and both paths relink attachment records by bill
 * GUID. AutoCreateComment builds the remark from the first row.
 */
using System;
using System.Data;

using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
	public class PassVchPriceResponseBill : PassVch
	{
        public PassVchPriceResponseBill()
            : base()
		{
		}

        /// <summary>
        /// Stores a caller-supplied DbHelper in the inherited field; the parameterless base
        /// constructor still runs first.
        /// </summary>
        public PassVchPriceResponseBill(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        protected override void Save()
        {
            //生成单据类
            base.Save();

            //商品档案的最高价格
            bill.flag = 1;
            utils.CheckPromotePrice();
            bill.flag = 0;
        }

        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@Price", detail.price);
                    // @SaleTotal takes detail.total while @Total takes detail.discounttotal, and
                    // @Comment takes detail.Base; @STypeID comes from the bill header and is the
                    // same on every row.
                    dbHelper.AddParameter("@SaleTotal", detail.total);
                    dbHelper.AddParameter("@Discount", detail.discount);
                    dbHelper.AddParameter("@DiscountPrice", detail.discountprice);
                    dbHelper.AddParameter("@Tax", detail.tax);
                    dbHelper.AddParameter("@Total", detail.discounttotal);
                    dbHelper.AddParameter("@TaxPrice", detail.taxprice);
                    dbHelper.AddParameter("@TaxTotal", detail.taxtotal);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);

                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertQuotePriceBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }

            // When the bill has a GUID, the attachment log rows and the attachment rows stored
            // under that GUID get the new billnumberid, both in one two-statement batch.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        protected override void BillDetailSaveDT()
        {
            // Values are matched by position: each assignment below uses columns[index++], so the
            // Nth assignment fills the Nth name. Adding or moving a column means adding its value
            // at the same position, and a surplus assignment runs past the 39 names and throws.
            string[] columns = new string[] { "BillNumberID", "PTypeID", "Qty", "Price", "SaleTotal", "Discount", "DiscountPrice", "Total", "Tax", "TaxPrice", "TaxTotal", "Comment", "intIsUnit2", "STypeID", "TaxMoney", "NSalePrice", "NSaleTotal", "NDiscountPrice", "NTotal", "NTaxPrice", "NTaxTotal", "NTaxMoney", "UnitId", "NUnitId", "NQty", "UnitRate", "NUnitMsg", "MUnitId", "MQty", "MUnitRate", "MUnitMsg", "MSalePrice", "MDiscountPrice", "MTaxPrice", "CurMSalePrice", "CurMDiscountPrice", "CurMTaxPrice", "ItemId", "IsCombined" };

            DataTable dt = new DataTable();

            for (int i = 0; i < columns.Length; i++)
            {
                // Columns.Add with only a name creates columns of type string, so every value is
                // held in the table in that type.
                dt.Columns.Add(columns[i]);
            }

            foreach (Detail detail in bill.Details)
            {
                DataRow dr = dt.NewRow();
                int index = 0;
                dr[columns[index++]] = bill.billnumberid;
                dr[columns[index++]] = detail.typeid;
                dr[columns[index++]] = detail.qty;
                dr[columns[index++]] = detail.price;
                dr[columns[index++]] = detail.total;
                dr[columns[index++]] = detail.discount;
                dr[columns[index++]] = detail.discountprice;
                dr[columns[index++]] = detail.discounttotal;

                dr[columns[index++]] = detail.tax;
                dr[columns[index++]] = detail.taxprice;
                dr[columns[index++]] = detail.taxtotal;
                dr[columns[index++]] = detail.Base;
                dr[columns[index++]] = detail.isunittwo;
                dr[columns[index++]] = bill.stypeid;

                dr[columns[index++]] = detail.TaxMoney;
                dr[columns[index++]] = detail.NSalePrice;
                dr[columns[index++]] = detail.NSaleTotal;
                dr[columns[index++]] = detail.NDiscountPrice;
                dr[columns[index++]] = detail.NTotal;
                dr[columns[index++]] = detail.NTaxPrice;
                dr[columns[index++]] = detail.NTaxTotal;
                dr[columns[index++]] = detail.NTaxMoney;

                dr[columns[index++]] = detail.UnitId;
                dr[columns[index++]] = detail.NUnitId;
                dr[columns[index++]] = detail.NQty;
                dr[columns[index++]] = detail.UnitRate;
                dr[columns[index++]] = detail.NUnitMsg;
                dr[columns[index++]] = detail.MUnitId;
                dr[columns[index++]] = detail.MQty;
                dr[columns[index++]] = detail.MUnitRate;
                dr[columns[index++]] = detail.MUnitMsg;
                dr[columns[index++]] = detail.MSalePrice;
                dr[columns[index++]] = detail.MDiscountPrice;
                dr[columns[index++]] = detail.MTaxPrice;
                dr[columns[index++]] = detail.CurMSalePrice;
                dr[columns[index++]] = detail.CurMDiscountPrice;
                dr[columns[index++]] = detail.CurMTaxPrice;
                dr[columns[index++]] = detail.ItemId;
                dr[columns[index++]] = detail.IsCombined;
                dt.Rows.Add(dr);
            }

            // All rows go in one call as @details; an empty detail list still sends an empty
            // table.
            try
            {
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteNonQueryProcedure("Gp_InsertQuotePriceBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }

            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        protected override void CheckDetails()
        {
            base.CheckDetails();

            // Only the first row goes through CheckQty, and an empty bill skips it rather than
            // indexing row 0.
            if (bill.Details.Count > 0)
                utils.CheckQty(bill.Details[0]);

            decimal qty = 0;
            decimal tax = 0;
            decimal ntax = 0;

            bool[] flags = { false, SysData.IsFreeItem, false };

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];

                //money and cost check
                utils.CheckDetailNewCol(detail, flags);

                utils.CheckGoodBillDetails(detail);

                utils.CheckGridZeroInputLimit(detail);

                // 处理显示出确认媒体框的情况
                // 1、已经提示过的记录不再提示
                if (bill.checkindex < i)
                {
                    string message = utils.CheckGridZero(detail);

                    //成本价格判断
                    if (bill.flag == 1)
                    {
                        //是否影响成本开启
                        message += utils.CostPriceAnomaly(detail);
                    }

                    // The stock alarm runs only while flag is 1 and the bill has not already
                    // passed this check; a null list means no alarm message for row i.
                    if (bill.flag == 1 && !bill.isStockAlarmCheckPass)
                    {
                        IHashObjectList stockAlarmList = utils.GetStockAlarmExList(bill.Details, 1, i);
                        if (stockAlarmList != null)
                            VchUtils.CreateStockAlarmMessage(stockAlarmList, i, 1);
                    }

                    VchUtils.CheckBillConfirm(message != string.Empty,
                        i,
                        "单据第{0}行商品【{1}】：\n\n{2}",
                        detail.__rowIndex + 1,
                        detail.fullname,
                        message);
                }

                // Totals cover every row: totalQty sums qty, totalMoney sums taxtotal rather than
                // total, and ntotalmoney sums NTaxTotal. For example, taxtotal values of 10.5 and
                // 20 give a totalMoney of 30.5.
                qty += System.Convert.ToDecimal(detail.qty);
                tax += System.Convert.ToDecimal(detail.taxtotal);
                ntax += detail.NTaxTotal;
            }

            // 为回调赋值
            bill.Ext.totalQty = qty;
            bill.Ext.totalMoney = tax;
            bill.ntotalmoney = ntax;
        }

        // 根据页面自动生成备注信息
        protected override string AutoCreateComment()
        {
            // Requires at least one detail, since row 0's name is used; with dealbname A, first
            // product B and efullname C it yields 向【A】报价【B】等：C.
            return string.Format("向【{0}】报价【{1}】等：{2}",
                bill.dealbname, bill.Details[0].fullname, bill.efullname);
        }
	}
}
