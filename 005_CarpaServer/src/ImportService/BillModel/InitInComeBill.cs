/*
 * Models an initial receivables bill and its account-line details for Excel import. DataProcess
 * validates the header with BillIndexProcess and then each detail, adds one ResultData per row to
 * the shared list, and sums the amounts of details that pass. Only when every row passes does it
 * format numbers, check the settled amount against the total and work out the base-currency
 * settled amount. Save writes the header, the details through a table parameter and the settlement
 * update in one transaction, and rolls back on any exception.
 */
using System.Collections.Generic;
using CarpaServer.ImportService.BillProcessActions;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService.BillModel
{
    /// <summary>
    /// 初始化应收单明细的Model
    /// </summary>
    public class InitInComeBillDetail
    {
        /// <summary>
        /// AtypeUserCode or AtypeUserFullname comes from Excel; AtypeId is filled as the out result
        /// of the account lookup in Process.
        /// </summary>
        public string AtypeUserCode = "";
        public string AtypeId = "";
        public string AtypeUserFullname = "";
        /// <summary>
        /// NTotal is the original-currency amount; Total is derived from it by ProcessNTotal using
        /// the calc type and the currency rate.
        /// </summary>
        public decimal NTotal = 0;
        public decimal Total = 0;
        public string DetailComment = "";
        /// <summary>
        /// 验证应收单的明细
        /// </summary>
        /// <param name="stypeid"></param>
        /// <param name="dbHelper"></param>
        /// <param name="configInfo"></param>
        /// <param name="detailRowID"></param>
        /// <returns></returns>
        public ResultData Process(string stypeid, CalcType calcType,decimal currencyRate, DbHelper dbHelper, ConfigInfo configInfo,int detailRowID)
        {
            string msg = null;

            // Total is produced here; a non-empty message marks the row failed with returnid -2
            // before any database lookup.
            msg = NumericalProcessAction.ProcessNTotal(NTotal, out Total, calcType, currencyRate);
            if (!string.IsNullOrEmpty(msg))
                return new ResultData() { rowid = detailRowID, returnid = -2, errmsg = msg };


            // 调用存储过程验证科目名称或编号
            msg = AcItemsProcessAtion.Process(AtypeUserFullname, stypeid, AtypeUserCode, out AtypeId, dbHelper,
                                              configInfo, AcItemType.SRItem);
            if (!string.IsNullOrEmpty(msg))
                return new ResultData() { rowid = detailRowID, returnid = -2, errmsg = msg };

            // A returnid of 0 means the row passed; DataProcess treats any other value as a
            // failure.
            return new ResultData() { rowid = detailRowID, returnid = 0, errmsg = "验证通过!" };
        }
    }

    /// <summary>
    /// 初始化应收单的Model
    /// </summary>
    public class InitInComeBill : InitBillBaseModel
    {
        public List<InitInComeBillDetail> Details1 = null;
        /// <summary>
        /// 验证并处理数据
        /// </summary>
        /// <param name="result"></param>
        /// <param name="billIndexRowID"></param>
        /// <returns></returns>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
           bool error=false;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                ResultData resInfo = null;

                //单据主表验证
                resInfo = BillIndexProcess(dbHelper, billIndexRowID);
                // The header entry is added before any detail entry, so its message can be
                // extended by the first detail below.
                result.Add(resInfo);
                if (resInfo.returnid != 0)
                    return false;

                //明细验证
                int index = billIndexRowID;//行号index
                foreach (InitInComeBillDetail detail in Details1)
                {
                    resInfo = detail.Process(StypeID, calcType,CurrencyRate, dbHelper, configInfo, index++);
                    if (resInfo.rowid == billIndexRowID)
                        result[result.Count - 1].errmsg += string.Format("，明细验证{0}：{1}", resInfo.returnid == 0 ? "成功" : "失败", resInfo.returnid == 0 ? string.Empty : resInfo.errmsg);
                    else
                        result.Add(resInfo);

                    // A failing detail sets error but the loop goes on, so every row still gets a
                    // message; failed details are left out of the sums.
                    if (resInfo.returnid != 0)
                    {
                        error = true;
                    }else
                    {
                        NTotalMoney += detail.NTotal;
                        TotalMoney += detail.Total;
                    }
                }
                // The settled-amount check runs only when every detail passed, after the totals
                // have been summed and formatted.
                if (!error)
                {
                    FormatNumberProcess();
                    if (this.NCompleteTotal > NTotalMoney)
                    {
                        result[billIndexRowID].returnid = -2;
                        result[billIndexRowID].errmsg = "已结算原币金额不能大于原币金额合计!";
                        return false;
                    }
                    // CompleteTotal is the base-currency settled amount: it equals NCompleteTotal
                    // for standard money, otherwise it is converted with the rate.
                    CompleteTotal = IsStandardMoney == true ? NCompleteTotal : Conversion(NCompleteTotal);
                }
            }
            return !error;
        }

        /// <summary>
        /// 根据小数位数格式化数字
        /// </summary>
        /// <param name="inNumeral">格式化前</param>
        /// <returns>格式化后的数字</returns>
        public decimal Conversion(decimal inNumeral)
        {
            // OC_Division divides by the rate and any other calc type multiplies by it. For
            // example, 100 at rate 2 gives 50 or 200. A zero rate with OC_Division throws
            // DivideByZeroException.
            decimal outNumeral = 0;
            if (calcType.Equals(CalcType.OC_Division))
            {
                outNumeral = inNumeral / CurrencyRate;
            }
            else
            {
                outNumeral = inNumeral * CurrencyRate;
            }
            return outNumeral;
        }

        /// <summary>
        /// 预先验证应收单
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billIndexRowID"></param>
        /// <returns></returns>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            // Checks run in a fixed order and the first failure returns: PreProcess, the settled
            // amount, a duplicate bill code, then base information.
            string msg = null;
            //ACINCOME数据表应收款已结算原币金额数据类型是Decimal若小于0 但是大于-10的负数时，小数后的位数也被保留
            //所以在验证后的数据进行十进制数字格式化
            msg = PreProcess();
            if (!string.IsNullOrEmpty(msg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = msg };

            //已核销原数检查
            msg = NumericalProcessAction.NCompleteTotalChecker(ref NCompleteTotal, false);
            if (!string.IsNullOrEmpty(msg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = msg };


            //检查单据编号是否重复
            msg = BillCodeProcessAction.BillIndexCodeRepetitionCheck(BillCode, dbHelper);
            if (!string.IsNullOrEmpty(msg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = msg };

            // The flags select which base information BaseChecker verifies: branch, dealing and
            // business unit, employee, department, currency, and account with its currency.
            msg = BaseChecker(enumBaseInfoChecker.Stype | enumBaseInfoChecker.DealBtype |
                               enumBaseInfoChecker.Btype |
                               enumBaseInfoChecker.Etype | enumBaseInfoChecker.Department |
                               enumBaseInfoChecker.Currency |
                               enumBaseInfoChecker.AcAccountWithCurrency,dbHelper);
            if (!string.IsNullOrEmpty(msg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = msg };
            return new ResultData() { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过!" };
        }

        /// <summary>
        /// 保存单据
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        public bool Save(out string result)
        {
            result = string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                dbHelper.BeginTransaction();
                try
                {
                    // The header is saved first because its save sets BillNumberID, which
                    // SaveDetails passes to the procedure.
                    result = SaveBillIndex(dbHelper);
                    if (result != string.Empty)
                        return false;
                    result = SaveDetails(dbHelper);
                    // The settlement update runs inside the same transaction as the header and
                    // details, so a failure rolls back all three.
                    UpdateIniBillJs(0, 0, NTotalMoney, NCompleteTotal,dbHelper);
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.CommitTransaction();
                }
                catch (System.Exception ex)
                {

                    if (dbHelper.HasBegunTransaction) 
                        dbHelper.RollbackTransaction();
                    result=ex.Message;
                }
            }
            // Success means an empty or null message; SaveDetails returns null when it succeeds.
            return string.IsNullOrEmpty(result);
        }

        /// <summary>
        /// 创建单据表头
        /// </summary>
        /// <returns></returns>
        public string SaveBillIndex(DbHelper dbHelper)
        {
            // ii receives the new bill number id assigned by the header save.
            int ii;
            string outMsg = new BaseBillIndexModel()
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
                                                           }.Save(out ii);
            BillNumberID = ii;
            return outMsg;
        }

        /// <summary>
        /// 创建单据明细(将明细保留在DataTable中，使用存储过程保存)
        /// dbHelper
        /// </summary>
        /// <returns></returns>
        public string SaveDetails(DbHelper dbHelper)
        {
            // The column order matches the k-indexed assignments below. The columns are added
            // without a type, so they are string columns and the decimals are stored as text.
            string[] colNames = new string[] { "ATypeId", "Total", "Comment", "NTotal"
                                               };
            System.Data.DataTable dt = new System.Data.DataTable();
            int k = 0;
            for (; k < colNames.Length; k++)
            {
                dt.Columns.Add(colNames[k]);
            }

            foreach (InitInComeBillDetail cur in Details1)
            {
                System.Data.DataRow dr = dt.NewRow();
                k = 0;
                dr[colNames[k++]] = cur.AtypeId;
                dr[colNames[k++]] = cur.Total;
                dr[colNames[k++]] = cur.DetailComment;
                dr[colNames[k++]] = cur.NTotal;
                
                dt.Rows.Add(dr);
            }
            // Any failure of the procedure comes out as one generic exception, which Save catches
            // and uses to roll back.
            try
            {
                dbHelper.AddParameter("@BillNumberId", this.BillNumberID);
                dbHelper.AddParameter("@STypeID", this.StypeID);
                dbHelper.AddParameter("@tb", dt);
                dbHelper.ExecuteNonQueryProcedure("GP_InsertMoneyBillDT");
            }
            catch (System.Exception)
            {
                throw new System.Exception("创建单据明细失败！");
            }
            return null;
        }
    }
}
