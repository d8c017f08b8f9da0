/*
 * Posts purchase bills as a PassVch subclass. CheckDetails validates each detail: stop status,
 * zero input, order reference, serials and the top purchase price. It collects confirmation
 * prompts and writes qty and money totals onto the bill. Details are then written either row by
 * row through GP_InsertBuyBill or in one table-valued call to GP_InsertBuyBillDT. The table path
 * also feeds the totals from CheckDetails into UpdateIniBillJs, so CheckDetails must run before
 * it. Both paths then link uploaded attachments to the new bill number. All database work shares
 * dbHelper, with parameters added just before each execute.
 */
using System;
using CarpaServer;
using Galbenia.Web.Script;
using CarpaServer.Utils;
using System.Data;
using System.Web.Services.Protocols;
using System.Web.Security;
using Galbenia.XiWa;
using CarpaServer.Vch.NewVch;
using Galbenia.Web;
using CarpaServer.Vch.NewVch.Utils;

namespace CarpaServer.Vch
{
    public class PassVchBuy:PassVch
    {
        public PassVchBuy()
        { 
        }
        /// <summary>
        /// The parameterless constructor leaves dbHelper unset; this one binds an existing helper.
        /// </summary>
        public PassVchBuy(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        protected override void Save()
        {
            base.Save();
            // relateGive is set only after the base save, and only when bill.flag is 1 and both
            // give-related limits are on.
            if (bill.flag == 1 && Limit.LIMIT_GIVEME_VCHTYPE && Limit.LIMIT_BUYANDGIVEME_BILL)
            {
                bill.Ext.relateGive = true;
            }
        }

        protected override void BillDetailSave()
        {
            // Each detail gets its own GP_InsertBuyBill call. A failing row is passed to
            // utils.CheckSystemExceptionError with the generic detail-creation message.
            foreach (Detail d in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", d.typeid);
                    dbHelper.AddParameter("@Qty", d.qty);
                    // The names do not line up one to one: price goes to @SalePrice, discounttotal
                    // to @Total, total to @SaleTotal and the row's Base text to @Comment.
                    dbHelper.AddParameter("@SalePrice", d.price);
                    dbHelper.AddParameter("@Discount", d.discount);
                    dbHelper.AddParameter("@DiscountPrice", d.discountprice);
                    dbHelper.AddParameter("@Jobno", string.Empty);
                    dbHelper.AddParameter("@Total", d.discounttotal);
                    dbHelper.AddParameter("@MakeDate", bill.billdate);
                    dbHelper.AddParameter("@TaxPrice", d.taxprice);
                    dbHelper.AddParameter("@TaxTotal", d.taxtotal);
                    dbHelper.AddParameter("@Comment", d.Base);
                    dbHelper.AddParameter("@OrderID", d.orderid);
                    dbHelper.AddParameter("@intIsUnit2", d.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(d));
                    dbHelper.AddParameter("@GoodsNumber", d.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", d.producedate);
                    dbHelper.AddParameter("@ValidDate", d.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", d.goodsbtypeid);
                    dbHelper.AddParameter("@Tax", d.tax);
                    dbHelper.AddParameter("@SaleTotal", d.total);
                    dbHelper.AddParameter("@KTypeID", d.ktypeid);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.AddParameter("@FromBillNumberID", d.frombillnumberid);
                    dbHelper.AddParameter("@FromBillID", d.frombillid);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertBuyBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }

            //判断是否有附件
            if (bill.billguid != "")
            {
                // Attachments uploaded under the bill guid get the new bill number in both tables;
                // both statements share the two parameters, and an empty guid skips this.
                string sql = "UPDATE BillAttachFilesLog SET BillNumberID=@attachbillnumberid " +
                            "WHERE BillGuid=@attachbillguid;" +
                            "UPDATE BillAttachFiles SET BillNumberID=@attachbillnumberid " +
                            "WHERE BillGuid=@attachbillguid";
                dbHelper.AddParameter("@attachbillnumberid", bill.billnumberid);
                dbHelper.AddParameter("@attachbillguid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        protected override void BillDetailSaveDT()
        {
            #region BillDetailSaveDT
            StopWatchLog log = StopWatchLog.GetStopWatch(UserInfo.UserID);
            log.StartLap("BillDetailSaveDT[Before 'GP_InsertBuyBillDT']");
            // The order here must match the assignments below, because each value is placed by
            // walking this array with j++; adding a column means adding it in both places at the
            // same position.
            string[] cols = new string[] {
                "BillNumberID", "PTypeID", "Qty", "SalePrice", "Discount", "DiscountPrice", 
                "Jobno", "Total", "MakeDate", "TaxPrice", "TaxTotal", "Comment", 
                "OrderID", "intIsUnit2", "Serial", "GoodsNumber", "ProduceDate", 
                "ValidDate", "GoodsBTypeID", "Tax", "SaleTotal", "KTypeID", "STypeID",
                "FromBillNumberID", "FromBillID","TaxMoney",
                "NSalePrice","NSaleTotal","NDiscountPrice","NTotal","NTaxPrice","NTaxTotal","NTaxMoney",
                "CargoId","UnitId","NUnitId","NQty","UnitRate","NUnitMsg","MUnitId","MQty","MUnitRate","MUnitMsg",
                "MSalePrice","MDiscountPrice","MTaxPrice","CurMSalePrice","CurMDiscountPrice","CurMTaxPrice","ItemId","IsCombined",
                "CompleteQty","entryCode","InvoiceQty","InvoiceMoney","NInvoiceMoney"
            };

            // Columns are added by name only, so each gets DataTable's default string type.
            DataTable dt = new DataTable();
            for (int i = 0; i < cols.Length; i++)
            {
                dt.Columns.Add(cols[i]);
            }
            DataRow r;
            foreach (Detail d in bill.Details)
            {
                r = dt.NewRow();
                int j = 0;

                // j starts at 0 for every row, so the k-th assignment fills cols[k].
                r[cols[j++]] = bill.billnumberid;
                r[cols[j++]] = d.typeid;
                r[cols[j++]] = d.qty;
                r[cols[j++]] = d.price;
                r[cols[j++]] = d.discount;
                r[cols[j++]] = d.discountprice;
                r[cols[j++]] = string.Empty;
                r[cols[j++]] = d.discounttotal;
                r[cols[j++]] = bill.billdate;
                r[cols[j++]] = d.taxprice;
                r[cols[j++]] = d.taxtotal;
                r[cols[j++]] = d.Base;
                r[cols[j++]] = d.orderid;
                r[cols[j++]] = d.isunittwo;
                r[cols[j++]] = utils.CheckSerialStr(d);
                r[cols[j++]] = d.goodsnumber;
                r[cols[j++]] = d.producedate;
                r[cols[j++]] = d.validdate;
                r[cols[j++]] = d.goodsbtypeid;
                r[cols[j++]] = d.tax;
                r[cols[j++]] = d.total;
                r[cols[j++]] = d.ktypeid;
                r[cols[j++]] = bill.stypeid;
                r[cols[j++]] = d.frombillnumberid;
                r[cols[j++]] = d.frombillid;
                r[cols[j++]] = d.TaxMoney;
                r[cols[j++]] = d.NSalePrice;
                r[cols[j++]] = d.NSaleTotal;
                r[cols[j++]] = d.NDiscountPrice;
                r[cols[j++]] = d.NTotal;
                r[cols[j++]] = d.NTaxPrice;
                r[cols[j++]] = d.NTaxTotal;
                r[cols[j++]] = d.NTaxMoney;
                r[cols[j++]] = d.CargoId;
                r[cols[j++]] = d.UnitId;
                r[cols[j++]] = d.NUnitId;
                r[cols[j++]] = d.NQty;
                r[cols[j++]] = d.UnitRate;
                r[cols[j++]] = d.NUnitMsg;
                r[cols[j++]] = d.MUnitId;
                r[cols[j++]] = d.MQty;
                r[cols[j++]] = d.MUnitRate;
                r[cols[j++]] = d.MUnitMsg;
                r[cols[j++]] = d.MSalePrice;
                r[cols[j++]] = d.MDiscountPrice;
                r[cols[j++]] = d.MTaxPrice;
                r[cols[j++]] = d.CurMSalePrice;
                r[cols[j++]] = d.CurMDiscountPrice;
                r[cols[j++]] = d.CurMTaxPrice;
                r[cols[j++]] = d.ItemId;
                r[cols[j++]] = d.IsCombined;
                r[cols[j++]] = d.completeqty;
                r[cols[j++]] = d.entryCode;
                // The three invoice columns carry the detail values only when bill.isini is 1;
                // otherwise they are written as 0.
                r[cols[j++]] = bill.isini == 1 ? d.invoiceqty : 0m;
                r[cols[j++]] = bill.isini == 1 ? d.invoicemoney : 0m;
                r[cols[j++]] = bill.isini == 1 ? d.ninvoicemoney : 0m;
                
                dt.Rows.Add(r);
            }
            log.StopLap("BillDetailSaveDT[Before 'GP_InsertBuyBillDT']");


            log.StartLap("BillDetailSaveDT[GP_InsertBuyBillDT]");
            try
            {
                // The whole table goes as the single parameter @tb, so all rows are inserted in
                // one procedure call.
                dbHelper.AddParameter("@tb", dt);
                dbHelper.ExecuteNonQueryProcedure("GP_InsertBuyBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }
            log.StopLap("BillDetailSaveDT[GP_InsertBuyBillDT]");

            log.StartLap("BillDetailSaveDT().UpdateIniBillJs()");
            // These totals are the ones CheckDetails stored on bill.Ext and the bill.
            utils.UpdateIniBillJs(bill.Ext.totalQty, bill.ncomleteQty, bill.ntotalmoney, bill.ncompletetotal);
            log.StopLap("BillDetailSaveDT().UpdateIniBillJs()");

            //判断是否有附件
            log.StartLap("BillDetailSaveDT()[UPDATE BillAttachFilesLog]");
            // This is the same attachment relinking as the row-by-row path.
            if (bill.billguid != "")
            {
                string sql = "UPDATE BillAttachFilesLog SET BillNumberID=@attachbillnumberid " +
                            "WHERE BillGuid=@attachbillguid;" +
                            "UPDATE BillAttachFiles SET BillNumberID=@attachbillnumberid " +
                            "WHERE BillGuid=@attachbillguid";
                dbHelper.AddParameter("@attachbillnumberid", bill.billnumberid);
                dbHelper.AddParameter("@attachbillguid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
            log.StopLap("BillDetailSaveDT()[UPDATE BillAttachFilesLog]");
            #endregion
        }

        override protected void CheckDetails()
        {
            StopWatchLog log = StopWatchLog.GetStopWatch(UserInfo.UserID);
            log.StartLap("base.CheckDetails()");
            // Base checks run first and are timed separately from the purchase checks below.
            base.CheckDetails();
            log.StopLap("base.CheckDetails()");
            //检查数量金额合计
            decimal QtyTotal = 0, taxtotal = 0, NtotalMoney = 0, ncompleteQty = 0;

            decimal costprice = 0;

            // The third flag is always true; the first two come from user and system settings.
            bool[] bs = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail d = bill.Details[i];
                // A detail without its own stock id is checked against the bill's ktypeid.
                utils.CheckDetailNewCol(d, bs, new string[] { string.IsNullOrEmpty(d.ktypeid) ? bill.ktypeid : d.ktypeid });
                utils.CheckGoodBillDetails(d);
                utils.CheckDetailsPTypeIsStop(d);  //检查是否已停用
                utils.CheckGridZeroInputLimit(d);
                CheckOrderAudit(d);//检查采购订单是否删除
                utils.CheckSeriaDetails(d, true, false); //检查序列号
                //如果单据是采购单则考虑进价最高价
                if (bill.billtype == 34 && (paramBase.TopBuyPriceCheck == 2 || paramBase.TopBuyPriceCheck == 3 || paramBase.TopBuyPriceCheck == 4))
                {
                    bool isdefaultprice = false;
                    string sql = "SELECT pricetype FROM stype WHERE TypeId=@stypeid";
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    IHashObject o = dbHelper.SelectFirstRow(sql);
                    if (o != null)
                        isdefaultprice = o.GetValue<bool>("pricetype", false);

                    sql = "select TOP 1 topbuyprice from ptype_price where ptypeid=@ptypeid";
                    if (isdefaultprice)
                        sql = "select TOP 1 topbuyprice from ptype_stypeprice where ptypeid=@ptypeid and stypeid=@stypeid";
                    dbHelper.AddParameter("@ptypeid", d.typeid);
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    o = dbHelper.SelectFirstRow(sql);
                    if (o == null)
                        costprice = 0;
                    else
                        costprice = o.GetValue<decimal>("topbuyprice", 0);
                }

                // Users without LIMIT_DEFAULT_TOPBUYPRICE see "****" instead of the top price;
                // others see it with 4 decimals.
                string topprice = string.Empty;
                if (!Limit.LIMIT_DEFAULT_TOPBUYPRICE)
                {
                    topprice = "****";
                }
                if (topprice != "****")
                {
                    topprice = AppUtils.FormatNumberZeroQty(costprice, 4);
                }
                // Rows at or below bill.checkindex skip the warnings and confirmations, but every
                // row still adds to the totals below.
                if (bill.checkindex < i)
                {
                    string a = string.Empty;
                    string str = utils.CheckGridZero(d);
                    // Only bills with flag 1 get the cost-price anomaly text and, unless the stock
                    // alarm check was already passed, the stock alarm message.
                    if (bill.flag == 1) str += utils.CostPriceAnomaly(d);
                    if (bill.flag == 1 && !bill.isStockAlarmCheckPass)
                    {
                        IHashObjectList warAlay = utils.GetStockAlarmExList(bill.Details, 1, i);
                        if (warAlay != null)
                            VchUtils.CreateStockAlarmMessage(warAlay, i, 1);
                    }
                    // Example: TopBuyPriceCheck 3, top price 10 and discountprice 12 give a
                    // non-empty a, because 12 > 10. A top price of 0 never triggers this.
                    if ((paramBase.TopBuyPriceCheck == 2 || paramBase.TopBuyPriceCheck == 3 || paramBase.TopBuyPriceCheck == 4) && costprice != 0 && d.discountprice > costprice)
                    {
                        a = string.Format("◆ 进价（ {0}  元）高于最高进价（ {1}  元）！\n\n", AppUtils.FormatNumberZeroQty(d.discountprice, 4), topprice);
                    }

                    // Mode 4 shows only the top-price text; the other modes prepend the zero-check
                    // text. The prompt is raised only when a is non-empty, and the shown row
                    // number is __rowIndex + 1.
                    VchUtils.CreateBillTopLowPriceConfirm(a!=string.Empty, i,
                            "单据第{0}行商品【{1}】：\n\n{2}", (d.__rowIndex + 1), d.fullname, paramBase.TopBuyPriceCheck == 4 ? a : str + a);
                    VchUtils.CheckBillConfirm(str != string.Empty, i,
                            "单据第{0}行商品【{1}】：\n\n{2}", (d.__rowIndex + 1), d.fullname, str);
                }
                // Qty and taxtotal go through Convert.ToDecimal, while NTaxTotal and completeqty
                // are added directly.
                QtyTotal += Convert.ToDecimal(d.qty);
                taxtotal += Convert.ToDecimal(d.taxtotal);

                NtotalMoney += d.NTaxTotal;
                ncompleteQty += d.completeqty;
            }

            // These values are stored for BillDetailSaveDT, which passes them to UpdateIniBillJs.
            bill.Ext.totalQty = QtyTotal;
            bill.Ext.totalMoney = taxtotal;


            bill.ntotalmoney = NtotalMoney;
            bill.ncomleteQty = ncompleteQty;
        }

        private void CheckOrderAudit(Detail detail)
        {
            // This applies only to bills with flag 1 when ordertobuybillaudit is on. An orderid of
            // -1 is rejected first; otherwise the referenced OrderBill row must still exist.
            if (bill.flag == 1 && paramBase.ordertobuybillaudit)
            {
                VchUtils.CheckError(detail.orderid == -1, "当前系统配置中设置了“只有通过引用订单的采购入库单才允许过账”" +
                    "  \n\n单据第 [{0}] 行商品【{1}】不是引用订单的记录，请删除该记录后继续！", detail.__rowIndex + 1, detail.fullname);
                string sql = "SELECT TOP 1 1 FROM OrderBill WHERE OrderID=@orderid";
                dbHelper.AddParameter("@orderid", detail.orderid);
                VchUtils.CheckError(dbHelper.SelectFirstRow(sql) == null, "单据第 [{0}] 行商品引用的订单记录已被删除或修改，请确认后重试！", detail.__rowIndex + 1);
            }
        }

        protected override string AutoCreateComment()
        {
            // The text uses the first detail's name, so at least one detail is needed.
            return string.Format("从【{0}】购进【{1}】等：{2}", bill.dealbname, bill.Details[0].fullname, bill.efullname);
        }
    }
}
