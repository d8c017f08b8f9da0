/*
 * Serves the sales invoice bill page and the save steps for sales return bills.
 * SaleInvoiceBillService hides the discount columns, takes their read-only state from the
 * operator's authority on bill type 162, and supplies SaleInvoiceBillHelper to create, load and
 * save invoices. PassVchSaleBack overrides the PassVch save steps. CheckDetails validates each row
 * and stores the quantity and money totals on the bill; BillDetailSaveDT later passes those totals
 * to UpdateIniBillJs. The detail savers insert rows one by one or as one table, and Save raises
 * BackQty on the original bills for returns made against a bill.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using CarpaServer.AC;
using CarpaServer.Service;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class SaleInvoiceBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Authority is looked up for the current user and bill type 162. Only the read-only
            // flags come from it; visibility is always false.
            OperatorBillAuthority obj = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(162));
            this.Context["discountVisible"] = false;
            this.Context["discountpriceVisible"] = false;
            this.Context["discounttotalVisible"] = false;
            this.Context["discountReadOnly"] = obj.CanReadonly("discount");
            this.Context["discountpriceReadOnly"] = obj.CanReadonly("discountprice");
            this.Context["discounttotalReadOnly"] = obj.CanReadonly("discounttotal");
        }

        /// <summary>
        /// Returning the invoice helper makes the base service create, load and save bills through
        /// the overrides below.
        /// </summary>
        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new SaleInvoiceBillHelper(dbHelper);
        }
    }

    public class SaleInvoiceBillHelper : GoodsBillHelper 
    {
        public SaleInvoiceBillHelper(DbHelper dbHelper) : base(dbHelper) { }

        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject baseAccountdata = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);
            return baseAccountdata;
        }

        /// <summary>
        /// The new type-162 bill is preset with fapiaotype 1 and tax 17. The system base account
        /// currency fields are then copied onto it.
        /// </summary>
        public override IHashObject NewBill()
        {
            IHashObject baseInfo = GetSysBaseAccountCurrency();
            IHashObject bill = BillUtils.NewGoodsBill(dbHelper, 162);
            bill["fapiaotype"] = 1;
            bill["tax"] = 17;
            baseInfo.CopyTo(bill);
            return bill;
        }

        /// <summary>
        /// Returns null when the bill has no index row. isCSG is true when no FaPiaoBill row of
        /// this bill has a MainBillNumberID other than -1. Example: a count of 0 gives true, a
        /// count of 2 gives false.
        /// </summary>
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject resultbill = BillUtils.LoadFaPiaoBillIndex(dbHelper, billnumberId);
            if (resultbill == null) return null;
            BillUtils.LoadFaPiaoDetails(dbHelper, resultbill, "FaPiaoBill");
            resultbill["isCSG"] = this.isCSG(billnumberId) <= 0;
            return resultbill;
        }
        
        /// <summary>
        /// Saving is handed entirely to PassOchFaPiao. Its result list is returned unchanged.
        /// </summary>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassOchFaPiao obj = new PassOchFaPiao();
            return obj.Pass(bill);
        }

        /// <summary>
        /// Counts this bill's FaPiaoBill rows whose MainBillNumberID is not -1; the int id is
        /// concatenated into the SQL text.
        /// </summary>
        public int isCSG(int billnumberid)
        {
            string sql = "select count(*) from FaPiaoBill where billnumberid = " + billnumberid + " and MainBillNumberID != -1";
            return dbHelper.ExecuteIntSQL(sql);
        }


    }


    public class PassVchSaleBack : PassVch
    {
        /// <summary>
        /// After the base end checks, the VIP card number is checked, then the stored-value check
        /// runs against the bill's ntotalinmoney.
        /// </summary>
        protected override void CheckBillEnd()
        {
            base.CheckBillEnd();

            utils.CheckVipCardNo();
            utils.CheckVipCz(false, bill.ntotalinmoney);
        }
        /// <summary>
        /// Inserts the details one at a time through Gp_InsertSaleBackBill. When QtySaleBack is on
        /// and a row points to an original bill, that original line must still have enough
        /// unreturned quantity, or the save stops before the row is inserted.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                if (paramBase.QtySaleBack && detail.oldBillNumberId != 0)
                {
                    // A missing BillIndex row for the original bill raises an error before its
                    // bill type is read.
                    string sql = "SELECT BillType FROM BillIndex WHERE BillNumberID=@oldbillnumberid";
                    dbHelper.AddParameter("@oldbillnumberid", detail.oldBillNumberId);
                    IHashObject hash = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(hash == null, "查询按单退货的原始单据类型时出错！");

                    int billtype = Convert.ToInt32(hash["billtype"]);
                    string tablename, msg;
                    // Bill type 11 reads the SaleBill table and every other type reads RetailBill.
                    // msg names the matching bill kind in the error text.
                    if (billtype == 11)
                    {
                        tablename = "SaleBill";
                        msg = "销售出库单";
                    }
                    else
                    {
                        tablename = "RetailBill";
                        msg = "零售单";
                    }

                    // A row comes back only if Qty minus BackQty is at least the returned qty.
                    // Example: with Qty 10 and BackQty 6, a return of 4 passes and a return of 5
                    // fails. The table name comes only from the two literals above.
                    sql = string.Format("SELECT ISNULL(Qty,0) AS Qty FROM {0} WHERE BillNumberID=@oldbillnumberid AND [ID]=@oldid AND (ISNULL(Qty,0)-ISNULL(BackQty,0))>=@qty", tablename);
                    dbHelper.AddParameter("@oldbillnumberid", detail.oldBillNumberId);
                    dbHelper.AddParameter("@oldid", detail.oldId);
                    dbHelper.AddParameter("@qty", detail.qty);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(sql) == null, "按单退货的商品数量不能大于原{0}的商品数量！", msg);
                }
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@SalePrice", detail.price);
                    dbHelper.AddParameter("@Discount", detail.discount);
                    dbHelper.AddParameter("@DiscountPrice", detail.discountprice);
                    dbHelper.AddParameter("@JobNo", string.Empty);
                    dbHelper.AddParameter("@Total", detail.discounttotal);
                    dbHelper.AddParameter("@MakeDate", bill.billdate);
                    dbHelper.AddParameter("@TaxPrice", detail.taxprice);
                    dbHelper.AddParameter("@TaxTotal", detail.taxtotal);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@intisUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    dbHelper.AddParameter("@OldID", detail.oldId);
                    dbHelper.AddParameter("@OldBillNumberID", detail.oldBillNumberId);
                    // Input cost price is sent only for flag 1 or for rows linked to an original
                    // bill; any other row sends 0.
                    dbHelper.AddParameter("@InputCostPrice", ((bill.flag == 1 || detail.oldBillNumberId != 0) ? detail.inputcostprice : 0));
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
                    dbHelper.AddParameter("@FromBillNumberID", detail.frombillnumberid);
                    dbHelper.AddParameter("@FromBillID", detail.frombillid);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleBackBill");
                }
                catch (Exception ex)
                {
                    // Any insert failure is reported through CheckSystemExceptionError with a
                    // generic message about creating the bill details.
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }

            // Both attachment tables are relinked from the upload guid to the new bill number in
            // one batch.
            if (bill.billguid != "")//如果单据上传了附件
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billguid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid WHERE BillGuid=@billguid;" +
                    "UPDATE BillAttachFiles SET BillNumberID=@billnumberid WHERE BillGuid=@billguid");
            }
        }
        /// <summary>
        /// Does the same checks as BillDetailSave but sends all rows to Gp_InsertSaleBackBillDT in
        /// one call. Columns are added without a type, so DataTable stores every value as a string.
        /// </summary>
        protected override void BillDetailSaveDT()
        {
            string[] names = new string[]{
                "BillNumberID","PTypeID","Qty","SalePrice","Discount","DiscountPrice","JobNo","Total","MakeDate","TaxPrice","TaxTotal",
                "Comment","intisUnit2","Serial","OldID","OldBillNumberID","InputCostPrice","GoodsNumber","ProduceDate","ValidDate",
                "GoodsBTypeID","GoodsCostPrice","HandZeroCost","Tax","SaleTotal","KTypeID","STypeID","FromBillNumberID","FromBillID",
                "TaxMoney","NSalePrice","NSaleTotal","NDiscountPrice","NTotal","NTaxPrice","NTaxTotal","NTaxMoney",
                "CargoId","UnitId","NUnitId","NQty","UnitRate","NUnitMsg",
                "MUnitId","MQty","MUnitRate","MUnitMsg",
                "MSalePrice","MDiscountPrice","MTaxPrice","CurMSalePrice","CurMDiscountPrice","CurMTaxPrice","ItemId","IsCombined",
                "completeqty","InvoiceQty","InvoiceMoney","NInvoiceMoney"
            };
            System.Data.DataTable dt = new System.Data.DataTable();
            foreach (string name in names)
            {
                dt.Columns.Add(name);
            }
            foreach (Detail detail in bill.Details)
            {
                if (paramBase.QtySaleBack && detail.oldBillNumberId != 0)
                {
                    string sql = "SELECT BillType FROM BillIndex WHERE BillNumberID=@oldbillnumberid";
                    dbHelper.AddParameter("@oldbillnumberid", detail.oldBillNumberId);
                    IHashObject hash = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(hash == null, "查询按单退货的原始单据类型时出错！");

                    int billtype = Convert.ToInt32(hash["billtype"]);
                    string tablename, msg;
                    if (billtype == 11)
                    {
                        tablename = "SaleBill";
                        msg = "销售出库单";
                    }
                    else
                    {
                        tablename = "RetailBill";
                        msg = "零售单";
                    }

                    sql = string.Format("SELECT ISNULL(Qty,0) AS Qty FROM {0} WHERE BillNumberID=@oldbillnumberid AND [ID]=@oldid AND (ISNULL(Qty,0)-ISNULL(BackQty,0))>=@qty", tablename);
                    dbHelper.AddParameter("@oldbillnumberid", detail.oldBillNumberId);
                    dbHelper.AddParameter("@oldid", detail.oldId);
                    dbHelper.AddParameter("@qty", detail.qty);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(sql) == null, "按单退货的商品数量不能大于原{0}的商品数量！", msg);
                }
                // Each assignment takes the next name, so the assignments must stay in the same
                // order as the names array. Adding or removing a column means changing both places
                // at the same position.
                int index = 0;
                System.Data.DataRow newrow = dt.NewRow();
                newrow[names[index++]] = bill.billnumberid;
                newrow[names[index++]] = detail.typeid;
                newrow[names[index++]] = detail.qty;
                newrow[names[index++]] = detail.price;
                newrow[names[index++]] = detail.discount;
                newrow[names[index++]] = detail.discountprice;
                newrow[names[index++]] = string.Empty;
                newrow[names[index++]] = detail.discounttotal;
                newrow[names[index++]] = bill.billdate;
                newrow[names[index++]] = detail.taxprice;
                newrow[names[index++]] = detail.taxtotal;
                newrow[names[index++]] = detail.Base;
                newrow[names[index++]] = detail.isunittwo;
                newrow[names[index++]] = utils.CheckSerialStr(detail);
                newrow[names[index++]] = detail.oldId;
                newrow[names[index++]] = detail.oldBillNumberId;
                // Same input cost price rule as the row-by-row path.
                newrow[names[index++]] = ((bill.flag == 1 || detail.oldBillNumberId != 0) ? detail.inputcostprice : 0);
                newrow[names[index++]] = detail.goodsnumber;
                newrow[names[index++]] = detail.producedate;
                newrow[names[index++]] = detail.validdate;
                newrow[names[index++]] = detail.goodsbtypeid;
                newrow[names[index++]] = detail.goodsnumberprice;
                newrow[names[index++]] = detail.handzerocost;
                newrow[names[index++]] = detail.tax;
                newrow[names[index++]] = detail.total;
                newrow[names[index++]] = detail.ktypeid;
                newrow[names[index++]] = bill.stypeid;
                newrow[names[index++]] = detail.frombillnumberid;
                newrow[names[index++]] = detail.frombillid;
                newrow[names[index++]] = detail.TaxMoney;
                newrow[names[index++]] = detail.NSalePrice;
                newrow[names[index++]] = detail.NSaleTotal;
                newrow[names[index++]] = detail.NDiscountPrice;
                newrow[names[index++]] = detail.NTotal;
                newrow[names[index++]] = detail.NTaxPrice;
                newrow[names[index++]] = detail.NTaxTotal;
                newrow[names[index++]] = detail.NTaxMoney;
                newrow[names[index++]] = detail.CargoId;
                newrow[names[index++]] = detail.UnitId;
                newrow[names[index++]] = detail.NUnitId;
                newrow[names[index++]] = detail.NQty;
                newrow[names[index++]] = detail.UnitRate;
                newrow[names[index++]] = detail.NUnitMsg;
                newrow[names[index++]] = detail.MUnitId;
                newrow[names[index++]] = detail.MQty;
                newrow[names[index++]] = detail.MUnitRate;
                newrow[names[index++]] = detail.MUnitMsg;
                newrow[names[index++]] = detail.MSalePrice;
                newrow[names[index++]] = detail.MDiscountPrice;
                newrow[names[index++]] = detail.MTaxPrice;
                newrow[names[index++]] = detail.CurMSalePrice;
                newrow[names[index++]] = detail.CurMDiscountPrice;
                newrow[names[index++]] = detail.CurMTaxPrice;

                newrow[names[index++]] = detail.ItemId;
                newrow[names[index++]] = detail.IsCombined;
                newrow[names[index++]] = detail.completeqty;

                // The invoice quantity and money fields carry values only when bill.isini is 1;
                // otherwise they are 0.
                newrow[names[index++]] = bill.isini == 1 ? detail.invoiceqty : 0;
                newrow[names[index++]] = bill.isini == 1 ? detail.invoicemoney : 0;
                newrow[names[index++]] = bill.isini == 1 ? detail.ninvoicemoney : 0;

                dt.Rows.Add(newrow);
            }
            try
            {
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleBackBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }

            // These totals are the ones CheckDetails stored on the bill.
            utils.UpdateIniBillJs(bill.Ext.totalQty, bill.ncomleteQty, bill.ntotalmoney, bill.ncompletetotal);
            if (bill.billguid != "")//如果单据上传了附件
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billguid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid WHERE BillGuid=@billguid;" +
                    "UPDATE BillAttachFiles SET BillNumberID=@billnumberid WHERE BillGuid=@billguid");
            }
        }

        /// <summary>
        /// After the base save, and only when flag is 1 and QtySaleBack is on, each linked row's
        /// original line gets BackQty raised by the returned qty. Example: Qty 10 and BackQty 3
        /// with a return of 4 leaves BackQty at 7.
        /// </summary>
        protected override void Save()
        {
            base.Save();
            if (bill.flag == 1 && paramBase.QtySaleBack)
            {
                foreach (Detail detail in bill.Details)
                {
                    if (detail.oldBillNumberId != 0)
                    {
                        string sql = "SELECT BillType FROM BillIndex WHERE BillNumberID=@oldbillnumberid";
                        dbHelper.AddParameter("@oldbillnumberid", detail.oldBillNumberId);
                        IHashObject hash = dbHelper.SelectFirstRow(sql);
                        VchUtils.CheckError(hash == null, "查询按单退货的原始单据类型时出错！");

                        int billtype = Convert.ToInt32(hash["billtype"]);
                        string tablename;
                        if (billtype == 11)
                        {
                            tablename = "SaleBill";
                        }
                        else
                        {
                            tablename = "RetailBill";
                        }

                        sql = string.Format("SELECT ISNULL(Qty,0) AS Qty FROM {0} WHERE BillNumberID=@oldbillnumberid AND [ID]=@oldid AND (ISNULL(Qty,0)-ISNULL(BackQty,0))>=@qty", tablename);
                        dbHelper.AddParameter("@oldbillnumberid", detail.oldBillNumberId);
                        dbHelper.AddParameter("@oldid", detail.oldId);
                        dbHelper.AddParameter("@qty", detail.qty);
                        // This recheck reports a generic original-bill message rather than naming
                        // the bill kind.
                        VchUtils.CheckError(dbHelper.SelectFirstRow(sql) == null, "按单退货的商品数量不能大于原单据的商品数量！");

                        // The UPDATE repeats the remaining-quantity condition, so it leaves a line
                        // unchanged if the quantity no longer covers the return.
                        sql = string.Format("UPDATE {0} SET BackQty=ISNULL(BackQty,0)+@qty WHERE BillNumberID=@oldbillnumberid AND [ID]=@oldid AND (ISNULL(Qty,0)-ISNULL(BackQty,0))>=@qty", tablename);
                        dbHelper.AddParameter("@qty", detail.qty);
                        dbHelper.AddParameter("@oldbillnumberid", detail.oldBillNumberId);
                        dbHelper.AddParameter("@oldid", detail.oldId);
                        dbHelper.ExecuteNonQuerySQL(sql);
                    }
                }
            }
        }

        /// <summary>
        /// After the base audit, the seed is saved only under the shown condition. The VIP points
        /// check always runs.
        /// </summary>
        protected override void Auditing()
        {
            base.Auditing();
            if (UserConfig.BillCodeCreateTime == "2"//保存时。
                && bill.flag == 1)//为审核操作
            {
                utils.SaveSeed();
            }
            utils.CheckVipJF();
        }
        /// <summary>
        /// Runs the base checks first, then the per-row checks, and finally stores the summed
        /// totals on the bill.
        /// </summary>
        protected override void CheckDetails()
        {
            base.CheckDetails();

            int gridtype = 0;
            decimal totalqty = 0;
            decimal totaltaxtotal = 0;
            decimal totalNtaxtotal = 0;
            decimal completeqty = 0;

            // These flags tell CheckDetailNewCol which extra columns to validate: goods numbers
            // when enabled, free items when enabled, and the third column always.
            bool[] validRowColumns = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail thispro = bill.Details[i];
                // A row with no warehouse is checked against the bill's warehouse.
                utils.CheckDetailNewCol(thispro, validRowColumns, (string.IsNullOrEmpty(thispro.ktypeid) ? bill.ktypeid : thispro.ktypeid));
                if (bill.gridtype == 1 && thispro.oldBillNumberId != 0)
                {
                    string sql = "SELECT TOP 1 BillType FROM BillIndex WHERE BillNumberID=@oldbillnumberid";
                    dbHelper.AddParameter("@oldbillnumberid", thispro.oldBillNumberId);
                    IHashObject hash = dbHelper.SelectFirstRow(sql);
                    if (hash != null)
                    {
                        // gridtype holds the first original bill type seen, with 0 meaning none
                        // yet. In grid type 1, a later row linked to a different type raises the
                        // error. Rows whose original bill is not found are skipped.
                        VchUtils.CheckError(gridtype != 0 && gridtype != Convert.ToInt32(hash["billtype"]), "税率格式下，销售退货单不允许同时关联销售出库单与零售单进行按单退货，请确认后重试！");
                        gridtype = Convert.ToInt32(hash["billtype"]);
                    }
                }

                utils.CheckGoodBillDetails(thispro);
                utils.CheckGridZeroInputLimit(thispro);//更新按负数禁止输入数量检查
                utils.CheckSeriaDetails(thispro, true, false);//更新商品序列号的检查
                //检查当前行的单价操作
                if (bill.checkindex < i)
                {
                    string checkgridstr = utils.CheckGridZero(thispro);
                    // Stock alarms are gathered only for flag 1 and only while the alarm check has
                    // not already been passed.
                    if (bill.flag == 1 && !bill.isStockAlarmCheckPass)
                    {
                        IHashObjectList retlist = utils.GetStockAlarmExList(bill.Details, 1, i);
                        if (retlist != null)
                            VchUtils.CreateStockAlarmMessage(retlist, i, 1);
                    }
                    // The confirmation is asked only when posbilltype is 0 and CheckGridZero
                    // returned a message. The row number shown is 1-based.
                    if (bill.posbilltype == 0)
                        VchUtils.CheckBillConfirm(checkgridstr != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", thispro.__rowIndex + 1, thispro.fullname, checkgridstr);
                }

                totalqty += thispro.qty;
                totaltaxtotal += thispro.taxtotal;
                totalNtaxtotal += thispro.NTaxTotal;
                completeqty += thispro.completeqty;
            }
            // totalMoney is the sum of taxtotal and ntotalmoney is the sum of NTaxTotal.
            // BillDetailSaveDT reads these totals.
            bill.Ext.totalQty = totalqty;
            bill.Ext.totalMoney = totaltaxtotal;
            bill.ntotalmoney = totalNtaxtotal;
            bill.ncomleteQty = completeqty;

        }
        protected override string AutoCreateComment()
        {
            // Reads Details[0], so the bill must have at least one detail row.
            return string.Format("【{0}】销售退货【{1}】等：{2}", bill.dealbname, bill.Details[0].fullname, bill.efullname);
        }

    }

}
