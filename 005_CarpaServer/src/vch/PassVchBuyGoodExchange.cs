/*
 * Validates and saves a purchase exchange bill with two grids: Details holds outgoing rows and
 * Details2 holds incoming rows. CheckDetails must run the outgoing check first, because it assigns
 * the bill totals as negatives. The incoming check then adds its sums to them, leaving net
 * in-minus-out figures. Rows are saved either one procedure call per row or as two table batches
 * through the same procedure. The batch path also passes the net totals to UpdateIniBillJs. Both
 * paths finish by re-keying uploaded attachments to the new bill number.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 采购换货单（零售、经销）
    /// </summary>
    public class PassVchBuyGoodExchange : PassVch
    {
        protected override Bill Convert2Class(Galbenia.Web.Script.IHashObject hashBill)
        {
            // Uses the double-grid converter; everything below reads the two row lists Details
            // (out) and Details2 (in).
            return PassVch_Helper.Convert2ClassDoubleGrid(hashBill);
        }

        protected override void CheckBillIndex()
        {
            // Base index checks run first, then CheckKType for the "out" side with false and for
            // the "in" side with true.
            base.CheckBillIndex();
            utils.CheckKType("out", false);
            utils.CheckKType("in", true);
        }

        protected override void BillDetailSave()
        {
            // Outgoing rows are tagged "O" and carry their own cost fields. Each row is one call
            // to Gp_InsertBuyGoodsExchangeBill.
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@InOrOut", "O");
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@SalePrice", detail.price);
                    dbHelper.AddParameter("@Discount", detail.discount);
                    dbHelper.AddParameter("@DiscountPrice", detail.discountprice);
                    dbHelper.AddParameter("@Jobnumber", string.Empty);
                    dbHelper.AddParameter("@Total", detail.discounttotal);
                    dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
                    dbHelper.AddParameter("@TaxPrice", detail.taxprice);
                    dbHelper.AddParameter("@TaxTotal", detail.taxtotal);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@intisUnitTow", detail.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    // The row's input cost price is sent only when bill.flag is 1; otherwise 0 is
                    // stored.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                    dbHelper.AddParameter("@Tax", detail.tax);
                    dbHelper.AddParameter("@SaleTotal", detail.total);
                    dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertBuyGoodsExchangeBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据出库明细失败，请确认后重试！");
                }
            }

            // Incoming rows are tagged "I" and go through the same procedure. Input cost and goods
            // cost are fixed at 0 and HandZeroCost at 1, whatever the row holds.
            foreach (Detail detail in bill.Details2)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@InOrOut", "I");
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@SalePrice", detail.price);
                    dbHelper.AddParameter("@Discount", detail.discount);
                    dbHelper.AddParameter("@DiscountPrice", detail.discountprice);
                    dbHelper.AddParameter("@Jobnumber", string.Empty);
                    dbHelper.AddParameter("@Total", detail.discounttotal);
                    dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
                    dbHelper.AddParameter("@TaxPrice", detail.taxprice);
                    dbHelper.AddParameter("@TaxTotal", detail.taxtotal);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@intisUnitTow", detail.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    dbHelper.AddParameter("@InputCostPrice", 0);
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", 0);
                    dbHelper.AddParameter("@HandZeroCost", 1);
                    dbHelper.AddParameter("@Tax", detail.tax);
                    dbHelper.AddParameter("@SaleTotal", detail.total);
                    dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertBuyGoodsExchangeBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据入库明细失败，请确认后重试！");
                }
            }

            // When a bill guid is present, attachment log and file rows uploaded under it are
            // moved to the saved bill number.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billguid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid WHERE BillGuid=@billguid;" +
                    "UPDATE BillAttachFiles SET BillNumberID=@billnumberid WHERE BillGuid=@billguid");
            }
        }

        protected override void BillDetailSaveDT()
        {
            // Each row fills these columns by position through the running index i, so this array
            // and the assignment order below must change together. For example, the sixteenth
            // name, InputCostPrice, is filled by the sixteenth assignment.
            string[] columns = {"BillNumberID","InOrOut","PTypeID","Qty", "SalePrice","Discount","DiscountPrice","Jobnumber",
        "Total","OutFactoryDate","TaxPrice","TaxTotal","Comment","intisUnitTow","Serial","InputCostPrice","GoodsNumber",
        "ProduceDate","ValidDate","GoodsBTypeID","GoodsCostPrice","HandZeroCost","Tax","SaleTotal","KTypeID","STypeID",							
								"TaxMoney",
								"NSalePrice",
								"NSaleTotal",
								"NDiscountPrice",
								"NTotal",
                                "NTaxPrice",
                                "NTaxTotal",
                                "NTaxMoney",
                                "CargoId",
                                "UnitId","NUnitId","NQty","UnitRate","NUnitMsg","MUnitId","MQty","MUnitRate","MUnitMsg",
                               "MSalePrice",
                                "MDiscountPrice",
                                "MTaxPrice",
                                "CurMSalePrice",
                                "CurMDiscountPrice",
                                "CurMTaxPrice",
                                "ItemId",
                                "IsCombined",
                                 "CompleteQty", "InvoiceQty", "InvoiceMoney","NInvoiceMoney"
        };

            // Columns are created by name only and so have the default string type. The same
            // table, with the same columns, is used for both batches.
            DataTable tb = new DataTable();
            int i = 0;
            for (; i < columns.Length; i++)
            {
                tb.Columns.Add(columns[i]);
            }

            foreach (Detail detail in bill.Details)
            {
                DataRow dr = tb.NewRow();
                // i is reset for each row so assignments start again at BillNumberID.
                i = 0;
                dr[columns[i++]] = bill.billnumberid;
                dr[columns[i++]] = "O";
                dr[columns[i++]] = detail.typeid;
                dr[columns[i++]] = detail.qty;
                dr[columns[i++]] = detail.price;
                dr[columns[i++]] = detail.discount;
                dr[columns[i++]] = detail.discountprice;
                dr[columns[i++]] = string.Empty;
                dr[columns[i++]] = detail.discounttotal;
                dr[columns[i++]] = bill.billdate;
                dr[columns[i++]] = detail.taxprice;
                dr[columns[i++]] = detail.taxtotal;
                dr[columns[i++]] = detail.Base;
                dr[columns[i++]] = detail.isunittwo;
                dr[columns[i++]] = utils.CheckSerialStr(detail);
                // As in the per-row path, input cost is kept only when bill.flag is 1.
                dr[columns[i++]] = bill.flag == 1 ? detail.inputcostprice : 0;
                dr[columns[i++]] = detail.goodsnumber;
                dr[columns[i++]] = detail.producedate;
                dr[columns[i++]] = detail.validdate;
                dr[columns[i++]] = detail.goodsbtypeid;
                dr[columns[i++]] = detail.goodsnumberprice;
                dr[columns[i++]] = detail.handzerocost;
                dr[columns[i++]] = detail.tax;
                dr[columns[i++]] = detail.total;
                dr[columns[i++]] = detail.ktypeid;
                dr[columns[i++]] = bill.stypeid;
                dr[columns[i++]] = detail.TaxMoney;
                dr[columns[i++]] = detail.NSalePrice;
                dr[columns[i++]] = detail.NSaleTotal;
                dr[columns[i++]] = detail.NDiscountPrice;
                dr[columns[i++]] = detail.NTotal;
                dr[columns[i++]] = detail.NTaxPrice;
                dr[columns[i++]] = detail.NTaxTotal;
                dr[columns[i++]] = detail.NTaxMoney;
                dr[columns[i++]] = detail.CargoId;
                dr[columns[i++]] = detail.UnitId;
                dr[columns[i++]] = detail.NUnitId;
                dr[columns[i++]] = detail.NQty;
                dr[columns[i++]] = detail.UnitRate;
                dr[columns[i++]] = detail.NUnitMsg;
                dr[columns[i++]] = detail.MUnitId;
                dr[columns[i++]] = detail.MQty;
                dr[columns[i++]] = detail.MUnitRate;
                dr[columns[i++]] = detail.MUnitMsg;
                dr[columns[i++]] = detail.MSalePrice;
                dr[columns[i++]] = detail.MDiscountPrice;
                dr[columns[i++]] = detail.MTaxPrice;
                dr[columns[i++]] = detail.CurMSalePrice;
                dr[columns[i++]] = detail.CurMDiscountPrice;
                dr[columns[i++]] = detail.CurMTaxPrice;
                dr[columns[i++]] = detail.ItemId;
                dr[columns[i++]] = detail.IsCombined;
                dr[columns[i++]] = detail.completeqty;
                // The three invoice columns get row values only when bill.isini is 1 and are 0
                // otherwise.
                dr[columns[i++]] = bill.isini == 1 ? detail.invoiceqty : 0;
                dr[columns[i++]] = bill.isini == 1 ? detail.invoicemoney : 0;
                dr[columns[i++]] = bill.isini == 1 ? detail.ninvoicemoney : 0;
                tb.Rows.Add(dr);
            }
            try
            {
                // First batch: all outgoing rows in one call to Gp_InsertBuyGoodsExchangeBillDT.
                dbHelper.AddParameter("@tb", tb);
                dbHelper.ExecuteNonQueryProcedure("Gp_InsertBuyGoodsExchangeBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据出库明细失败，请确认后重试！");
            }
            // Clearing rows but keeping columns lets the incoming batch reuse the same layout,
            // without resending the outgoing rows.
            tb.Rows.Clear();
            foreach (Detail detail in bill.Details2)
            {
                DataRow dr = tb.NewRow();
                i = 0;
                dr[columns[i++]] = bill.billnumberid;
                dr[columns[i++]] = "I";
                dr[columns[i++]] = detail.typeid;
                dr[columns[i++]] = detail.qty;
                dr[columns[i++]] = detail.price;
                dr[columns[i++]] = detail.discount;
                dr[columns[i++]] = detail.discountprice;
                dr[columns[i++]] = string.Empty;
                dr[columns[i++]] = detail.discounttotal;
                dr[columns[i++]] = bill.billdate;
                dr[columns[i++]] = detail.taxprice;
                dr[columns[i++]] = detail.taxtotal;
                dr[columns[i++]] = detail.Base;
                dr[columns[i++]] = detail.isunittwo;
                dr[columns[i++]] = utils.CheckSerialStr(detail);
                // These fixed values match the per-row path: input cost 0 here, then goods cost 0
                // and HandZeroCost 1 further down.
                dr[columns[i++]] = 0;
                dr[columns[i++]] = detail.goodsnumber;
                dr[columns[i++]] = detail.producedate;
                dr[columns[i++]] = detail.validdate;
                dr[columns[i++]] = detail.goodsbtypeid;
                dr[columns[i++]] = 0;
                dr[columns[i++]] = 1;
                dr[columns[i++]] = detail.tax;
                dr[columns[i++]] = detail.total;
                dr[columns[i++]] = detail.ktypeid;
                dr[columns[i++]] = bill.stypeid;
                dr[columns[i++]] = detail.TaxMoney;
                dr[columns[i++]] = detail.NSalePrice;
                dr[columns[i++]] = detail.NSaleTotal;
                dr[columns[i++]] = detail.NDiscountPrice;
                dr[columns[i++]] = detail.NTotal;
                dr[columns[i++]] = detail.NTaxPrice;
                dr[columns[i++]] = detail.NTaxTotal;
                dr[columns[i++]] = detail.NTaxMoney;
                dr[columns[i++]] = detail.CargoId;
                dr[columns[i++]] = detail.UnitId;
                dr[columns[i++]] = detail.NUnitId;
                dr[columns[i++]] = detail.NQty;
                dr[columns[i++]] = detail.UnitRate;
                dr[columns[i++]] = detail.NUnitMsg;
                dr[columns[i++]] = detail.MUnitId;
                dr[columns[i++]] = detail.MQty;
                dr[columns[i++]] = detail.MUnitRate;
                dr[columns[i++]] = detail.MUnitMsg;
                dr[columns[i++]] = detail.MSalePrice;
                dr[columns[i++]] = detail.MDiscountPrice;
                dr[columns[i++]] = detail.MTaxPrice;
                dr[columns[i++]] = detail.CurMSalePrice;
                dr[columns[i++]] = detail.CurMDiscountPrice;
                dr[columns[i++]] = detail.CurMTaxPrice;
                dr[columns[i++]] = detail.ItemId;
                dr[columns[i++]] = detail.IsCombined;
                dr[columns[i++]] = detail.completeqty;
                dr[columns[i++]] = bill.isini == 1 ? detail.invoiceqty : 0;
                dr[columns[i++]] = bill.isini == 1 ? detail.invoicemoney : 0;
                dr[columns[i++]] = bill.isini == 1 ? detail.ninvoicemoney : 0;
                tb.Rows.Add(dr);
            }
            try
            {
                // Second batch: all incoming rows in one call to the same procedure.
                dbHelper.AddParameter("@tb", tb);
                dbHelper.ExecuteNonQueryProcedure("Gp_InsertBuyGoodsExchangeBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据入库明细失败，请确认后重试！");
            }
                    // Receives the net quantity, money and completed totals that CheckOutDetails
                    // and CheckInDetails left on the bill. For example, out quantity 5 and in
                    // quantity 3 arrive as -2.
                    utils.UpdateIniBillJs(bill.Ext.totalQty, bill.ncomleteQty, bill.ntotalmoney, bill.ncompletetotal);

            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billguid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid WHERE BillGuid=@billguid;" +
                    "UPDATE BillAttachFiles SET BillNumberID=@billnumberid WHERE BillGuid=@billguid");
            }
        }

        /// <summary>
        /// The incoming grid starts at index Details.Count, so confirmation indexes run on across
        /// both grids. With 3 outgoing rows, incoming row 0 is index 3.
        /// </summary>
        protected override void CheckDetails()
        {
            CheckOutDetails("出库表格", 0);
            CheckInDetails("入库表格", bill.Details.Count);
        }

        private void CheckOutDetails(string tableName, int checkStartIndex)
        {
            // TableName is set before the row checks, so they refer to the outgoing grid.
            utils.TableName = tableName;
            VchUtils.CheckError(bill.Details.Count == 0, "单据出库表格中没有数据需要保存！");

            decimal totalQty = 0;
            decimal totalMoney = 0;
            decimal totalMoney2 = 0;
            decimal completeqty = 0;

            // The three flags decide which row fields CheckDetailNewCol requires: goods numbers
            // when IfUseGoodsNumber is set, the free-item field when IsFreeItem is set, and the
            // third always.
            bool[] IfCheckEmptyArray = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];
                // A row without its own ktypeid is checked against the bill's outgoing ktypeidout.
                utils.CheckDetailNewCol(detail, IfCheckEmptyArray, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidout : detail.ktypeid);
                utils.CheckGoodBillDetails(detail);
                utils.CheckGridZeroInputLimit(detail);
                utils.CheckSeriaDetails(detail, false, false);
                utils.CheckGoodNumber(detail, false);
                // Rows whose combined index is at or below bill.checkindex skip the confirmation
                // checks. With checkindex 2, rows 0 to 2 are skipped and row 3 onward is checked.
                if (bill.checkindex < i + checkStartIndex)
                {
                    string hint = utils.CheckGridZero(detail);
                    // The stock alarm runs only when bill.flag is 1 and isStockAlarmCheckPass is
                    // not yet set; a null list means no alarm.
                    if (bill.flag == 1 && !bill.isStockAlarmCheckPass)
                    {
                        IHashObjectList exList = utils.GetStockAlarmExList(bill.Details, 0, i);
                        if (exList != null)
                            VchUtils.CreateStockAlarmMessage(exList, i, 1);
                    }
                    // Any hint from CheckGridZero becomes a confirmation tied to this row's
                    // combined index, showing the row number from one.
                    VchUtils.CheckBillConfirm(hint != string.Empty, i + checkStartIndex, "单据出库表格第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, hint);
                }
                totalQty += detail.qty;
                totalMoney += detail.taxtotal;
                totalMoney2 += detail.NTaxTotal;
                completeqty += detail.completeqty;
            }
            // Outgoing sums are assigned as negatives. Example: out tax totals 100 give
            // Ext.totalMoney = -100 before the incoming grid adds to it.
            bill.Ext.totalQty = -totalQty;
            bill.Ext.totalMoney = -totalMoney;
            bill.ntotalmoney = -totalMoney2;
            bill.ncomleteQty = -completeqty;
        }

        private void CheckInDetails(string tableName, int checkStartIndex)
        {
            // TableName is set before the row checks, so they refer to the incoming grid; unlike
            // the outgoing grid, each row here also gets CheckDetailsPTypeIsStop.
            utils.TableName = tableName;
            VchUtils.CheckError(bill.Details2.Count == 0, "单据入库表格中没有数据需要保存！");

            decimal totalQty = 0;
            decimal totalMoney = 0;
            decimal totalMoney2 = 0;
            decimal completeqty = 0;
            // pricelimit is set per row only when TopBuyPriceCheck is 2, 3 or 4, and only those
            // modes read it.
            decimal pricelimit = 0;

            bool[] IfCheckEmptyArray = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };
            for (int i = 0; i < bill.Details2.Count; i++)
            {
                Detail detail = bill.Details2[i];
                utils.CheckDetailNewCol(detail, IfCheckEmptyArray, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidin : detail.ktypeid);
                utils.CheckGoodBillDetails(detail);
                utils.CheckDetailsPTypeIsStop(detail);
                utils.CheckGridZeroInputLimit(detail);
                utils.CheckSeriaDetails(detail, true, false);
                #region 最高进价
                //最高进价检查
                if (paramBase.TopBuyPriceCheck == 2
                    || paramBase.TopBuyPriceCheck == 3
                    || paramBase.TopBuyPriceCheck == 4)
                {
                    // If the bill's branch has pricetype set, the limit comes from
                    // ptype_stypeprice for that branch. Otherwise it comes from ptype_price; a
                    // missing stype row leaves pricetype false.
                    bool pricetype = false;
                    string sql = "SELECT pricetype FROM stype WHERE TypeId=@stypeid";
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    IHashObject ret = dbHelper.SelectFirstRow(sql);
                    if (ret != null)
                        pricetype = ret.GetValue<bool>("pricetype", false);
                    sql = "select TOP 1 topbuyprice from ptype_price where ptypeid=@ptypeid";
                    if (pricetype)
                        sql = "select TOP 1 topbuyprice from ptype_stypeprice where ptypeid=@ptypeid and stypeid=@stypeid";
                    dbHelper.AddParameter("@ptypeid", detail.typeid);
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    ret = dbHelper.SelectFirstRow(sql);
                    // With no price row, the limit is 0, which turns the price check off below.
                    if (ret == null)
                        pricelimit = 0;
                    else
                        pricelimit = ret.GetValue<decimal>("topbuyprice", 0);
                }

                #endregion
                string priceLimitText = string.Empty;
                // When LIMIT_DEFAULT_TOPBUYPRICE is false, the limit is shown as "****" instead of
                // its value; otherwise it is formatted to four decimals.
                if (!Limit.LIMIT_DEFAULT_TOPBUYPRICE)
                {
                    priceLimitText = "****";
                }
                if(priceLimitText != "****"){
                    priceLimitText = AppUtils.FormatNumberZeroQty(pricelimit, 4);
                }

                if (bill.checkindex < i + checkStartIndex)
                {
                    string hint = utils.CheckGridZero(detail);
                    string pricehint = string.Empty;
                    // When bill.flag is 1, cost-price anomaly text is added to the row hint.
                    if (bill.flag == 1)
                    {
                        hint += utils.CostPriceAnomaly(detail);
                    }
                    if (bill.flag == 1 && !bill.isStockAlarmCheckPass)
                    {
                        IHashObjectList exList = utils.GetStockAlarmExList(bill.Details2, 1, i);
                        if (exList != null)
                            VchUtils.CreateStockAlarmMessage(exList, i, 1);
                    }

                    // A price hint is made only in modes 2 to 4, with a non-zero limit and a
                    // discount price above it. For example, limit 10 and price 12 give a hint;
                    // limit 0 never does.
                    if ((paramBase.TopBuyPriceCheck == 2
                        || paramBase.TopBuyPriceCheck == 3
                        || paramBase.TopBuyPriceCheck == 4)
                        && pricelimit != 0 && detail.discountprice > pricelimit)
                    {
                        pricehint += string.Format("◆ 进价（ {0}  元）高于最高进价（ {1}  元）！\n\n",
                            AppUtils.FormatNumberZeroQty(detail.discountprice, 4), priceLimitText);
                    }

                    // The price confirmation fires only when there is a price hint. In mode 4 it
                    // shows the price hint alone; in other modes the row hint comes before it.
                    VchUtils.CreateBillTopLowPriceConfirm(pricehint != string.Empty, i + checkStartIndex,
                       "单据第{0}行商品【{1}】：\n\n{2}",
                       detail.__rowIndex + 1, detail.fullname, paramBase.TopBuyPriceCheck == 4 ? pricehint : hint + pricehint);

                    // The general row-hint confirmation for the incoming grid, raised on the same
                    // combined index.
                    VchUtils.CheckBillConfirm(hint != string.Empty, i + checkStartIndex,
                        "单据入库表格第{0}行商品【{1}】：\n\n{2}",
                        detail.__rowIndex + 1, detail.fullname, hint);
                }
                totalQty += detail.qty;
                totalMoney += detail.taxtotal;
                totalMoney2 += detail.NTaxTotal;
                completeqty += detail.completeqty;
            }
            // Incoming sums are added to the negative outgoing ones, giving net totals. Example:
            // out 100 and in 80 leave Ext.totalMoney at -20.
            bill.Ext.totalQty += totalQty;
            bill.Ext.totalMoney += totalMoney;
            bill.ntotalmoney += totalMoney2;
            bill.ncomleteQty += completeqty;
        }

        protected override string AutoCreateComment()
        {
            // Reads the first outgoing row, which CheckOutDetails guarantees exists by rejecting
            // an empty Details list.
            return string.Format("从【{0}】换出【{1}】等：{2}", bill.dealbname, bill.Details[0].fullname, bill.efullname);
        }
    }
}
