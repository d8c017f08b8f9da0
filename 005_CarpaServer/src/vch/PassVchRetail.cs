/*
 * Posts retail sale bills by overriding the validation and saving hooks of PassVch. CheckDetails
 * checks each detail row, warns about prices below the minimum or against the last sale price, and
 * sums quantity, money and NTaxTotal onto the bill. CheckBillEnd adds VIP card and stored-value
 * checks. Save turns the cash fields into tendered, change and receivable amounts, checks that
 * they balance, then writes the index, the details, the retail configuration, custom columns and
 * the code seed. Every step reads and writes the shared bill, dbHelper and utils objects.
 */
using System;
using System.Web;
using System.Data;
using System.Data.Common;
using CarpaServer;
using Galbenia.Web;
using CarpaServer.Stat;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 零售单
    /// </summary>
    public class PassVchRetail : PassVch
    {
        #region 单据过账
        /// <summary>
        /// Runs the base end-of-bill checks first, then the VIP card check. It rejects a negative
        /// cash amount when the account id is 34. Finally it checks stored value against the net
        /// amount due, which is ntotalmoney minus npreferencemoney: 100 with 0.5 rounded off gives
        /// 99.5.
        /// </summary>
        protected override void CheckBillEnd()
        {
            base.CheckBillEnd();
			utils.CheckVipCardNo();
            //断言零售收款帐户不能为负
            VchUtils.CheckError(bill.nid == 34 && bill.ntotalinmoney < 0,
				"账户选择了『会员储值』，收现金额不能小于零！");
            utils.CheckVipCz(true, bill.ntotalmoney - bill.npreferencemoney);
        }
        protected override void Save()
        {
            // The order here matters. packway must copy the tendered cash out of ntotalinmoney
            // before the next lines overwrite it with the receivable, and tel keeps the change
            // taken from bill.retail. Later checks read both back with Convert.ToDecimal.
            bill.packway = Convert.ToString(bill.ntotalinmoney);//收银
            bill.tel = Convert.ToString(bill.retail);//找零
            // Example: ntotalmoney 100 and npreferencemoney 0.5 give a receivable of 99.5. If the
            // customer hands over 120, the change is 20.5.
            bill.ntotalinmoney = bill.ntotalmoney - bill.npreferencemoney;//应收
            bill.totalInMoney = utils.Currency(bill.cid, bill.ntotalinmoney, new string[] { "0" });//外币合计
            
            // Drafts (flag 1) must balance exactly or the save is aborted. Other bills only get a
            // confirmation prompt when the cash tendered is short.
            if (bill.flag == 1)//草稿
            {
                //检测收银，与应收，找零关系
                VchUtils.CheckError(Math.Abs(bill.ntotalmoney - bill.ntotalinmoney - bill.npreferencemoney) > 0.0001M,
                    "单据金额【{0}】不等于应收金额【{1}】与抹零金额【{2}】之和，请确认后重试！",
                    AppUtils.FormatNumberZero(bill.ntotalmoney, 2),
                    AppUtils.FormatNumberZero(bill.ntotalinmoney, 2),
                    AppUtils.FormatNumberZero(bill.npreferencemoney, 2));

                //检测找零
                VchUtils.CheckError(Convert.ToDecimal(bill.tel) < 0, "找零金额不能为负，请确认后重试！");
                // Checks that tendered minus change equals the receivable, allowing 0.0001 for
                // decimal noise. In the example above, 120 - 20.5 - 99.5 = 0, so the check passes.
                // Tendering 120 with change 20 leaves 0.5 and raises the error.
                VchUtils.CheckError(Math.Abs(Convert.ToDecimal(bill.packway) - Convert.ToDecimal(bill.tel) - bill.ntotalinmoney) > 0.0001M,
                    "收现金额【{0}】不等于应收金额【{1}】与找零金额【{2}】之和，请确认后重试！",
                    AppUtils.FormatNumberZero(Convert.ToDecimal(bill.packway), 2),
                    AppUtils.FormatNumberZero(bill.ntotalinmoney, 2),
                    AppUtils.FormatNumberZero(Convert.ToDecimal(bill.tel), 2));  
            }
            else
            {
                //收银少于应收提醒
                if (bill.checkindex < 2 && Convert.ToDecimal(bill.packway) < bill.ntotalinmoney)
                {
                    // Both the guard checkindex < 2 and this call use step 2. Once checkindex has
                    // reached 2, the shortfall prompt is not raised again.
                    VchUtils.CheckBillConfirm(true, 2, "收现金额不足！");
                }            
            }
            //保存单据索引
            utils.BillIndexSave();

            //保存比价单号
            utils.SavePrePrice(bill.billnumberid, bill.prepricenum, bill.billtype);
            //保存多计量
            utils.SaveMultAtype();
            //保存单据明细
            BillDetailSaveDT();
            // These parameters feed GP_RetailBillConfig, with the flag fixed to "2" and the
            // account id taken from bill.nid.
            dbHelper.AddParameter("@chvFlag", "2");
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@chvBTypeID", bill.dealbtypeid);
            dbHelper.AddParameter("@chvKTypeID", bill.ktypeid);
            dbHelper.AddParameter("@chvATypeID", bill.nid);
            dbHelper.AddParameter("@chvETypeID", bill.etypeid);
            // A negative return value from the procedure aborts the save with the configuration
            // error.
            int billConfig = dbHelper.ExecuteReturnValueProcedure("GP_RetailBillConfig");
            VchUtils.CheckError(billConfig < 0, "保存零售单配置信息失败！请确认后重试！");

            // Custom columns are saved from temphashBill after the details and the configuration
            // have been written.
            utils.CustomColumnsSave(temphashBill);
            // With BillCodeCreateTime "0" the code seed is saved during Save. Auditing handles
            // mode "2" for drafts.
            if (UserConfig.BillCodeCreateTime == "0")
            {
                utils.SaveSeed();
            }

            // For posbilltype 0 the auditing check runs unless ModifyAuditBill is 1. For any other
            // posbilltype it runs only for drafts.
            if (bill.posbilltype == 0)
            {
                if (!(bill.ModifyAuditBill == 1))
                {
                    utils.CheckBillNeedAuditing(true);
                }
            }
            else
            {
                if (bill.flag == 1)
                {
                    utils.CheckBillNeedAuditing(true);
                }
            }
        }

        /// <summary>
        /// Runs the base auditing before the optional seed save and the VIP points calculation.
        /// </summary>
        protected override void Auditing()
        {
            base.Auditing();
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                utils.SaveSeed();
            }
            //会员积分计算
            utils.CheckVipJF();
        }
        
        /// <summary>
        /// Saves one row at a time with one Gp_InsertRetailBill call per detail. Save in this class
        /// calls BillDetailSaveDT instead. TaxPrice and TaxTotal reuse the discounted price and
        /// total.
        /// </summary>
        protected override void BillDetailSave()
        {
            //对子表进行循环保存
            foreach (Detail detail in bill.Details)
            {
                // The try covers each row separately, so a failure is reported through
                // CheckSystemExceptionError for the row that failed.
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@SalePrice", detail.price);
                    dbHelper.AddParameter("@Discount", detail.discount);
                    dbHelper.AddParameter("@DiscountPrice", detail.discountprice);
                    dbHelper.AddParameter("@Jobnumber", "");
                    dbHelper.AddParameter("@Total", detail.discounttotal);
                    dbHelper.AddParameter("@TaxPrice", detail.discountprice);
                    dbHelper.AddParameter("@TaxTotal", detail.discounttotal);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@OrderID", detail.orderid);
                    dbHelper.AddParameter("@intisUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                    // The entered cost price is sent only for drafts. Any other bill sends 0.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);
                    dbHelper.AddParameter("@Tax", detail.tax);
                    dbHelper.AddParameter("@SaleTotal", detail.total);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);

                    //执行
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertRetailBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
            //更改商品附件
            if (bill.billguid != "")
            {
                // When the bill has a non-empty billguid, attachment rows stored under that GUID
                // in both attachment tables are linked to this bill's number.
                dbHelper.AddParameter("@AttachBillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@AttachBillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@AttachBillNumberID"
                    + " WHERE BillGuid=@AttachBillGuid;UPDATE BillAttachFiles SET BillNumberID=@AttachBillNumberID"
                    + " WHERE BillGuid=@AttachBillGuid");
            }
        }

        protected override void BillDetailSaveDT()
        {
            // The order of names here is a rule. Each assignment below takes the next name through
            // colDtNames[i++], so a column added, removed or moved here needs the matching
            // assignment at the same position.
            string[] colDtNames = {
                "BillNumberID",
                "PTypeID",
                "Qty",
                "SalePrice",
                "Discount",
                "DiscountPrice",
                "Jobnumber",
                "Total",
                "TaxPrice",
                "TaxTotal",
                "Comment",
                "OrderID",
                "intisUnit2",
                "Serial",
                "GoodsNumber",
                "ProduceDate",
                "ValidDate",
                "GoodsBTypeID",
                "GoodsCostPrice",
                "HandZeroCost",
                "InputCostPrice",
                "Tax",
                "SaleTotal",
                "STypeID",
                "TaxMoney",
                "NSalePrice",
                "NSaleTotal",
                "NDiscountPrice",
                "NTotal",
                "NTaxPrice",
                "NTaxTotal",
                "NTaxMoney",
                "CargoId",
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
                "InvoiceQty",
                "InvoiceMoney",
                "NInvoiceMoney"
            };
            // Columns added by name alone are string typed, so each value is stored as its string
            // form in the table.
            DataTable dt = new DataTable();
            foreach (string col in colDtNames)
            {
                dt.Columns.Add(col);
            }
            foreach (Detail detail in bill.Details)
            {
                // The counter restarts for every row, so each row fills the columns from the first
                // one.
                int i = 0;
                DataRow row = dt.NewRow();
                row[colDtNames[i++]] = bill.billnumberid;
                row[colDtNames[i++]] = detail.typeid;
                row[colDtNames[i++]] = detail.qty;
                row[colDtNames[i++]] = detail.price;
                row[colDtNames[i++]] = detail.discount;
                row[colDtNames[i++]] = detail.discountprice;
                row[colDtNames[i++]] = "";
                row[colDtNames[i++]] = detail.discounttotal;
                row[colDtNames[i++]] = detail.discountprice;
                row[colDtNames[i++]] = detail.discounttotal;
                row[colDtNames[i++]] = detail.Base;
                row[colDtNames[i++]] = detail.orderid;
                row[colDtNames[i++]] = detail.isunittwo;
                row[colDtNames[i++]] = utils.CheckSerialStr(detail);
                row[colDtNames[i++]] = detail.goodsnumber;
                row[colDtNames[i++]] = detail.producedate;
                row[colDtNames[i++]] = detail.validdate;
                row[colDtNames[i++]] = detail.goodsbtypeid;
                row[colDtNames[i++]] = detail.goodsnumberprice;
                row[colDtNames[i++]] = detail.handzerocost;
                // As in BillDetailSave, the entered cost price is kept only for drafts.
                row[colDtNames[i++]] = bill.flag == 1 ? detail.inputcostprice : 0;
                row[colDtNames[i++]] = detail.tax;
				row[colDtNames[i++]] = detail.total;
                row[colDtNames[i++]] = bill.stypeid;
                row[colDtNames[i++]] = detail.TaxMoney;
                row[colDtNames[i++]] = detail.NSalePrice;
                row[colDtNames[i++]] = detail.NSaleTotal;
                row[colDtNames[i++]] = detail.NDiscountPrice;
                row[colDtNames[i++]] = detail.NTotal;
                row[colDtNames[i++]] = detail.NTaxPrice;
                row[colDtNames[i++]] = detail.NTaxTotal;
                row[colDtNames[i++]] = detail.NTaxMoney;
                row[colDtNames[i++]] = detail.CargoId;
                row[colDtNames[i++]] = detail.UnitId;
                row[colDtNames[i++]] = detail.NUnitId;
                row[colDtNames[i++]] = detail.NQty;
                row[colDtNames[i++]] = detail.UnitRate;
                row[colDtNames[i++]] = detail.NUnitMsg;
                row[colDtNames[i++]] = detail.MUnitId;
                row[colDtNames[i++]] = detail.MQty;
                row[colDtNames[i++]] = detail.MUnitRate;
                row[colDtNames[i++]] = detail.MUnitMsg;
                row[colDtNames[i++]] = detail.MSalePrice;
                row[colDtNames[i++]] = detail.MDiscountPrice;
                row[colDtNames[i++]] = detail.MTaxPrice;
                row[colDtNames[i++]] = detail.CurMSalePrice;
                row[colDtNames[i++]] = detail.CurMDiscountPrice;
                row[colDtNames[i++]] = detail.CurMTaxPrice;
                row[colDtNames[i++]] = detail.ItemId;
                row[colDtNames[i++]] = detail.IsCombined;
                // The three invoice columns carry real values only when bill.isini is 1. Otherwise
                // they are zero.
                row[colDtNames[i++]] = bill.isini == 1 ? detail.invoiceqty : 0;
                row[colDtNames[i++]] = bill.isini == 1 ? detail.invoicemoney : 0;
                row[colDtNames[i++]] = bill.isini == 1 ? detail.ninvoicemoney : 0;
                dt.Rows.Add(row);
            }
            // One try wraps the whole batch. A failure reports a single error for all detail rows.
            try
            {
                dbHelper.AddParameter("@details", dt);
                //执行
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertRetailBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }

            //更改商品附件
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@AttachBillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@AttachBillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@AttachBillNumberID"
                    + " WHERE BillGuid=@AttachBillGuid;UPDATE BillAttachFiles SET BillNumberID=@AttachBillNumberID"
                    + " WHERE BillGuid=@AttachBillGuid");
            }
        }

        #endregion

        #region 检查明细
        /// <summary>
        /// 虚拟库存
        /// </summary>
        private void CheckVirtual()
        {
            // These four arrays run in parallel. Entry i of each describes detail i, and every
            // value is passed as a string.
            string[] ltkid = new string[bill.Details.Count];//需要检查的仓库编号
            string[] lsid = new string[bill.Details.Count];//商品编号ID
            string[] lqty = new string[bill.Details.Count];//单据商品数量
            string[] lunit = new string[bill.Details.Count];//是否辅助单位
            for (int i = 0; i < bill.Details.Count; i++)
            {
                ltkid[i] = bill.Details[i].ktypeid;
                lsid[i] = bill.Details[i].typeid;
                lqty[i] = bill.Details[i].qty.ToString();
                lunit[i] = bill.Details[i].isunittwo.ToString();
            }
            // When StatUtils reports a virtual stock problem, the confirm helper is called with
            // the opposite of bVirtualStockCheck as its condition.
            bool falg = StatUtils.CheckVirtualStock(dbHelper, ltkid, lsid, lqty, lunit, bill.billnumberid.ToString());
            if (falg == true)
            {
                VchUtils.CreateVirtualStockConfirm(!bill.bVirtualStockCheck, 0, "");
            }
        }


        /// <summary>
        /// Runs the base checks, then the virtual stock check if it applies, then validates each
        /// row. The row loop sums quantity, discounted total and NTaxTotal, which become
        /// bill.Ext.totalQty, bill.Ext.totalMoney and bill.ntotalmoney. Save later derives the
        /// receivable from bill.ntotalmoney.
        /// </summary>
        protected override void CheckDetails()
        {
            base.CheckDetails();
            //虚拟库存
            if (UserConfig.isVirtualStock && AppUtils.ListContains(UserConfig.VirtualStockBillType, bill.billtype.ToString())
                && AppUtils.ListContains(UserConfig.DraftPosting, bill.flag.ToString()))
            {
                // This check runs only when virtual stock is enabled and both the bill type and
                // the draft flag appear in their configured lists.
                CheckVirtual();
            }
            //单据商品总数量、
            decimal totalQty = 0;
            //商品合计金额
            decimal totalMoney = 0;
            //应付款
            decimal ntotalmoney = 0;
            // Declared outside the loop. It is read only when LowSalePriceCheck is 2, 3 or 4, and
            // in those modes each row sets it again.
            decimal spricelow = 0;
            // The grid type and tax are reset before the row loop runs.
            bill.gridtype = 2;
            bill.tax = 0;
            //必填项参数
            bool[] grid = { UserConfig.IfUseGoodsNumber,//布匹檀木档案必填
                            SysData.IsFreeItem,//是否启用自由项  ,如果启用这一项必填1.商品自由项必填必填
							true      		   };//明细时间项目
            //开始对明细循环进行数据检验
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];
                //匹配新增的列
                utils.CheckDetailNewCol(detail, grid, detail.ktypeid);
                //检查明细数据
                utils.CheckGoodBillDetails(detail);
                //检查价格是否小于0
                utils.CheckGridZeroInputLimit(detail);
                utils.CheckSeriaDetails(detail, false, false);
                //检查是否存在商品档案
                utils.CheckGoodNumber(detail, true);
                utils.CheckVipCzIsDiscount(detail);

                // In low-price modes 2, 3 and 4, every row costs two queries: one for the sale
                // type's pricetype flag and one for the minimum price.
                if (paramBase.LowSalePriceCheck == 2 || paramBase.LowSalePriceCheck == 3 || paramBase.LowSalePriceCheck == 4)
                {
                    //读取商品档案的最低售价 
                    bool ifcheck2 = false;
                    string csql2 = "SELECT pricetype FROM stype WHERE TypeId=@stypeid";
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    Galbenia.Web.Script.IHashObject view2 = dbHelper.SelectFirstRow(csql2);
                    if (view2 != null)
                        ifcheck2 = view2.GetValue<bool>("pricetype", false);
                    // The default lookup reads ptype_price by product only. When pricetype is true
                    // it reads ptype_stypeprice by product and sale type. A missing row leaves the
                    // minimum at 0.
                    csql2 = "select TOP 1 lowsaleprice from ptype_price where ptypeid=@ptypeid";
                    if (ifcheck2)
                        csql2 = "select TOP 1 lowsaleprice from ptype_stypeprice where ptypeid=@ptypeid and stypeid=@stypeid";
                    dbHelper.AddParameter("@ptypeid", detail.typeid);
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    Galbenia.Web.Script.IHashObject view = dbHelper.SelectFirstRow(csql2);
                    if (view == null)
                        spricelow = 0;
                    else
                        spricelow = view.GetValue<decimal>("lowsaleprice",0);
                }


                //检查－无最低进价－最低售价－全部提示
                string spricelow1 = string.Empty;
                // Without the limit right, the minimum price is shown as "****" in messages, but
                // the comparison still uses the real value.
                if(!Limit.LIMIT_DEFAULT_LOWSALEPRICE)
                {
                    spricelow1 = "****";
                }

                if (spricelow1 != "****")
                {
                    spricelow1 = AppUtils.FormatNumberZeroQty(spricelow, 4);
                }

                // Only rows whose index is above checkindex are warned about. With checkindex 1,
                // rows 0 and 1 are skipped and warnings start at row 2.
                if (bill.checkindex < i)
                {
                    string warnmsg = "";//预警提示说明

                    //检查-上次售价
                    string warnLastSale = utils.CheckGridZero(detail);//上次售价极值提示

                    //存在售价低于最低售价
                    if ((paramBase.LowSalePriceCheck == 2 || paramBase.LowSalePriceCheck == 3 || paramBase.LowSalePriceCheck == 4) && detail.discountprice < spricelow)
                    {
                        warnmsg += string.Format("◆ 售价（ {0}  元）低于最低售价（ {1}  元）！\n\n",
                             AppUtils.FormatNumberZeroQty((decimal)detail.discountprice, 4), spricelow1);
                    }

                    // The price prompts are raised only when posbilltype is 0.
                    if (bill.posbilltype == 0)//不断言-一次性健壮系统单据过账的综合提示
                    {
                        // Raised when the row's price is below the minimum. In mode 4 the message
                        // holds only the minimum-price warning. In the other modes the last-sale
                        // warning comes first.
                        VchUtils.CreateBillTopLowPriceConfirm(
                                        warnmsg != string.Empty,
                                        i,
                                        "单据第{0}行商品【{1}】：\n\n{2}",
                                        detail.__rowIndex + 1,
                                        detail.fullname,
                                        paramBase.LowSalePriceCheck == 4 ? warnmsg : warnLastSale + warnmsg);
                        //上次售价提醒
                        VchUtils.CheckBillConfirm(
                                        warnLastSale != string.Empty,
                                        i,
                                        "单据第{0}行商品【{1}】：\n\n{2}",
                                        detail.__rowIndex + 1,
                                        detail.fullname,
                                        warnLastSale);
                    }
                }
                // The sums run for every row, including rows skipped by the warning checks.
                totalQty += detail.qty;
                totalMoney += detail.discounttotal;
                ntotalmoney += detail.NTaxTotal;
            }
            //单据商品运算
            bill.Ext.totalQty = totalQty;
            // bill.Ext.totalMoney sums discounttotal, while bill.ntotalmoney sums NTaxTotal.
            bill.Ext.totalMoney = totalMoney;
            bill.ntotalmoney = ntotalmoney;
        }
        #endregion

        #region 虚类重构
        /// <summary>
        /// Needs at least one detail row, because the text is built from the first row's product
        /// name, the counterpart name and the employee name.
        /// </summary>
        protected override string AutoCreateComment()
        {
            return string.Format("零售【{0}】等给【{1}】：{2}", bill.Details[0].fullname, bill.dealbname, bill.efullname); ;

        }
        #endregion

    }
}
