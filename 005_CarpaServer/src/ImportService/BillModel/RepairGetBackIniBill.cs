/*
 * Validates and saves an imported initial repair get-back bill, a header with detail lines.
 * DataProcess checks the header through BillIndexProcess and then each detail through
 * RepairGetBackIniBillDetail.Process, adding one ResultData per row to the caller's list. It also
 * fills NTotalMoney, TotalMoney and TotalQty, which Save later writes. Save runs in one
 * transaction: SaveBillIndex writes the header and sets BillNumberID, then SaveDetails sends every
 * detail, tagged with that id, to a stored procedure as a single table.
 */
namespace CarpaServer.ImportService.BillModel
{
    using Galbenia.Web.Script;
    using CarpaServer.Common;
    using CarpaServer.ImportService.BillProcessActions;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class RepairGetBackIniBill : InitBillBaseModel
    {
        /// <summary>
        /// Detail lines of the bill. DataProcess reports them at consecutive row ids, starting at
        /// the header's own row id.
        /// </summary>
        public List<RepairGetBackIniBillDetail> Details1;
        public string LinkMan = String.Empty;
        public string LinkTel = String.Empty;
        public string LinkAddr = String.Empty;

        public RepairGetBackIniBill()
        {
            BillType = Convert.ToInt32(CarpaServer.Common.BillType.WX_GETBACK_VCHTYPE);
        }

        /// <summary>
        /// Returns true only when the header and every detail pass. A header failure stops before
        /// any detail is checked. A detail failure is recorded and the remaining details are still
        /// checked.
        /// </summary>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            bool hasChkErr = false;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                ResultData resultData = null;
                resultData = this.BillIndexProcess(dbHelper, billIndexRowID);
                result.Add(resultData);
                // On header failure, placeholder rows are added for details 2..n, because the
                // first detail shares the header's row. For example, header row 5 with 3 details
                // adds rows 6 and 7 with returnid 0 and a blank message.
                if (resultData.returnid != 0)
                {
                    for (int detailCount = 1; detailCount < this.Details1.Count; detailCount++)
                    {
                        result.Add(new ResultData() { rowid = billIndexRowID + detailCount, returnid = 0, errmsg = " " });
                    }
                    return false;
                }
                // Rounded to 2 decimals so the comparison below uses the same precision as the
                // summed repair fees.
                NCompleteTotal = Math.Round(NCompleteTotal, 2);
                int detailCount_1 = billIndexRowID;
                foreach (RepairGetBackIniBillDetail detail in this.Details1)
                {
                    resultData = detail.Process(dbHelper, this.configInfo, detailCount_1++);
                    // The first detail is processed with the header's row id. Its outcome is
                    // appended to the header entry's message instead of becoming a new entry. That
                    // entry is read as result[billIndexRowID], which relies on list indices
                    // matching row ids. Example: header row 5 with details at rows 5, 6 and 7 adds
                    // entries only for rows 6 and 7.
                    if (resultData.rowid == billIndexRowID) result[detailCount_1 - 1].errmsg += String.Format("明细验证{0}：{1}", resultData.returnid == 0 ? "成功" : "失败", resultData.returnid == 0 ? String.Empty : resultData.errmsg);
                    else result.Add(resultData);
                    // Only details that pass add their Total to NTotalMoney.
                    if (resultData.returnid != 0)
                    {
                        hasChkErr = true;
                    }
                    else this.NTotalMoney += detail.Total;
                }
                // Counts detail lines, not product quantities.
                TotalQty = Details1.Count;
            }
            // Raised only when all details passed and the summed fees are below the settled
            // amount. For example, fees of 100 and 50 give 150, and a settled amount of 200
            // throws.
            if (hasChkErr == false && NTotalMoney < NCompleteTotal) throw new Exception("已结算金额不能大于维修费用合计！");
            TotalMoney = NTotalMoney;
            return !hasChkErr;
        }

        /// <summary>
        /// Runs the header checks in order and returns at the first failure with returnid -2.
        /// NCompleteTotalChecker takes NCompleteTotal by ref and may change it.
        /// </summary>
        ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            string errMsg = null;
            errMsg = PreProcess();
            if (!string.IsNullOrEmpty(errMsg)) return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errMsg };
            errMsg = BillCodeProcessAction.BillIndexCodeRepetitionCheck(this.BillCode, dbHelper);
            if (!string.IsNullOrEmpty(errMsg)) return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errMsg };
            errMsg = NumericalProcessAction.NCompleteTotalChecker(ref NCompleteTotal, false);
            if (!string.IsNullOrEmpty(errMsg)) return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errMsg };
            errMsg = BaseChecker(enumBaseInfoChecker.Stype | enumBaseInfoChecker.DealBtypeCustomer | enumBaseInfoChecker.BtypeCustomer | enumBaseInfoChecker.Etype | enumBaseInfoChecker.Department | enumBaseInfoChecker.Stock | enumBaseInfoChecker.CurrencyGetStandardMoney | enumBaseInfoChecker.AcAccountWithCurrency, dbHelper);
            if (!string.IsNullOrEmpty(errMsg)) return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errMsg };
            return new ResultData() { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过！" };
        }

        /// <summary>
        /// Returns true when no message was produced. Header and details are written inside one
        /// transaction.
        /// </summary>
        public bool Save(out string result)
        {
            result = string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                dbHelper.BeginTransaction();
                try
                {
                    result = SaveBillIndex(dbHelper);
                    if (result != string.Empty) return false;

                    result = SaveDetails(dbHelper);

                    if (dbHelper.HasBegunTransaction) dbHelper.CommitTransaction();
                }
                catch (Exception ex)
                {
                    if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                    result = ex.Message;
                }
            }
            return String.IsNullOrEmpty(result);
        }

        /// <summary>
        /// Copies the header fields into BaseBillIndexModel and saves them. The new bill number id
        /// it returns is stored in BillNumberID, which SaveDetails writes into every detail row, so
        /// this must run first. MakerUserID is passed as Checke.
        /// </summary>
        public String SaveBillIndex(DbHelper dbHelper)
        {
            int billnumberID;
            string result = new BaseBillIndexModel
            {
                dbHelper = dbHelper
                ,
                BillType = this.BillType
                ,
                BillCode = this.BillCode
                ,
                BillDate = this.BillDate
                ,
                StypeId = this.StypeID
                ,
                DealBtypeId = this.DealBtypeID
                ,
                BtypeId = this.BtypeID
                ,
                EtypeId = this.EmployeeID
                ,
                DTypeId = this.DepartmentID
                ,
                KtypeId = this.StockID
                ,
                Cid = this.CurrencyID
                ,
                Rate = this.CurrencyRate
                ,
                Explain = this.Explain
                ,
                Comment = this.Comment
                ,
                AtypeId1 = this.AcAccountID
                ,
                LinkMan = LinkMan
                ,
                LinkTel = LinkTel
                ,
                LinkAddr = LinkAddr
                ,
                NCompleteTotal = this.NCompleteTotal
                ,
                CompleteTotal = this.CompleteTotal
                ,
                NTotalMoney = this.NTotalMoney
                ,
                TotalMoney = this.TotalMoney
                ,
                TotalQty = this.TotalQty
                ,
                Checke = MakerUserID
            }.Save(out billnumberID);
            this.BillNumberID = billnumberID;
            return result;
        }

        public String SaveDetails(DbHelper dbHelper)
        {
            // Rows are filled by position through the counter i, so the assignments below must
            // stay in the order of this array. Two names carry a trailing space and are used
            // exactly as written.
            string[] names = new string[] { "BillNumberID", "PTypeID ", "intIsUnit2", "JieJianBillNumberID", "JieJianID ", "JieJianPTypeID", "wxTotal", "Comment", "Serial", "OutFactoryDate", //10
            "STypeID", "itemid", "iscombined", "nqty", "unitrate", "goodsnumber", "cargoid" };

            DataTable tb = new DataTable();
            foreach (string name in names)
            {
                tb.Columns.Add(name);
            }
            foreach (RepairGetBackIniBillDetail detail in Details1)
            {
                DataRow dr = tb.NewRow();
                int i = 0;
                dr[names[i++]] = BillNumberID;
                dr[names[i++]] = detail.ProductId;
                // The intIsUnit2 column gets 0, the two JieJian id columns get -1, and
                // JieJianPTypeID gets an empty string.
                dr[names[i++]] = 0;
                dr[names[i++]] = -1;
                dr[names[i++]] = -1;
                dr[names[i++]] = "";
                dr[names[i++]] = detail.Total;
                // The Comment column takes detail.Base, Serial is left empty, and OutFactoryDate
                // takes the bill date.
                dr[names[i++]] = detail.Base;
                dr[names[i++]] = "";
                dr[names[i++]] = BillDate;
                dr[names[i++]] = StypeID;
                dr[names[i++]] = detail.FreeItemValueID;
                dr[names[i++]] = detail.FreeItemIsCombined ? 1 : 0;
                dr[names[i++]] = detail.NQty;
                dr[names[i++]] = detail.UnitRate;
                dr[names[i++]] = detail.GoodsNumber;
                dr[names[i++]] = detail.CargoId;
                tb.Rows.Add(dr);
            }

            try
            {
                // The whole table goes to the procedure as one parameter, so all detail rows are
                // inserted in a single call.
                dbHelper.AddParameter("@details", tb);
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertGetBackBillDT");
            }
            catch (Exception)
            {
                // The underlying exception is replaced with a fixed message. Save catches it and
                // rolls back.
                System.Text.StringBuilder errorString = new System.Text.StringBuilder();
                errorString.Append("创建单据明细失败！");
                throw new Exception(errorString.ToString());
            }
            // The return value of UpdateIniBillJs, given the two totals, becomes SaveDetails'
            // result, which Save passes back to its caller.
            return UpdateIniBillJs(0, 0, NTotalMoney, NCompleteTotal, dbHelper);
        }
    }

    /// <summary>
    /// A single line of the repair get-back bill, checked on its own by Process.
    /// </summary>
    public class RepairGetBackIniBillDetail : BaseBillDetail
    {

        /// <summary>
        /// Runs the checks in order and returns at the first failure with returnid -2 and the given
        /// row id. FloatUnitProcess may rewrite NQty and UnitRate through ref. Total must be
        /// non-negative, stay within the decimal places allowed for totals, and stay within the
        /// size allowed for totals.
        /// </summary>
        public ResultData Process(DbHelper dbHelper, ConfigInfo configInfo, int DetailCount)
        {
            string errMsg = null;

            errMsg = BasicProcess(eBasicProcess.Product | eBasicProcess.ProductUnitNonMUnit, dbHelper, configInfo);
            if (!string.IsNullOrEmpty(errMsg))
            {
                return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = errMsg };
            }

            errMsg = NumericalProcessAction.FloatUnitProcess(ProductId, NUnitId, 1, ref NQty, ref UnitRate);
            if (!string.IsNullOrEmpty(errMsg))
            {
                return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = errMsg };
            }

            if (Total < 0)
            {
                return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = "维修费不能小于0！" };
            }

            if (NumericalProcessAction.CheckDecimalFractionLenByType(Total, NumericalProcessAction.NumberType.Total) == false)
            {
                return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = "维修费用小数位数大于2位!" };
            }
            if (NumericalProcessAction.CheckDecimalSizeByType(Total, NumericalProcessAction.NumberType.Total) == false)
            {
                return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = "维修费用大小超出系统允许最大范围!" };
            }

            return new ResultData() { rowid = DetailCount, returnid = 0, errmsg = "验证通过！" };
        }
    }
}
