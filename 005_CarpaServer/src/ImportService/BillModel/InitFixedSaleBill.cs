/*
 * Models one imported opening fixed sale bill: a header inherited from InitBillBaseModel plus the
 * Details1 lines. DataProcess validates the header, then every detail, appending ResultData
 * entries to the shared result list and adding NTotal and Total from valid details into the bill's
 * totals. It then checks and converts NCompleteTotal. Save writes the header, then the details,
 * then UpdateIniBillJs, all in one transaction. It uses the totals DataProcess computed, and the
 * BillNumberID that SaveBillIndex sets is needed by SaveDetails.
 */
namespace CarpaServer.ImportService.BillModel
{
    using System.Collections.Generic;
    using Galbenia.Web.Script;
    using System.Data;
    using CarpaServer.ImportService.BillProcessActions;
    using System;

    public class InitFixedSaleBill : InitBillBaseModel
    {
        public List<InitFixedSaleBillDetail> Details1;

        /// <summary>
        /// Returns true only when the header and every detail pass and NCompleteTotal does not
        /// exceed NTotalMoney.
        /// </summary>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            bool flag = false;
            using (DbHelper helper = ImportUtils.CreateDbHelper(base.connectData))
            {
                ResultData item = null;
                item = this.BillIndexProcess(helper, billIndexRowID);
                // The header entry is appended at the end of the list, but later code reaches it
                // as result[billIndexRowID]. This relies on the list holding exactly
                // billIndexRowID entries before the call.
                result.Add(item);
                if (item.returnid != 0)
                {
                    // If the header fails, the details are never checked, so this bill adds only
                    // its header entry.
                    return false;
                }
                // Row IDs for the details start at the header's own row ID and rise by one per
                // detail.
                int num = billIndexRowID;
                foreach (InitFixedSaleBillDetail detail in this.Details1)
                {
                    item = detail.Process(base.StypeID, this.calcType, base.CurrencyRate, helper, base.configInfo, num++);
                    // A detail result that carries the header's row ID is not appended. Instead it
                    // is merged into the header entry as a success or failure suffix. All other
                    // detail results become new entries.
                    if (item.rowid == billIndexRowID)
                    {
                        result[result.Count - 1].errmsg = result[result.Count - 1].errmsg + string.Format("，明细验证{0}：{1}", (item.returnid == 0) ? "成功" : "失败", (item.returnid == 0) ? string.Empty : item.errmsg);
                    }
                    else
                    {
                        result.Add(item);
                    }
                    // A failing detail sets the flag, but the loop keeps going so that every
                    // detail still gets a result. Only passing details add to the totals.
                    if (item.returnid != 0)
                    {
                        flag = true;
                    }
                    else
                    {
                        base.NTotalMoney += detail.NTotal;
                        base.TotalMoney += detail.Total;
                    }
                }
                if (!flag)
                {
                    FormatNumberProcess();
                    // For example, with NTotalMoney 100 and NCompleteTotal 120, the header entry
                    // is set to -2 with the message and the bill is rejected.
                    if (base.NCompleteTotal > base.NTotalMoney)
                    {
                        result[billIndexRowID].returnid = -2;
                        result[billIndexRowID].errmsg = "已结算原币金额不能大于原币金额合计!";
                        return false;
                    }
                    // With IsStandardMoney set, CompleteTotal equals NCompleteTotal; otherwise it
                    // is converted with the currency rate.
                    base.CompleteTotal = base.IsStandardMoney ? base.NCompleteTotal : this.Conversion(base.NCompleteTotal);
                }
            }
            return !flag;
        }

        /// <summary>
        /// With OC_Division the amount is divided by the rate, otherwise it is multiplied: 200 at a
        /// rate of 4 gives 50 or 800. A zero rate in the division case throws
        /// DivideByZeroException.
        /// </summary>
        public decimal Conversion(decimal inNumeral)
        {
            if (this.calcType == CarpaServer.ImportService.BillProcessActions.CalcType.OC_Division)
            {
                return (inNumeral / this.CurrencyRate);
            }
            return (inNumeral * this.CurrencyRate);
        }

        /// <summary>
        /// Runs the header checks in order and stops at the first failure, returning -2 with that
        /// check's message. Success returns 0 with a pass message.
        /// </summary>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            string str = null;
            str = this.PreProcess();
            if (!string.IsNullOrEmpty(str))
            {
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = str };
            }
            // NCompleteTotal is passed by ref, so the checker can change it before it is used in
            // later totals and the save.
            str = NumericalProcessAction.NCompleteTotalChecker(ref this.NCompleteTotal, false);
            if (!string.IsNullOrEmpty(str))
            {
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = str };
            }
            str = BillCodeProcessAction.BillIndexCodeRepetitionCheck(base.BillCode, dbHelper);
            if (!string.IsNullOrEmpty(str))
            {
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = str };
            }
            str = base.BaseChecker(InitBillBaseModel.enumBaseInfoChecker.Stype | InitBillBaseModel.enumBaseInfoChecker.DealBtype | InitBillBaseModel.enumBaseInfoChecker.Btype | InitBillBaseModel.enumBaseInfoChecker.Etype | InitBillBaseModel.enumBaseInfoChecker.Department | InitBillBaseModel.enumBaseInfoChecker.Currency | InitBillBaseModel.enumBaseInfoChecker.AcAccountWithCurrency, dbHelper);
            if (!string.IsNullOrEmpty(str))
            {
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = str };
            }
            return new ResultData { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过!" };
        }

        /// <summary>
        /// The out message is empty or null on success, and the return value is true exactly when
        /// it is. A header save message returns false before the details are written or anything is
        /// committed.
        /// </summary>
        public bool Save(out string result)
        {
            result = string.Empty;
            using (DbHelper helper = ImportUtils.CreateDbHelper(base.connectData))
            {
                helper.BeginTransaction();
                try
                {
                    result = this.SaveBillIndex(helper);
                    if (result != string.Empty)
                    {
                        return false;
                    }
                    // SaveDetails returns null on success, which IsNullOrEmpty counts as success.
                    // It reports failure only by throwing, which the catch below handles.
                    result = this.SaveDetails(helper);
                    base.UpdateIniBillJs(0M, 0M, base.NTotalMoney, base.NCompleteTotal, helper);
                    // Commits only while a transaction is still open on the helper.
                    if (helper.HasBegunTransaction)
                    {
                        helper.CommitTransaction();
                    }
                }
                catch (Exception exception)
                {
                    // Any exception rolls back the open transaction and becomes the returned
                    // message, so Save returns false.
                    if (helper.HasBegunTransaction)
                    {
                        helper.RollbackTransaction();
                    }
                    result = exception.Message;
                }
            }
            return string.IsNullOrEmpty(result);
        }

        public string SaveBillIndex(DbHelper dbHelper)
        {
            int num;
            // The header save returns the new bill number through num. It is stored in
            // BillNumberID because SaveDetails sends it with every detail row.
            string str = new BaseBillIndexModel { dbHelper = dbHelper, BillCode = base.BillCode, BillDate = base.BillDate, StypeId = base.StypeID, DealBtypeId = base.DealBtypeID, BtypeId = base.BtypeID, EtypeId = base.EmployeeID, DTypeId = base.DepartmentID, KtypeId = base.StockID, Cid = base.CurrencyID, Rate = base.CurrencyRate, Explain = base.Explain, Comment = base.Comment, AtypeId1 = base.AcAccountID, NCompleteTotal = base.NCompleteTotal, CompleteTotal = base.CompleteTotal, NTotalMoney = base.NTotalMoney, TotalMoney = base.TotalMoney, 
            BillType = base.BillType,
            Checke = base.MakerUserID }.Save(out num);
            base.BillNumberID = num;
            return str;
        }

        public string SaveDetails(DbHelper dbHelper)
        {
            // The column names double as the write order: the i++ assignments below must follow
            // this array.
            string[] strArray = new string[] { "ATypeId", "Total", "Comment", "NTotal" };
            DataTable table = new DataTable();
            int i = 0;
            for (; i < strArray.Length; i++)
            {
                // Add(string) creates string-typed columns, so the decimal totals are stored as
                // text in the table-valued parameter.
                table.Columns.Add(strArray[i]);
            }
            DataRow row = null;
            foreach (InitFixedSaleBillDetail detail in this.Details1)
            {
                row = table.NewRow();
                i = 0;
                row[strArray[i++]] = detail.AtypeId;
                row[strArray[i++]] = detail.Total;
                row[strArray[i++]] = detail.DetailComment;
                row[strArray[i++]] = detail.NTotal;
                table.Rows.Add(row);
            }
            try
            {
                dbHelper.AddParameter("@BillNumberId", base.BillNumberID);
                dbHelper.AddParameter("@STypeID", base.StypeID);
                dbHelper.AddParameter("@tb", table);
                dbHelper.ExecuteNonQueryProcedure("GP_InsertMoneyBillDT");
            }
            catch (Exception)
            {
                // Any procedure error is replaced by a fixed message. Save catches it and returns
                // that message instead of the original one.
                throw new Exception("创建单据明细失败！");
            }
            return null;
        }
    }
}
