/*
 * Validates and saves a two-grid exchange bill: bill.Details rows are written with direction "O"
 * and bill.Details2 rows with direction "I". CheckDetails runs the in-grid checks before the
 * out-grid checks. The in checks store negated totals and the out checks add to them, so the saved
 * quantity and money are out minus in. Every row passes integrity, serial and zero-quantity
 * checks, and out rows also face cost, lowest-price and stock warnings raised through
 * confirmations keyed by one running row index. Saving writes rows either with one
 * stored-procedure call per row or as one table parameter per grid, then relinks attachments filed
 * under the bill's GUID.
 */
using System;
using System.Data;
using System.Linq;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class PassVchSaleGoodExchange : PassVch
    {
        /// <summary>
        /// 将hash对象转换成单据对象（值类型进行转换）
        /// </summary>
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            // The rest of this class reads bill.Details as the out rows and bill.Details2 as the
            // in rows of the converted bill.
            return PassVch_Helper.Convert2ClassDoubleGrid(hashBill);
        }

        /// <summary>
        /// 检查单据表头，初始化账结束、期初单据、物价组、经办人等参数
        /// </summary>
        protected override void CheckBillIndex()
        {
            // After the base header checks, the in and out stores are checked separately, with
            // false passed for the in side and true for the out side.
            base.CheckBillIndex();
            utils.CheckKType("in", false);
            utils.CheckKType("out", true);
        }
        protected override void BillDetailSave()
        {
            // Row-by-row save makes one Gp_InsertSaleGoodsExchangeBill call per out row, tagged
            // "O". A failing row's exception is passed to CheckSystemExceptionError with the
            // out-detail message.
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@InOrOut", "O");
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    // Parameter names differ from the detail fields: SalePrice takes detail.price,
                    // Total takes discounttotal and SaleTotal takes total. The bill date fills
                    // OutFactoryDate and the row's Base fills Comment.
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
                    // Entered cost is sent only when bill.flag is 1; any other flag sends 0.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", string.Empty);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                    dbHelper.AddParameter("@Tax", detail.tax);
                    dbHelper.AddParameter("@SaleTotal", detail.total);
                    // The store comes from the row, while STypeID comes from the bill header for
                    // every row.
                    dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleGoodsExchangeBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据出库明细失败，请确认后重试！");
                }
            }
            // In rows use the same procedure with identical parameters, except the "I" direction
            // and the in-detail error message.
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
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", string.Empty);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                    dbHelper.AddParameter("@Tax", detail.tax);
                    dbHelper.AddParameter("@SaleTotal", detail.total);
                    dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleGoodsExchangeBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据入库明细失败，请确认后重试！");
                }
            }
            // Attachments filed under the bill's GUID are moved to the bill's number in both the
            // log table and the file table. An empty GUID skips this step.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid.ToString());
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;"
                    + "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }
        protected override void BillDetailSaveDT()
        {
            // Column order is a contract. Each row is filled by walking these 56 names with a
            // running index, so adding or moving a header without moving its assignment shifts
            // every later value into the wrong column.
            var headers = new[]
				{
				"BillNumberID", "InOrOut", "PTypeID", "Qty", "SalePrice", "Discount", "DiscountPrice", "Jobnumber", "Total", "OutFactoryDate",
				"TaxPrice", "TaxTotal", "Comment", "intisUnitTow", "Serial", "InputCostPrice", "GoodsNumber", "ProduceDate", "ValidDate", "GoodsBTypeID",
				"GoodsCostPrice", "HandZeroCost", "Tax", "SaleTotal", "KTypeID", "STypeID", "TaxMoney", "NSalePrice", "NSaleTotal", "NDiscountPrice", "NTotal", "NTaxPrice",
				"NTaxTotal", "NTaxMoney", "CargoId","UnitId", "NUnitId", "NQty", "UnitRate", "NUnitMsg", "MUnitId", "MQty", "MUnitRate", "MUnitMsg",
				"MSalePrice", "MDiscountPrice", "MTaxPrice", "CurMSalePrice", "CurMDiscountPrice", "CurMTaxPrice", "ItemId", "IsCombined", "completeqty", "InvoiceQty", "InvoiceMoney", "NInvoiceMoney"
				};

            // Columns are added without a type, so each defaults to a string column.
            var dtDetailOut = new DataTable();
            foreach (var header in headers)
            {
                dtDetailOut.Columns.Add(header);
            }
            foreach (Detail detail in bill.Details)
            {
                int i = 0;
                var dr = dtDetailOut.NewRow();
                // The index restarts at 0 for each row. The first 26 values match the per-row
                // procedure's parameters; the remaining 30 come from the detail, apart from the
                // invoice fields.
                dr[headers[i++]] = bill.billnumberid;
                dr[headers[i++]] = "O";
                dr[headers[i++]] = detail.typeid;
                dr[headers[i++]] = detail.qty;
                dr[headers[i++]] = detail.price;
                dr[headers[i++]] = detail.discount;
                dr[headers[i++]] = detail.discountprice;
                dr[headers[i++]] = string.Empty;
                dr[headers[i++]] = detail.discounttotal;
                dr[headers[i++]] = bill.billdate;
                dr[headers[i++]] = detail.taxprice;
                dr[headers[i++]] = detail.taxtotal;
                dr[headers[i++]] = detail.Base;
                dr[headers[i++]] = detail.isunittwo;
                dr[headers[i++]] = utils.CheckSerialStr(detail);
                dr[headers[i++]] = bill.flag == 1 ? detail.inputcostprice : 0;
                dr[headers[i++]] = detail.goodsnumber;
                dr[headers[i++]] = detail.producedate;
                dr[headers[i++]] = detail.validdate;
                dr[headers[i++]] = string.Empty;
                dr[headers[i++]] = detail.goodsnumberprice;
                dr[headers[i++]] = detail.handzerocost;
                dr[headers[i++]] = detail.tax;
                dr[headers[i++]] = detail.total;
                dr[headers[i++]] = detail.ktypeid;
                dr[headers[i++]] = bill.stypeid;
                dr[headers[i++]] = detail.TaxMoney;
                dr[headers[i++]] = detail.NSalePrice;
                dr[headers[i++]] = detail.NSaleTotal;
                dr[headers[i++]] = detail.NDiscountPrice;
                dr[headers[i++]] = detail.NTotal;
                dr[headers[i++]] = detail.NTaxPrice;
                dr[headers[i++]] = detail.NTaxTotal;
                dr[headers[i++]] = detail.NTaxMoney;
                dr[headers[i++]] = detail.CargoId;
                dr[headers[i++]] = detail.UnitId;
                dr[headers[i++]] = detail.NUnitId;
                dr[headers[i++]] = detail.NQty;
                dr[headers[i++]] = detail.UnitRate;
                dr[headers[i++]] = detail.NUnitMsg;
                dr[headers[i++]] = detail.MUnitId;
                dr[headers[i++]] = detail.MQty;
                dr[headers[i++]] = detail.MUnitRate;
                dr[headers[i++]] = detail.MUnitMsg;
                dr[headers[i++]] = detail.MSalePrice;
                dr[headers[i++]] = detail.MDiscountPrice;
                dr[headers[i++]] = detail.MTaxPrice;
                dr[headers[i++]] = detail.CurMSalePrice;
                dr[headers[i++]] = detail.CurMDiscountPrice;
                dr[headers[i++]] = detail.CurMTaxPrice;
                dr[headers[i++]] = detail.ItemId;
                dr[headers[i++]] = detail.IsCombined;
                dr[headers[i++]] = detail.completeqty;
                // Invoice quantity and money are written only when bill.isini is 1; other bills
                // store 0 in these three columns.
                dr[headers[i++]] = bill.isini == 1 ? detail.invoiceqty : 0;
                dr[headers[i++]] = bill.isini == 1 ? detail.invoicemoney : 0;
                dr[headers[i++]] = bill.isini == 1 ? detail.ninvoicemoney : 0;
                dtDetailOut.Rows.Add(dr);
            }
            try
            {
                // The whole out grid goes in one call as the @details table. A failure is passed
                // to CheckSystemExceptionError with the out-detail message before the in grid is
                // built.
                dbHelper.AddParameter("@details", dtDetailOut);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleGoodsExchangeBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据出库明细失败，请确认后重试！");
            }

            // The in grid is built in a separate table from the same headers with direction "I",
            // and saved by a second call to the same procedure.
            var dtDetailIn = new DataTable();
            foreach (var header in headers)
            {
                dtDetailIn.Columns.Add(header);
            }
            foreach (Detail detail in bill.Details2)
            {
                int i = 0;
                var dr = dtDetailIn.NewRow();
                dr[headers[i++]] = bill.billnumberid;
                dr[headers[i++]] = "I";
                dr[headers[i++]] = detail.typeid;
                dr[headers[i++]] = detail.qty;
                dr[headers[i++]] = detail.price;
                dr[headers[i++]] = detail.discount;
                dr[headers[i++]] = detail.discountprice;
                dr[headers[i++]] = string.Empty;
                dr[headers[i++]] = detail.discounttotal;
                dr[headers[i++]] = bill.billdate;
                dr[headers[i++]] = detail.taxprice;
                dr[headers[i++]] = detail.taxtotal;
                dr[headers[i++]] = detail.Base;
                dr[headers[i++]] = detail.isunittwo;
                dr[headers[i++]] = utils.CheckSerialStr(detail);
                dr[headers[i++]] = bill.flag == 1 ? detail.inputcostprice : 0;
                dr[headers[i++]] = detail.goodsnumber;
                dr[headers[i++]] = detail.producedate;
                dr[headers[i++]] = detail.validdate;
                dr[headers[i++]] = string.Empty;
                dr[headers[i++]] = detail.goodsnumberprice;
                dr[headers[i++]] = detail.handzerocost;
                dr[headers[i++]] = detail.tax;
                dr[headers[i++]] = detail.total;
                dr[headers[i++]] = detail.ktypeid;
                dr[headers[i++]] = bill.stypeid;
                dr[headers[i++]] = detail.TaxMoney;
                dr[headers[i++]] = detail.NSalePrice;
                dr[headers[i++]] = detail.NSaleTotal;
                dr[headers[i++]] = detail.NDiscountPrice;
                dr[headers[i++]] = detail.NTotal;
                dr[headers[i++]] = detail.NTaxPrice;
                dr[headers[i++]] = detail.NTaxTotal;
                dr[headers[i++]] = detail.NTaxMoney;
                dr[headers[i++]] = detail.CargoId;
                dr[headers[i++]] = detail.UnitId;
                dr[headers[i++]] = detail.NUnitId;
                dr[headers[i++]] = detail.NQty;
                dr[headers[i++]] = detail.UnitRate;
                dr[headers[i++]] = detail.NUnitMsg;
                dr[headers[i++]] = detail.MUnitId;
                dr[headers[i++]] = detail.MQty;
                dr[headers[i++]] = detail.MUnitRate;
                dr[headers[i++]] = detail.MUnitMsg;
                dr[headers[i++]] = detail.MSalePrice;
                dr[headers[i++]] = detail.MDiscountPrice;
                dr[headers[i++]] = detail.MTaxPrice;
                dr[headers[i++]] = detail.CurMSalePrice;
                dr[headers[i++]] = detail.CurMDiscountPrice;
                dr[headers[i++]] = detail.CurMTaxPrice;
                dr[headers[i++]] = detail.ItemId;
                dr[headers[i++]] = detail.IsCombined;
                dr[headers[i++]] = detail.completeqty;
                dr[headers[i++]] = bill.isini == 1 ? detail.invoiceqty : 0;
                dr[headers[i++]] = bill.isini == 1 ? detail.invoicemoney : 0;
                dr[headers[i++]] = bill.isini == 1 ? detail.ninvoicemoney : 0;
                dtDetailIn.Rows.Add(dr);
            }
            try
            {
                dbHelper.AddParameter("@details", dtDetailIn);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleGoodsExchangeBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据入库明细失败，请确认后重试！");
            }
            // The totals passed here are the net values written by CheckInDetails and
            // CheckOutDetails. Only this table path calls UpdateIniBillJs; the row-by-row path
            // does not.
            utils.UpdateIniBillJs(bill.Ext.totalQty, bill.ncomleteQty, bill.ntotalmoney, bill.ncompletetotal);
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid.ToString());
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;"
                    + "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }
        protected override void CheckDetails()
        {
			// In rows are checked first, with confirmation indexes starting at 0, and out rows
			// continue from Details2.Count, so each row of both grids has its own index. With 3 in
			// rows, those use 0 to 2 and the first out row uses 3. The order also matters for
			// totals: CheckInDetails assigns them and CheckOutDetails adds to them.
			CheckInDetails("入库表格", 0);
            CheckOutDetails("出库表格", bill.Details2.Count);
        }

        private void CheckInDetails(string tableName, int checkStartIndex)
        {
            utils.TableName = tableName;
            VchUtils.CheckError(bill.Details2.Count == 0, "单据入库表格中没有数据需要保存！");
            decimal total = 0;

            decimal totalMoney = 0;
            decimal ntotal = 0;
            decimal ncompleteQty = 0;

            // The same three flags go to CheckDetailNewCol for every row; the last is always true
            // and the first two follow user config and system data.
            bool[] checkDetailsNames = new[]{
                UserConfig.IfUseGoodsNumber,
                SysData.IsFreeItem,
                true
                };
            for (int i = 0; i < bill.Details2.Count; i++)
            {
                // A row without its own store is checked against the bill's ktypeidin.
                Detail detail = bill.Details2[i];
                //检查明细数据的完整性
                utils.CheckDetailNewCol(detail, checkDetailsNames, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidin : detail.ktypeid);
                //检查明细中商品的完整性并指定T1、T2
                utils.CheckGoodBillDetails(detail);
                //检查明细中设置『零出入库』的合法性
                utils.CheckGridZeroInputLimit(detail);
                utils.CheckSeriaDetails(detail, true, false);
                //检查零进货等技术性错误 数量和总额为0 警告性质
                if (bill.checkindex < (i + checkStartIndex))
                {
                    // Warning checks run only for rows whose combined index is above
                    // bill.checkindex. With checkindex 2 and 3 in rows, in rows 0 to 2 skip them
                    // and out rows from index 3 get them.
                    string gridZeroError = utils.CheckGridZero(detail);
                    // Stock alarms are looked up only for bills with flag 1 that have not passed
                    // the stock-alarm check. The in grid is passed with 1 as the second argument,
                    // where the out grid uses 0.
                    if (bill.flag == 1 && !bill.isStockAlarmCheckPass)
                    {
                        var ex = utils.GetStockAlarmExList(bill.Details2, 1, i);
                        if (ex != null) VchUtils.CreateStockAlarmMessage(ex, i, 1);
                    }
                    // Any zero-check text raises a confirmation keyed by the combined index, while
                    // the message shows the 1-based grid row.
                    VchUtils.CheckBillConfirm(gridZeroError != "",
                        i + checkStartIndex,
                        "单据入库表格第{0}行商品【{1}】：\n\n{2}",
                        detail.__rowIndex + 1, detail.fullname, gridZeroError);
                }
                // Sums cover every row, including rows that skipped the warnings.
                total += detail.qty;
                totalMoney += detail.taxtotal;
                ntotal += detail.NTaxTotal;
                ncompleteQty += detail.completeqty;
            }
            // In totals are negated and assigned, not added, so they replace whatever the bill
            // held; CheckOutDetails then adds the out totals. For 5 in and 8 out, totalQty ends as
            // -5 + 8 = 3.
            bill.Ext.totalQty = -total;
            bill.Ext.totalMoney = -totalMoney;
            bill.ntotalmoney = -ntotal;
            bill.ncomleteQty = -ncompleteQty;
        }
        /// <summary>
        /// 检查虚仓库存（库存检查）
        /// </summary>
        private void CheckVirtual()
        {
            // Skipped entirely when bill.isini is 1. Otherwise the out rows are flattened into
            // four parallel string arrays, one entry per row in the same order, and checked
            // together with the bill's number.
            if (bill.isini != 1)
            {
                string[] ktypeidout = new string[bill.Details.Count];
                string[] ptypeid = new string[bill.Details.Count];
                string[] qty = new string[bill.Details.Count];
                string[] isUnitTwo = new string[bill.Details.Count];
                for (int i = 0; i < bill.Details.Count; i++)
                {
                    ktypeidout[i] = bill.Details[i].ktypeid;
                    ptypeid[i] = bill.Details[i].typeid;
                    qty[i] = bill.Details[i].qty.ToString();
                    isUnitTwo[i] = bill.Details[i].isunittwo.ToString();
                }
                bool CheckVirtualStock = CarpaServer.Stat.StatUtils.CheckVirtualStock(dbHelper, ktypeidout, ptypeid, qty, isUnitTwo, bill.billnumberid.ToString());
                if (CheckVirtualStock)
                {
                    // The confirmation is requested only after CheckVirtualStock returns true,
                    // with !bill.bVirtualStockCheck as its first argument and index 0.
                    VchUtils.CreateVirtualStockConfirm(!bill.bVirtualStockCheck, 0, "");
                }
            }
        }
        private void CheckOutDetails(string tableName, int checkStartIndex)
        {
            utils.TableName = tableName;
            VchUtils.CheckError(bill.Details.Count == 0, "单据出库表格中没有数据需要保存！");

            // The virtual stock check needs three things: virtual stock enabled, this bill type in
            // the configured list, and the bill's flag in the DraftPosting list.
            if (UserConfig.isVirtualStock && AppUtils.ListContains(UserConfig.VirtualStockBillType, bill.billtype.ToString())
                            && AppUtils.ListContains(UserConfig.DraftPosting, bill.flag.ToString()))
            {
                CheckVirtual();
            }

            decimal costprice = 0, LowSalePrice = 0;

            string strCost = string.Empty;

            string strRecPrice = string.Empty;
            string sql = string.Empty;
            // Users without the cost-price or recent-price permission get "****" instead of the
            // figure. Once masked, the string is never reformatted for later rows.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                strCost = "****";
            }
            if (!Limit.LIMIT_CHECKRECPRICE)
            {
                strRecPrice = "****";
            }
            decimal total = 0, totalMoney = 0, ntotal = 0, ncompleteQty = 0;
            bool[] checkDetailsNames = new[]{
                UserConfig.IfUseGoodsNumber,
                SysData.IsFreeItem,
                true
                };
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];
                //检查明细数据的完整性
                utils.CheckDetailNewCol(detail, checkDetailsNames, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidout : detail.ktypeid);
                //检查明细中商品的完整性并指定T1、T2
                utils.CheckGoodBillDetails(detail);
                //检查明细中设置『零出入库』的合法性
                utils.CheckGridZeroInputLimit(detail);
                //检查序列号等
                utils.CheckSeriaDetails(detail, false, true);
                //检查保质期
                utils.CheckGoodNumber(detail, true);

                //检查成本价和零售价
                if (paramBase.costing != "3")
                {
                    // Unless costing is "3", cost is the store's average, SUM(Total)/SUM(Qty) over
                    // GoodsStocks for this product, cast to four decimals; a zero quantity sum
                    // becomes NULL and then 0. For Total 100 and Qty 4 the cost is 25.0000. The
                    // row's own ktypeid is used here, with no fallback to ktypeidout.
                    sql = "SELECT TOP 1 CostPrice = CAST(ISNULL((SUM(Total)/CASE WHEN SUM(QTY)=0 THEN NULL ELSE SUM(QTY) END),0) AS numeric(18,4))\r\n                            FROM GoodsStocks WHERE PTypeID=@ptypeid and KTypeID=@ktypeid";
                    dbHelper.AddParameter("@ptypeid", detail.typeid);
                    dbHelper.AddParameter("@ktypeid", detail.ktypeid);
                    IHashObject obj = dbHelper.SelectFirstRow(sql);
                    if (obj == null) costprice = 0;
                    else costprice = (decimal)obj["costprice"];
                }
                else costprice = detail.goodsnumberprice;

                // Unmasked strings are refreshed for each row, so messages show that row's
                // figures.
                if (strCost != "****")
                    strCost = AppUtils.FormatNumberZeroQty(costprice, 4);
                if (strRecPrice != "****")
                    strRecPrice = AppUtils.FormatNumberZeroQty(detail.Ext.recprice, 4);
                bool pricetype;
                // In modes 2, 3 and 4, the lowest price is looked up for each row; in other modes
                // no lookup is made.
                if (paramBase.LowSalePriceCheck == 2 ||            //最低售价检测
                    paramBase.LowSalePriceCheck == 3 ||
                    paramBase.LowSalePriceCheck == 4)
                {
                    pricetype = false;
                    // pricetype stays false when the s-type row is missing. When it is true, the
                    // floor comes from the per-s-type price table instead of the general one.
                    sql = "SELECT pricetype FROM stype WHERE TypeId=@stypeid";
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    IHashObject obj = dbHelper.SelectFirstRow(sql);
                    if (obj != null) pricetype = obj.GetValue<bool>("pricetype", false);

                    sql = "select TOP 1 lowsaleprice from ptype_price where ptypeid=@ptypeid";
                    if (pricetype)
                        sql = "select TOP 1 lowsaleprice from ptype_stypeprice where ptypeid=@ptypeid and stypeid=@stypeid";

                    dbHelper.AddParameter("@ptypeid", detail.typeid);
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    obj = dbHelper.SelectFirstRow(sql);
                    // No price row means a floor of 0, so nothing is reported as below it.
                    if (obj == null) LowSalePrice = 0;
                    else LowSalePrice = obj.GetValue<decimal>("lowsaleprice", 0);
                }
                string strLowSalePrice = string.Empty;
                
                // The lowest-price figure is masked for users without the default lowest-price
                // permission.
                if (!Limit.LIMIT_DEFAULT_LOWSALEPRICE)
                {
                    strLowSalePrice = "****";
                }
                if (strLowSalePrice != "****")
                {
                    strLowSalePrice = AppUtils.FormatNumberZeroQty(LowSalePrice, 4);
                }
                //检查零进货等技术性错误 数量和总额为0 警告性质
                if (bill.checkindex < (i + checkStartIndex))
                {
                    string gridZeroError = utils.CheckGridZero(detail);
                    // Lowest-price text and the other warnings are kept apart because they feed
                    // two different confirmations below.
                    string LowSaleError = "";
                    if ((paramBase.LowSalePriceCheck == 2 || paramBase.LowSalePriceCheck == 3 || paramBase.LowSalePriceCheck == 4)
                        && detail.discountprice < LowSalePrice)//最低售价检测
                    {
                        LowSaleError += string.Format("◆ 售价（ {0}  元）低于最低售价（ {1}  元）！\n\n",
                            AppUtils.FormatNumberZeroQty(detail.discountprice, 4), strLowSalePrice);
                    }
                    if (costprice < 0)
                    {
                        // A negative cost is reported, except a cost of exactly -1 on a bill with
                        // flag 0 under costing "3", which adds nothing.
                        if ((bill.flag == 0 && paramBase.costing == "3" && costprice == -1))
                            gridZeroError += string.Empty;
                        else
                            gridZeroError += string.Format("◆ 成本价（ {0}  元）为负！  \n\n",
                                strCost);
                    }
                    // The under-cost text is added when underCostPriceAlert is false, while the
                    // recent-price text below is added when alertSalePriceUnderRecPrice is true.
                    if (!paramBase.underCostPriceAlert && detail.discountprice < costprice)
                    {
                        gridZeroError += string.Format("◆ 售价（ {0}  元）低于成本价（ {1}  元）！\n\n",
                            AppUtils.FormatNumberZeroQty(detail.discountprice, 4), strCost);
                    }
                    if (paramBase.alertSalePriceUnderRecPrice && detail.discountprice < detail.Ext.recprice)
                    {
                        gridZeroError += string.Format("◆ 售价（ {0}  元）低于该商品最近进价（ {1}  元）！\n\n",
                            AppUtils.FormatNumberZeroQty(detail.discountprice, 4), strRecPrice);

                    }
                    // This is the same stock-alarm step as for the in grid, using the out grid and
                    // 0 as the second argument.
                    if (bill.flag == 1 && !bill.isStockAlarmCheckPass)
                    {
                        var ex = utils.GetStockAlarmExList(bill.Details, 0, i);
                        if (ex != null) VchUtils.CreateStockAlarmMessage(ex, i, 1);
                    }
                    // The stock shortfall is checked against the bill's out store, not the row's
                    // own store.
                    gridZeroError += utils.CheckUnderGoodsStocks(detail, bill.ktypeidout);
                    // Two confirmations share the row index. The lowest-price one fires only when
                    // LowSaleError has text; in mode 4 it shows just that text, otherwise all
                    // warnings with it. The general one then fires when gridZeroError has text, so
                    // a row whose only problem is the lowest price raises just the first.
                    VchUtils.CreateBillTopLowPriceConfirm(LowSaleError != string.Empty,
                        i + checkStartIndex,
                        "单据出库第{0}行商品【{1}】：\n\n{2}",
                        detail.__rowIndex + 1, detail.fullname, paramBase.LowSalePriceCheck == 4 ? LowSaleError : gridZeroError + LowSaleError);
                    VchUtils.CheckBillConfirm(gridZeroError != string.Empty,
                        i + checkStartIndex,
                        "单据出库表格第{0}行商品【{1}】：\n\n{2}",
                        detail.__rowIndex + 1, detail.fullname, gridZeroError);
                }

                // Sums cover every out row, whether or not it was warned about.
                total += detail.qty;
                totalMoney += detail.taxtotal;
                ntotal += detail.NTaxTotal;
                ncompleteQty += detail.completeqty;
            }

            // Added to the negated in totals from CheckInDetails, which gives out minus in.
            bill.Ext.totalQty += total;
            bill.Ext.totalMoney += totalMoney;
            bill.ntotalmoney += ntotal;
            bill.ncomleteQty += ncompleteQty;
        }
        /// <summary>
        /// 自动生成单据摘要
        /// </summary>
        protected override string AutoCreateComment()
        {
            // Uses the first out row's name, so it relies on a non-empty out grid; CheckOutDetails
            // reports an empty out grid as an error.
            return string.Format("从【{0}】换出【{1}】等：{2}",
                bill.dealbname, bill.Details[0].fullname, bill.efullname);
        }
    }
}
