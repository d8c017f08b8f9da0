/*
 * Models an initial buy bill assembled from imported rows, with its header fields and a list of
 * detail rows. DataProcess first validates the header, then each detail, then the bill's completed
 * total, and appends one ResultData per detail row to a shared result list. Save should follow a
 * successful DataProcess: inside one transaction it writes the header through BaseBillIndexModel,
 * then sends every detail to the GP_InsertBuyBillDT procedure as a single table. BillNumberID,
 * which SaveBillIndex sets, is what ties the detail rows to the header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;
using CarpaServer.Vch.NewVch.Models;

namespace CarpaServer.ImportService.BillModel
{
    public class InitBuyBillModel : InitBillBaseModel
    {
        /// <summary>
        /// Starts at the PI sentinel, meaning no credit days were supplied. BillIndexProcess turns
        /// that into 9999.
        /// </summary>
        public decimal AlertDay = DefaultNumberValue.PI;
        /// <summary>
        /// One entry per imported detail row. Its count sets how many result rows DataProcess
        /// appends.
        /// </summary>
        public List<InitBuyBillModelDetail> Details1;

        /// <summary>
        /// 数据验证、整理，成功则保存单据
        /// </summary>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            // Set to true as soon as any detail fails. The method returns its negation, so true
            // means the header, every detail and the total check all passed.
            bool returnValue = false;
            // A single DbHelper serves all header and detail lookups and is disposed when
            // validation ends.
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                ResultData resultTemp = null;

                //单据主体验证
                resultTemp = BillIndexProcess(dbHelper, billIndexRowID);
                // The header result is appended first and also kept as resultBillIndex, so later
                // steps can change that same list entry in place.
                result.Add(resultTemp);
                ResultData resultBillIndex = resultTemp;
                if (resultTemp.returnid != 0)
                {
                    // On header failure, placeholder rows fill the list up to one entry per
                    // detail. Example: 3 details at row 10 give rows 10 (header error), 11 and 12.
                    for (int i = 1; i < Details1.Count; i++)
                        result.Add(new ResultData { rowid = billIndexRowID + i, returnid = 0, errmsg = " " });
                    return false;
                }


                //单据明细验证
                int detailRowID = billIndexRowID;
                int isCompleteQty0Number = 0;                  // 完成量大于0的明细条数
                decimal sumNCompleteTotal = 0;                 // 明细完成金额总和
                foreach (InitBuyBillModelDetail detail in Details1)
                {
                    // The first detail gets billIndexRowID itself, and each later detail gets the
                    // next id.
                    resultTemp = detail.Process(this, dbHelper, configInfo, detailRowID++);
                    // The first detail shares the header's row, so its outcome is appended to the
                    // header's message rather than added as a new entry. Only the text is
                    // extended; the header's returnid is left as it is.
                    if (resultTemp.rowid == billIndexRowID)
                    {
                        result[result.Count - 1].errmsg
                            += string.Format("，明细验证{0}：{1}"
                            , resultTemp.returnid == 0 ? "成功" : "失败"
                            , resultTemp.returnid == 0 ? string.Empty : resultTemp.errmsg);
                    }
                    else
                    {
                        result.Add(resultTemp);
                    }

                    // A failed detail is kept out of the totals, but the loop goes on so that
                    // every row gets its own result.
                    if (resultTemp.returnid != 0)
                    {
                        returnValue = true;
                        continue;
                    }

                    //计算完成总量和总金额
                    NumericalProcessAction.CalcTotal(ref sumNCompleteTotal, this, detail, true);
                    if (detail.CompleteQty > 0) isCompleteQty0Number++;
                }


                // The bill-level completed-total check runs only when every detail passed. With no
                // details it runs with a sum of 0 and a count of 0.
                if (!returnValue)
                {
                    //完成总额验证
                    string valueOrErrmsg = NumericalProcessAction.NCompleteTotalProcess(this, sumNCompleteTotal, isCompleteQty0Number);
                    if (!string.IsNullOrEmpty(valueOrErrmsg))
                    {
                        // The failure is recorded on the header's result entry, which is the same
                        // object as in the list.
                        resultBillIndex.errmsg = string.Format("{0}, {1}", resultBillIndex.errmsg, valueOrErrmsg);
                        resultBillIndex.returnid = -2;
                        return false;
                    }
                }

                //格式化小数
                FormatNumberProcess();
            }
            return !returnValue;
        }

        /// <summary>
        /// Runs the header checks in order: preprocessing, duplicate bill code, credit days,
        /// completed total, then base data. The first failure returns with returnid -2.
        /// </summary>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            string errorInfo = null;

            //前期处理
            errorInfo = PreProcess();
            if (!string.IsNullOrEmpty(errorInfo))
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = errorInfo };

            //单号重复判断
            errorInfo = BillCodeProcessAction.BillIndexCodeRepetitionCheck(this.BillCode, dbHelper);
            if (!string.IsNullOrEmpty(errorInfo))
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = errorInfo };

            //信用天数特殊值的处理
            if (AlertDay.Equals(DefaultNumberValue.PI))
                AlertDay = 9999;
            else if (AlertDay <= 0 || AlertDay >= 9999)
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = "付款期限必须大于零且小于9999!" };

            //完成额验证
            errorInfo = NumericalProcessAction.NCompleteTotalChecker(ref this.NCompleteTotal, false);
            if (!string.IsNullOrEmpty(errorInfo))
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = errorInfo };

            //基础数据验证
            errorInfo
                = this.BaseChecker(
                    enumBaseInfoChecker.Stype
                    | enumBaseInfoChecker.DealBtypeSupply
                    | enumBaseInfoChecker.BtypeSupply
                    | enumBaseInfoChecker.Etype
                    | enumBaseInfoChecker.Department
                    | enumBaseInfoChecker.Stock
                    | enumBaseInfoChecker.Currency
                    | enumBaseInfoChecker.AcAccountWithCurrency
                    , dbHelper);
            if (!string.IsNullOrEmpty(errorInfo))
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = errorInfo };


            return new ResultData { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过!" };
        }

        /// <summary>
        /// 保存到数据库
        /// </summary>
        /// <param name="result">失败时的错误信息</param>
        public bool Save(out string result)
        {
            // A null or empty result means success, and the return value at the end is derived
            // from it.
            result = string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                // The header and all detail rows are written in one transaction, so a detail
                // failure also undoes the header.
                dbHelper.BeginTransaction();
                try
                {
                    result = SaveBillIndex(dbHelper);
                    // Only a non-empty message counts as a header failure here.
                    if (result != string.Empty)
                    {
                        return false;
                    }
                    // SaveDetails returns null on success; on failure it throws, and the catch
                    // below turns that into a message.
                    result = SaveDetails(dbHelper);
                    if (dbHelper.HasBegunTransaction) dbHelper.CommitTransaction();
                }
                catch (Exception e)
                {
                    // On any exception the transaction is rolled back and the exception's message
                    // becomes the result.
                    if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                    result = e.Message;
                }
            }
            return string.IsNullOrEmpty(result);
        }

        /// <summary>
        /// 保存单据头
        /// </summary>
        public string SaveBillIndex(DbHelper dbHelper)
        {
            int billId;
            // Copies the header fields into a BaseBillIndexModel, which does the insert and hands
            // back the new bill id.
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
                Cid = this.CurrencyID, Rate = this.CurrencyRate,
                AlertDay = Convert.ToInt32(AlertDay),
                Explain = this.Explain,
                Comment = this.Comment,
                AtypeId1 = this.AcAccountID,
                NCompleteTotal = this.NCompleteTotal,
                CompleteTotal = this.CompleteTotal,
                NTotalMoney = this.NTotalMoney,
                TotalMoney = this.TotalMoney,
                TotalQty = this.TotalQty,
                NInvoiceMoney = this.NInvoiceMoney,
                InvoiceMoney = this.InvoiceMoney,
                Checke = this.MakerUserID
            }.Save(out billId);

            // SaveDetails writes this id into every detail row, so the header must be saved first.
            this.BillNumberID = billId;
            return result;
        }


        /// <summary>
        /// 保存单据明细.
        /// </summary>
        public string SaveDetails(DbHelper dbHelper)
        {
            // Column names for the detail table. Their order must match the assignment sequence
            // below exactly, because both are walked by one shared index.
            string[] paramInputDei = {
                                "BillNumberID"
                                ,"PTypeID"
                                ,"Qty"
                                ,"SalePrice"
                                ,"Discount"
                                , "DiscountPrice"
                                , "Jobno"
                                , "Total"
                                , "MakeDate"
                                , "TaxPrice"
                                , "TaxTotal"
                                , "Comment"
                                , "OrderID"
                                , "intIsUnit2"
                                , "Serial"
                                , "GoodsNumber"
                                , "ProduceDate"
                                , "ValidDate"
                                , "GoodsBTypeID"
                                , "Tax"
                                , "SaleTotal"
                                , "KTypeID"
                                , "STypeID"
                                , "FromBillNumberID"
                                , "FromBillID"
                                , "TaxMoney"

                                , "NSalePrice"
                                , "NSaleTotal"
                                , "NDiscountPrice"
                                , "NTotal"
                                , "NTaxPrice"
                                , "NTaxTotal"
                                , "NTaxMoney"
                               
                                , "CargoId"
                                , "UnitId", "NUnitId", "NQty", "UnitRate", "NUnitMsg"
                                , "MUnitId", "MQty", "MUnitRate", "MUnitMsg"

                                , "MSalePrice"
                                , "MDiscountPrice"
                                , "MTaxPrice"
                                , "CurMSalePrice"
                                , "CurMDiscountPrice"
                                , "CurMTaxPrice"

                                ,"ItemId"
                                , "IsCombined"
                                , "CompleteQty"
                                , "entryCode"
                                , "InvoiceQty"
                                , "InvoiceMoney"
                                , "NInvoiceMoney"
            };
            // Columns are added by name only, so each one takes the DataTable default type of
            // string.
            DataTable tbDetailIn = new DataTable();
            for (int i = 0; i < paramInputDei.Length; i++)
                tbDetailIn.Columns.Add(paramInputDei[i]);

            foreach (InitBuyBillModelDetail detail in Details1)
            {
                DataRow rows = tbDetailIn.NewRow();
                // i moves forward by one per assignment. Inserting or removing a column means
                // inserting or removing the matching assignment at the same position.
                int i = 0;
                rows[paramInputDei[i++]] = BillNumberID;
                rows[paramInputDei[i++]] = detail.ProductId;
                rows[paramInputDei[i++]] = detail.Qty;
                rows[paramInputDei[i++]] = detail.Price;
                rows[paramInputDei[i++]] = detail.Discount;
                rows[paramInputDei[i++]] = detail.DiscountPrice;
                // Jobno is always written empty.
                rows[paramInputDei[i++]] = string.Empty;
                rows[paramInputDei[i++]] = detail.DiscountTotal;
                // MakeDate takes the bill date, not a per-detail date.
                rows[paramInputDei[i++]] = BillDate;
                rows[paramInputDei[i++]] = detail.TaxPrice;
                rows[paramInputDei[i++]] = detail.TaxTotal;
                rows[paramInputDei[i++]] = detail.CommentX;
                rows[paramInputDei[i++]] = detail.OrderId;
                rows[paramInputDei[i++]] = detail.IsUnitTwo;
                // Serial is always written empty.
                rows[paramInputDei[i++]] = string.Empty;
                rows[paramInputDei[i++]] = detail.GoodsNumber;
                // DateTime.MinValue means no date was given and is written as an empty string;
                // other dates use the yyyy-MM-dd format.
                rows[paramInputDei[i++]] = detail.ProduceDate == DateTime.MinValue ? "" : detail.ProduceDate.ToString("yyyy-MM-dd");
                rows[paramInputDei[i++]] = detail.ValidDate == DateTime.MinValue ? "" : detail.ValidDate.ToString("yyyy-MM-dd");
                rows[paramInputDei[i++]] = detail.GoodsBtypeId;
                rows[paramInputDei[i++]] = detail.Tax;
                rows[paramInputDei[i++]] = detail.Total;
                // KTypeID takes the detail's StockID, which InitBuyBillModelDetail.Process copies
                // from the header.
                rows[paramInputDei[i++]] = detail.StockID;
                rows[paramInputDei[i++]] = StypeID;
                // FromBillNumberID and FromBillID are set to null.
                rows[paramInputDei[i++]] = null;
                rows[paramInputDei[i++]] = null;
                rows[paramInputDei[i++]] = detail.TaxMoney;
                // The N-prefixed columns receive the detail's OriginalCurrency values.
                rows[paramInputDei[i++]] = detail.OriginalCurrencyPrice;
                rows[paramInputDei[i++]] = detail.OriginalCurrencyTotal;
                rows[paramInputDei[i++]] = detail.OriginalCurrencyDiscountPrice;
                rows[paramInputDei[i++]] = detail.OriginalCurrencyDiscountTotal;
                rows[paramInputDei[i++]] = detail.OriginalCurrencyTaxPrice;
                rows[paramInputDei[i++]] = detail.OriginalCurrencyTaxTotal;
                rows[paramInputDei[i++]] = detail.OriginalCurrencyTaxMoney;
                rows[paramInputDei[i++]] = detail.CargoId;
                rows[paramInputDei[i++]] = detail.UnitId;
                rows[paramInputDei[i++]] = detail.NUnitId;
                rows[paramInputDei[i++]] = detail.NQty;
                rows[paramInputDei[i++]] = detail.UnitRate;
                rows[paramInputDei[i++]] = detail.NUnitMsg;
                rows[paramInputDei[i++]] = detail.MUnitId;
                rows[paramInputDei[i++]] = detail.MQty;
                rows[paramInputDei[i++]] = detail.MUnitRate;
                rows[paramInputDei[i++]] = detail.MUnitMsg;
                rows[paramInputDei[i++]] = detail.MPrice;
                rows[paramInputDei[i++]] = detail.MDiscountPrice;
                rows[paramInputDei[i++]] = detail.MTaxPrice;
                rows[paramInputDei[i++]] = detail.OriginalCurrencyMPrice;
                rows[paramInputDei[i++]] = detail.OriginalCurrencyMDiscountPrice;
                rows[paramInputDei[i++]] = detail.OriginalCurrencyMTaxPrice;
                rows[paramInputDei[i++]] = detail.FreeItemValueID;
                // The boolean is written as 1 or 0.
                rows[paramInputDei[i++]] = detail.FreeItemIsCombined ? 1 : 0;
                rows[paramInputDei[i++]] = detail.CompleteQty;
                rows[paramInputDei[i++]] = detail.EntryCode;
                rows[paramInputDei[i++]] = detail.InvoiceQty;//开票数量
                rows[paramInputDei[i++]] = detail.InvoiceMoney;//开票原币金额
                rows[paramInputDei[i++]] = detail.NInvoiceMoney;//开票本位币金额
                tbDetailIn.Rows.Add(rows);
            }
            try
            {
                // The whole table goes to the procedure as the single @tb parameter in one call.
                dbHelper.AddParameter("@tb", tbDetailIn);
                dbHelper.ExecuteNonQueryProcedure("GP_InsertBuyBillDT");
            }
            catch (Exception)
            {
                // Any database error is replaced by a fixed message. Save catches it and rolls
                // back.
                throw new Exception("创建单据明细失败!");
            }
            // Null signals success to Save.
            return null;
        }

    }
}
