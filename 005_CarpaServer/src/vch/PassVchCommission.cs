/*
 * Saves and validates consignment sale and purchase bills on top of the shared PassVch save
 * pipeline, and also hosts an order-statistics page service with its paged data source. In
 * PassVchCommission, CheckBillIndex and CheckDetails validate the header and the rows, and
 * CheckDetails stores quantity and money totals on the bill. BillDetailSave or BillDetailSaveDT
 * then writes the rows through stored procedures, and BillDetailSaveDT reads those totals, so it
 * depends on CheckDetails having run first. Save wraps base.Save with steps before and after it.
 * All of these use the inherited bill, utils, dbHelper and paramBase members, and each query's
 * parameters are added just before the call that uses them. J_GatherOrderBillBaseService fills
 * page context from the "type" page parameter and deletes invoice index rows, while
 * SearchGatherDataSource passes its page parameters to SearchGatherHelper on every query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Vch
{
    /// <summary>
    /// Commission-bill variant of PassVch; every override either runs the base step and then adds
    /// commission rules, or replaces the row-saving step completely.
    /// </summary>
    public class PassVchCommission : PassVch
    {
        protected override void Save()
        {
            //如果是委托调价类单据设置update = 10000,表示单据行级需要update
            BillType billtype = bill.BillType;
            // The marker is written to bill.Ext.ktypeid before base.Save runs, so the base save
            // already sees it for price-change and settlement bills.
            if (VchUtils.CheckExists(billtype, BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE,
                                    BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE,
                                    BillType.COMMISSION_SALE_GATHERING_VCHTYPE,
                                    BillType.COMMISSION_BUY_GATHERING_VCHTYPE))
            {
                this.bill.Ext.ktypeid = "10000";
            }

            base.Save();
            // The promotion-price check runs only for consignment sale-send bills and only after
            // the base save has completed.
            if (bill.BillType == BillType.COMMISSION_SALE_SEND_VCHTYPE)
            {
                utils.CheckPromotePrice();
            }


            if (bill.flag == 1)//单据已经过账的才能回冲委托数量
            {
                // The bill type is read again here because base.Save ran in between; the
                // write-back below is limited to settlement and return types.
                billtype = bill.BillType;
                if (VchUtils.CheckExists(billtype, BillType.COMMISSION_SALE_GATHERING_VCHTYPE,
                                         BillType.COMMISSION_BUY_GATHERING_VCHTYPE,
                                         BillType.COMMISSION_SALE_BACK_VCHTYPE,
                                         BillType.COMMISSION_BUY_BACK_VCHTYPE))
                {

                    // Builds one row per detail that links the returned quantity to its source
                    // bill (OldBillNumberId) and source row (OldId). The columns are added without
                    // a type, so DataTable stores every value as a string.
                    DataTable backQtyDataTable = new DataTable();
                    backQtyDataTable.Columns.Add("Qty");
                    backQtyDataTable.Columns.Add("OldBillNumberId");
                    backQtyDataTable.Columns.Add("OldId");
                    foreach (var vo in bill.Details)
                    {
                        var dr = backQtyDataTable.NewRow();
                        dr["Qty"] = vo.qty;
                        dr["OldBillNumberId"] = vo.oldBillNumberId;
                        dr["OldId"] = vo.oldId;
                        backQtyDataTable.Rows.Add(dr);
                    }

                    // The raw billtype value and the table are sent together in one
                    // GP_UpdateCommissionDT call, so the procedure handles all rows of the bill at
                    // once.
                    dbHelper.AddParameter("@billType", bill.billtype);
                    dbHelper.AddParameter("@tb", backQtyDataTable);
                    dbHelper.ExecuteNonQueryProcedure("GP_UpdateCommissionDT");
                }
            }
        }

        /// <summary>
        /// Runs the base header checks first. For consignment sale-send bills that name a transport
        /// company, it then requires btrantypeid to be a leaf (SonNum=0), non-deleted BType that
        /// appears in F_GetManDetailBType for the current user. When btrantypeid is empty, the
        /// extra check is skipped.
        /// </summary>
        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            if (bill.BillType == BillType.COMMISSION_SALE_SEND_VCHTYPE)
            {
                if (string.IsNullOrEmpty(bill.btrantypeid))
                    return;
                string sql = string.Format(@"SELECT TOP 1 TypeID FROM BType a WHERE a.TypeID=@btypeid AND a.SonNum=0 AND a.Deleted=0 " +
                                           " AND a.TypeID IN (SELECT TypeID FROM F_GetManDetailBType(@etypeid))");
                dbHelper.AddParameter("@btypeid", bill.btrantypeid);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                IHashObjectList result = dbHelper.Select(sql);
                // CheckError receives the failing condition, so an empty result (no matching
                // BType) raises the message.
                VchUtils.CheckError(result.Count == 0, "运输方式的货运公司不是一个有效的货运公司，或者不在您的管辖范围内！");
            }

        }
        /// <summary>
        /// 保存单据明细
        /// </summary>
        protected override void BillDetailSave()
        {


            // Row-by-row path: each detail gets its own full parameter set and its own
            // Gp_InsertCommissionBill call. Unlike BillDetailSaveDT, it sends none of the N*, M*
            // or invoice fields and does not update the opening-bill totals.
            foreach (var detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BillType", bill.BillType);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@SalePrice", detail.price);
                    dbHelper.AddParameter("@Discount", detail.discount);
                    dbHelper.AddParameter("@DiscountPrice", detail.discountprice);
                    dbHelper.AddParameter("@Jobno", string.Empty);
                    dbHelper.AddParameter("@Total", detail.discounttotal);
                    dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
                    dbHelper.AddParameter("@TaxPrice", detail.taxprice);
                    dbHelper.AddParameter("@TaxTotal", detail.taxtotal);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@OrderID", detail.orderid);
                    dbHelper.AddParameter("@IsUnit2", detail.isunittwo);
                    // Price-change bills save an empty serial string; every other type builds its
                    // serial text with CheckSerialStr.
                    dbHelper.AddParameter("@Serial", VchUtils.CheckExists(bill.BillType, BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE, BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE) ? string.Empty : utils.CheckSerialStr(detail));
                    dbHelper.AddParameter("@OldID", detail.oldId);
                    dbHelper.AddParameter("@OldBillNumberID", detail.oldBillNumberId);
                    // Input cost price is saved only when flag is 1; any other flag stores 0.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    // Goods cost price is taken from goodsnumberprice only for sale-send,
                    // sale-back, buy-back and both settlement types; buy-send and both
                    // price-change types store 0.
                    dbHelper.AddParameter("@GoodsCostPrice", VchUtils.CheckExists(bill.BillType, BillType.COMMISSION_SALE_SEND_VCHTYPE, BillType.COMMISSION_SALE_BACK_VCHTYPE, BillType.COMMISSION_BUY_BACK_VCHTYPE, BillType.COMMISSION_SALE_GATHERING_VCHTYPE, BillType.COMMISSION_BUY_GATHERING_VCHTYPE) ? detail.goodsnumberprice : 0);
                    // Sale-back and buy-send always store HandZeroCost 1. These are the same two
                    // types that CheckDetails treats as reNegative.
                    dbHelper.AddParameter("@HandZeroCost", VchUtils.CheckExists(bill.BillType, BillType.COMMISSION_SALE_BACK_VCHTYPE, BillType.COMMISSION_BUY_SEND_VCHTYPE) ? 1 : detail.handzerocost);
                    dbHelper.AddParameter("@Tax", detail.tax);
                    dbHelper.AddParameter("@SaleTotal", detail.total);
                    dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertCommissionBill");
                }
                catch (System.Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }

            // Attachments uploaded before the bill number existed are keyed by billguid. Both the
            // log table and the file table are relinked to the new bill number in one batch.
            if (bill.billguid != string.Empty)
            {
                dbHelper.AddParameter("@attachBillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@attachBillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@attachBillNumberID WHERE BillGuid=@attachBillGuid;" +
                                            "UPDATE BillAttachFiles SET BillNumberID=@attachBillNumberID WHERE BillGuid=@attachBillGuid");
            }
        }


        /// <summary>
        /// 保存单据明细
        /// </summary>
        protected override void BillDetailSaveDT()
        {
            // Bulk path: builds one table with one row per detail and sends it as @tb in a single
            // Gp_InsertCommissionBillDT call. Each assignment below writes to cols[i++], so the
            // order of the assignments must match this array exactly. The array has 59 names
            // (indices 0 to 58), and there are 59 assignments. A missing assignment shifts every
            // later value into the wrong column, and an extra one asks for cols[59] and throws.
            string[] cols = new string[] {
                "BillNumberID","BillType","PTypeID","Qty","SalePrice","Discount","DiscountPrice","Jobno","Total","OutFactoryDate",
                "TaxPrice","TaxTotal","Comment","OrderID","IsUnit2","Serial","OldID","OldBillNumberID","InputCostPrice","GoodsNumber",
                "ProduceDate","ValidDate","GoodsBTypeID","GoodsCostPrice","HandZeroCost","Tax","SaleTotal","KTypeID","STypeID",
                "TaxMoney","NSalePrice","NSaleTotal","NDiscountPrice","NTotal","NTaxPrice","NTaxTotal","NTaxMoney","CargoId","UnitId",
                "NUnitId","NQty","UnitRate","NUnitMsg","MUnitId","MQty","MUnitRate","MUnitMsg","MSalePrice","MDiscountPrice","MTaxPrice",
                "CurMSalePrice","CurMDiscountPrice","CurMTaxPrice", "ItemId", "IsCombined", "completeqty", "InvoiceQty", "InvoiceMoney", "NInvoiceMoney" };

            // The columns are added without a type, so every value below is stored as a string
            // before it reaches the procedure.
            DataTable tb = new DataTable();
            for (int i = 0; i < cols.Length; i++)
            {
                tb.Columns.Add(cols[i]);
            }
            DataRow dr;
            foreach (var detail in bill.Details)
            {
                dr = tb.NewRow();
                // For billtype 145, 147 or 143, the row's ktypeid is cleared. Because the test
                // compares whole split entries, "145" matches but "14" does not. This changes the
                // detail object itself, so the cleared value stays on the bill after the save.
                string strValue = "145,147,143";
                if (System.Array.IndexOf(strValue.Split(','), bill.billtype.ToString())
                    != -1) detail.ktypeid = "";
                // This runs after the clearing above. Since 141 is not in that list, the two
                // assignments never apply to the same bill.
                if (bill.billtype == 141) detail.ktypeid = "10000";//假调价类单据使用UPDATE，保存过程更新为实际表头仓库
                int i = 0;
                dr[cols[i++]] = bill.billnumberid;
                dr[cols[i++]] = (int)bill.BillType;
                dr[cols[i++]] = detail.typeid;
                dr[cols[i++]] = detail.qty;
                dr[cols[i++]] = detail.price;
                dr[cols[i++]] = detail.discount;
                dr[cols[i++]] = detail.discountprice;
                dr[cols[i++]] = string.Empty;
                dr[cols[i++]] = detail.discounttotal;
                dr[cols[i++]] = bill.billdate;
                dr[cols[i++]] = detail.taxprice;
                dr[cols[i++]] = detail.taxtotal;
                dr[cols[i++]] = detail.Base;
                dr[cols[i++]] = detail.orderid;
                dr[cols[i++]] = detail.isunittwo;
                dr[cols[i++]] = VchUtils.CheckExists(bill.BillType, BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE, BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE) ? string.Empty : utils.CheckSerialStr(detail);
                dr[cols[i++]] = detail.oldId;
                dr[cols[i++]] = detail.oldBillNumberId;
                dr[cols[i++]] = bill.flag == 1 ? detail.inputcostprice : 0;
                dr[cols[i++]] = detail.goodsnumber;
                dr[cols[i++]] = detail.producedate;
                dr[cols[i++]] = detail.validdate;
                dr[cols[i++]] = detail.goodsbtypeid;
                dr[cols[i++]] = VchUtils.CheckExists(bill.BillType, BillType.COMMISSION_SALE_SEND_VCHTYPE, BillType.COMMISSION_SALE_BACK_VCHTYPE, BillType.COMMISSION_BUY_BACK_VCHTYPE, BillType.COMMISSION_SALE_GATHERING_VCHTYPE, BillType.COMMISSION_BUY_GATHERING_VCHTYPE) ? detail.goodsnumberprice : 0;
                dr[cols[i++]] = VchUtils.CheckExists(bill.BillType, BillType.COMMISSION_SALE_BACK_VCHTYPE, BillType.COMMISSION_BUY_SEND_VCHTYPE) ? 1 : detail.handzerocost;
                dr[cols[i++]] = detail.tax;
                dr[cols[i++]] = detail.total;
                dr[cols[i++]] = detail.ktypeid;
                dr[cols[i++]] = bill.stypeid;
                dr[cols[i++]] = detail.TaxMoney;
                dr[cols[i++]] = detail.NSalePrice;
                dr[cols[i++]] = detail.NSaleTotal;
                dr[cols[i++]] = detail.NDiscountPrice;
                dr[cols[i++]] = detail.NTotal;
                dr[cols[i++]] = detail.NTaxPrice;
                dr[cols[i++]] = detail.NTaxTotal;
                dr[cols[i++]] = detail.NTaxMoney;
                dr[cols[i++]] = detail.CargoId;
                dr[cols[i++]] = detail.UnitId;
                dr[cols[i++]] = detail.NUnitId;
                dr[cols[i++]] = detail.NQty;
                dr[cols[i++]] = detail.UnitRate;
                dr[cols[i++]] = detail.NUnitMsg;
                dr[cols[i++]] = detail.MUnitId;
                dr[cols[i++]] = detail.MQty;
                dr[cols[i++]] = detail.MUnitRate;
                dr[cols[i++]] = detail.MUnitMsg;
                dr[cols[i++]] = detail.MSalePrice;
                dr[cols[i++]] = detail.MDiscountPrice;
                dr[cols[i++]] = detail.MTaxPrice;
                dr[cols[i++]] = detail.CurMSalePrice;
                dr[cols[i++]] = detail.CurMDiscountPrice;
                dr[cols[i++]] = detail.CurMTaxPrice;
                dr[cols[i++]] = detail.ItemId;
                dr[cols[i++]] = detail.IsCombined;
                dr[cols[i++]] = detail.completeqty;
                // Invoice quantity, invoice money and NInvoiceMoney are saved only when isini is
                // 1; any other bill stores 0 in all three.
                dr[cols[i++]] = bill.isini == 1 ? detail.invoiceqty : 0;
                dr[cols[i++]] = bill.isini == 1 ? detail.invoicemoney : 0;
                dr[cols[i++]] = bill.isini == 1 ? detail.ninvoicemoney : 0;
                tb.Rows.Add(dr);

            }
            try
            {
                dbHelper.AddParameter("@tb", tb);
                dbHelper.ExecuteNonQueryProcedure("Gp_InsertCommissionBillDT");
            }
            catch (System.Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }
            //回填期初单积压单的已完成数量
            utils.UpdateIniBillJs(bill.Ext.totalQty, bill.ncomleteQty, bill.ntotalmoney, bill.ncompletetotal);
            // The same attachment relinking as in BillDetailSave, run after the bulk insert.
            if (bill.billguid != string.Empty)
            {
                dbHelper.AddParameter("@attachBillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@attachBillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@attachBillNumberID WHERE BillGuid=@attachBillGuid;" +
                                            "UPDATE BillAttachFiles SET BillNumberID=@attachBillNumberID WHERE BillGuid=@attachBillGuid");
            }
        }
        /// <summary>
        /// Only bills whose isini is not 1 are checked. The details are flattened into four
        /// parallel string arrays (ktypeid, typeid, qty, isunittwo) that share the row index, and
        /// these are passed with the bill number to StatUtils.CheckVirtualStock. When that returns
        /// true, a virtual-stock confirmation is created, and the negated bVirtualStockCheck flag
        /// is passed as its first argument.
        /// </summary>
        private void CheckVirtual()
        {
            if (!(bill.isini == 1))
            {
                string[] ktypeids = new string[bill.Details.Count];
                string[] typeids = new string[bill.Details.Count];
                string[] qtys = new string[bill.Details.Count];
                string[] units = new string[bill.Details.Count];
                for (int i = 0; i < bill.Details.Count; i++)
                {
                    ktypeids[i] = bill.Details[i].ktypeid;
                    typeids[i] = bill.Details[i].typeid;
                    qtys[i] = bill.Details[i].qty.ToString();
                    units[i] = bill.Details[i].isunittwo.ToString();
                }
                bool result = CarpaServer.Stat.StatUtils.CheckVirtualStock(this.dbHelper, ktypeids, typeids, qtys, units, bill.billnumberid.ToString());
                if (result)
                {
                    VchUtils.CreateVirtualStockConfirm(!bill.bVirtualStockCheck, 0, string.Empty);
                }
            }

        }
        /// <summary>
        /// 保存前检测单据明细
        /// </summary>
        protected override void CheckDetails()
        {
            // Settlement bills of both directions skip the base row checks; every other commission
            // type runs them first.
            if (bill.BillType != BillType.COMMISSION_SALE_GATHERING_VCHTYPE
                && bill.BillType != BillType.COMMISSION_BUY_GATHERING_VCHTYPE)
            {
                base.CheckDetails();
            }
            // Virtual stock is checked only for consignment sale-send bills, and only when virtual
            // stock is enabled, the billtype is listed in VirtualStockBillType and the bill's flag
            // is listed in DraftPosting.
            if (bill.BillType == BillType.COMMISSION_SALE_SEND_VCHTYPE && UserConfig.isVirtualStock && AppUtils.ListContains(UserConfig.VirtualStockBillType, bill.billtype.ToString()) && AppUtils.ListContains(UserConfig.DraftPosting, bill.flag.ToString()))
            {
                CheckVirtual();
            }
            bool reNegative = false;

            // reNegative is true for sale-back and buy-send. It is passed to the serial-number
            // check for every row.
            if (VchUtils.CheckExists(bill.BillType, BillType.COMMISSION_SALE_BACK_VCHTYPE, BillType.COMMISSION_BUY_SEND_VCHTYPE))
            {
                reNegative = true;
            }
            bool issub = false;
            // Price-change bills set gridtype 3 and a header tax of 0. In the row loop, each row's
            // discount and tax fields are then forced to the plain price. For example, price 12.5
            // and total 25 become discount 1, discountprice 12.5, discounttotal 25, taxprice 12.5
            // and taxtotal 25.
            if (VchUtils.CheckExists(bill.BillType, BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE, BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE))
            {
                bill.gridtype = 3;
                issub = true;
                bill.tax = 0;
            }
            // These sums run over all rows and are stored on the bill after the loop. The typeid
            // variable is reused below to hold the SQL text of the price lookups.
            decimal currentqty = 0;
            decimal pricetopbuy = 0;
            decimal lowsaleprice = 0;
            decimal totalmoney = 0;
            decimal ntotalmoney = 0;
            decimal ncomleteQty = 0;
            string typeid = string.Empty;

            IHashObject priceRow;
            //计算空调时，不计算商品编辑框数量计算设置，改为根据定价方式自动判断
            string isSellPriceStypePrice = "145,141";

            // The three flags go to CheckDetailNewCol for every row. The third flag is false when
            // the billtype text occurs in "145,141", so 145 gives false. For 143 or 147, the next
            // line turns all three flags off.
            bool[] newColFlags = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, !isSellPriceStypePrice.Contains(bill.billtype.ToString()) };
            if ("143,147".Contains(bill.billtype.ToString()))
                newColFlags = new[] { false, false, false };
            for (int rowIndex = 0; rowIndex < bill.Details.Count; rowIndex++)
            {
                Detail detail = bill.Details[rowIndex];
                // The row's warehouse is passed; when the row's ktypeid is empty, the header
                // ktypeid is used instead.
                utils.CheckDetailNewCol(detail, newColFlags, new string[1]
                {
                    string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeid : detail.ktypeid
                });

                if (issub)
                {
                    detail.discount = 1;
                    detail.discountprice = detail.price;
                    detail.discounttotal = detail.total;
                    detail.taxprice = detail.price;
                    detail.taxtotal = detail.total;
                }
                //检测VIP不允许整体打折的选项
                utils.CheckVipCzIsDiscount(detail);
                //检测商品信息
                utils.CheckGoodBillDetails(detail);
                //检查零售制单折扣小于设置折扣时的权限
                utils.CheckGridZeroInputLimit(detail);
                //检测序列号信息
                if (!VchUtils.CheckExists(bill.BillType, BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE, BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE))
                {
                    //检测序列号信息
                    utils.CheckSeriaDetails(detail, reNegative, false);
                }

                //最低售价检测=====================================================
                if ((bill.billtype == 140 || bill.billtype == 141)
                    && (paramBase.LowSalePriceCheck == 2 || paramBase.LowSalePriceCheck == 3 || paramBase.LowSalePriceCheck == 4))
                {
                    //询价客户是否有自己价格体系
                    bool iffkCustomPrice = false;
                    // Runs for billtype 140 or 141 when LowSalePriceCheck is 2, 3 or 4. If the
                    // stype row has its pricetype flag set, the floor price comes from
                    // ptype_stypeprice for that stype; otherwise it comes from ptype_price. When
                    // no row is found, the floor is 0. @stypeid is added again for the second
                    // query, alongside @ptypeid.
                    typeid = "SELECT pricetype FROM stype WHERE TypeId=@stypeid";
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    priceRow = dbHelper.SelectFirstRow(typeid);
                    if (priceRow != null)
                        iffkCustomPrice = priceRow.GetValue<bool>("pricetype", false);

                    typeid = "select TOP 1 lowsaleprice from ptype_price where ptypeid=@ptypeid";
                    if (iffkCustomPrice)
                        typeid = "select TOP 1 lowsaleprice from ptype_stypeprice where ptypeid=@ptypeid and stypeid=@stypeid";
                    dbHelper.AddParameter("@ptypeid", detail.typeid);
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    priceRow = dbHelper.SelectFirstRow(typeid);
                    if (priceRow == null)
                        lowsaleprice = 0;
                    else
                        lowsaleprice = priceRow.GetValue<decimal>("lowsaleprice", 0);
                }
                // This is display text only. It is "****" when the user lacks
                // LIMIT_DEFAULT_LOWSALEPRICE, otherwise the floor formatted to 4 decimals. The
                // comparison below still uses the numeric lowsaleprice.
                var lowsaleProductPrice = string.Empty;
                if (!Limit.LIMIT_DEFAULT_LOWSALEPRICE)
                {
                    lowsaleProductPrice = "****";
                }
                if (lowsaleProductPrice != "****")
                {
                    lowsaleProductPrice = AppUtils.FormatNumberZeroQty(lowsaleprice, 4);
                }

                //进价检测=====================================================
                if ((bill.billtype == 144 || bill.billtype == 145)
                    && (paramBase.TopBuyPriceCheck == 2 || paramBase.TopBuyPriceCheck == 3 || paramBase.TopBuyPriceCheck == 4))
                {
                    //询价客户是否有自己价格体系
                    bool iffkCustomPrice = false;
                    // Same lookup as the floor price, but it reads topbuyprice for billtype 144 or
                    // 145 under TopBuyPriceCheck 2, 3 or 4.
                    typeid = "SELECT pricetype FROM stype WHERE TypeId=@stypeid";
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    priceRow = dbHelper.SelectFirstRow(typeid);
                    if (priceRow != null)
                        iffkCustomPrice = priceRow.GetValue<bool>("pricetype", false);

                    typeid = "select TOP 1 topbuyprice from ptype_price where ptypeid=@ptypeid";
                    if (iffkCustomPrice)
                        typeid = "select TOP 1 topbuyprice from ptype_stypeprice where ptypeid=@ptypeid and stypeid=@stypeid";
                    dbHelper.AddParameter("@ptypeid", detail.typeid);
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    priceRow = dbHelper.SelectFirstRow(typeid);
                    if (priceRow == null)
                        pricetopbuy = 0;
                    else
                        pricetopbuy = priceRow.GetValue<decimal>("topbuyprice", 0);
                }
                // Display text for the top buying price, masked with "****" when the user lacks
                // LIMIT_DEFAULT_TOPBUYPRICE.
                var TopBuyProductPrice = string.Empty;
                if (!Limit.LIMIT_DEFAULT_TOPBUYPRICE)
                {
                    TopBuyProductPrice = "****";
                }
                if (TopBuyProductPrice != "****")
                {
                    TopBuyProductPrice = AppUtils.FormatNumberZeroQty(pricetopbuy, 4);
                }

                // Only rows whose index is greater than bill.checkindex raise warnings. For
                // example, checkindex 2 checks rowIndex 3 onwards, and each confirmation passes
                // its rowIndex.
                if (bill.checkindex < rowIndex)
                {
                    //检测单据库存金额警告
                    string warn = utils.CheckGridZero(detail);
                    string lowSaleWarn = string.Empty;
                    // There is no zero guard here. When no floor is found (0), a warning appears
                    // only if discountprice is negative.
                    if ((bill.billtype == 140 || bill.billtype == 141)
                        && (paramBase.LowSalePriceCheck == 2 || paramBase.LowSalePriceCheck == 3 || paramBase.LowSalePriceCheck == 4)
                        && detail.discountprice < lowsaleprice)
                    {
                        lowSaleWarn += string.Format("◆ 售价（ {0}  元）低于最低售价（ {1}  元）！\n\n",
                                                  AppUtils.FormatNumberZeroQty(detail.discountprice, 4), lowsaleProductPrice);
                        // At setting 4, the message shows only the price warning. For settings 2
                        // and 3, the stock or amount warning from CheckGridZero is placed first.
                        // The displayed row number is __rowIndex + 1, so index 0 is shown as row
                        // 1.
                        VchUtils.CreateBillTopLowPriceConfirm(lowSaleWarn != string.Empty, rowIndex, "单据第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, paramBase.LowSalePriceCheck == 4 ? lowSaleWarn : warn + lowSaleWarn);
                    }
                    //最高进价检测
                    if ((bill.billtype == 144 || bill.billtype == 145)
                            && (paramBase.TopBuyPriceCheck == 2 || paramBase.TopBuyPriceCheck == 3 || paramBase.TopBuyPriceCheck == 4)
                            && pricetopbuy != 0 && detail.discountprice > pricetopbuy)
                    {
                        lowSaleWarn += string.Format("◆ 进价（ {0}  元）高于最高进价（ {1}  元）！\n\n",
                                                  AppUtils.FormatNumberZeroQty(detail.discountprice, 4), TopBuyProductPrice);
                        VchUtils.CreateBillTopLowPriceConfirm(lowSaleWarn != string.Empty, rowIndex, "单据第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, paramBase.TopBuyPriceCheck == 4 ? lowSaleWarn : warn + lowSaleWarn);
                    }
                    // The general stock or amount warning is raised on its own whenever
                    // CheckGridZero returned text, whether or not a price warning was raised.
                    VchUtils.CheckBillConfirm(warn != string.Empty, rowIndex, "单据第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, warn);
                }

                //零(批)号合法性检查
                if (VchUtils.CheckExists(bill.BillType, BillType.COMMISSION_SALE_SEND_VCHTYPE, BillType.COMMISSION_BUY_BACK_VCHTYPE))
                {
                    // Batch numbers are checked for sale-send and buy-back; the second argument is
                    // true only for sale-send.
                    utils.CheckGoodNumber(detail, bill.BillType == BillType.COMMISSION_SALE_SEND_VCHTYPE);
                }

                // qty and taxtotal go through Convert.ToDecimal, while NTaxTotal and completeqty
                // are added directly. BillDetailSaveDT later passes these totals to
                // UpdateIniBillJs.
                currentqty += System.Convert.ToDecimal(detail.qty);
                totalmoney += System.Convert.ToDecimal(detail.taxtotal);
                ntotalmoney += detail.NTaxTotal;
                ncomleteQty += detail.completeqty;

            }
            bill.Ext.totalQty = currentqty;
            bill.Ext.totalMoney = totalmoney;
            bill.ntotalmoney = ntotalmoney;
            bill.ncomleteQty = ncomleteQty;
        }
        /// <summary>
        /// Builds the default bill comment from the first detail's fullname (held in typeID), the
        /// bill's bfullname and its efullname. Each bill type has its own wording, and unlisted
        /// types use the sale-send pattern. Because it reads Details[0], the bill needs at least
        /// one detail row.
        /// </summary>
        protected override string AutoCreateComment()
        {
            string typeID = bill.Details[0].fullname;
            string btypeid = bill.bfullname;
            string etypeid = bill.efullname;

            switch (bill.BillType)
            {
                case BillType.COMMISSION_SALE_SEND_VCHTYPE:
                    return string.Format("委托【{0}】等给【{1}】：{2}", typeID, btypeid, etypeid);
                case BillType.COMMISSION_SALE_GATHERING_VCHTYPE:
                    return string.Format("【{0}】委托结算【{1}】等：{2}", btypeid, typeID, etypeid);
                case BillType.COMMISSION_SALE_BACK_VCHTYPE:
                    return string.Format("委托退货【{0}】等【{1}】：{2}", typeID, btypeid, etypeid);
                case BillType.COMMISSION_SALE_CHANGE_PRICE_VCHTYPE:
                    return string.Format("委托调价【{0}】等【{1}】：{2}", typeID, btypeid, etypeid);
                case BillType.COMMISSION_BUY_SEND_VCHTYPE:
                    return string.Format("受托【{0}】等从【{1}】：{2}", typeID, btypeid, etypeid);
                case BillType.COMMISSION_BUY_GATHERING_VCHTYPE:
                    return string.Format("【{0}】受托结算【{1}】等：{2}", btypeid, typeID, etypeid);
                case BillType.COMMISSION_BUY_BACK_VCHTYPE:
                    return string.Format("受托退货【{0}】等给【{1}】：{2}", typeID, btypeid, etypeid);
                case BillType.COMMISSION_BUY_CHANGE_PRICE_VCHTYPE:
                    return string.Format("受托调价【{0}】等【{1}】：{2}", typeID, btypeid, etypeid);
                default:
                    return string.Format("委托【{0}】等给【{1}】：{2}", typeID, btypeid, etypeid);
            }
        }

    }

    #region 订单统计查询服务
    //订单统计查询
    [NeedLogin]
    public class J_GatherOrderBillBaseService : PageService
    {
        /// <summary>
        /// Fills page context from the "type" parameter. "sale" selects the sale titles, and any
        /// other value selects the purchase titles. passWordText is "****" only on a "buy" page for
        /// a user without LIMIT_CHECKCOSTPRICE. The grid data source receives the full PageParams.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            HashObject obj = new HashObject();
            string type;
            type = PageParams["type"].ToString();
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["title"] = type == "sale" ? "销售订单统计" : "采购订单统计";
            Context["colTitle"] = type == "sale" ? "交货日期" : "到货日期";
            Context["btypeTitle"] = type == "sale" ? "客户" : "供应商";
            Context["reachQtyTitle"] = type == "sale" ? "已发货数量" : "已到货数量";
            Context["reachTotalTitle"] = type == "sale" ? "已发货金额" : "已到货金额";
            obj["type"] = type;
            Context["obj"] = obj;
            Context["editVisible"] = Limit.LIMIT_INVOICE_SALEBILLEDIT;
            Context["delVisible"] = Limit.LIMIT_INVOICE_MULDEL;
            Context["billVisible"] = Limit.LIMIT_INVOICE_SALEBILLVIEW;
            Context["passWordText"] = (!Limit.LIMIT_CHECKCOSTPRICE && type == "buy") ? "****" : "";
            Context["SearchGatherDataSource"] = new SearchGatherDataSource(PageParams);
        }
        //删除发票
        [WebMethod]
        public HashObject DelInvoice(HashObject obj)
        {
            // Splits "billnumberids" on commas, drops empty entries, trims each id and binds it as
            // @billnumberid0, @billnumberid1 and so on, then deletes all of them in one IN-list
            // statement. For example, "12, 15," gives two parameters. "re" is 0 on success and 1
            // when nothing was deleted, which includes an input with no ids.
            HashObject re = new HashObject();
            re["re"] = 0;
            re["msg"] = "删除发票成功！";
            string billnumberids = obj["billnumberids"].ToString();
            string[] ids = billnumberids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int num = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                List<string> paramNames = new List<string>();
                for (int i = 0; i < ids.Length; i++)
                {
                    string paramName = "@billnumberid" + i;
                    db.AddParameter(paramName, ids[i].Trim());
                    paramNames.Add(paramName);
                }
                if (paramNames.Count > 0)
                {
                    num = db.ExecuteNonQuerySQL("DELETE FROM FaPiaoBillIndex WHERE BillNumberId IN (" + string.Join(",", paramNames.ToArray()) + ")");
                }
                if (num == 0)
                {
                    re["re"] = 1;
                    re["msg"] = "删除发票失败！";
                }
            }
            return re;
        }
    }
    #endregion


    /// <summary>
    /// Paged data source over the user's connection string. It keeps the page parameters and hands
    /// them to SearchGatherHelper on every DoQuery. It registers orderqty, reachqty, ordermoney and
    /// reachmoney as summary items.
    /// </summary>
    [Serializable]
    public class SearchGatherDataSource : XWDbPagerDataSource
    {
        public SearchGatherDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            SearchGatherHelper helper = new SearchGatherHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("orderqty");
            items.Add("reachqty");
            items.Add("ordermoney");
            items.Add("reachmoney");
        }
    }
}
