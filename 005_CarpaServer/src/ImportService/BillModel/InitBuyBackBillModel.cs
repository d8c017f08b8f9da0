/*
 * Checks imported buy-back bills and writes them to the database, one header with its detail rows.
 * DataProcess checks the header and then each detail, adding exactly one ResultData per detail row
 * to the caller's list. The first detail's outcome is merged into the header's entry because both
 * share a row id. Save then writes the header and all details in one transaction. SaveBillIndex
 * must run before SaveDetails, because the header id it stores in BillNumberID is written into
 * every detail row.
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
    /// One detail row of a buy-back bill. The extra fields hold spreadsheet values that SaveDetails
    /// copies into the detail table, in some cases as fixed values instead.
    /// </summary>
    public class InitBuyBackBillModelDetail : BaseBillDetail
    {
        public string CommentX = string.Empty;        //备注
        public int OrderId = 0;                                     //手工订单号，如果读取订单形成的单据，此ID将不会为-1
        public int IsUnitTwo = 0;                                   //是否日期辅单位（暂时未用）
        public string Serial = string.Empty;                  //流水号
        public decimal InputCostPrice = 0;              //录入原币成本
        public DateTime ProduceDate = DateTime.MinValue;       //生产日期
        public DateTime ValidDate = DateTime.MinValue;        //有效期
        public string GoodsBtypeId = string.Empty;          //商品供应商
        public decimal GoodsNumberPrice = 0;            //无码商品价格
        public int HandZeroCost = 0;                                //０成本标记
        public string EntryCode = string.Empty;               //条码

        /// <summary>
        /// Runs the detail checks in a fixed order and stops at the first one that returns a
        /// message, giving back returnid -2 with that message for detailRowID. Products are looked
        /// up with the stop check and the buy unit, and the numbers are worked out in the buy unit.
        /// Only a row that passes every step reaches PostProcess and gets returnid 0.
        /// </summary>
        public ResultData Process(string stockId, bool isStandardMoney, decimal currencyRate,CalcType calcType,DbHelper dbHelper, ConfigInfo configInfo, int detailRowID)
        {
            StockID = stockId;
            string result = null;
            result = PreProcess();
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            }
            result = BasicProcess(eBasicProcess.ProductWtihStopByCheck | eBasicProcess.ProductUnitBuy, dbHelper, configInfo);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            }
            // Looks up the cargo named on the row in the bill's stock and writes the result into
            // CargoId through the out argument. StockID is set first because this lookup needs it.
            result = BillStockProcessAction.ProcessCargoInfo(StockID, CargoName, true, out CargoId,dbHelper,configInfo);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            }
            result = ProcessProduceValidDate(dbHelper, ProduceDate, ValidDate, configInfo);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            }
            result = NumericalProcess(isStandardMoney, calcType, currencyRate, MUnitType.BuyUnit,configInfo.FormatOfDiscountAndTax);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData { rowid = detailRowID, returnid = -2, errmsg = result };
            }
            PostProcess();
            return new ResultData { rowid = detailRowID, returnid = 0, errmsg = "验证通过!" };
        }

        /// <summary>
        /// DateTime.MinValue stands for an empty date. When the configuration uses produce dates, a
        /// filled date earlier than DefaultNumberValue.MiniDateTime is rejected. When it does not,
        /// any filled produce date is rejected and an empty one passes. The valid date follows the
        /// same two rules under ifusevaliddate. The produce date is checked first, so only its
        /// message is returned when both fail.
        /// </summary>
        private string ProcessProduceValidDate(DbHelper dbHelper, DateTime pd, DateTime vd, ConfigInfo ci)
        {
            if (ci.ifuseproducedate)
            {
                if (pd != DateTime.MinValue && pd.CompareTo(DefaultNumberValue.MiniDateTime) < 0)
                    return "生产日期不能小于1900-01-01";

            }
            else
            {
                if (pd != DateTime.MinValue)
                    return "物流单据商品未采用生产日期不能填写生产日期";
            }
            if (ci.ifusevaliddate)
            {
                if (vd != DateTime.MinValue && vd.CompareTo(DefaultNumberValue.MiniDateTime) < 0)
                    return "效期至不能小于1900-01-01";
            }
            else
            {
                if (vd != DateTime.MinValue)
                    return "物流单据商品未采用效期至不能填写效期至";
            }
            return null;
        }
    }

    /// <summary>
    /// Header of an imported buy-back bill. Details1 holds its rows in spreadsheet order, and the
    /// count of Details1 is the number of result entries each bill adds.
    /// </summary>
    public class InitBuyBackBillModel : InitBillBaseModel
    {
        public List<InitBuyBackBillModelDetail> Details1;
        /// <summary>
        /// Returns true only when the header, every detail and the total check all pass. On false,
        /// the entries already added to result carry the messages.
        /// </summary>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            bool continueNext = false;
            using (var dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                ResultData resultItem = null;

                resultItem = BillIndexProcess(dbHelper,billIndexRowID);
                result.Add(resultItem);
                ResultData tempBillResult = resultItem;
                // After a header failure no detail is checked, but placeholder entries with
                // returnid 0 are still added for the second and later rows. The list grows by
                // Details1.Count, the same as on success.
                if (resultItem.returnid != 0)
                {
                    for (int i = 1; i < Details1.Count; i++)
                    {

                        result.Add(new ResultData
                        {
                            rowid = billIndexRowID+i,
                            returnid = 0,
                            errmsg = " "
                        });
                    }
                    return false;
                }
                // The first detail takes the header's row id. For example, with billIndexRowID 5
                // and three details, the details get 5, 6 and 7. Row 5 merges into the header's
                // entry, and rows 6 and 7 get entries of their own.
                int detailRowID = billIndexRowID;
                int count = 0;
                decimal totalNComleteMoney = 0;
                foreach (InitBuyBackBillModelDetail bde in Details1)
                {
                    resultItem = bde.Process(StockID,IsStandardMoney,CurrencyRate,calcType, dbHelper, configInfo, detailRowID++);
                    // Only the first detail matches the header's row id. At that point the
                    // header's entry is still last in the list, so its message gains the detail
                    // result and keeps the header's returnid.
                    if (resultItem.rowid == billIndexRowID)
                    {
                        result[result.Count - 1].errmsg += string.Format("，明细验证{0}：{1}", resultItem.returnid == 0 ? "成功" : "失败", resultItem.returnid == 0 ? string.Empty : resultItem.errmsg);
                    }
                    else
                    {
                        result.Add(resultItem);
                    }
                    // A failing detail does not stop the loop, so every row still gets its
                    // message. Only passing details add to the completed total and to the count of
                    // rows whose CompleteQty is above zero.
                    if (resultItem.returnid != 0)
                        continueNext = true;
                    else
                    {
                        NumericalProcessAction.CalcTotal(ref  totalNComleteMoney, this, bde, true);
                        if (bde.CompleteQty > 0) count++;
                    }

                }
                // The completed total is checked against the header only when every detail passed.
                // A failure there is written onto the header's entry through tempBillResult, which
                // is the same object as in the list.
                if (!continueNext)
                {
                    string totalNCompleteresult = NumericalProcessAction.NCompleteTotalProcess(this, totalNComleteMoney, count);
                    if (!string.IsNullOrEmpty(totalNCompleteresult))
                    {
                        
                        tempBillResult.errmsg = string.Format("{0}, {1}", tempBillResult.errmsg, totalNCompleteresult);
                        tempBillResult.returnid = -2;
                        return false;
                    }

                }
                // Runs even when a detail failed, before the database helper is disposed.
                FormatNumberProcess();
            }
            return !continueNext;
        }


        /// <summary>
        /// 处理表头
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            string result = null;
            //PreProcess处理
            result = PreProcess();
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData
                {
                    rowid = billIndexRowID,
                    returnid = -2,
                    errmsg = result
                };
            }
            //检查单据Code是否存在
            result = BillCodeProcessAction.BillIndexCodeRepetitionCheck(BillCode, dbHelper);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData
                {
                    rowid = billIndexRowID,
                    returnid = -2,
                    errmsg = result
                };
            }
            // Checks the header's NCompleteTotal, which is passed by ref so the checker can change
            // it before the totals are compared later.
            result = NumericalProcessAction.NCompleteTotalChecker(ref NCompleteTotal, false);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData
                {
                    rowid = billIndexRowID,
                    returnid = -2,
                    errmsg = result
                };
            }
            // The flags choose which header references are looked up, including deal and supply
            // units, staff, department, stock, currency and the account tied to the currency.
            result = BaseChecker(enumBaseInfoChecker.Stype | enumBaseInfoChecker.DealBtypeSupply | enumBaseInfoChecker.BtypeSupply | enumBaseInfoChecker.Etype | enumBaseInfoChecker.Department | enumBaseInfoChecker.Stock | enumBaseInfoChecker.Currency | enumBaseInfoChecker.AcAccountWithCurrency, dbHelper);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData
                {
                    rowid = billIndexRowID,
                    returnid = -2,
                    errmsg = result
                };
            }
            return new ResultData
            {
                rowid = billIndexRowID,
                returnid = 0,
                errmsg = "表头验证通过!"
            };
        }
        /// <summary>
        /// 保存表头、保存detail
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool Save(out string result)
        {
            result = string.Empty;
            // Opens its own database helper, separate from the one used for checking. The header,
            // the details and the progress update all share one transaction.
            using (var dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                dbHelper.BeginTransaction();
                try
                {
                    result = SaveBillIndex(dbHelper);
                    // The save goes on only when SaveBillIndex returns exactly string.Empty. Any
                    // other value, null included, ends the method with false straight away.
                    if (result != string.Empty) return false;

                    // SaveDetails returns null or throws, so result is null here when it succeeds.
                    // The progress update then records the bill's quantity and money totals.
                    result = SaveDetails(dbHelper);
                    //更新初始化完成进度
                    UpdateIniBillJs(TotalQty, CompleteQty, NTotalMoney, NCompleteTotal, dbHelper);

                    //Do you commit
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.CommitTransaction();
                }
                catch (Exception ex)
                {
                    //If it has a transaction then rollback
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.RollbackTransaction();
                    // Any exception from the header, details or progress update rolls the whole
                    // bill back and becomes the returned message.
                    result = ex.Message;
                }
            }
            // IsNullOrEmpty is used because a successful SaveDetails leaves result null, not
            // empty.
            return string.IsNullOrEmpty(result);
        }

        /// <summary>
        /// Copies the header fields into a BaseBillIndexModel that uses the caller's helper, so the
        /// insert joins the open transaction. The id returned by the save is stored in BillNumberID
        /// for SaveDetails to use.
        /// </summary>
        public string SaveBillIndex(DbHelper dbHelper)
        {

            int returnid;
            var index = new BaseBillIndexModel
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
            };
            string result = index.Save(out returnid);
            BillNumberID = returnid;
            return result;
        }

        public string SaveDetails(DbHelper dbHelper)
        {
            // These names become the columns of the table passed to the stored procedure. The loop
            // below fills them by position, so the values must be written in exactly this order.
            // Adding or moving a column means changing both places.
            string[] requestFieldName = new string[]
            { 
                "BillNumberID","PTypeID","Qty","SalePrice","Discount","DiscountPrice",
                "JobNo","Total","MakeDate","TaxPrice","TaxTotal","Comment","intisUnit2","Serial",
                "OldID","OldBillNumberID","InputCostPrice","GoodsNumber","ProduceDate","ValidDate","GoodsBTypeID",
                "GoodsCostPrice","HandZeroCost","Tax","SaleTotal","KTypeID","STypeID","TaxMoney","NSalePrice","NSaleTotal",
                "NDiscountPrice","NTotal","NTaxPrice","NTaxTotal","NTaxMoney","CargoId",
                "UnitId","NUnitId","NQty","UnitRate","NUnitMsg","MUnitId","MQty","MUnitRate","MUnitMsg","MSalePrice","MDiscountPrice","MTaxPrice",
                "CurMSalePrice","CurMDiscountPrice","CurMTaxPrice","ItemId","IsCombined","completeqty","InvoiceQty","InvoiceMoney","NInvoiceMoney"
            };
            var tb = new DataTable();

            foreach (string name in requestFieldName)
            {
                // Columns.Add with only a name creates string columns, so every value below is
                // stored as text in the row.
                tb.Columns.Add(name);
            }
            int index;
            DataRow dr;
            foreach (InitBuyBackBillModelDetail bde in Details1)
            {
                // index starts at zero again for each detail, so each assignment lands in the
                // column at the same place in requestFieldName.
                index = 0;
                dr = tb.NewRow();
                dr[requestFieldName[index++]] = BillNumberID;
                dr[requestFieldName[index++]] = bde.ProductId;
                dr[requestFieldName[index++]] = bde.Qty;
                // Names differ between model and table here: SalePrice gets Price and Total gets
                // DiscountTotal, while SaleTotal further down gets Total.
                dr[requestFieldName[index++]] = bde.Price;
                dr[requestFieldName[index++]] = bde.Discount;
                dr[requestFieldName[index++]] = bde.DiscountPrice;
                // JobNo gets a fixed empty value. Serial, OldID, OldBillNumberID and
                // InputCostPrice below also get fixed values rather than detail fields.
                dr[requestFieldName[index++]] = string.Empty;
                dr[requestFieldName[index++]] = bde.DiscountTotal;
                dr[requestFieldName[index++]] = BillDate;
                dr[requestFieldName[index++]] = bde.TaxPrice;
                dr[requestFieldName[index++]] = bde.TaxTotal;
                dr[requestFieldName[index++]] = bde.CommentX;
                dr[requestFieldName[index++]] = bde.IsUnitTwo;
                dr[requestFieldName[index++]] = "";
                dr[requestFieldName[index++]] = 0;
                dr[requestFieldName[index++]] = 0;
                dr[requestFieldName[index++]] = 0;
                dr[requestFieldName[index++]] = bde.GoodsNumber;
                // An empty produce or valid date, meaning DateTime.MinValue, is written as an
                // empty string, and any other date as yyyy-MM-dd.
                dr[requestFieldName[index++]] = bde.ProduceDate==DateTime.MinValue ?"":bde.ProduceDate.ToString("yyyy-MM-dd");
                dr[requestFieldName[index++]] = bde.ValidDate == DateTime.MinValue ? "" : bde.ValidDate.ToString("yyyy-MM-dd");
                dr[requestFieldName[index++]] = bde.GoodsBtypeId;
                dr[requestFieldName[index++]] = bde.GoodsNumberPrice;
                dr[requestFieldName[index++]] = bde.HandZeroCost;
                dr[requestFieldName[index++]] = bde.Tax;
                dr[requestFieldName[index++]] = bde.Total;
                dr[requestFieldName[index++]] = bde.StockID;
                dr[requestFieldName[index++]] = StypeID;
                dr[requestFieldName[index++]] = bde.TaxMoney;
                dr[requestFieldName[index++]] = bde.OriginalCurrencyPrice;
                dr[requestFieldName[index++]] = bde.OriginalCurrencyTotal;
                dr[requestFieldName[index++]] = bde.OriginalCurrencyDiscountPrice;
                dr[requestFieldName[index++]] = bde.OriginalCurrencyDiscountTotal;
                dr[requestFieldName[index++]] = bde.OriginalCurrencyTaxPrice;
                dr[requestFieldName[index++]] = bde.OriginalCurrencyTaxTotal;
                dr[requestFieldName[index++]] = bde.OriginalCurrencyTaxMoney;
                dr[requestFieldName[index++]] = bde.CargoId;
                dr[requestFieldName[index++]] = bde.UnitId;
                dr[requestFieldName[index++]] = bde.NUnitId;
                dr[requestFieldName[index++]] = bde.NQty;
                dr[requestFieldName[index++]] = bde.UnitRate;
                dr[requestFieldName[index++]] = bde.NUnitMsg;
                dr[requestFieldName[index++]] = bde.MUnitId;
                dr[requestFieldName[index++]] = bde.MQty;
                dr[requestFieldName[index++]] = bde.MUnitRate;
                dr[requestFieldName[index++]] = bde.MUnitMsg;
                dr[requestFieldName[index++]] = bde.MPrice;
                dr[requestFieldName[index++]] = bde.MDiscountPrice;
                dr[requestFieldName[index++]] = bde.MTaxPrice;
                dr[requestFieldName[index++]] = bde.OriginalCurrencyMPrice;
                dr[requestFieldName[index++]] = bde.OriginalCurrencyMDiscountPrice;
                dr[requestFieldName[index++]] = bde.OriginalCurrencyMTaxPrice;
                // ItemId gets the free item value id, and IsCombined turns the flag into 1 or 0.
                dr[requestFieldName[index++]] = bde.FreeItemValueID;
                dr[requestFieldName[index++]] = bde.FreeItemIsCombined ? 1 : 0;
                dr[requestFieldName[index++]] = bde.CompleteQty;
                dr[requestFieldName[index++]] = bde.InvoiceQty;
                dr[requestFieldName[index++]] = bde.InvoiceMoney;
                dr[requestFieldName[index++]] = bde.NInvoiceMoney;

                tb.Rows.Add(dr);
                
            }
            try
            {
                // The whole detail table is sent as one @tb parameter, so all rows are inserted by
                // a single procedure call.
                dbHelper.AddParameter("@tb", tb);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertBuyBackBillDT");
            }
            catch (Exception)
            {
                // The exception thrown here replaces whatever failed with one fixed message. Save
                // catches it, rolls back and returns that message.
                throw new Exception("创建单据明细失败！");
            }
            return null;
        }
    }
  
}
