/*
 * Validates and saves one imported opening sales bill made of header fields plus the Details1
 * rows. DataProcess checks the header first and then each detail through the detail's own Process,
 * writing one ResultData per spreadsheet row into the shared result list. A header failure skips
 * the detail checks. Once every detail passes, a completed-total check compares the accumulated
 * detail values with the header. Save is a separate call: inside one transaction it writes the
 * header through BaseBillIndexModel, takes the new BillNumberID from it, and then inserts all
 * details through a stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;
using CarpaServer.Vch.NewVch.Models;

namespace CarpaServer.ImportService.BillModel
{
    public class InitSaleBillModel : InitBillBaseModel
    {
        /// <summary>
        /// DefaultNumberValue.PI marks a payment term that was not supplied; BillIndexProcess
        /// replaces it with 9999 and range-checks any other value.
        /// </summary>
        public decimal AlertDay = DefaultNumberValue.PI;        //收款期限
        public string WayBillCode = string.Empty;               //货运单号
        public string Number = string.Empty;                    //记录数（件数）
        public string PackWay = string.Empty;                   //包装方式
        /// <summary>
        /// SaveBillIndex saves this into the header's Tel field.
        /// </summary>
        public string TransportCompany = string.Empty;          //送货方式（需验证）


        /// <summary>
        /// Detail rows in spreadsheet order; the first one shares the header's row index, and the
        /// rest follow at consecutive indexes.
        /// </summary>
        public List<InitSaleBillModelDetail> Details1;

        #region 字段处理
       
        
        
        /// <summary>
        /// 子类数据处理流程
        /// </summary>
        /// <param name="result">全局结果集（不需要传值）</param>
        /// <param name="billIndexRowID">本单据（初始化销售单）在结果集中的下标</param>
        /// <returns>本子类处理是否成功</returns>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            // Set when any detail fails; the loop still runs over all details, so each row gets
            // its own result.
            bool hasError = false;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                ResultData rtdata = null;

                #region 验证表头
                rtdata = BillIndexProcess(dbHelper, billIndexRowID);
                // The header result is added before any detail result, so detail messages for its
                // row can be appended to it.
                result.Add(rtdata);

                // Same object as the entry just added to result, so later changes to it update the
                // reported header row.
                ResultData rtdataHeader = rtdata;
                if (rtdata.returnid != 0)
                {
                    // Starts at 1 because detail 0 shares the header row; each other detail row
                    // gets an entry with returnid 0, so with 3 details the rows at +1 and +2 are
                    // filled.
                    for (int i = 1; i < Details1.Count; i++)
                    {
                        result.Add(new ResultData() { rowid=billIndexRowID+i, returnid = 0, errmsg = " " });
                    }
                    return false;//表头验证错误，跳过验证明细
                }
                #endregion

                #region 验证明细
                // Detail row indexes start at the header's index: detail 0 gets billIndexRowID,
                // detail 1 gets billIndexRowID+1, and so on.
                int billDetailRowID = billIndexRowID; //记录单据明细的行数下标
                int details1CompleteCount = 0;
                decimal details1Total = 0;
                foreach (var d in Details1)
                {
                    rtdata = d.Process(this, dbHelper, configInfo, billDetailRowID++);
                    // A detail reported at the header's row index is merged into the header entry
                    // instead of being added as a separate entry; at that point the header entry
                    // is still the last element of result.
                    if((rtdata.rowid == billIndexRowID))
                        result[result.Count-1].errmsg += string.Format("，明细验证{0}：{1}",
                            (rtdata.returnid == 0 ? "成功" : "失败"),
                            (rtdata.returnid == 0 ? string.Empty:rtdata.errmsg));
                    else
                        result.Add(rtdata);

                    if (rtdata.returnid != 0)
                    {
                        hasError = true;
                    }
                    else
                    {
                        // Only passing details feed the running total and the count of details
                        // with a completed quantity above zero.
                        NumericalProcessAction.CalcTotal(ref details1Total, this, d, true);
                        if (d.CompleteQty > 0) details1CompleteCount++;
                    }
                }

                #endregion
                
                #region 表头验证
                string cRst;
                if(!hasError)
                {
                    // Runs only when every detail passed; a non-empty message marks the header row
                    // failed with -2 and returns before number formatting.
                    cRst = NumericalProcessAction.NCompleteTotalProcess(this, details1Total, details1CompleteCount);
                    if (!string.IsNullOrEmpty(cRst))
                    {
                        rtdataHeader.errmsg = string.Format("{0}, {1}", rtdataHeader.errmsg, cRst);
                        rtdataHeader.returnid = -2;
                        return false;
                    }
                }
                #endregion


                #region 数据计算
                // Reached whenever the header passed, whether or not a detail failed.
                FormatNumberProcess();
                #endregion
            }

            // True only if no detail failed and the completed-total check returned no message.
            return !hasError;
        }


        /// <summary>
        /// Master验证处理
        /// </summary>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="billIndexRowID">本单据在结果集中的下标</param>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            // Checks run in a fixed order, and the first failure returns a -2 result for the
            // header row; later checks are skipped.
            string errormsg = null;
            ResultData rtdata = null;

            errormsg = PreProcess();
            if (!string.IsNullOrEmpty(errormsg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errormsg };

            #region 验证编号重复性
            errormsg = BillCodeProcessAction.BillIndexCodeRepetitionCheck(BillCode, dbHelper);
            if (!string.IsNullOrEmpty(errormsg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errormsg };
            #endregion

            #region 验证收款期限
            // An unset term becomes 9999 without the range check; a given term must lie strictly
            // between 0 and 9999, so 30 passes while 0 or 9999 is rejected.
            if (AlertDay.Equals(DefaultNumberValue.PI))
                AlertDay = 9999;
            else if (AlertDay <= 0 || AlertDay >= 9999)
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = "收款期限必须大于零且小于9999!" };
            #endregion

            #region 验证金额不为空
            // The field is passed by ref, so the checker can change NCompleteTotal itself.
            errormsg = NumericalProcessAction.NCompleteTotalChecker(ref NCompleteTotal, false);
            if (!string.IsNullOrEmpty(errormsg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errormsg };
            #endregion

            #region 验证其他所有项
            // The eight flags are OR-ed into one mask, so a single BaseChecker call validates all
            // of them; removing a flag drops that check.
            errormsg = BaseChecker(InitBillBaseModel.enumBaseInfoChecker.Stype |
                InitBillBaseModel.enumBaseInfoChecker.DealBtypeCustomer |
                InitBillBaseModel.enumBaseInfoChecker.BtypeCustomer |
                InitBillBaseModel.enumBaseInfoChecker.Etype |
                InitBillBaseModel.enumBaseInfoChecker.Department |
                InitBillBaseModel.enumBaseInfoChecker.Stock |
                InitBillBaseModel.enumBaseInfoChecker.Currency |
                InitBillBaseModel.enumBaseInfoChecker.AcAccountWithCurrency, dbHelper);
            if (!string.IsNullOrEmpty(errormsg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errormsg };
            #endregion

            return new ResultData() { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过!" };
        }



        #endregion


        #region 数据保存

        /// <summary>
        /// Writes the header and then the details in one transaction; any exception rolls back, and
        /// its message becomes the result text.
        /// </summary>
        public bool Save(out string result)
        {
            result=string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                dbHelper.BeginTransaction();
                try
                {
                    #region 创建单据主表
                    result = SaveBillIndex(dbHelper);
                    // The header step must report success as exactly string.Empty; any other
                    // value, null included, returns false here.
                    if (result != string.Empty) return false;
                    #endregion
                    #region 创建单据明细
                    result = SaveDetails(dbHelper);
                    #endregion

                    // The commit happens only after both steps returned without throwing.
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.CommitTransaction();
                }
                catch (Exception ex)
                {
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.RollbackTransaction();
                    // The exception text becomes the output, so the IsNullOrEmpty test below
                    // yields false.
                    result = ex.Message;
                }
            }
            // SaveDetails returns null on success, and IsNullOrEmpty accepts that as success.
            return String.IsNullOrEmpty(result);
        }

        /// <summary>
        /// 创建单据主表
        /// </summary>
        /// <returns></returns>
        public string SaveBillIndex(DbHelper dbHelper)
        {
            int saveBillNumberID;
            // Copies the header fields into a new BaseBillIndexModel and saves it with the same
            // dbHelper that began the transaction. On the way, AlertDay becomes an int through
            // Convert.ToInt32, Number goes to GoodsNumber and MakerUserID goes to Checke.
            string saveResult = new BaseBillIndexModel() 
                                            {
            dbHelper = dbHelper,
            BillType = BillType,
            BillCode = BillCode,
            BillDate = BillDate,
            StypeId = StypeID,
            DealBtypeId = DealBtypeID,
            BtypeId = BtypeID,
            EtypeId = EmployeeID,
            DTypeId = DepartmentID,
            KtypeId = StockID,
            Cid = CurrencyID,
            Rate = CurrencyRate,
            AlertDay = Convert.ToInt32(AlertDay),
            WayBillCode = WayBillCode,
            GoodsNumber = Number,
            PackWay = PackWay,
            Tel = TransportCompany,
            Explain = Explain,
            Comment = Comment,
            AtypeId1 = AcAccountID,
            NCompleteTotal = NCompleteTotal,
            CompleteTotal = CompleteTotal,
            NTotalMoney = NTotalMoney,
            TotalMoney = TotalMoney,
            TotalQty = TotalQty,
            NInvoiceMoney = NInvoiceMoney,
            InvoiceMoney = InvoiceMoney,
            Checke = MakerUserID
            }.Save(out saveBillNumberID);


            // Stores the new bill id for SaveDetails, which stamps it on each detail row, so the
            // header must be saved first.
            this.BillNumberID = saveBillNumberID;

            return saveResult;
        }

        /// <summary>
        /// 创建单据明细
        /// </summary>
        /// <returns></returns>
        public string SaveDetails(DbHelper dbHelper)
        {
            // Column names in the order the assignments below fill them; keyIndex advances once
            // per assignment, so adding or moving a column needs a matching assignment at the same
            // position.
            string[] keys=new string[]{
            "BillNumberID",
            "PTypeID",
            "Qty",
            "SalePrice",
            "Discount",
            "DiscountPrice",
            "Jobnumber",
            "Total",
            "OutFactoryDate",
            "TaxPrice",
            "TaxTotal",
            "Comment",
            "OrderID",
            "intisUnitTow",
            "Serial",
            "InputCostPrice",
            "GoodsNumber",
            "ProduceDate",
            "ValidDate",
            "GoodsBTypeID",
            "GoodsCostPrice",
            "HandZeroCost",
            "Tax",
            "SaleTotal",
            "KTypeID",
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
            "completeqty",
            "entryCode",
            "InvoiceQty",
            "InvoiceMoney",
            "NInvoiceMoney",
            "PriceSource",
            };
            
            // Columns are added without a type, so each one is a string column.
            DataTable dt=new DataTable();
            foreach(string k in keys)
            {
                dt.Columns.Add(k);
            }

            
            foreach (InitSaleBillModelDetail r in Details1)
            {
                int keyIndex = 0;
                DataRow row = dt.NewRow();
                // Every detail row carries the header's BillNumberID and the header StypeID, and
                // OutFactoryDate takes the bill date.
                row[keys[keyIndex++]] = BillNumberID;
                row[keys[keyIndex++]] = r.ProductId;
                row[keys[keyIndex++]] = r.Qty;
                row[keys[keyIndex++]] = r.Price;
                row[keys[keyIndex++]] = r.Discount;
                row[keys[keyIndex++]] = r.DiscountPrice;
                // Jobnumber and Serial stay empty and InputCostPrice is 0 for every imported row.
                row[keys[keyIndex++]] = string.Empty;
                row[keys[keyIndex++]] = r.DiscountTotal;
                row[keys[keyIndex++]] = BillDate;
                row[keys[keyIndex++]] = r.TaxPrice;
                row[keys[keyIndex++]] = r.TaxTotal;
                row[keys[keyIndex++]] = r.CommentX;
                row[keys[keyIndex++]] = r.OrderId;
                row[keys[keyIndex++]] = r.IsUnitTwo;
                row[keys[keyIndex++]] = "";
                row[keys[keyIndex++]] = 0;
                row[keys[keyIndex++]] = r.GoodsNumber;
                // DateTime.MinValue means no date and becomes an empty string; other dates are
                // written as yyyy-MM-dd.
                row[keys[keyIndex++]] = r.ProduceDate == DateTime.MinValue ? "" : r.ProduceDate.ToString("yyyy-MM-dd");
                row[keys[keyIndex++]] = r.ValidDate == DateTime.MinValue ? "" : r.ValidDate.ToString("yyyy-MM-dd");
                row[keys[keyIndex++]] = r.GoodsBtypeId;
                row[keys[keyIndex++]] = r.GoodsNumberPrice;
                row[keys[keyIndex++]] = r.HandZeroCost;
                row[keys[keyIndex++]] = r.Tax;
                row[keys[keyIndex++]] = r.Total;
                row[keys[keyIndex++]] = r.StockID;
                row[keys[keyIndex++]] = StypeID;
                row[keys[keyIndex++]] = r.TaxMoney;
                row[keys[keyIndex++]] = r.OriginalCurrencyPrice;
                row[keys[keyIndex++]] = r.OriginalCurrencyTotal;
                row[keys[keyIndex++]] = r.OriginalCurrencyDiscountPrice;
                row[keys[keyIndex++]] = r.OriginalCurrencyDiscountTotal;
                row[keys[keyIndex++]] = r.OriginalCurrencyTaxPrice;
                row[keys[keyIndex++]] = r.OriginalCurrencyTaxTotal;
                row[keys[keyIndex++]] = r.OriginalCurrencyTaxMoney;
                row[keys[keyIndex++]] = r.CargoId;
                row[keys[keyIndex++]] = r.UnitId;
                row[keys[keyIndex++]] = r.NUnitId;
                row[keys[keyIndex++]] = r.NQty;
                row[keys[keyIndex++]] = r.UnitRate;
                row[keys[keyIndex++]] = r.NUnitMsg;
                row[keys[keyIndex++]] = r.MUnitId;
                row[keys[keyIndex++]] = r.MQty;
                row[keys[keyIndex++]] = r.MUnitRate;
                row[keys[keyIndex++]] = r.MUnitMsg;
                row[keys[keyIndex++]] = r.MPrice;
                row[keys[keyIndex++]] = r.MDiscountPrice;
                row[keys[keyIndex++]] = r.MTaxPrice;
                row[keys[keyIndex++]] = r.OriginalCurrencyMPrice;
                row[keys[keyIndex++]] = r.OriginalCurrencyMDiscountPrice;
                row[keys[keyIndex++]] = r.OriginalCurrencyMTaxPrice;
                row[keys[keyIndex++]] = r.FreeItemValueID;
                // The bool is written as 1 or 0.
                row[keys[keyIndex++]] = r.FreeItemIsCombined ? 1 : 0;
                row[keys[keyIndex++]] = r.CompleteQty;
                row[keys[keyIndex++]] = r.EntryCode;
                row[keys[keyIndex++]] = r.InvoiceQty;
                row[keys[keyIndex++]] = r.InvoiceMoney;
                row[keys[keyIndex++]] = r.NInvoiceMoney;
                // Every imported row gets this fixed price-source text.
                row[keys[keyIndex++]] = "excel数据导入";

                dt.Rows.Add(row);
            }

            try
            {
                // The whole table goes as one @details parameter, so all details are inserted in a
                // single procedure call.
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleBillDT");
            }
            catch (Exception)
            {
                // Any failure is replaced by this fixed message; Save's catch then rolls back and
                // reports that text.
                throw new Exception("创建单据明细失败!");
            }

            return null;
        }

        #endregion

    }
}
