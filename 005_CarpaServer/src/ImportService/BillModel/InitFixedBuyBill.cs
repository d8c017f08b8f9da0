/*
 * Validates and saves an opening fixed-asset bill made of account lines, each with an
 * original-currency amount. DataProcess runs first: it checks the header, then each line through
 * its Process, summing NTotalMoney in original currency and TotalMoney in standard money converted
 * at CurrencyRate. Save then writes the header and lines in one transaction and updates the bill
 * totals. It uses the ids and sums that DataProcess left in the fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using CarpaServer.ImportService.BillProcessActions;
using Galbenia.Web.Script;


namespace CarpaServer.ImportService.BillModel
{
    /// <summary>
    /// 固定资产期初录入单据
    /// </summary>
    public class InitFixedBuyBill : InitBillBaseModel
    {
        /// <summary>
        /// Lines to import; the first line's result shares the header's row id.
        /// </summary>
        public List<InitFixedBuyBillDetail> Details1;

        /// <summary>
        /// 数据处理
        /// </summary>
        /// <param name="result">保存验证结果信息</param>
        /// <returns>成功或者错误数据提示</returns>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            // Stays false only when every line passes; any failing line makes DataProcess return
            // false.
            bool parameerrorByDetails = false;//是否存在明细数据报错
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                ResultData resultTemp = null;
                resultTemp = BillIndexProcess(dbHelper, billIndexRowID);
                result.Add(resultTemp);
                // A header failure returns at once and adds no line entries.
                if (resultTemp.returnid != 0)
                    return false;

                // Post-incremented per line: the first line gets the header's row id and is merged
                // into the header entry, the next gets billIndexRowID+1, and so on.
                int detailRowID = billIndexRowID;
                foreach (InitFixedBuyBillDetail d in Details1)
                {
                    resultTemp = d.Process(StypeID, calcType, CurrencyRate, dbHelper, configInfo, detailRowID++);
                    // Merges into the last entry, which at that point is still the header entry.
                    if (resultTemp.rowid == billIndexRowID)
                        result[result.Count - 1].errmsg += string.Format("，明细验证{0}：{1}", resultTemp.returnid == 0 ? "成功" : "失败", resultTemp.returnid == 0 ? string.Empty : resultTemp.errmsg);
                    else
                        result.Add(resultTemp);
                    if (resultTemp.returnid != 0)
                    {
                        parameerrorByDetails = true;
                    }
                    else
                    {
                        NTotalMoney += d.NTotal;
                        // Overwrites the Total that the line's Process computed: it equals NTotal
                        // when the bill is already in standard money and is converted here
                        // otherwise.
                        d.Total = IsStandardMoney ? d.NTotal : Conversion(d.NTotal);
                        TotalMoney += d.Total;
                    }
                }
                // Totals are only checked when every line passed.
                if (!parameerrorByDetails)
                {
                    FormatNumberProcess();
                    // The settled amount may not exceed the original-currency total; the header
                    // entry is turned into the failure, so the bill is reported as a whole.
                    if (NCompleteTotal > NTotalMoney)
                    {
                        result[billIndexRowID].returnid = -2;
                        result[billIndexRowID].errmsg = "已结算原币金额不能大于原币金额合计!";
                        return false;
                    }
                    // The settled amount is converted the same way as the line totals.
                    CompleteTotal = IsStandardMoney ? NCompleteTotal : Conversion(NCompleteTotal);
                }
            }
            return !parameerrorByDetails;
        }

        /// <summary>
        /// 汇率换算
        /// </summary>
        public decimal Conversion(decimal inNumeral)
        {
            // Divides or multiplies by CurrencyRate according to calcType: at a rate of 6.5, 650
            // becomes 100 by division or 4225 by multiplication. A zero rate with division throws
            // DivideByZeroException.
            decimal outNumeral = 0;
            if (calcType == CalcType.OC_Division)
                outNumeral = inNumeral / CurrencyRate;
            else
                outNumeral = inNumeral * CurrencyRate;
            return outNumeral;
        }
        /// <summary>
        /// 验证表头
        /// </summary>
        /// <returns></returns>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            // Header checks run in a fixed order, each returning returnid -2 with its message at
            // the first failure.
            string result = null;
            //基本信息检查 + 改单据号检查 + 非空检查
            result = PreProcess();
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };

            //完成金额检查
            result = NumericalProcessAction.NCompleteTotalChecker(ref NCompleteTotal, false);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };

            //单号是否在本系统中已存在
            result = BillCodeProcessAction.BillIndexCodeRepetitionCheck(BillCode, dbHelper);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };

            //检查分支机构、客户、公司等信息
            result = BaseChecker(enumBaseInfoChecker.Stype
                | enumBaseInfoChecker.DealBtype | enumBaseInfoChecker.Btype
                | enumBaseInfoChecker.Etype | enumBaseInfoChecker.Department
                | enumBaseInfoChecker.Currency | enumBaseInfoChecker.AcAccountWithCurrency, dbHelper);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };

            return new ResultData() { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过!" };
        }

        /// <summary>
        /// 保存数据到数据库
        /// </summary>
        /// <param name="result">保存验证结果信息</param>
        /// <returns></returns>
        public bool Save(out string result)
        {
            // Runs the header save, line save and total update in one transaction; any exception
            // rolls back and its message becomes result.
            result = string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                dbHelper.BeginTransaction();
                try
                {
                    result = SaveBillIndex(dbHelper);
                    // Leaves without committing when the header save reports an error.
                    if (result != string.Empty)
                        return false;
                    result = SaveDetails(dbHelper);
                    // The update's return is ignored, so result stays what SaveDetails returned,
                    // which is null.
                    UpdateIniBillJs(0, 0, NTotalMoney, NCompleteTotal, dbHelper);
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.CommitTransaction();
                }
                catch (Exception ex)
                {
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.RollbackTransaction();
                    result = ex.Message;
                }
            }
            return string.IsNullOrEmpty(result);
        }

        /// <summary>
        /// 保存单据表头
        /// </summary>
        public string SaveBillIndex(DbHelper dbHelper)
        {
            // Copies the validated header fields into BaseBillIndexModel; its Save returns the new
            // bill id that the line rows reference.
            int billcode;
            string result = new BaseBillIndexModel()
            {
                dbHelper = dbHelper,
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
                BillType = BillType,
                Checke = MakerUserID
            }.Save(out billcode);
            BillNumberID = billcode;
            return result;
        }

        /// <summary>
        /// Sends all lines as one table parameter to GP_InsertMoneyBillDT, together with the bill
        /// id and the branch.
        /// </summary>
        public string SaveDetails(DbHelper dbHelper)
        {
            // The assignments below go by position, so this order must match them.
            string[] colName = { "ATypeId", "Total", "Comment", "NTotal" };
            DataTable drTable = new DataTable();
            for (int i = 0; i < colName.Length; i++)
            {
                drTable.Columns.Add(colName[i]);
            }
            foreach (InitFixedBuyBillDetail d in Details1)
            {
                DataRow dr = drTable.NewRow();
                int p = 0;
                dr[colName[p++]] = d.AtypeId;
                dr[colName[p++]] = d.Total;
                dr[colName[p++]] = d.DetailComment;
                dr[colName[p++]] = d.NTotal;
                drTable.Rows.Add(dr);
            }
            try
            {
                dbHelper.AddParameter("@BillNumberId", BillNumberID);
                dbHelper.AddParameter("@STypeID", StypeID);
                dbHelper.AddParameter("@tb", drTable);
                dbHelper.ExecuteNonQueryProcedure("GP_InsertMoneyBillDT");
            }
            catch (Exception )
            {
                // Any procedure failure becomes this fixed message, which Save reports after
                // rolling back.
                throw new Exception("创建单据明细失败！");
            }
            return null;
        }
    }
}
