/*
 * Holds the input page service for quote and inquiry price bills, and the PassVch subclass that
 * saves inquiry price bills. The page service sets a title, one date value for both date fields,
 * and which picker name btypename holds, based on type and UserConfig.BtypeAll.
 * PassVchAskPriceBill overrides steps of PassVch. CheckDetails validates rows and fills totals,
 * and Save runs the base save and then CheckPromotePrice with bill.flag set to 1. Detail rows are
 * written one procedure call per row in BillDetailSave, or as one table parameter in
 * BillDetailSaveDT. AutoCreateComment builds a default remark from the first detail line.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class PriceBill_InputService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // Any type other than "quotepricebill", including a missing one, gets the 询价 (inquiry)
            // title.
            Context["typeTitle"] = (PageParams.GetValue<string>("type", "") == "quotepricebill" ? "报价" : "询价");
            // Both dates get the single value from GetCruDate.
            Context["startdate"] = Context["enddate"] = AppUtils.GetCruDate();
            
            // 当启用往来类别即开启全部往来管理方式时，设置往来单位小类按钮为基础资料窗体
            if (UserConfig.BtypeAll)
                Context["btypename"] = "rmbtype";
            else
                Context["btypename"] = (PageParams.GetValue<string>("type", "") == "quotepricebill" ? "rmjtype" : "rmgtype");
        }
    }

    public class PassVchAskPriceBill : PassVch
    {
        public PassVchAskPriceBill()
        {
        }

        /// <summary>
        /// Stores the caller's DbHelper so the overrides below run their calls on it.
        /// </summary>
        public PassVchAskPriceBill(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        protected override void Save()
        {
            base.Save();
            // bill.flag is 1 only while CheckPromotePrice runs; CheckDetails reads the same flag
            // to add cost-price and stock-alarm checks.
            bill.flag = 1;
            utils.CheckPromotePrice();
            bill.flag = 0;
        }

        protected override void BillDetailSave()
        {
            
            // Each detail gets its own Gp_InsertAskPriceBill call with freshly added parameters. A
            // failing row goes to CheckSystemExceptionError with the generic "创建单据明细失败" (creating
            // bill details failed) message.
            foreach (Detail d in bill.Details)
            {
                try
                {
                    //再处理销售明细
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);//单据号
                    dbHelper.AddParameter("@PTypeID", d.typeid);//商品
                    dbHelper.AddParameter("@Qty", d.qty);
                    dbHelper.AddParameter("@Price", d.price);
                    dbHelper.AddParameter("@SaleTotal", d.total);

                    dbHelper.AddParameter("@Discount", d.discount);
                    dbHelper.AddParameter("@DiscountPrice", d.discountprice);
                    dbHelper.AddParameter("@Total", d.discounttotal);

                    dbHelper.AddParameter("@Tax", d.tax);
                    dbHelper.AddParameter("@TaxPrice", d.taxprice);
                    dbHelper.AddParameter("@TaxTotal", d.taxtotal);

                    // The detail's Base value is sent as the comment.
                    dbHelper.AddParameter("@Comment", d.Base);
                    dbHelper.AddParameter("@intIsUnit2", d.isunittwo);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertAskPriceBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
            // When the bill has a GUID, attachment rows saved under it in BillAttachFilesLog and
            // BillAttachFiles are linked to the new bill number in one batch; an empty GUID skips
            // this.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;"
                    + "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid"
                   );
            }
        }

        protected override void BillDetailSaveDT()
        {
            // Each row fills columns through the running index j, so a new field must sit at the
            // same position here and in the assignments below. Columns added by name alone are
            // string-typed in DataTable, so every value is stored as text.
            string[] fieldNames = new string[] { 
                "BillNumberID", "PTypeID", "Qty","Price","SaleTotal",
                "Discount","DiscountPrice","Total",
                "Tax","TaxPrice","TaxTotal",
                "Comment","intIsUnit2","STypeID",
                "TaxMoney","NSalePrice","NSaleTotal",
                "NDiscountPrice","NTotal",
                "NTaxPrice","NTaxTotal","NTaxMoney",
                "UnitId","NUnitId","NQty","UnitRate","NUnitMsg",
                "MUnitId","MQty","MUnitRate","MUnitMsg",
                "MSalePrice","MDiscountPrice","MTaxPrice",
                "CurMSalePrice","CurMDiscountPrice","CurMTaxPrice","ItemId","IsCombined"
            };

            var dt = new System.Data.DataTable();
            for (int i = 0; i < fieldNames.Length; i++)
            {
                dt.Columns.Add(fieldNames[i]);
            }

            foreach (Detail d in bill.Details)
            {
                var dr = dt.NewRow();
                int j = 0;
                dr[fieldNames[j++]] = bill.billnumberid;//单据号
                dr[fieldNames[j++]] = d.typeid;//商品
                dr[fieldNames[j++]] = d.qty;
                dr[fieldNames[j++]] = d.price;
                dr[fieldNames[j++]] = d.total;

                dr[fieldNames[j++]] = d.discount;
                dr[fieldNames[j++]] = d.discountprice;
                dr[fieldNames[j++]] = d.discounttotal;

                dr[fieldNames[j++]] = d.tax;
                dr[fieldNames[j++]] = d.taxprice;
                dr[fieldNames[j++]] = d.taxtotal;

                dr[fieldNames[j++]] = d.Base;//comment
                dr[fieldNames[j++]] = d.isunittwo;
                dr[fieldNames[j++]] = bill.stypeid;

                dr[fieldNames[j++]] = d.TaxMoney;

                dr[fieldNames[j++]] = d.NSalePrice;
                dr[fieldNames[j++]] = d.NSaleTotal;

                dr[fieldNames[j++]] = d.NDiscountPrice;
                dr[fieldNames[j++]] = d.NTotal;

                dr[fieldNames[j++]] = d.NTaxPrice;
                dr[fieldNames[j++]] = d.NTaxTotal;

                dr[fieldNames[j++]] = d.NTaxMoney;
                dr[fieldNames[j++]] = d.UnitId;
                dr[fieldNames[j++]] = d.NUnitId;

                dr[fieldNames[j++]] = d.NQty;
                dr[fieldNames[j++]] = d.UnitRate;
                dr[fieldNames[j++]] = d.NUnitMsg;
                dr[fieldNames[j++]] = d.MUnitId;
                dr[fieldNames[j++]] = d.MQty;
                dr[fieldNames[j++]] = d.MUnitRate;
                dr[fieldNames[j++]] = d.MUnitMsg;

                dr[fieldNames[j++]] = d.MSalePrice;
                dr[fieldNames[j++]] = d.MDiscountPrice;
                dr[fieldNames[j++]] = d.MTaxPrice;

                dr[fieldNames[j++]] = d.CurMSalePrice;
                dr[fieldNames[j++]] = d.CurMDiscountPrice;
                dr[fieldNames[j++]] = d.CurMTaxPrice;

                dr[fieldNames[j++]] = d.ItemId;
                dr[fieldNames[j++]] = d.IsCombined;
                
                dt.Rows.Add(dr);
            }
            try
            {
                // The whole table goes as one @tb parameter to Gp_InsertAskPriceBillDT, in a
                // single call for all details.
                dbHelper.AddParameter("@tb", dt);
                dbHelper.ExecuteNonQueryProcedure("Gp_InsertAskPriceBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }
        }

        protected override void CheckDetails()
        {
            base.CheckDetails();
            decimal totalQty = 0;        //总数量
            decimal totalMoney = 0;      //总金额
            decimal ntotalMoney = 0;    //辅助总金额

            // CheckQty runs on the first row only.
            if (bill.Details.Count > 0)
            {
                utils.CheckQty(bill.Details[0]);
            }
            // Only the second flag varies, taken from SysData.IsFreeItem.
            bool[] argsArray = new bool[3] { false, SysData.IsFreeItem, false };
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail d = bill.Details[i];
                utils.CheckDetailNewCol(d,argsArray);
                utils.CheckGoodBillDetails(d);
                utils.CheckGridZeroInputLimit(d);

                // Only rows after bill.checkindex get the confirmation checks; e.g. with
                // checkindex 2, rows 3 and up are checked, while every row still adds to the
                // totals.
                if (bill.checkindex < i)
                {
                    string checkString = utils.CheckGridZero(d);
                    if (bill.flag == 1)
                        checkString += utils.CostPriceAnomaly(d);

                    // The stock alarm runs only during the flag-1 pass and only until
                    // bill.isStockAlarmCheckPass is set.
                    if (bill.flag == 1 && !bill.isStockAlarmCheckPass)
                    {
                        var warningResult = utils.GetStockAlarmExList(bill.Details, 1, i);
                        if (warningResult != null)
                            VchUtils.CreateStockAlarmMessage(warningResult, i, 1);
                    }

                    // Asks for confirmation only when checkString is not empty, showing a 1-based
                    // row number and the product name.
                    VchUtils.CheckBillConfirm(checkString != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", d.__rowIndex + 1, d.fullname, checkString);
                }
                // totalQty sums qty and totalMoney sums taxtotal; both are written to bill.Ext
                // after the loop, and ntotalmoney gets the sum of NTaxTotal.
                totalQty += System.Convert.ToDecimal(d.qty);    //总数量
                totalMoney += System.Convert.ToDecimal(d.taxtotal);//总金额
                ntotalMoney += d.NTaxTotal;
            }
            bill.Ext.totalQty = totalQty;
            bill.Ext.totalMoney = totalMoney;
            bill.ntotalmoney = ntotalMoney;
        }

        protected override string AutoCreateComment()
        {
            // Needs at least one detail, since Details[0] is read. The result reads "inquire of
            // [supplier] for [first product] etc.: [name]", e.g. 向【A】询价【B】等：C.
            return string.Format("向【{0}】询价【{1}】等：{2}",
                bill.dealbname, bill.Details[0].fullname, bill.efullname);
        }
    }
}
