/*
 * Validates and saves one imported expense bill, made of a header and a list of detail lines.
 * DataProcess checks the header, then each detail, and collects one ResultData per checked row
 * into the caller's list. It sums the original-currency and local totals of the details that pass
 * and derives the settled local amount. Save must come after a successful DataProcess, because it
 * writes the header, the details and the settlement update using the totals, account id and
 * converted amounts that validation filled in. Everything is written inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CarpaServer.ImportService.BillProcessActions;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService.BillModel
{
    public class InitExpenseBill : InitBillBaseModel
    {
        /// <summary>
        /// Detail lines validated one by one in DataProcess and written as table rows in
        /// SaveDetails.
        /// </summary>
        public List<InitExpenseBillDetail> Details1;

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <returns>
        /// true:数据验证成功
        /// false:数据验证失败
        /// </returns>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            // Set when any detail fails; the loop still runs to the end so that every detail
            // reports its result.
            bool isExceptionFlag = false;

            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(this.connectData))
            {
                ResultData resultData = null;
                //表头数据验证
                resultData = BillIndexProcess(dbHelper, billIndexRowID);
                // The header result is always appended first, and a failed header ends validation
                // before any detail is checked.
                result.Add(resultData);
                if (resultData.returnid != 0)
                {
                    return false;
                }

                //明细数据验证
                int rowID = billIndexRowID;//明细的记录集ID
                foreach (InitExpenseBillDetail expenseBill in Details1)
                {
                    resultData = expenseBill.Process(
                        this.StypeID, calcType, this.CurrencyRate, dbHelper, configInfo, rowID++);
                    // A detail result carrying the header's row id is folded into the last entry's
                    // message, e.g. "，明细验证失败：<msg>", instead of being added as its own entry.
                    if (resultData.rowid == billIndexRowID)
                    {
                        result[result.Count - 1].errmsg +=
                            string.Format("，明细验证{0}：{1}", resultData.returnid == 0 ? "成功" : "失败"
                            , resultData.returnid == 0 ? string.Empty : resultData.errmsg);
                    }
                    else
                    {
                        result.Add(resultData);
                    }
                    if (resultData.returnid != 0)
                    {
                        isExceptionFlag = true;
                    }
                    else
                    {
                        // Only passing details add to the totals, and they add onto whatever
                        // values the fields already hold.
                        this.NTotalMoney += expenseBill.NTotal;
                        this.TotalMoney += expenseBill.Total;
                    }
                }
                if (!isExceptionFlag)
                {
                    //做金额格式化处理
                    this.FormatNumberProcess();
                    // The check runs after formatting, so it compares the rounded settled amount
                    // against the rounded original-currency total.
                    if (this.NCompleteTotal > this.NTotalMoney)
                    {
                        result[billIndexRowID].returnid = -2;
                        result[billIndexRowID].errmsg = "已结算原币金额不能大于原币金额合计!";
                        return false;
                    }
                    else
                    {
                        // For a standard-currency bill the settled amount is copied unchanged;
                        // otherwise Conversion turns it into the local amount.
                        this.CompleteTotal = this.IsStandardMoney ?
                    this.NCompleteTotal : Conversion(NCompleteTotal);
                    }
                }
            }
            return !isExceptionFlag;
        }

        /// <summary>
        /// Converts an original-currency amount with CurrencyRate according to calcType. With a
        /// rate of 6.5, multiplying 100 gives 650, and under OC_Division 650 gives 100.
        /// </summary>
        public decimal Conversion(decimal inNumeral)
        {
            decimal outNumeral = new decimal(0);

            if (calcType == CalcType.OC_Division)
            {
                outNumeral = inNumeral / this.CurrencyRate;
            }
            else
            {
                outNumeral = inNumeral * this.CurrencyRate;
            }

            return outNumeral;
        }

        /// <summary>
        /// Runs the header checks in a fixed order and returns the first non-empty message as a -2
        /// result; later checks are skipped. Success yields returnid 0.
        /// </summary>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            string result = null;

            //施工项-表头验证
            result = this.PreProcess();
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData
                {
                    rowid = billIndexRowID,
                    returnid = -2,
                    errmsg = result
                };
            }

            //字段不为null判断
            result = NumericalProcessAction.NCompleteTotalChecker(ref this.NCompleteTotal, false);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData
                {
                    rowid = billIndexRowID,
                    returnid = -2,
                    errmsg = result
                };
            }

            // Checks the bill code against existing bills through the database.
            result = BillCodeProcessAction.BillIndexCodeRepetitionCheck(this.BillCode, dbHelper);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData
                {
                    rowid = billIndexRowID,
                    returnid = -2,
                    errmsg = result
                };
            }

            // The combined flags let one call check the store, dealing unit, unit, employee,
            // department and currency.
            result = this.BaseChecker(
                InitBillBaseModel.enumBaseInfoChecker.Stype |
                InitBillBaseModel.enumBaseInfoChecker.DealBtype |
                InitBillBaseModel.enumBaseInfoChecker.Btype |
                InitBillBaseModel.enumBaseInfoChecker.Etype |
                InitBillBaseModel.enumBaseInfoChecker.Department |
                InitBillBaseModel.enumBaseInfoChecker.Currency
                , dbHelper);
            if (!string.IsNullOrEmpty(result))
            {
                return new ResultData
                {
                    rowid = billIndexRowID,
                    returnid = -2,
                    errmsg = result
                };
            }

            // The lookup writes AcAccountID through out; SaveBillIndex later saves it as AtypeId1.
            result = AcAccountProcessAction.GetAcAccountIdExpense(StypeID, this.BillType,
                this.BtypeID, this.CurrencyID, out this.AcAccountID
                , dbHelper, this.configInfo);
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
        /// Writes the header, the details and the settlement update in one transaction. Any
        /// exception rolls back, and its message becomes result. The method returns true only when
        /// result ends up null or empty.
        /// </summary>
        public bool Save(out string result)
        {
            result = string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(this.connectData))
            {
                dbHelper.BeginTransaction();
                try
                {
                    result = SaveBillIndex(dbHelper);
                    // A header save message returns before the details are written, and no commit
                    // happens.
                    if (result != string.Empty)
                    {
                        return false;
                    }
                    // SaveDetails returns null on success and throws on failure, so a null result
                    // here leads to commit and a true return.
                    result = SaveDetails(dbHelper);

                    // Passes zeros for the first two values, and the original-currency total and
                    // settled amount gathered during validation.
                    UpdateIniBillJs(0, 0, this.NTotalMoney, this.NCompleteTotal, dbHelper);
                    if (dbHelper.HasBegunTransaction)
                    {
                        dbHelper.CommitTransaction();
                    }
                }
                catch (Exception ex)
                {
                    if (dbHelper.HasBegunTransaction)
                    {
                        dbHelper.RollbackTransaction();
                    }
                    result = ex.Message;
                }
            }
            return string.IsNullOrEmpty(result);
        }

        public string SaveBillIndex(DbHelper dbHelper)
        {
            int billNumberId;
            string result = new BaseBillIndexModel
            {
                dbHelper = dbHelper,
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
                BillType = this.BillType,
                Checke = this.MakerUserID
            }.Save(out billNumberId);

            // SaveDetails sends this id as @BillNumberId, so the header must be saved first.
            this.BillNumberID = billNumberId;

            return result;
        }

        public string SaveDetails(DbHelper dbHelper)
        {
            // The columns are filled in this same order through i++, so the names and the
            // assignments below must stay aligned.
            string[] columns = { "ATypeId", "Total", "Comment", "NTotal" };
            // Columns added by name alone are string-typed, so the amounts are stored in the table
            // as strings.
            DataTable dtTemp = new DataTable();
            int i = 0;
            for (; i < columns.Length; i++)
            {
                dtTemp.Columns.Add(columns[i]);
            }
            foreach (InitExpenseBillDetail item in Details1)
            {
                DataRow nr = dtTemp.NewRow();
                i = 0;
                nr[columns[i++]] = item.AtypeId;
                nr[columns[i++]] = item.Total;
                nr[columns[i++]] = item.DetailComment;
                nr[columns[i++]] = item.NTotal;
                dtTemp.Rows.Add(nr);
            }
            try
            {
                dbHelper.AddParameter("@BillNumberId", BillNumberID);
                dbHelper.AddParameter("@STypeID", StypeID);
                // The whole detail table goes to the procedure as a single table parameter, along
                // with the bill number and store id.
                dbHelper.AddParameter("@tb", dtTemp);
                dbHelper.ExecuteNonQueryProcedure("GP_InsertMoneyBillDT");
            }
            catch (Exception)
            {
                // Any failure is replaced with this message; Save catches it and rolls back.
                throw new Exception("创建单据明细失败！");
            }

            // Null signals success to Save.
            return null;
        }
    }
}
