/*
 * Validates and saves an imported initial sale-return bill. DataProcess checks the header and then
 * every detail row, writing one ResultData per input row into the caller's list. Save writes the
 * header, the details and the bill totals in one database transaction. Validation must run first,
 * since it resolves values such as CargoId that SaveDetails writes. SaveBillIndex obtains
 * BillNumberID, which SaveDetails then stamps on every detail row.
 */
using System;
using System.Collections.Generic;

using System.Data;

using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;
using CarpaServer.Vch.NewVch.Models;

namespace CarpaServer.ImportService.BillModel
{
    /// <summary>
    /// Bill header; the header fields and PreProcess, BaseChecker and FormatNumberProcess used
    /// below are inherited.
    /// </summary>
    public class InitSaleBackBillModel : InitBillBaseModel
    {
        #region 产生Action要用的数据

        /// <summary>
        /// Detail rows in input order; the first shares the header's row number in the result list,
        /// and each later one takes the next number.
        /// </summary>
        public List<InitSaleBackBillModelDetail> Details1;

        #endregion

        #region 验证

        /// <summary>
        /// 数据验证  
        /// </summary>
        /// <returns>验证是否通过</returns>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            // Set by any failing detail; the loop still runs through all details so every row gets
            // its own message.
            bool isError = false;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                ResultData rd = null;
                rd = BillIndexProcess(dbHelper, billIndexRowID);
                result.Add(rd);
                // Same object as the entry just added, so later changes to its errmsg or returnid
                // show up in the caller's list.
                ResultData ofirstMassage = rd;
                if (rd.returnid != 0)
                {
                    // On a header failure the details are not checked; a placeholder with a blank
                    // message is added for every detail but the first, because the header entry
                    // already uses the first detail's row number. Example: header row 5 with three
                    // details adds rows 6 and 7. With zero or one detail nothing is added.
                    for (int i = 1; i < Details1.Count; i++)  //不验证明细单
                    {
                        result.Add(new ResultData { rowid = billIndexRowID + i, returnid = 0, errmsg = " " }); //有错误时，隔行
                    }
                    return false;
                }

                // Starts at the header's row, not one past it, because the first detail sits on
                // the same row as the header.
                int detailRowID = billIndexRowID;
                int tempCountNum = 0;
                // totalNTotal sums the amounts of passing details and tempCountNum counts those
                // with CompleteQty above zero; both feed the completion-total check after the
                // loop.
                decimal totalNTotal = 0;    

                foreach (InitSaleBackBillModelDetail m_Detail in Details1) 
                {
                    rd = m_Detail.Process(this.StockID, this.IsStandardMoney, this.CurrencyRate,
                                calcType, dbHelper, configInfo, detailRowID++);
                    // Only the first detail has rowid equal to the header's row, since Process
                    // returns the row number it was given; its outcome is appended to the header
                    // entry, which is still the last item in the list at this point, instead of
                    // becoming a separate entry.
                    if (rd.rowid == billIndexRowID)     //单据信息与明细单在一起
                        result[result.Count - 1].errmsg += string.Format("，明细验证{0}：{1}",
                            rd.returnid == 0 ? "成功" : "失败", rd.returnid == 0 ? string.Empty : rd.errmsg);
                    else
                        result.Add(rd);
                    if (rd.returnid != 0)
                    {
                        isError = true;
                    }
                    else
                    {
                        // Failed details are left out of both the sum and the count.
                        NumericalProcessAction.CalcTotal(ref totalNTotal , this, m_Detail, true);
                        if (m_Detail.CompleteQty > 0)
                            tempCountNum += 1;
                    }
                }
                if (!isError)
                {
                    // Runs only when every detail passed; a message here marks the header entry
                    // failed with returnid -2, while the detail entries keep their success
                    // results.
                    string errmsg = NumericalProcessAction.NCompleteTotalProcess(this, totalNTotal, tempCountNum);
                    if (!string.IsNullOrEmpty(errmsg))
                    {
                        ofirstMassage.errmsg = string.Format("{0}, {1}", ofirstMassage.errmsg, errmsg);
                        ofirstMassage.returnid = -2;
                        return false;
                    }
                }
                // Reached whenever the completion-total check did not fail, including when some
                // detail failed.
                FormatNumberProcess();             
            }
            return !isError;
        }

        /// <summary>
        /// 表头验证
        /// </summary>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            string result = null;
            // Checks run in this order, and the first non-empty message ends the header check with
            // returnid -2 on the header row.
            result = PreProcess();
            if (!string.IsNullOrEmpty(result)) return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = result };
            result = BillCodeProcessAction.BillIndexCodeRepetitionCheck(BillCode, dbHelper);
            if (!string.IsNullOrEmpty(result)) return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = result };
            // NCompleteTotal is passed by ref, so the check may change it before Save writes it.
            result = NumericalProcessAction.NCompleteTotalChecker(ref NCompleteTotal, false);
            if (!string.IsNullOrEmpty(result)) return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = result };
            // One call covers all listed kinds of base information; the flags are combined with
            // bitwise OR.
            result = BaseChecker(
                enumBaseInfoChecker.Stype |
                enumBaseInfoChecker.DealBtypeCustomer | enumBaseInfoChecker.BtypeCustomer |
                enumBaseInfoChecker.Etype | enumBaseInfoChecker.Department |
                enumBaseInfoChecker.Stock |
                enumBaseInfoChecker.Currency |
                enumBaseInfoChecker.AcAccountWithCurrency, dbHelper);
            if (!string.IsNullOrEmpty(result)) return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = result };

            return new ResultData { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过!" };
        }

        #endregion

        #region 保存单据

        /// <summary>
        /// 保存单据信息
        /// </summary>
        public bool Save(out string result)
        {
            // Empty means success; any message makes the method return false.
            result = string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                // The header, details and total update share this transaction so they are
                // committed together.
                dbHelper.BeginTransaction();
                try
                {
                    result = SaveBillIndex(dbHelper);
                    // Anything other than an empty string from the header save, null included,
                    // returns false before the commit.
                    if (result != string.Empty) return false;
                    // SaveDetails returns null on success and throws on failure, so a failure
                    // lands in the catch below.
                    result = SaveDetails(dbHelper);
                    // Runs in the same transaction; an exception here rolls back the header and
                    // details as well.
                    UpdateIniBillJs(this.TotalQty, this.CompleteQty, this.NTotalMoney, this.NCompleteTotal, dbHelper);
                    
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.CommitTransaction();

                }
                catch (Exception e)
                {
                    // Any exception from the three steps undoes them all, and its message becomes
                    // the result.
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.RollbackTransaction();
                    result = e.Message;
                }
            }
            // IsNullOrEmpty rather than a comparison with string.Empty, because a successful
            // SaveDetails leaves result null.
            return string.IsNullOrEmpty(result);
        }

        public string SaveBillIndex(DbHelper dbHelper)
        {
            int intBillNumber;
            // Copies the header fields into a BaseBillIndexModel bound to the caller's dbHelper;
            // its Save reports the new bill number through an out parameter.
            string result = new BaseBillIndexModel
            {
                dbHelper = dbHelper,
                BillType = this.BillType,
                BillCode = this.BillCode,
                BillDate = this.BillDate,
                StypeId = this.StypeID,
                DealBtypeId = this.DealBtypeID,
                BtypeId = this.BtypeID,
                EtypeId = this.EmployeeID,
                DTypeId = this.DepartmentID,
                KtypeId = this.StockID,
                Cid = this.CurrencyID,
                Rate = this.CurrencyRate,
                Explain = this.Explain,
                Comment = this.Comment,
                AtypeId1 = this.AcAccountID,
                NCompleteTotal = this.NCompleteTotal,
                CompleteTotal = this.CompleteTotal,
                NTotalMoney = this.NTotalMoney,
                TotalMoney = this.TotalMoney,
                TotalQty = this.TotalQty,
                NInvoiceMoney=this.NInvoiceMoney,
                InvoiceMoney=this.InvoiceMoney ,
                Checke = this.MakerUserID
            }.Save(out intBillNumber);
            // SaveDetails writes this number into every detail row, so it must run after this
            // assignment.
            this.BillNumberID = intBillNumber;
            return result;
        }

        public string SaveDetails(DbHelper dbHelper)
        {
            // The column order must match the order of the assignments below, which index columns
            // by a running counter; adding or moving a column means adding or moving its
            // assignment at the same position.
            string[] columns = { "BillNumberID", "PTypeID", "Qty", "SalePrice", "Discount", "DiscountPrice", "JobNo", "Total",
                                   "MakeDate", "TaxPrice", "TaxTotal", "Comment", "intisUnit2", "Serial", "OldID", "OldBillNumberID",
								   "InputCostPrice", "GoodsNumber", "ProduceDate", "ValidDate", "GoodsBTypeID", "GoodsCostPrice",
								   "HandZeroCost", "Tax", "SaleTotal", "KTypeID", "STypeID", "FromBillNumberID", "FromBillID",
								   "TaxMoney", "NSalePrice", "NSaleTotal", "NDiscountPrice", "NTotal", "NTaxPrice", "NTaxTotal", "NTaxMoney", 
                                    "CargoId", "UnitId", "NUnitId", "NQty", "UnitRate", "NUnitMsg",  "MUnitId", "MQty", "MUnitRate", "MUnitMsg",
                                    "MSalePrice", "MDiscountPrice", "MTaxPrice", "CurMSalePrice", "CurMDiscountPrice", "CurMTaxPrice","ItemId", "IsCombined",
                                    "completeqty","InvoiceQty","InvoiceMoney","NInvoiceMoney"
                               }; 
            // Columns are added by name only, so each gets the default string type.
            DataTable details = new DataTable(); 
            foreach (string s in columns)
            {
                details.Columns.Add(s);
            }
            int i ;
            foreach (InitSaleBackBillModelDetail m_Detail in Details1)
            {
                // The counter restarts for each row, so column positions line up across rows.
                i = 0;
                DataRow r = details.NewRow();
                r[columns[i++]] = BillNumberID; 
                r[columns[i++]] = m_Detail.ProductId;
                r[columns[i++]] = m_Detail.Qty;
                r[columns[i++]] = m_Detail.Price;
                r[columns[i++]] = m_Detail.Discount;
                r[columns[i++]] = m_Detail.DiscountPrice;
                r[columns[i++]] = string.Empty;
                // The Total column receives the discounted total, while the detail's Total goes to
                // SaleTotal further down.
                r[columns[i++]] = m_Detail.DiscountTotal;
                r[columns[i++]] = BillDate; 
                r[columns[i++]] = m_Detail.TaxPrice;
                r[columns[i++]] = m_Detail.TaxTotal;
                r[columns[i++]] = m_Detail.CommentX;
                r[columns[i++]] = m_Detail.IsUnitTwo;
                // Serial is written empty and the next three columns as 0 for every row.
                r[columns[i++]] = "";
                r[columns[i++]] = 0;
                r[columns[i++]] = 0;
                r[columns[i++]] = 0;
                r[columns[i++]] = m_Detail.GoodsNumber;
                // DateTime.MinValue marks an unset date and is written as an empty string; other
                // dates use the yyyy-MM-dd form.
                r[columns[i++]] = m_Detail.ProduceDate == DateTime.MinValue ? "" : m_Detail.ProduceDate.ToString("yyyy-MM-dd");
                r[columns[i++]] = m_Detail.ValidDate == DateTime.MinValue ? "" : m_Detail.ValidDate.ToString("yyyy-MM-dd");

                r[columns[i++]] = m_Detail.GoodsBtypeId;
                r[columns[i++]] = m_Detail.GoodsNumberPrice;
                r[columns[i++]] = m_Detail.HandZeroCost;
                r[columns[i++]] = m_Detail.Tax;
                r[columns[i++]] = m_Detail.Total;
                r[columns[i++]] = m_Detail.StockID;
                r[columns[i++]] = this.StypeID;
                r[columns[i++]] = 0;
                r[columns[i++]] = 0;
                r[columns[i++]] = m_Detail.TaxMoney;
                r[columns[i++]] = m_Detail.OriginalCurrencyPrice;
                r[columns[i++]] = m_Detail.OriginalCurrencyTotal;
                r[columns[i++]] = m_Detail.OriginalCurrencyDiscountPrice;
                r[columns[i++]] = m_Detail.OriginalCurrencyDiscountTotal;
                r[columns[i++]] = m_Detail.OriginalCurrencyTaxPrice;
                r[columns[i++]] = m_Detail.OriginalCurrencyTaxTotal;
                r[columns[i++]] = m_Detail.OriginalCurrencyTaxMoney;
                //物流单据额外添加
                r[columns[i++]] = m_Detail.CargoId; 
                r[columns[i++]] = m_Detail.UnitId; 
                r[columns[i++]] = m_Detail.NUnitId;
                r[columns[i++]] = m_Detail.NQty; 
                r[columns[i++]] = m_Detail.UnitRate; 
                r[columns[i++]] = m_Detail.NUnitMsg;
                r[columns[i++]] = m_Detail.MUnitId; 
                r[columns[i++]] = m_Detail.MQty; 
                r[columns[i++]] = m_Detail.MUnitRate; 
                r[columns[i++]] = m_Detail.MUnitMsg;
                r[columns[i++]] = m_Detail.MPrice; 
                r[columns[i++]] = m_Detail.MDiscountPrice; 
                r[columns[i++]] = m_Detail.MTaxPrice; 
                r[columns[i++]] = m_Detail.OriginalCurrencyMPrice; 
                r[columns[i++]] = m_Detail.OriginalCurrencyMDiscountPrice; 
                r[columns[i++]] = m_Detail.OriginalCurrencyMTaxPrice;
                r[columns[i++]] = m_Detail.FreeItemValueID; 
                // The flag is stored as 1 or 0.
                r[columns[i++]] = m_Detail.FreeItemIsCombined ? 1 : 0;
                r[columns[i++]] = m_Detail.CompleteQty;
                //发票
                r[columns[i++]] = m_Detail.InvoiceQty;
                r[columns[i++]] = m_Detail.InvoiceMoney;
                r[columns[i++]] = m_Detail.NInvoiceMoney;

                details.Rows.Add(r);
            }
            
            try
            {
                // The whole table goes to the procedure as one parameter, so all detail rows are
                // inserted by a single call.
                dbHelper.AddParameter("@details", details);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleBackBillDT");
            }
            catch (Exception)
            {
                // Any failure is replaced by this fixed message, which Save returns after rolling
                // back.
                throw new Exception("创建单据明细失败！");
            }
            return null;
        }

        #endregion

    }

    /// <summary>
    /// Detail row of the bill; fields such as StockID, CargoName, CargoId and the amounts used
    /// below are inherited.
    /// </summary>
    public class InitSaleBackBillModelDetail : BaseBillDetail
    {
        public string CommentX = string.Empty;
        public int OrderId = 0;
        public int IsUnitTwo = 0;
        public string Serial = string.Empty;
        public decimal InputCostPrice = 0.000000M;
        /// <summary>
        /// DateTime.MinValue means the date was not given; both the date rule and SaveDetails treat
        /// it that way.
        /// </summary>
        public DateTime ProduceDate = DateTime.MinValue;
        public DateTime ValidDate = DateTime.MinValue;
        public string GoodsBtypeId = string.Empty;
        public decimal GoodsNumberPrice = 0.000000M;
        public int HandZeroCost = 0;
        public string EntryCode = string.Empty;

        /// <summary>
        /// 验证明细
        /// </summary>
        /// <returns>明细验证结果</returns>
        public ResultData Process(
            string stockId,
            bool isStandardMoney, decimal currencyRate, CalcType calcType,
            DbHelper dbHelper, ConfigInfo configInfo, int detailRowID)
        {
            // Set first because the cargo lookup below uses StockID, and SaveDetails later writes
            // it for each row.
            StockID = stockId;

            string result = null;
            // Steps run in order and stop at the first message, which is returned as a failure
            // with returnid -2 on this row.
            result = PreProcess();
            if (!string.IsNullOrEmpty(result)) return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };//PreProcess
            result = BasicProcess(eBasicProcess.Product | eBasicProcess.ProductUnitSale, dbHelper, configInfo);
            if (!string.IsNullOrEmpty(result)) return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };//BasicProcess
            // Resolves CargoName within StockID and writes the result to CargoId through an out
            // parameter.
            result = BillStockProcessAction.ProcessCargoInfo(StockID, CargoName, true, out CargoId, dbHelper, configInfo);
            if (!string.IsNullOrEmpty(result)) return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };//ProcessCargoInfo
            result = this.ProcessProduceValidDate(dbHelper, ProduceDate, ValidDate, configInfo);
            if (!string.IsNullOrEmpty(result))  //生产日期有效期至验证
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            // Computes the row's amounts for the sale unit, using the bill's currency setting and
            // rate and the configured format for discount and tax.
            result = NumericalProcess(isStandardMoney, calcType, currencyRate, MUnitType.SaleUnit, configInfo.FormatOfDiscountAndTax);
            if (!string.IsNullOrEmpty(result)) return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };//NumericalProcess

            // Runs only after every check has passed.
            PostProcess();

            return new ResultData { rowid = detailRowID, returnid = 0, errmsg = "验证通过!" };
        }

        /// <summary>
        /// A date equal to DateTime.MinValue counts as not given. When the configuration enables
        /// the date, a given date must not be earlier than DefaultNumberValue.MiniDateTime; when it
        /// is disabled, any given date is rejected. The produce date is checked before the valid
        /// date, so only its message returns when both fail. Example: ifuseproducedate false with a
        /// produce date given returns the not-used message even if the valid date is fine.
        /// </summary>
        private string ProcessProduceValidDate(DbHelper dbHelper, DateTime pd, DateTime vd, ConfigInfo ci)
        {
            if (ci.ifuseproducedate)
            {
                if (pd != DateTime.MinValue && pd.CompareTo(DefaultNumberValue.MiniDateTime) < 0) return "生产日期不能小于1900-01-01";
            }
            else
            {
                if (pd != DateTime.MinValue) return "物流单据商品未采用生产日期不能填写生产日期";
            }

            if (ci.ifusevaliddate)
            {
                if (vd != DateTime.MinValue && vd.CompareTo(DefaultNumberValue.MiniDateTime) < 0) return "效期至不能小于1900-01-01";
            }
            else
            {
                if (vd != DateTime.MinValue) return "物流单据商品未采用效期至不能填写效期至";
            }
            return null;
        }
    }
}
