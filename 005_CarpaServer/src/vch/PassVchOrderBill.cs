/*
 * Saves and validates order bills: sales orders (type 300) and the purchase-side bill type 301.
 * Save writes the order header first, because a new bill gets its billnumberid there, and that id
 * is then passed to the table-valued detail save. It then stores custom columns and the code seed,
 * and runs the promotion-price and auditing checks. CheckDetails walks every detail row: it runs
 * per-row validations, asks for confirmation on zero or out-of-range prices, and accumulates the
 * quantity and money totals kept in bill.Ext. CheckBillEnd uses those totals in a customer
 * credit-limit check for sales orders.
 */
using System;
using System.Data;
using System.Text;
using CarpaServer.Common;
using CarpaServer.Stat;

using Galbenia.Web.Script;
using CarpaServer.Vch.NewVch.Utils;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 销售订货处理
    /// </summary>
    public class PassVchOrderBill :PassVch
    {
        /// <summary>
        /// Throws a PassVch_CheckException whose message is err formatted with args, but only when
        /// condition is true; a false condition returns without doing anything.
        /// </summary>
        public static void CheckError(bool condition, string err, params object[] args)
        {
            if (condition)
                throw PassVch_CheckException.CreateError(string.Format(err, args));
        }
        /// <summary>
        /// Same as the overload above, but keeps the caught exception as the inner exception so the
        /// underlying failure stays attached to the check error.
        /// </summary>
        public static void CheckError(bool condition, Exception innerException, string err, params object[] args)
        {
            if (condition)
                throw PassVch_CheckException.CreateError(string.Format(err, args), innerException);
        }
        /// <summary>
        /// Each step is timed as a named lap on the user's stopwatch. The order matters:
        /// OrderIndexSave must run first, because for a new bill it replaces billnumberid (-1) with
        /// the id returned by the insert procedure. The detail and attachment writes below use that
        /// id.
        /// </summary>
        protected override void Save()
        {
            StopWatchLog sw = StopWatchLog.GetStopWatch(UserInfo.UserID);
            // Lap names are started and stopped in matching pairs, so each name must be spelled
            // the same in its StartLap and StopLap calls.
            sw.StartLap("Save().OrderIndexSave()");
            this.OrderIndexSave();
            sw.StopLap("Save().OrderIndexSave()");
            sw.StartLap("Save().BillDetailSaveDT()");
            // Save uses the table-valued variant, which sends all detail rows in one procedure
            // call, rather than BillDetailSave, which calls a procedure once per row.
            this.BillDetailSaveDT();
            sw.StopLap("Save().BillDetailSaveDT()");
            sw.StartLap("Save().CustomColumnsSave()");
            this.utils.CustomColumnsSave(this.temphashBill);
            sw.StopLap("Save().CustomColumnsSave()");
            sw.StartLap("Save().SaveSeed()");
            // The seed is saved only for code-creation settings "0" and "2"; for any other value
            // this step is skipped, while its lap is still recorded.
            if (UserConfig.BillCodeCreateTime == "0" || UserConfig.BillCodeCreateTime == "2")
            {
                this.utils.SaveSeed();
            }
            sw.StopLap("Save().SaveSeed()");
            sw.StartLap("Save().CheckPromotePrice()");
            // flag is set to 1 before the promotion-price and auditing checks run, so those checks
            // see the bill with that flag value.
            this.bill.flag = 1;
            this.utils.CheckPromotePrice();
            sw.StopLap("Save().CheckPromotePrice()");
            sw.StartLap("Save().CheckBillNeedAuditing()");
            this.utils.CheckBillNeedAuditing(true);
            sw.StopLap("Save().CheckBillNeedAuditing()");
        }
		/// <summary>
		/// The body is empty, so this bill type runs no auditing work at this point of the pass.
		/// </summary>
		protected override void Auditing()
		{
		}

        /// <summary>
        /// The base end-of-bill checks run first; the credit-limit check follows and can only raise
        /// its confirmation after those pass.
        /// </summary>
        protected override void CheckBillEnd()
        {
            base.CheckBillEnd();
            CheckArLimit();
        }


        /// <summary>
        /// Warns when a customer's outstanding receivable plus its unshipped audited orders would
        /// exceed the credit limit. It applies only when the SaleOrderArLimit setting is on and the
        /// bill is a sales order. It reads bill.Ext.totalMoney, which CheckDetails in this class
        /// fills from the detail tax totals.
        /// </summary>
        private void CheckArLimit()
        {
            //订单信用额度检查
            if (!UserConfig.SaleOrderArLimit)
                return ;
            if (!bill.BillType.Equals(BillType.SALEORDER_VCHTYPE))
                return ;
            // Details.Count * 3 is the same index passed to CheckBillConfirm below; when
            // checkindex already equals it, the query and the prompt are skipped. For example,
            // with 4 detail rows the index is 12.
            if (bill.checkindex == this.bill.Details.Count * 3)
                return ;
            //1.首先获取该往来单位的累计应收总额
            this.utils.AchieveARValue();
            //2.如果 arLimit < 0 ，那么说明不用实现信用额度功能，否则进行下一步
            //3.算出客户的累计应收款 =　累计应收总额 – 已收金额 -  预收款
            //4.检查累计未发货订单余额（包含这张单）+　当前应收款　>　信用额度  是否成立
            //                5.如果不成立，那么当前检查点通过
            //              6.如果成立，那么显示警告；提出是否超过信用额度的警告：“本张单据如果过账，那么对 《客户名》 的《累计未发货订单金额 + 应收金额（累计应收总额 – 已收金额 -  预收款）》 将超过他的信用额度（999元）！”
            StringBuilder sb = new StringBuilder();
            // Sums quantities and amounts over the customer's other audited sales orders (BillType
            // 300) for the same btypeid and stypeid. The current bill is excluded by its
            // billnumberid, so a re-saved order is not counted twice.
            sb.Append(" SELECT SUM(ISNULL(ReachQty, 0)) AS reachqty, SUM(ISNULL(ReachTaxTotal, 0)) AS reachtaxtotal, SUM(ISNULL(reachtotal, 0)) AS reachtotal, SUM(ISNULL(taxtotal, 0)) AS taxtotal");
            sb.Append(" FROM dbo.OrderBill O ");
            sb.Append(" INNER JOIN dbo.OrderIndex BI ");
            sb.Append("   ON  O.billNumberID = Bi.BillNumberId ");
            sb.Append(" WHERE BI.BillType = 300 AND bi.btypeid = @btypeid\tAND BI.Stypeid = @stypeid AND BI.IfAudit = 1");
            sb.Append("   AND (bi.DealBTypeID <> '' ");
            sb.Append("   OR bi.DealBTypeID <> NULL) ");
            sb.Append("   And O.billNumberID <> @billnumberid ");
            this.dbHelper.AddParameter("@btypeid", bill.btypeid);
            this.dbHelper.AddParameter("@stypeid", bill.stypeid);
            this.dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            // Only the first row is read, since the aggregate query returns a single row of sums.
            IHashObject item = this.dbHelper.SelectFirstRow(sb.ToString());
            decimal reachqty = 0, reachtaxtotal = 0, reachtotal = 0, taxtotal = 0;            

            // The guard keeps all four totals at zero when the row is missing or its reachqty
            // reads as empty, as with a SUM over no matching orders.
            if (item != null && !String.IsNullOrEmpty(item.GetValue("reachqty", String.Empty)))
            {
                // Each value is read as a nullable decimal and then defaults to 0, so a NULL sum
                // for one column does not affect the others.
                reachqty = item.GetValue<decimal?>("reachqty", 0) ?? 0;
                reachtaxtotal = item.GetValue<decimal?>("reachtaxtotal", 0) ?? 0;
                reachtotal = item.GetValue<decimal?>("reachtotal", 0) ?? 0;
                taxtotal = item.GetValue<decimal?>("taxtotal", 0) ?? 0;
            }

            // arLimit here is the receivable, not the limit: accumulated AR total minus the amount
            // received minus the preference. For example, 5000 - 1000 - 200 = 3800.
            decimal arLimit = bill.Ext.arapTotal - bill.totalInMoney - bill.preference;
            // The unshipped order amount is the other orders' tax total minus what has already
            // been delivered, plus this bill's total. For example, 2000 - 500 + 1200 = 2700.
            decimal curARLimit = taxtotal - reachtaxtotal + bill.Ext.totalMoney;

            // The confirmation fires only when a limit is set (Ext.arLimit >= 0), the sum exceeds
            // it, and the bill is not an opening-balance bill (isini 1). With the example figures,
            // 3800 + 2700 = 6500 exceeds a limit of 6000, so the prompt appears. A negative limit
            // disables the check.
            VchUtils.CheckBillConfirm(bill.Ext.arLimit >= 0 && ((arLimit + curARLimit  > bill.Ext.arLimit)) && bill.isini != 1,
                bill.Details.Count * 3 + 0,
                "本张单据如果过账，那么对 {0} 的〖累计未发货订单金额（{1} 元） + 应收金额（{2} 元）〗 将超过他的信用额度（{3}）！\n\n",
                bill.bfullname, AppUtils.Round(curARLimit, 2), AppUtils.Round(arLimit, 2), AppUtils.Round(bill.Ext.arLimit, 2));
     
        }
        protected override void BillDetailSave()
        {
            foreach (Detail d in this.bill.Details)
            {
                try
                {
                    // The bill-level billnumberid and stypeid go into every row, so all rows
                    // attach to the header that OrderIndexSave wrote.
                    this.dbHelper.AddParameter("@intBillNumberID", this.bill.billnumberid);
                    this.dbHelper.AddParameter("@chvPTypeID", d.typeid);
                    this.dbHelper.AddParameter("@numQty", d.qty);
                    this.dbHelper.AddParameter("@numPrice", d.price);
                    this.dbHelper.AddParameter("@numTotal", d.discounttotal);
                    this.dbHelper.AddParameter("@chvComment", d.Base);
                    this.dbHelper.AddParameter("@intFlag", 0);
                    this.dbHelper.AddParameter("@intOrderID", d.orderid);
                    this.dbHelper.AddParameter("@intIsUnitTow", d.isunittwo);
                    this.dbHelper.AddParameter("@numReachQty", d.reachqty);
                    this.dbHelper.AddParameter("@numDiscount", d.discount);
                    this.dbHelper.AddParameter("@numDiscountPrice", d.discountprice);
                    this.dbHelper.AddParameter("@numTaxPrice", d.taxprice);
                    this.dbHelper.AddParameter("@numTaxTotal", d.taxtotal);
                    this.dbHelper.AddParameter("@numSaleTotal", d.total);
                    this.dbHelper.AddParameter("@numTax", d.tax);
                    this.dbHelper.AddParameter("@ktypeid", d.ktypeid);
                    this.dbHelper.AddParameter("@STypeID", bill.stypeid);
                    this.dbHelper.AddParameter("@FromBillNumberID", d.frombillnumberid);
                    this.dbHelper.AddParameter("@FromBillID", d.frombillid);
                    this.dbHelper.AddParameter("@requestbillnumberid", d.requestbillnumberid);
                    this.dbHelper.AddParameter("@requestbillid", d.requestbillid);
                    this.dbHelper.AddParameter("@askbillnumberid", d.askbillnumberid);
                    this.dbHelper.AddParameter("@askbillid", d.askbillid);
                    this.dbHelper.ExecuteReturnValueProcedure("Gp_UpdateOrderBill");
                }
                catch (Exception e)
                {
                    this.utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                }
            }
            // When the bill carries an attachment GUID, both attachment tables are re-pointed from
            // that GUID to the bill's number id. This links files that were uploaded before the
            // bill had an id.
            if (this.bill.billguid != "")
            {
                this.dbHelper.AddParameter("@billNumberId", this.bill.billnumberid);
                this.dbHelper.AddParameter("@BillGuid", this.bill.billguid);
                this.dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billNumberId WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@billNumberId WHERE BillGuid=@BillGuid");
            }
        }

        protected override void BillDetailSaveDT()
        {
            // The header order is the contract: the loop below fills columns by position with i++,
            // so adding, removing or moving a column means changing the same position in both
            // lists.
            string[] headers = new string[] {     "chvPTypeID",
                                                "numQty",
                                                "numPrice",
                                                "numTotal",
                                                "chvComment",                                            
                                                "intOrderID", 
                                                "intIsUnitTow", 
                                                "numReachQty",       
                                                "numDiscount",
                                                "numDiscountPrice",
                                                "numTaxPrice", 
                                                "numTaxTotal",
                                                "numSaleTotal",
                                                "numTax",
                                                "ktypeid",
                                                "STypeID",
                                                "FromBillNumberID", 
                                                "FromBillID", 
                                                "requestbillnumberid",
                                                "requestbillid",
                                                "askbillnumberid",
                                                "askbillid",
                                                "TaxMoney", 
                                                "NSalePrice", 
                                                "NSaleTotal", 
                                                "NDiscountPrice", 
                                                "NTotal", 
                                                "NTaxPrice", 
                                                "NTaxTotal", 
                                                "NTaxMoney", 
                                                "UnitId", 
                                                "NUnitId", 
                                                "NQty", 
                                                "UnitRate", 
                                                "NUnitMsg", 
                                                "MUnitId", 
                                                "MQty", 
                                                "MUnitRate", 
                                                "MUnitMsg", 
                                                "MSalePrice", 
                                                "MDiscountPrice", 
                                                "MTaxPrice", 
                                                "CurMSalePrice",
                                                "CurMDiscountPrice",
                                                "CurMTaxPrice",
                                                "ItemId",
                                                "IsCombined",
                                                "goodsnumber",
                                                "CargoID",
                                                "GoodsCostprice", 
                                                "GoodsOrder",
                                                "ProduceDate",
                                                "ValidDate", 
                                                "entrycode"
                                        };

            // Columns are added by name only, so each one has the default string type and every
            // value is stored as its string form.
            DataTable dt = new DataTable();
            int i = 0;
            for (; i < headers.Length; i++)
            {
                dt.Columns.Add(headers[i]);
            }
            DataRow r;
            foreach (Detail d in this.bill.Details)
            {
                r = dt.NewRow();
                // i is reset for each row, so indexing restarts at the first header for every
                // detail.
                i = 0;              
                r[headers[i++]] = d.typeid;
                r[headers[i++]] = d.qty;
                r[headers[i++]] = d.price;
                r[headers[i++]] = d.discounttotal;
                r[headers[i++]] = d.Base;
                r[headers[i++]] = d.orderid;
                r[headers[i++]] = d.isunittwo;
                r[headers[i++]] = d.reachqty;
                r[headers[i++]] = d.discount;
                r[headers[i++]] = d.discountprice;
                r[headers[i++]] = d.taxprice;
                r[headers[i++]] = d.taxtotal;
                r[headers[i++]] = d.total;
                r[headers[i++]] = d.tax;
                r[headers[i++]] = d.ktypeid;
                // The bill's stypeid, not a detail value, fills this column for every row.
                r[headers[i++]] = bill.stypeid;
                r[headers[i++]] = d.frombillnumberid;
                r[headers[i++]] = d.frombillid;
                r[headers[i++]] = d.requestbillnumberid;
                r[headers[i++]] = d.requestbillid;
                r[headers[i++]] = d.askbillnumberid;
                r[headers[i++]] = d.askbillid;
                r[headers[i++]] = d.TaxMoney;
                r[headers[i++]] = d.NSalePrice;
                r[headers[i++]] = d.NSaleTotal;
                r[headers[i++]] = d.NDiscountPrice;
                r[headers[i++]] = d.NTotal;
                r[headers[i++]] = d.NTaxPrice;
                r[headers[i++]] = d.NTaxTotal;
                r[headers[i++]] = d.NTaxMoney;
                r[headers[i++]] = d.UnitId;
                r[headers[i++]] = d.NUnitId;
                r[headers[i++]] = d.NQty;
                r[headers[i++]] = d.UnitRate;
                r[headers[i++]] = d.NUnitMsg;
                r[headers[i++]] = d.MUnitId;
                r[headers[i++]] = d.MQty;
                r[headers[i++]] = d.MUnitRate;
                r[headers[i++]] = d.MUnitMsg;
                r[headers[i++]] = d.MSalePrice;
                r[headers[i++]] = d.MDiscountPrice;
                r[headers[i++]] = d.MTaxPrice;
                r[headers[i++]] = d.CurMSalePrice;
                r[headers[i++]] = d.CurMDiscountPrice;
                r[headers[i++]] = d.CurMTaxPrice;
                r[headers[i++]] = d.ItemId;
                r[headers[i++]] = d.IsCombined;
                r[headers[i++]] = d.goodsnumber;
                // Position decides where each value goes, not matching names. For example, the
                // CargoID column receives d.CargoId, and the GoodsCostprice column below receives
                // d.goodsnumberprice.
                r[headers[i++]] = d.CargoId;
                r[headers[i++]] = d.goodsnumberprice;
                r[headers[i++]] = d.GoodsOrder;
                r[headers[i++]] = d.producedate;
                r[headers[i++]] = d.validdate;
                r[headers[i++]] = d.entryCode;

                dt.Rows.Add(r);
            }
            try
            {
                this.dbHelper.AddParameter("@tb", dt);
                this.dbHelper.AddParameter("@intFlag", 0);
                this.dbHelper.AddParameter("@billNumberId", this.bill.billnumberid);
                this.dbHelper.AddParameter("@billType", this.bill.billtype);
                // Any exception from the procedure is routed to CheckSystemExceptionError with the
                // same message as the row-by-row save.
                this.dbHelper.ExecuteNonQueryProcedure("Gp_UpdateOrderBillDT");
            }
            catch (Exception e)
            {
                this.utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
            }
            // This is the same attachment relinking as in BillDetailSave, so both save paths leave
            // the attachment tables pointing at the bill's id.
            if (this.bill.billguid != "")
            {
                this.dbHelper.AddParameter("@billNumberId", this.bill.billnumberid);
                this.dbHelper.AddParameter("@BillGuid", this.bill.billguid);
                this.dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billNumberId WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@billNumberId WHERE BillGuid=@BillGuid");
            }
        }

        /// <summary>
        /// 虚仓检查
        /// </summary>
        private void CheckVirtual()
        {
            // Four parallel arrays are built with one slot per detail, all at the same index:
            // stock, item, quantity and unit flag. The quantity and unit flag are converted to
            // strings for StatUtils.CheckVirtualStock.
            string[] stockId = new string[this.bill.Details.Count];
            string[] itemId = new string[this.bill.Details.Count];
            string[] qty = new string[this.bill.Details.Count];
            string[] isUnittwo = new string[this.bill.Details.Count];

            for (int i = 0; i < this.bill.Details.Count; i++)
            {
                stockId[i] = this.bill.Details[i].ktypeid;
                itemId[i] = this.bill.Details[i].typeid;
                qty[i] = this.bill.Details[i].qty.ToString();
                isUnittwo[i] = this.bill.Details[i].isunittwo.ToString();
            }
            // When the stock utility reports a virtual-stock condition, a confirmation is raised.
            // Its condition is the negation of bVirtualStockCheck, so a bill with that flag set
            // passes through without the prompt.
            bool isCheckVirtualStock = StatUtils.CheckVirtualStock(this.dbHelper, stockId, itemId, qty, isUnittwo, this.bill.billnumberid.ToString());
            if (isCheckVirtualStock)
            {
                VchUtils.CreateVirtualStockConfirm(!this.bill.bVirtualStockCheck,0, "");
            }
        }
        /// <summary>
        /// True only when virtual stock is enabled, this bill type is in the configured list of
        /// bill types, and the bill's current flag is in the DraftPosting list. Each value is
        /// compared as a string against a list.
        /// </summary>
        private bool needCheckVirualStock()
        {
            if (UserConfig.isVirtualStock
                && AppUtils.ListContains(UserConfig.VirtualStockBillType, this.bill.billtype.ToString())
                && AppUtils.ListContains(UserConfig.DraftPosting, this.bill.flag.ToString()))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Returns the minimum sale price for one detail, or 0 when the check does not apply. It
        /// applies only to bill type 300 when LowSalePriceCheck is 2, 3 or 4. A missing price row
        /// also gives 0.
        /// </summary>
        private decimal lowSalePriceCheck(Detail detail)
        {
            string sql = String.Empty;
            decimal lowSalePrice = 0;
            if (this.bill.billtype == 300 && AppUtils.ListContains("2,3,4", paramBase.LowSalePriceCheck.ToString()))
            {
                bool priceType = false;
                // The customer's pricetype decides which table holds the price; a missing customer
                // row leaves it false, so the shared table is used.
                sql = "SELECT pricetype FROM stype WHERE TypeId=@stypeid";
                this.dbHelper.AddParameter("@stypeid", this.bill.stypeid);
                IHashObject item = this.dbHelper.SelectFirstRow(sql);
                if (item != null)
                    priceType = item.GetValue<bool>("pricetype",false);
                //所有往来单位共享
                sql = "select TOP 1 lowsaleprice from ptype_price where ptypeid=@ptypeid";
                //所有往来单位不共享
                if (priceType)
                    sql = "select TOP 1 lowsaleprice from ptype_stypeprice where ptypeid=@ptypeid and stypeid=@stypeid";

                this.dbHelper.AddParameter("@ptypeid", detail.typeid);
                this.dbHelper.AddParameter("@stypeid", this.bill.stypeid);
                item = this.dbHelper.SelectFirstRow(sql);
                // A missing row gives 0. CheckSalePrice only warns when the price is below this
                // value, so with 0 no positive price triggers the warning.
                if (item == null)
                    lowSalePrice = 0;
                else
                    lowSalePrice = item.GetValue<decimal>("lowsaleprice",0);
            }
            return lowSalePrice;
        }

        /// <summary>
        /// Mirrors lowSalePriceCheck for the maximum purchase price. It applies only to bill type
        /// 301 when TopBuyPriceCheck is 2, 3 or 4, and returns 0 when the check does not apply or
        /// no row is found.
        /// </summary>
        private decimal topBuyPriceCheck(Detail detail)
        {
            string sql = String.Empty;
            decimal topbuyprice = 0;
            if (this.bill.billtype == 301 && AppUtils.ListContains("2,3,4", paramBase.TopBuyPriceCheck.ToString()))
            {
                bool priceType = false;
                sql = "SELECT pricetype FROM stype WHERE TypeId=@stypeid";
                this.dbHelper.AddParameter("@stypeid", this.bill.stypeid);
                IHashObject item = this.dbHelper.SelectFirstRow(sql);
                if (item != null)
                    priceType = item.GetValue<bool>("pricetype", false);
                //所有往来单位共享
                sql = "select TOP 1 topbuyprice from ptype_price where ptypeid=@ptypeid";
                //所有往来单位不共享
                if (priceType)
                    sql = "select TOP 1 topbuyprice from ptype_stypeprice where ptypeid=@ptypeid and stypeid=@stypeid";

                this.dbHelper.AddParameter("@ptypeid", detail.typeid);
                this.dbHelper.AddParameter("@stypeid", this.bill.stypeid);
                item = this.dbHelper.SelectFirstRow(sql);
                if (item == null)
                    topbuyprice = 0;
                else
                    topbuyprice = item.GetValue<decimal>("topbuyprice", 0);
            }
            return topbuyprice;
        }

        /// <summary>
        /// 检查明细
        /// </summary>
        protected override void CheckDetails()
        {
            // The base checks run before any of this class's row checks. Virtual stock is checked
            // once for the whole bill, before the per-row loop.
            base.CheckDetails();
            //进行虚仓检查
            if (needCheckVirualStock())
            {
                CheckVirtual();
            }
            decimal totalQty = 0;
            decimal lowSalePrice = 0;
            decimal topbuyprice = 0;
            decimal totalMoney = 0;
            decimal totalMoney2 = 0;
            bool isFrom = false;
            string callBackStr = string.Empty;
            // These flags are passed to CheckDetailNewCol2 for every row: goods-number use, the
            // free-item setting, and a constant true.
            bool[] checks = new bool[] { UserConfig.IfUseGoodsNumber,
                                                 SysData.IsFreeItem,
                                                 true
                                                                     };

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];

                // A detail without its own stock id falls back to the bill's ktypeid for this
                // check.
                utils.CheckDetailNewCol2(detail, checks, bill.billtype, new string[] { String.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeid : detail.ktypeid });
                utils.CheckGoodBillDetails(detail);
                utils.CheckDetailsPTypeIsStop(detail);
                utils.CheckGridZeroInputLimit(detail);

                lowSalePrice = lowSalePriceCheck(detail);
                topbuyprice = topBuyPriceCheck(detail);
                // The zero and price confirmations run only for rows past checkindex, so rows
                // already confirmed up to that index are not prompted again. For example, with
                // checkindex 1, rows 0 and 1 skip the prompts and row 2 gets them.
                if (bill.checkindex < i)
                {
                    //单价、数量为0,不能审核保存
                    callBackStr = utils.CheckGridZero(detail);
                    // The message shows a 1-based row number (__rowIndex + 1), while the confirm
                    // index i stays 0-based.
                    VchUtils.CheckBillConfirm(callBackStr != String.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}",
                         detail.__rowIndex + 1, detail.fullname, callBackStr);
                    //允许保存：低销售/高进价
                    CheckSalePrice(lowSalePrice, topbuyprice, i, detail, callBackStr);
                }
                if (detail.ifserial == "1")
                {
                    // For serial-managed items, more than 5000 units on one row is a hard error,
                    // not a confirmation.
                    VchUtils.CheckError(detail.qty > 5000, "单据第[{0}]行商品采用了序列号强制管理，在该行录入的商品数量不能大于 5000 个！", detail.__rowIndex + 1);
                }
                // When the row is entered in the second unit, the delivered quantity is converted
                // in place by the unit rate. For example, 3 with a rate of 12 becomes 36, and that
                // converted value is what BillDetailSaveDT later writes. A zero rate or a zero
                // quantity leaves it unchanged.
                if (detail.reachqty != 0 && detail.isunittwo == 1 && detail.Ext.unitrate != 0)
                {
                    detail.reachqty *= detail.Ext.unitrate;
                }
                // totalQty, totalMoney and totalMoney2 are plain sums of qty, taxtotal and
                // NTaxTotal over all rows. They are stored below and later read by OrderIndexSave
                // and CheckArLimit.
                totalQty += Convert.ToDecimal(detail.qty);
                totalMoney += Convert.ToDecimal(detail.taxtotal);
                totalMoney2 += Convert.ToDecimal(detail.NTaxTotal);
                if (detail.frombillnumberid > 0)
                {
                    isFrom = true;
                }

            }
            bill.Ext.totalQty = totalQty;
            bill.Ext.totalMoney = totalMoney;
            bill.ntotalmoney = totalMoney2;
            // If no row references a source bill, the bill-level source reference is cleared to 0.
            if (!isFrom)
            {
                bill.frombillnumberid = 0;
            }
        }
        /// <summary>
        /// Raises a low-price or high-price confirmation for one row. The bill type is tested
        /// against 300 and 301 separately, so at most one branch runs per call. In mode 4 the
        /// message shows only the price problem; in modes 2 and 3 the earlier zero-check text
        /// (callBackstr) is put in front of it.
        /// </summary>
        private void CheckSalePrice(decimal lowSalePrice, decimal topbuyprice, int i, Detail detail, string callBackstr)
        {
            string err = string.Empty;
            //允许保存：低销售
            if (this.bill.billtype == 300 && AppUtils.ListContains("2,3,4", paramBase.LowSalePriceCheck.ToString()) && detail.discountprice < lowSalePrice)
            {
                string temp = string.Empty;
                // Without the LIMIT_DEFAULT_LOWSALEPRICE permission, the minimum price is shown as
                // "****" instead of its value.
                if (!Limit.LIMIT_DEFAULT_LOWSALEPRICE)
                {
                    temp = "****";
                }
                if (temp != "****")
                {
                    temp = AppUtils.FormatNumberZeroQty(lowSalePrice, 4);
                }
                // For example, a discount price of 8.5 against a minimum of 10 reports the 8.5
                // price as below the 10 minimum, with both values formatted by FormatNumberZeroQty
                // to 4 places.
                err += string.Format("◆ 售价（ {0}  元）低于最低售价（ {1}  元）！\n\n", AppUtils.FormatNumberZeroQty(detail.discountprice, 4), temp); 
                VchUtils.CreateBillTopLowPriceConfirm(err != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, paramBase.LowSalePriceCheck == 4 ? err : callBackstr + err);
            }
            //允许保存：高进价
            if (this.bill.billtype == 301 && AppUtils.ListContains("2,3,4", paramBase.TopBuyPriceCheck.ToString()) && topbuyprice !=0 && detail.discountprice > topbuyprice)
            {
                string temp = string.Empty;
                // Without the LIMIT_DEFAULT_TOPBUYPRICE permission, the maximum price is shown as
                // "****" instead of its value.
                if (!Limit.LIMIT_DEFAULT_TOPBUYPRICE)
                {
                    temp = "****";
                }
                if (temp != "****")
                {
                    temp = AppUtils.FormatNumberZeroQty(topbuyprice, 4);
                }
                err += string.Format("◆ 进价（ {0}  元）高于最高进价（ {1}  元）！\n\n", AppUtils.FormatNumberZeroQty(detail.discountprice, 4), temp);              
                VchUtils.CreateBillTopLowPriceConfirm(err != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, paramBase.TopBuyPriceCheck == 4 ? err : callBackstr + err);
            }
        }

        /// <summary>
        /// 自动创建单据描述
        /// </summary>
        /// <returns></returns>
        protected override string AutoCreateComment()
        {
            // Both texts read Details[0], so this needs at least one detail row. A sales order
            // gets the "order goods to" wording; any other type gets the "purchase from" wording.
            if (this.bill.BillType.Equals(BillType.SALEORDER_VCHTYPE))
                return "销售订货【" + this.bill.Details[0].fullname + "】等给【" + this.bill.dealbname + "】：" + this.bill.efullname;
            else
                return "从【" + this.bill.dealbname + "】购进【" + this.bill.Details[0].fullname + "】等：" + this.bill.efullname;
        }

        /// <summary>
        /// Writes the bill header. billnumberid -1 means a new bill: it is inserted, and the
        /// procedure's return value becomes the bill's id. Any other id updates the existing
        /// header, after first refusing bills already marked as terminated.
        /// </summary>
        private void OrderIndexSave()
        {
            int retV = 0;
            //外币进位
            bill.customertotal = this.utils.Currency(bill.cid, bill.ncustomertotal, "0");
            if (bill.billnumberid == -1)
            {
                //insert
                try
                {
                    this.dbHelper.AddParameter("@BTypeID", this.bill.btypeid);
                    this.dbHelper.AddParameter("@ETypeID", this.bill.etypeid);
                    this.dbHelper.AddParameter("@KTypeID", this.bill.ktypeid);
                    this.dbHelper.AddParameter("@BillDate", this.bill.billdate);
                    this.dbHelper.AddParameter("@BillCode", this.bill.billcode);
                    this.dbHelper.AddParameter("@BillType", this.bill.BillType);
                    // Ext.totalMoney and Ext.totalQty are the sums filled by CheckDetails, so
                    // those checks must have run before this save.
                    this.dbHelper.AddParameter("@TotalMoney", this.bill.Ext.totalMoney); //计算后含税
                    this.dbHelper.AddParameter("@TotalQty", this.bill.Ext.totalQty);
                    this.dbHelper.AddParameter("@Period", 1);
                    this.dbHelper.AddParameter("@Checked", false);
                    this.dbHelper.AddParameter("@RedWord", false);
                    this.dbHelper.AddParameter("@Explain", this.bill.explain);
                    this.dbHelper.AddParameter("@ReachDate", this.bill.ReachDate);
                    this.dbHelper.AddParameter("@Comment", this.bill.comment);
                    this.dbHelper.AddParameter("@Checke", this.bill.Ext.checkeID);
                    this.dbHelper.AddParameter("@Tax", this.bill.tax);
                    this.dbHelper.AddParameter("@BillStatus", 0);
                    this.dbHelper.AddParameter("@ETypeID2", string.Empty);
                    this.dbHelper.AddParameter("@WayMode", string.Empty);
                    this.dbHelper.AddParameter("@WayBillCode", this.bill.waybillcode);
                    this.dbHelper.AddParameter("@Goodsnumber", this.bill.goodsnumber);
                    this.dbHelper.AddParameter("@PackWay", this.bill.packway);
                    this.dbHelper.AddParameter("@Tel", this.bill.tel);
                    this.dbHelper.AddParameter("@Dtypeid", this.bill.dtypeid);
                    this.dbHelper.AddParameter("@STypeID", this.bill.stypeid);
                    this.dbHelper.AddParameter("@CustomerTotal", this.bill.customertotal);
                    this.dbHelper.AddParameter("@ncustomertotal", this.bill.ncustomertotal);
                    this.dbHelper.AddParameter("@NTotalMoney", this.bill.ntotalmoney);//原币价税合计
                    this.dbHelper.AddParameter("@CId", this.bill.cid);//币种
                    this.dbHelper.AddParameter("@Rate", this.bill.rate);//汇率
                    this.dbHelper.AddParameter("@BillProperty", this.bill.billproperty);
                    this.dbHelper.AddParameter("@DEALBTYPEID", this.bill.dealbtypeid);
                    retV = this.dbHelper.ExecuteReturnValueProcedure("Gp_InsertOrderIndex");
                }
                catch (Exception e)
                {
                    VchUtils.CheckError(true, e, "系统创建订单索引失败，请确认后重试！");
                }
                // A negative return from the insert procedure is treated as failure and reported
                // with its code; otherwise the value becomes billnumberid.
                if (retV < 0)
                {
                    VchUtils.CheckError(true, "创建订单索引失败，请确认后重试！ {0}", retV);
                }
                this.bill.billnumberid = retV;
            }
            else
            {
                //判定是否已经终止
                string idSql = "select billover from orderindex where billnumberid=@intBillNumberID";
                this.dbHelper.AddParameter("@intBillNumberID", this.bill.billnumberid);
                IHashObject item = this.dbHelper.SelectFirstRow(idSql);
                if (item != null)
                {
                    // The billover value is compared case-insensitively as text, so a bit column
                    // that reads as "True" is caught.
                    string isOver = item["billover"].ToString().ToLower();
                    CheckError(isOver == "true", "该订单已被中止！");
                }

                try
                {
                    this.dbHelper.AddParameter("@intBillNumberID", this.bill.billnumberid);
                    this.dbHelper.AddParameter("@chvBillDate", this.bill.billdate);
                    this.dbHelper.AddParameter("@chvReachDate", this.bill.ReachDate);
                    this.dbHelper.AddParameter("@chvBillCode", this.bill.billcode);
                    this.dbHelper.AddParameter("@intBillType", this.bill.BillType);
                    this.dbHelper.AddParameter("@chvBTypeID", this.bill.btypeid);
                    this.dbHelper.AddParameter("@chvETypeID", this.bill.etypeid);
                    this.dbHelper.AddParameter("@chvKTypeID", this.bill.Ext.ktypeid);
                    this.dbHelper.AddParameter("@numTotalMoney", this.bill.Ext.totalMoney); //计算后含税
                    this.dbHelper.AddParameter("@numTotalQty", this.bill.Ext.totalQty);
                    this.dbHelper.AddParameter("@intPeriod", 1);
                    this.dbHelper.AddParameter("@bitChecked", false);
                    this.dbHelper.AddParameter("@bitRedWord", false);
                    this.dbHelper.AddParameter("@chvComment", this.bill.comment);
                    this.dbHelper.AddParameter("@chvExplain", this.bill.explain);
                    this.dbHelper.AddParameter("@chvCheckeID", this.bill.Ext.checkeID);
                    this.dbHelper.AddParameter("@numTax", this.bill.tax);
                    this.dbHelper.AddParameter("@chvETypeID2", string.Empty);
                    this.dbHelper.AddParameter("@chvWayMode", string.Empty);
                    this.dbHelper.AddParameter("@chvWayBillCode", this.bill.waybillcode);
                    this.dbHelper.AddParameter("@chvGoodsNumber", this.bill.goodsnumber);
                    this.dbHelper.AddParameter("@chvPackWay", this.bill.packway);
                    this.dbHelper.AddParameter("@chvTEL", this.bill.tel);
                    this.dbHelper.AddParameter("@Dtypeid", this.bill.dtypeid);
                    this.dbHelper.AddParameter("@STypeID", this.bill.stypeid);
                    this.dbHelper.AddParameter("@CustomerTotal", this.bill.customertotal);
                    this.dbHelper.AddParameter("@ncustomertotal", this.bill.ncustomertotal);
                    // The update also passes frombillnumberid, which CheckDetails clears to 0 when
                    // no row references a source bill.
                    this.dbHelper.AddParameter("@frombillnumberid", this.bill.frombillnumberid);
                    this.dbHelper.AddParameter("@NTotalMoney", this.bill.ntotalmoney);
                    this.dbHelper.AddParameter("@CId", this.bill.cid);//币种
                    this.dbHelper.AddParameter("@Rate", this.bill.rate);//汇率
                    this.dbHelper.AddParameter("@BillProperty", this.bill.billproperty);
                    this.dbHelper.AddParameter("@DEALBTYPEID", this.bill.dealbtypeid);
                    retV = this.dbHelper.ExecuteReturnValueProcedure("Gp_UpdateOrderIndex");
                }
                catch (Exception e)
                {
                    VchUtils.CheckError(true, e, "系统更新单据索引失败，请确认后重试！");
                }

                if (retV < 0)
                {
                    // Return code -7 gets its own message for an invalid or deleted draft. Any
                    // other negative code falls through to the generic message with the code
                    // appended.
                    CheckError(retV == -7, "这是一张无效或者是被删除了的草稿单据，请确认后重试！");
                    CheckError(true, "更新单据索引失败，请确认后重试！ {0}", retV);
                }
            }
        }
    }
}
