/*
 * Models an initial commission bill built from imported rows, with its header fields and a list of
 * detail rows. DataProcess validates the header first, then each detail, choosing the sale or buy
 * unit from the bill type, then the completed total. It appends one ResultData per detail row to a
 * shared result list. Save should follow a successful DataProcess: inside one transaction it
 * inserts the header through BaseBillIndexModel, which sets BillNumberID. It then sends all
 * details as one table to the Gp_InsertCommissionBillDT procedure. Only two bill types pass header
 * validation. SaveDetails adjusts each detail's stock id according to the bill type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;
using CarpaServer.ImportService.BillModel;
using CarpaServer.Common;

namespace CarpaServer.ImportService.BillModel
{
    public class InitCommissionBillModel : InitBillBaseModel
    {
        public decimal Tax = 0;

        public List<CommissionBillModelDetail> Details1;

        /// <summary>
        /// BillType decides the unit type used per detail, the base-data checks the header gets,
        /// and each detail's stock value.
        /// </summary>
        public void InitParam(int billType)
        {
            this.BillType = billType;
        }

        /// <summary>
        /// 数据验证、整理，成功则保存单据
        /// </summary>        
        /// <param name="result">数据处理结果</param>
        /// <param name="billIndexRowID">当单据表头验证出错时，需要将该出错信息传个所有明细数据行显示</param>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            // Set to true when any detail fails. The method returns its negation, so true means
            // the header, every detail and the total check all passed.
            bool returnValue = false;
            // A single DbHelper serves every header and detail lookup and is disposed when
            // validation ends.
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                ResultData resultTemp = null;

                //单据主体验证
                resultTemp = BillIndexProcess(dbHelper, billIndexRowID);
                // The header result is appended first and also kept as resultBillIndex, so later
                // failures can amend that same list entry.
                result.Add(resultTemp);
                ResultData resultBillIndex = resultTemp;
                if (resultTemp.returnid != 0)
                {
                    // On header failure, one placeholder per remaining detail keeps the list at
                    // one entry per detail row. Example: 2 details at row 5 give row 5 with the
                    // header error and row 6 blank.
                    for (int i = 1; i < Details1.Count; i++)
                        result.Add(new ResultData { rowid = billIndexRowID + i, returnid = 0, errmsg = " " });
                    return false;
                }


                //单据明细验证
                int detailRowID = billIndexRowID;
                int isCompleteQty0Number = 0;                  // 完成量大于0的明细条数
                decimal sumNCompleteTotal = 0;                 // 明细完成金额总和
                foreach (CommissionBillModelDetail detail in Details1)
                {
                    // Bill type 145 uses the sale unit; every other type uses the buy unit. The
                    // value is the same on each pass of the loop.
                    MUnitType type = this.BillType == 145 ? MUnitType.SaleUnit : MUnitType.BuyUnit;
                    // The first detail receives billIndexRowID, and the post-increment gives each
                    // later detail the next row id.
                    resultTemp = detail.Process(IsStandardMoney, CurrencyRate, calcType, type, dbHelper, configInfo, detailRowID++);
                    // The first detail shares the header's row, so its outcome is added to the
                    // header message instead of being added as a new entry. The header's returnid
                    // is left unchanged.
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

                    // A failed detail adds nothing to the totals, but the loop continues so that
                    // each row still gets a result.
                    if (resultTemp.returnid != 0)
                    {
                        returnValue = true;
                        continue;
                    }

                    //计算完成总量和总金额
                    NumericalProcessAction.CalcTotal(ref sumNCompleteTotal, this, detail, true);
                    if (detail.CompleteQty > 0) isCompleteQty0Number++;
                }


                // The completed-total check runs only when every detail passed. With an empty
                // Details1 it gets a sum of 0 and a count of 0.
                if (!returnValue)
                {
                    //完成总额验证
                    string valueOrErrmsg = NumericalProcessAction.NCompleteTotalProcess(this, sumNCompleteTotal, isCompleteQty0Number);
                    if (!string.IsNullOrEmpty(valueOrErrmsg))
                    {
                        // The error is recorded on the header's entry in the list, which is the
                        // same object as resultBillIndex.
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
        /// Runs the header checks in order: preprocessing, duplicate bill code, completed total,
        /// bill type, then base data. Unlike the buy bill, there is no credit-day or stock check.
        /// The first failure returns with returnid -2.
        /// </summary>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            string errorInfo = null;

            errorInfo = PreProcess();
            if (!string.IsNullOrEmpty(errorInfo))
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = errorInfo };

            //单号重复判断
            errorInfo = CarpaServer.ImportService.BillProcessActions.BillCodeProcessAction.BillIndexCodeRepetitionCheck(this.BillCode, dbHelper);
            if (!string.IsNullOrEmpty(errorInfo))
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = errorInfo };

            //完成额验证
            errorInfo = NumericalProcessAction.NCompleteTotalChecker(ref this.NCompleteTotal, false);
            if (!string.IsNullOrEmpty(errorInfo))
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = errorInfo };

            //基础数据验证
            enumBaseInfoChecker checker1 = enumBaseInfoChecker.None, checker2 = enumBaseInfoChecker.None;
            switch ((CarpaServer.Common.BillType)this.BillType)
            {
                case CarpaServer.Common.BillType.COMMISSION_SALE_GATHERING_VCHTYPE:        //收款，往来单位为客户
                    checker1 = enumBaseInfoChecker.BtypeCustomer;
                    checker2 = enumBaseInfoChecker.DealBtypeCustomer;
                    break;
                case CarpaServer.Common.BillType.COMMISSION_BUY_GATHERING_VCHTYPE:         //付款，往来单位为供应商
                    checker1 = enumBaseInfoChecker.BtypeSupply;
                    checker2 = enumBaseInfoChecker.DealBtypeSupply;
                    break;
                // Any bill type other than the two gathering types fails header validation here.
                default:
                    return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = "单据类型错误!" };
            }
            // Checks the salesman type, the customer or supplier chosen above, employee,
            // department, currency and account-with-currency in one call.
            errorInfo
                = this.BaseChecker(
                    enumBaseInfoChecker.Stype
                    | checker1
                    | checker2
                    | enumBaseInfoChecker.Etype
                    | enumBaseInfoChecker.Department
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
        public bool Save(out string result)
        {
            // A null or empty result means success, and the return value at the end is derived
            // from it.
            result = string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                // The header and details share one transaction, so a detail failure undoes the
                // header too.
                dbHelper.BeginTransaction();
                try
                {
                    result = SaveBillIndex(dbHelper);
                    // Only a non-empty string counts as a header failure here.
                    if (result != string.Empty)
                    {
                        return false;
                    }
                    // SaveDetails returns null on success and throws on failure; the catch below
                    // turns that into a message.
                    result = SaveDetails(dbHelper);
                    if (dbHelper.HasBegunTransaction) dbHelper.CommitTransaction();


                }
                catch (Exception e)
                {
                    // Any exception rolls the transaction back, and its message becomes the
                    // result.
                    if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                    result = e.Message;
                }
            }
            return string.IsNullOrEmpty(result);
        }
        /// <summary>
        /// 保存单据头
        /// </summary>
        private string SaveBillIndex(DbHelper dbHelper)
        {
            // OtherInOutType and BillProperty are fixed at -1. Save writes the new bill id
            // straight into BillNumberID, which SaveDetails then needs.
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
                Cid = this.CurrencyID,
                Rate = this.CurrencyRate,
                Explain = this.Explain,
                Comment = this.Comment,
                AtypeId1 = this.AcAccountID,
                OtherInOutType = -1,
                BillProperty = -1,
                NCompleteTotal = this.NCompleteTotal,
                CompleteTotal = this.CompleteTotal,
                NTotalMoney = this.NTotalMoney,
                TotalMoney = this.TotalMoney,
                TotalQty = this.TotalQty,
                NInvoiceMoney = this.NInvoiceMoney,
                InvoiceMoney = this.InvoiceMoney,
                Checke = this.MakerUserID
            }.Save(out BillNumberID);
            return result;
        }

        /// <summary>
        /// 保存单据明细.
        /// </summary>
        private string SaveDetails(DbHelper dbHelper)
        {
            // Column names for the detail table. Their order must match the assignment sequence
            // below one to one, because a single index walks both.
            string[] paramInputDei = {
                                "BillNumberID"
                                ,"BillType"
                                ,"PTypeID"
                                , "Qty"
                                , "SalePrice"
                                , "Discount"
                                , "DiscountPrice"
                                , "Jobno"
                                , "Total"
                                , "OutFactoryDate"
                                , "TaxPrice"
                                , "TaxTotal"
                                , "Comment"
                                , "OrderID"
                                , "IsUnit2"
                                , "Serial"
                                , "OldID"
                                , "OldBillNumberID"
                                , "InputCostPrice"
                                , "GoodsNumber"
                                , "ProduceDate"
                                , "ValidDate"
                                , "GoodsBTypeID"
                                , "GoodsCostPrice"
                                , "HandZeroCost"
                                , "Tax"
                                , "SaleTotal"
                                , "KTypeID"
                                , "STypeID"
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
                                 , "completeqty"

                                   , "InvoiceQty"////开票数量
                                , "InvoiceMoney"//开票原币金额
                                , "NInvoiceMoney"//开票本位币金额
            };
            // Columns are added by name only, so each takes the DataTable default type of string.
            DataTable tbDetailIn = new DataTable();
            for (int i = 0; i < paramInputDei.Length; i++)
                tbDetailIn.Columns.Add(paramInputDei[i]);

            foreach (CommissionBillModelDetail detail in Details1)
            {
                DataRow rows = tbDetailIn.NewRow();
                // Example: for BillType 147, Split gives "145", "147" and "143", IndexOf finds
                // "147" at position 1, and the detail's stock is cleared. For 141 it is set to
                // "10000". Other types keep the imported value. This changes the detail object
                // itself, not only the row.
                string type = "145,147,143";
                if (Array.IndexOf<string>(type.Split(','), this.BillType.ToString()) != -1)
                    detail.KtypeId = "";
                if (this.BillType == 141)
                    detail.KtypeId = "10000";
                // i moves forward by one per assignment, so inserting or removing a column means
                // doing the same to its assignment at the same position.
                int i = 0;
                rows[paramInputDei[i++]] = BillNumberID;
                rows[paramInputDei[i++]] = this.BillType;
                rows[paramInputDei[i++]] = detail.ProductId;
                rows[paramInputDei[i++]] = detail.Qty;
                rows[paramInputDei[i++]] = detail.Price;
                rows[paramInputDei[i++]] = detail.Discount;
                rows[paramInputDei[i++]] = detail.DiscountPrice;
                // Jobno and Serial are always written empty.
                rows[paramInputDei[i++]] = string.Empty;
                rows[paramInputDei[i++]] = detail.DiscountTotal;
                // OutFactoryDate takes the bill date.
                rows[paramInputDei[i++]] = BillDate;
                rows[paramInputDei[i++]] = detail.TaxPrice;
                rows[paramInputDei[i++]] = detail.TaxTotal;
                rows[paramInputDei[i++]] = detail.CommentX;
                rows[paramInputDei[i++]] = detail.OrderId;
                rows[paramInputDei[i++]] = detail.IsUnitTwo;
                rows[paramInputDei[i++]] = string.Empty;
                rows[paramInputDei[i++]] = detail.OldId;
                rows[paramInputDei[i++]] = detail.OldBillNumberId;
                // The InputCostPrice column is written as the constant 0.
                rows[paramInputDei[i++]] = 0;
                rows[paramInputDei[i++]] = detail.GoodsNumber;
                // DateTime.MinValue means no date and is written as an empty string; other dates
                // use the yyyy-MM-dd format.
                rows[paramInputDei[i++]] = detail.ProduceDate == DateTime.MinValue ? "" : detail.ProduceDate.ToString("yyyy-MM-dd");
                rows[paramInputDei[i++]] = detail.ValidDate == DateTime.MinValue ? "" : detail.ValidDate.ToString("yyyy-MM-dd");
                rows[paramInputDei[i++]] = detail.GoodsBtypeId;
                rows[paramInputDei[i++]] = detail.GoodsCostPrice;
                rows[paramInputDei[i++]] = detail.HandZeroCost;
                rows[paramInputDei[i++]] = detail.Tax;
                rows[paramInputDei[i++]] = detail.Total;
                rows[paramInputDei[i++]] = detail.KtypeId;
                rows[paramInputDei[i++]] = StypeID;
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

                rows[paramInputDei[i++]] = detail.InvoiceQty;//开票数量
                rows[paramInputDei[i++]] = detail.InvoiceMoney;//开票原币金额
                rows[paramInputDei[i++]] = detail.NInvoiceMoney;//开票本位币金额

                tbDetailIn.Rows.Add(rows);

            }
            try
            {
                // The whole table goes to the procedure as the single @tb parameter in one call.
                dbHelper.AddParameter("@tb", tbDetailIn);
                dbHelper.ExecuteNonQueryProcedure("Gp_InsertCommissionBillDT");
            }
            catch (Exception)
            {
                // Any database error is replaced by a fixed message, which Save catches before
                // rolling back.
                throw new Exception("创建明细失败");
            }
            // Null signals success to Save.
            return null;
        }
    }
}
