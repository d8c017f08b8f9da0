/*
 * Models one imported initial gather or pay bill, made of a header plus detail lines that each
 * name one business unit. After InitParam sets the bill type and direction, DataProcess validates
 * the header and every line, writes one ResultData per spreadsheet row, and totals the lines that
 * passed. Save then writes the header and the lines in one transaction, using those totals and the
 * unit IDs that validation filled in. So DataProcess must run before Save, and inside Save the
 * header must be saved before the details because it supplies BillNumberID.
 */
using System.Collections.Generic;
using CarpaServer.ImportService.BillProcessActions;
using Galbenia.Web.Script;

namespace CarpaServer.ImportService.BillModel
{
    public class GatherPayUstInitBill:InitBillBaseModel
    {
        /// <summary>
        /// 结算类型为收款，则设为true
        /// </summary>
        public bool Gather = false;

        public List<GatherPayUstInitBillDetail> Details1;

        public void InitParam(int billType, bool gather)
        {
            BillType = billType;
            Gather = gather;
        }

        /// <summary>
        /// 1:操作成功
        /// 0:操作失败
        /// </summary>
        /// <returns></returns>
        public bool DataProcess(List<ResultData> result,int billIndexRowID)
        {
            bool flag=false;    //明细中有一个不通过，则全部不通过
            using(DbHelper dbHelper=ImportUtils.CreateDbHelper(connectData))
            {
                //原始单据头处理
                ResultData resultData = null;
                resultData = BillIndexProcess(dbHelper, billIndexRowID);
                result.Add(resultData);
                // When the header fails, the details are not checked. Placeholder entries with
                // returnid 0 and a blank message are added for rows 1 to Count-1, so the list
                // still has one entry per detail row, with the header entry covering the first
                // row. With one detail or none, no placeholders are added.
                if (resultData.returnid != 0)
                {
                    for (int i = 1; i < Details1.Count; i++)
                    {
                        result.Add(new ResultData() { rowid = billIndexRowID + i, returnid = 0, errmsg = " " });
                    }
                    return false;
                }
                //明细处理
                int detailRowID = billIndexRowID;
                decimal nCompleteTotal = 0;
                decimal nTotal = 0;
                decimal total = 0;
                
                foreach (GatherPayUstInitBillDetail detail in Details1)
                {
                    resultData = detail.Process(detailRowID++, dbHelper, configInfo, Gather);
                    // Calc runs even for a line that failed, but such a line is left out of the
                    // totals below.
                    detail.Calc(calcType, CurrencyRate);
                    // The first detail shares the header's row, so its outcome is appended to the
                    // header entry's message instead of getting a new entry. With billIndexRowID 5
                    // and three details, the entries are for rows 5, 6 and 7.
                    if (resultData.rowid == billIndexRowID)
                        result[result.Count - 1].errmsg += string.Format("，明细验证{0}：{1}", resultData.returnid == 0 ? "成功" : "失败", resultData.returnid == 0 ? string.Empty : resultData.errmsg);
                    else
                        result.Add(resultData);
                    if (resultData.returnid != 0) //明细验证错误则该单据不用再处理了
                    {
                        // The loop keeps going after a failure so that every row still gets its
                        // own message; the flag makes the whole bill fail at the end.
                        flag = true;
                    }
                    else
                    {
                        nCompleteTotal += detail.NCompleteTotal;
                        nTotal += detail.NTotal;
                        total += detail.Total;
                    }
                }
                NCompleteTotal = nCompleteTotal;
                // CompleteTotal is worked out from the summed original amount, not from the lines'
                // own CompleteTotal. With NCompleteTotal 100 and rate 8, OC_Division gives 12.5
                // and any other type gives 800. A zero rate under OC_Division throws
                // DivideByZeroException.
                CompleteTotal = NCompleteTotal * (calcType ==  CalcType.OC_Division ? 1.0M / CurrencyRate:CurrencyRate);
                // Rounded to 4 places with halves away from zero, so 100/3 becomes 33.3333.
                CompleteTotal=System.Math.Round(CompleteTotal,4,System.MidpointRounding.AwayFromZero);
                // NTotalMoney and TotalMoney hold only the sums of the lines that passed.
                NTotalMoney = nTotal;
                TotalMoney = total;

            }
            return !flag ;
        }
        /// <summary>
        /// 单据头验证
        /// </summary>
        /// <param name="billIndexRowID"></param>
        /// <returns>0:单据头验证成功
        /// -2:单据头验证失败</returns>
        ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            // The checks run in a fixed order, and the first failure returns -2 with its message:
            // required fields first, then a duplicate bill code, then the business type, employee,
            // department, currency and currency-matched account lookups.
            string retMessage = null;
            ///非空检查
            retMessage = PreProcess();
            if (!string.IsNullOrEmpty(retMessage))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = retMessage };
            ///编号查重
            retMessage = BillCodeProcessAction.BillIndexCodeRepetitionCheck(BillCode, dbHelper);
            if (!string.IsNullOrEmpty(retMessage))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = retMessage };
            ///业务类型，职员，科目，币种验证
            retMessage = BaseChecker(enumBaseInfoChecker.Stype |
                                        enumBaseInfoChecker.Etype |
                                        enumBaseInfoChecker.Department |
                                        enumBaseInfoChecker.Currency |
                                        enumBaseInfoChecker.AcAccountWithCurrency, dbHelper);
            if (!string.IsNullOrEmpty(retMessage))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = retMessage };
            // This success text starts the message that DataProcess extends with the first
            // detail's outcome.
            return new ResultData() { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过!" };
        }

        /// <summary>
        /// 保存单据
        /// </summary>
        public bool Save(out string result)
        {
            result = string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                // The header and the details share this one transaction, so an exception from
                // either rolls both back and its message becomes the result.
                dbHelper.BeginTransaction();
                try
                {
                    //插入单据头
                    result = SaveBillIndex(dbHelper);
                    // A header error returns false with that message before any detail is written.
                    if (result != string.Empty) return false;

                    result = SaveDetails(dbHelper);

                    if (dbHelper.HasBegunTransaction) dbHelper.CommitTransaction();
                }
                catch (System.Exception Ex)
                {
                    if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                    result = Ex.Message;
                }
            }
            // True only when the header, the details and any exception all left the message empty.
            return string.IsNullOrEmpty(result);
        }

        private string SaveBillIndex(DbHelper dbHelper)
        {
            // Saving the header fills BillNumberID, which SaveDetails writes into every detail
            // row, so this step has to come first. The saved totals are the ones DataProcess
            // computed.
            string retMessage = new BaseBillIndexModel
            {
                    dbHelper = dbHelper,
                    BillType = BillType,
                    BillCode = BillCode,
                    BillDate = BillDate,
                    StypeId = StypeID,
                    EtypeId = EmployeeID,
                    DTypeId = DepartmentID,
                    Cid = CurrencyID,
                    Rate = CurrencyRate,
                    Explain = Explain,
                    Comment = Comment,
                    AtypeId1 = AcAccountID,

                    NCompleteTotal = NCompleteTotal,
                    CompleteTotal = CompleteTotal,
                    NTotalMoney = NTotalMoney,
                    TotalMoney = TotalMoney,

                    Checke = MakerUserID

            }.Save(out BillNumberID);
            return retMessage;
        }

        private string SaveDetails(DbHelper dbHelper)
        {
            // The column order here must match the k-indexed assignments below. Columns are added
            // by name only, so each one is a string column.
            string[] columnArray = { "BillNumberID", "BTypeID", "Total", "Comment", "STypeID", "ntotal", "NCompleteTotal", "completetotal" };
            System.Data.DataTable dt = new System.Data.DataTable();
            for (int i = 0; i < columnArray.Length; i++)
            {
                dt.Columns.Add(columnArray[i]);
            }

            foreach (GatherPayUstInitBillDetail detail in Details1)
            {
                System.Data.DataRow row = dt.NewRow();
                int k = 0;
                row[columnArray[k++]] = BillNumberID;                                  //单据头ID
                row[columnArray[k++]] = detail.BtypeId;                                //往来单位
                row[columnArray[k++]] = detail.Total;                                  //结算本币
                row[columnArray[k++]] = detail.CommentX;                               //备注
                row[columnArray[k++]] = StypeID;                                       //业务类型
                row[columnArray[k++]] = detail.NTotal;                                 //结算金额
                row[columnArray[k++]] = detail.NCompleteTotal;                         //结算原币
                // k is not incremented on this last assignment; by now it is 7, which points at
                // the final column.
                row[columnArray[k]] = detail.CompleteTotal;                            //已结算本币

                dt.Rows.Add(row);
            }
            try
            {
                // All details go to GP_InsertAdDebtBillDT as one table parameter. Any failure is
                // replaced by a single generic message, so the original exception's text does not
                // reach the caller. The amount check that follows runs after the insert, so its
                // exception is also rolled back by Save.
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertAdDebtBillDT");
            }
            catch
            {
                throw new System.Exception("创建明细失败");
            }

            //检验本单是否可以结算
            if (NTotalMoney < NCompleteTotal)
                throw new System.Exception("结算金额不能大于单据金额！");
            //改单据结算金额
            return UpdateIniBillJs(0, 0, NTotalMoney, NCompleteTotal, dbHelper);
        }

    }
}
