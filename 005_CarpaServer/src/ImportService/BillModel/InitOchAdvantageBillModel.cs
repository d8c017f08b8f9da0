/*
 * Imports a rebate bill whose header fields come from InitBillBaseModel and whose rows sit in
 * Details1. DataProcess validates the header through BillIndexProcess and then every detail
 * through its Process method, appending one ResultData per row. It then checks the settled amount
 * against the summed rebate totals. Save depends on DataProcess having run, because the product
 * ids and rebate totals it writes are filled in there. SaveBillIndex stores the header and sets
 * BillNumberID, and SaveDetails then writes all details under that id in the same transaction.
 * Each detail gets its rebate by matching its quantity or amount to one tier of the named standard
 * for the branch.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;
using System.Data.SqlClient;
using CarpaServer.Vch.NewVch.Models;

namespace CarpaServer.ImportService.BillModel
{
    public class InitOchAdvantageBillModel : InitBillBaseModel
    {
        /// <summary>
        /// The bill's rows in import order. The first detail shares its row id with the header.
        /// </summary>
        public List<InitOchAdvantageBillModelDetail> Details1;
        public InitOchAdvantageBillModel()
        {

        }
        /// <summary>
        /// Appends to result so that entries line up with row ids counted from 0, which the later
        /// result[billIndexRowID] access relies on. Returns false when the header fails, any detail
        /// fails, or NCompleteTotal exceeds the rebate sum.
        /// </summary>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            bool breakLoop = false;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(this.connectData))
            {
                ResultData tmpResult = null;
                tmpResult = BillIndexProcess(dbHelper, billIndexRowID);
                result.Add(tmpResult);
                // When the header fails, details are not checked, but the remaining rows still get
                // placeholder results with returnid 0 and a one-space message so the row positions
                // stay aligned. The loop starts at 1 because the first detail shares the header
                // row; for example, a header at row 5 with 3 details adds rows 6 and 7.
                if (tmpResult.returnid != 0)
                {
                    for (int i = 1; i < Details1.Count; i++)
                    {
                        result.Add(new ResultData()
                        {
                            rowid = billIndexRowID + i,
                            returnid = 0,
                            errmsg = " "
                        });
                    }
                    return false;
                }
                int rowID = billIndexRowID;
                decimal vipPayTotal = 0;
                foreach (InitOchAdvantageBillModelDetail detail in Details1)
                {
                    // rowID starts at the header row, so the first detail's outcome is merged into
                    // the header message instead of being appended. For example, billIndexRowID 5
                    // with 3 details gives rows 5, 6 and 7.
                    tmpResult = detail.Process(this.StypeID, this.IsStandardMoney, this.CurrencyRate, this.calcType, dbHelper, this.configInfo, rowID++);
                    if (tmpResult.rowid == billIndexRowID)
                        result[result.Count - 1].errmsg += string.Format("，明细验证{0}：{1}",
                            tmpResult.returnid == 0 ? "成功" : "失败",
                            tmpResult.returnid == 0 ? string.Empty : tmpResult.errmsg);
                    else result.Add(tmpResult);
                    // A failing detail does not stop the loop, so every detail is still checked
                    // and reported.
                    if (tmpResult.returnid != 0)
                    {
                        breakLoop = true;
                    }
                    else
                    {
                        vipPayTotal += detail.AdvantageTotal;
                        // These fields are assigned rather than summed, so after the loop they
                        // hold the last passing detail's values; only vipPayTotal sums all passing
                        // details.
                        TotalQty =  detail.AdvantageNumOrTotal;
                        NTotalMoney = detail.AdvantageTotal;
                        TotalMoney = NTotalMoney;
                    }
                }
                // NCompleteTotal may not exceed the summed rebate totals. For example, 120 against
                // details of 50 and 60 (sum 110) fails, with the message on the header row.
                if (NCompleteTotal > vipPayTotal)
                {
                    breakLoop = true;
                    result[billIndexRowID].errmsg += "已结算原币金额不能大于返利金额的合计!";
                }
            }
            return !breakLoop;
        }
        /// <summary>
        /// Header checks run in this order, and the first failure returns returnid -2 on the header
        /// row: PreProcess, the duplicate bill code check, the NCompleteTotal numeric check, then
        /// the combined base-info checks.
        /// </summary>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            string error = null;
            error = PreProcess();
            if (!string.IsNullOrEmpty(error))
                return new ResultData()
                {
                    rowid = billIndexRowID,
                    returnid = -2,
                    errmsg = error
                };
            error = BillCodeProcessAction.BillIndexCodeRepetitionCheck(this.BillCode, dbHelper);
            if (!string.IsNullOrEmpty(error))
                return new ResultData()
                {
                    rowid = billIndexRowID,
                    returnid = -2,
                    errmsg = error
                };
            // NCompleteTotal is passed by ref, so the checker may change the value that is later
            // compared and saved.
            error = NumericalProcessAction.NCompleteTotalChecker(ref NCompleteTotal, false);
            if (!string.IsNullOrEmpty(error))
                return new ResultData()
                {
                    rowid = billIndexRowID,
                    returnid = -2,
                    errmsg = error
                };
            error = null;
            // For bill type 150 the deal btype and dtype are checked in place of btype and etype.
            // The date, currency, stype, account and NComplete checks apply to every type.
            error = BaseChecker(enumBaseInfoChecker.BillDateChecker
                                | (this.BillType == 150 ? enumBaseInfoChecker.DealBtypeIDChecker : enumBaseInfoChecker.BtypeIDChecker)
                                | (this.BillType == 150 ? enumBaseInfoChecker.DtypeIDChecker : enumBaseInfoChecker.EtypeIDChecker)
                                | enumBaseInfoChecker.CurrencyIDChecker
                                | enumBaseInfoChecker.StypeIDChecker
                                | enumBaseInfoChecker.AcAccountIDChecker
                                | enumBaseInfoChecker.NCompleteIDChecker
                                , dbHelper);
            if (!string.IsNullOrEmpty(error))
                return new ResultData()
                {
                    rowid = billIndexRowID,
                    returnid = -2,
                    errmsg = error
                };
            return new ResultData()
            {
                rowid = billIndexRowID,
                returnid = 0,
                errmsg = "表头验证通过!"
            };
        }
        /// <summary>
        /// 保存单据
        /// </summary>
        public bool Save(out string result)
        {
            // Both writes share one transaction. A non-empty header result returns false without
            // committing, and the using block still disposes dbHelper. Any exception, including
            // the generic one from SaveDetails, rolls back and becomes the result message, and
            // true means the result ended null or empty.
            result = string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(this.connectData))
            {
                dbHelper.BeginTransaction();
                try
                {
                    // The header must be written first, because SaveDetails uses the BillNumberID
                    // that this call sets.
                    result = this.SaveBillIndex(dbHelper);
                    if (result != string.Empty)
                        return false;
                    result = this.SaveDetails(dbHelper);
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.CommitTransaction();
                }
                catch (Exception e)
                {
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.RollbackTransaction();
                    result = e.Message;
                }
            }
            return string.IsNullOrEmpty(result);
        }
        /// <summary>
        /// 写入BillIndex
        /// </summary>
        /// <param name="dbHelper"></param>
        public string SaveBillIndex(DbHelper dbHelper)
        {
            // BaseBillIndexModel.Save returns an error string and gives the new bill id through
            // returnid, which is kept in BillNumberID for the detail rows.
            int returnid;
            string result = new BaseBillIndexModel()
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
                NCompleteTotal = this.NCompleteTotal
            }.Save(out returnid);
            this.BillNumberID = returnid;
            return result;
        }
        /// <summary>
        /// 写入对应的子表
        /// </summary>
        /// <param name="dbHelper"></param>
        public string SaveDetails(DbHelper dbHelper)
        {
            // Each row is filled by stepping i through this array, so the order of the assignments
            // below must match it; adding a column means adding its value at the same position.
            string[] columns = { "BillNumberID", "Serial", "PTypeID", "StartDate", "EndDate", "StandardCode", "Type", "Qty", "Total", "Comment", "BillType", "STypeID","ItemId","IsCombined","goodsnumber" };
            DataTable dt = new DataTable();
            int i = 0;
            for (; i < columns.Length; i++)
            {
                dt.Columns.Add(columns[i]);
            }
            DataRow tmpRow;
            foreach (InitOchAdvantageBillModelDetail p in this.Details1)
            {
                tmpRow = dt.NewRow();
                i = 0;
                tmpRow[columns[i++]] = this.BillNumberID;
                tmpRow[columns[i++]] = string.Empty;
                tmpRow[columns[i++]] = p.ProductId;
                tmpRow[columns[i++]] = p.StartDate;
                tmpRow[columns[i++]] = p.EndDate;
                tmpRow[columns[i++]] = p.AdvantageStandardCode;
                // ASType is stored as its enum number, 1 for ByQty or 2 for ByTotalMoney, the same
                // values read from the type column of Advantage_standard.
                tmpRow[columns[i++]] = Convert.ToInt32(p.ASType);
                tmpRow[columns[i++]] = p.AdvantageNumOrTotal;
                tmpRow[columns[i++]] = p.AdvantageTotal;
                tmpRow[columns[i++]] = p.CommentX;
                tmpRow[columns[i++]] = this.BillType;
                tmpRow[columns[i++]] = this.StypeID;
                tmpRow[columns[i++]] = p.FreeItemValueID;
                tmpRow[columns[i++]] = p.FreeItemIsCombined?1:0;
                tmpRow[columns[i++]] = p.GoodsNumber;
                dt.Rows.Add(tmpRow);
            }
            try
            {
                // All details go to GP_InsertAdvantageBillDT as the single @details parameter, so
                // one procedure call inserts every row.
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertAdvantageBillDT");
            }
            catch (Exception)
            {
                // Any failure is replaced by a generic message, which Save catches in order to
                // roll back. On success the method returns null.
                throw new Exception("创建单据明细失败！");
            }
            return null;
        }
    }
    /// <summary>
    /// One spreadsheet row of a rebate bill, holding the imported values and, after Process, the
    /// resolved product and the computed rebate total.
    /// </summary>
    public class InitOchAdvantageBillModelDetail
    {
        private string stypeID;
        public string ProductName = string.Empty;
        public string ProductUserCode = string.Empty;
        public string ProductId = string.Empty;
        public string FreeItemValueFullName = string.Empty;
        public int FreeItemValueID = 0;
        public bool FreeItemIsCombined = false;
        public DateTime StartDate = DateTime.MinValue;
        public DateTime EndDate = DateTime.MinValue;
        public string AdvantageStandardName = string.Empty;
        public string AdvantageStandardCode = string.Empty;
        public AdvantageStandardType ASType = AdvantageStandardType.ByQty;
        public List<decimal> HighValues = null;
        public List<decimal> LowVaules = null;
        public List<decimal>AdvantagePerValue = null;
        public decimal AdvantageNumOrTotal = DefaultNumberValue.PI;
        public decimal AdvantageTotal = 0;
        public string GoodsNumber = string.Empty;
        public string CommentX = string.Empty;
        public InitOchAdvantageBillModelDetail()
        {
            // The tier lists start empty, and CalcAdvantageTotal fills them from the standard's
            // rows.
            HighValues = new List<decimal>();
            LowVaules = new List<decimal>();
            AdvantagePerValue = new List<decimal>();
        }
        /// <summary>
        /// 明细表验证入口
        /// </summary>
        /// <param name="stypeId"></param>
        /// <param name="isStandardMoney"></param>
        /// <param name="currencyRate"></param>
        /// <param name="calcType"></param>
        /// <param name="dbHelper"></param>
        /// <param name="configInfo"></param>
        /// <param name="detailRowID"></param>
        /// <returns></returns>
        public ResultData Process(string stypeId, bool isStandardMoney, decimal currencyRate, CalcType calcType, DbHelper dbHelper, ConfigInfo configInfo, int detailRowID)
        {
            this.stypeID = stypeId;
            string error = null;
            bool isSet = false;
            // Resolves the product from user code, name, goods number and free item name, writing
            // ProductId, FreeItemValueID and FreeItemIsCombined straight through out arguments.
            error = BillProductProcessAction.Process(this.ProductUserCode,
                this.ProductName,
                this.GoodsNumber,
                this.FreeItemValueFullName,
                out this.ProductId,
                out this.FreeItemValueID,
                out this.FreeItemIsCombined,
                out isSet,
                dbHelper,
                configInfo,
                false
                );
            if (!string.IsNullOrEmpty(error))
            {
                return new ResultData()
                {
                    rowid = detailRowID,
                    returnid = -2,
                    errmsg = error
                };
            }
            // The rebate is computed only when the product resolved; any error returns returnid -2
            // for this row.
            error = CalcAdvantageTotal(dbHelper, this.stypeID);
            if (!string.IsNullOrEmpty(error))
            {
                return new ResultData()
                {
                    rowid = detailRowID,
                    returnid = -2,
                    errmsg = error
                };
            }
            return new ResultData()
            {
                rowid = detailRowID,
                returnid = 0,
                errmsg = "验证通过!"
            };
        }
        private string CalcAdvantageTotal(DbHelper dbHelper,string stypeID)
        {
            // A zero or negative quantity or amount is rejected before any query runs.
            if (AdvantageNumOrTotal <= 0)
                return "返利数量或金额必须大于零";
            // A parameterised query for the standard's tiers in this branch, ordered by lowqty
            // ascending so that earlier tiers cover lower ranges.
            string sql = "SELECT"
                                +" standardcode,"
                                +" type,"
                                +" dates,"
                                +" lowqty,"
                                +" highqty,"
                                +" advantage_total"
                        + " FROM dbo.Advantage_standard"
                        + " WHERE Stypeid = @stypeid"
                        +" AND StandardName = @StandardName"
                        + " ORDER BY lowqty ";
            dbHelper.AddParameter("@stypeid", stypeID);
            dbHelper.AddParameter("@StandardName", AdvantageStandardName);
            IHashObjectList objs = dbHelper.Select(sql);
            if (objs == null
                || objs.Count == 0)
            {
                return "返利标准不存在或不属于当前分支机构";
            }
            // The type and code are taken from the first tier row only; any type other than 1 or 2
            // fails.
            int type = objs[0].GetValue<int>("type", 0);
            if (type == 1)
                ASType = AdvantageStandardType.ByQty;
            else if (type == 2)
                ASType = AdvantageStandardType.ByTotalMoney;
            else
                return "返利标准信息读取错误!";
            AdvantageStandardCode = objs[0].GetValue<string>("standardcode", string.Empty) ?? string.Empty;
            if (string.IsNullOrEmpty(AdvantageStandardCode))
                return "返利标准信息读取错误!";
            for (int i = 0; i < objs.Count; i++)
            {
                IHashObject obj = objs[i];
                LowVaules.Add(objs[i].GetValue<decimal>("lowqty", DefaultNumberValue.PI));
                HighValues.Add(objs[i].GetValue<decimal>("highqty", DefaultNumberValue.PI));
                AdvantagePerValue.Add(objs[i].GetValue<decimal>("advantage_total", DefaultNumberValue.PI));
            }
            decimal ret1 = 0;
            // Picks the first tier whose range contains the value, with both bounds inclusive, so
            // a value on a shared boundary takes the lower tier.
            for (int j=0; j < LowVaules.Count; j++)
            {
                if (AdvantageNumOrTotal <= HighValues[j]
                    && AdvantageNumOrTotal >= LowVaules[j])
                {
                    ret1 = AdvantagePerValue[j];
                    break;
                }
            }
            // A zero rate reports a missing tier, whether no tier matched or the matching tier's
            // rate is 0.
            if (ret1.Equals(0m))
                return "选择的返利标准中没有关于该销售量货金额的设置!";
            // ByQty multiplies by the rate, and ByTotalMoney treats the rate as a percentage. For
            // example, 30 units in a 20–50 tier with rate 2 gives 60, and an amount of 1000 with
            // rate 5 gives 50.
            switch (ASType)
            {
                case AdvantageStandardType.ByQty:
                    AdvantageTotal = AdvantageNumOrTotal * ret1;
                    break;
                case AdvantageStandardType.ByTotalMoney:
                    AdvantageTotal = AdvantageNumOrTotal * (ret1 / 100);
                    break;
            }
            return null;
        }
        /// <summary>
        /// The numbers match the type column of Advantage_standard and are saved as the detail's
        /// Type.
        /// </summary>
        public enum AdvantageStandardType : int
        {
            ByQty = 1, ByTotalMoney = 2
        }
    }
}
