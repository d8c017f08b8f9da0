/*
 * Validates and saves one imported repair-dispatch bill whose lines come in two lists: Details1 is
 * checked against the inbound warehouse and written as "I" rows, and Details2 is checked against
 * the outbound warehouse and written as "O" rows. DataProcess must run first. It validates the
 * header through BillIndexProcess, which resolves the warehouse, product and repair-handler ids
 * into fields, then validates each line and accumulates TotalQty, NTotalMoney and TotalMoney. Save
 * then reuses those fields inside one transaction. It writes the header through
 * BaseBillIndexModel, which yields BillNumberID, and then writes both line sets through the same
 * stored procedure.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data;
using CarpaServer.ImportService.BillProcessActions;

namespace CarpaServer.ImportService.BillModel
{
    /// <summary>
    /// 维修出库单文件导入模型
    /// </summary>
    public class GotoRepairIniBill : InitBillBaseModel
    {
        public string StockOutId = null;//出库仓库
        public string StockInId = null;//入库仓库
        /// <summary>
        /// Inbound lines: each is validated against StockInId, has its repair property forced to
        /// the repair-goods value and is saved with zero price and total.
        /// </summary>
        public List<GotoRepairInitBillDetail> Details1;//明细
        /// <summary>
        /// Outbound lines: each is validated against StockOutId, must carry a price, and its total
        /// is what NTotalMoney counts.
        /// </summary>
        public List<GotoRepairInitBillDetail> Details2;//明细
        public string PtypeName = string.Empty;
        public string PtypeId = string.Empty;
        public string Serial = string.Empty;
        /// <summary>
        /// DateTime.MinValue means no purchase date was given, and BillIndexProcess then skips the
        /// date check.
        /// </summary>
        public DateTime BuyDate = DateTime.MinValue;
        public string ErrDes = string.Empty;
        public string WxMan = string.Empty;
        public string LinkMan = string.Empty;
        public string LinkTel = string.Empty;
        public string LinkAddr = string.Empty;
        public string StockOut = string.Empty;
        public string StockIn = string.Empty;
        /// <summary>
        /// Repair fee: rejected when negative, rounded to two places and added on top of the
        /// outbound line totals.
        /// </summary>
        public decimal WxTotal = 0m;
        public GotoRepairIniBill()
        {
            // Fixes the bill type in the constructor, so callers do not set it.
            BillType = Convert.ToInt32(Common.BillType.WX_GOTO_VCHTYPE);
        }

        /// <summary>
        /// 数据处理
        /// </summary>
        /// <param name="result">保存验证结果信息</param>
        /// <param name="billIndexRowID">验证结果计数</param>
        /// <returns></returns>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            // Set when any line fails; lines keep being checked after a failure so that every line
            // still gets its own result entry.
            bool parameerrorByDetails = false;//是否存在明细数据报错
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                ResultData resultTemp = null;
                resultTemp = BillIndexProcess(dbHelper, billIndexRowID);
                result.Add(resultTemp);
                // On a header failure no line is checked, but placeholder entries are added. With
                // 2 inbound and 3 outbound lines, j runs from 0 to 3, giving four entries with
                // returnid 0 and ids billIndexRowID to billIndexRowID+3; together with the header
                // entry that makes one entry per line.
                if (resultTemp.returnid != 0)
                {
                    for (int j = 0; j < Details2.Count+Details1.Count - 1; j++)
                        result.Add(new ResultData() { rowid = billIndexRowID + j, returnid = 0, errmsg = " " });
                    return false;
                }

                // Rounds the settled amount to two places before it is compared with the bill
                // total at the end.
                NCompleteTotal = Math.Round(NCompleteTotal, 2);
                // Never incremented: each line's result row id is its own RowCount offset from
                // this value, so a line with RowCount 0 lands on the header row.
                int detailRowID = billIndexRowID;
                foreach (GotoRepairInitBillDetail d in Details1)
                {
                    resultTemp = d.Process(StockInId, true, dbHelper, configInfo, detailRowID);
                    // A line result on the header's row is merged into the header entry's message
                    // instead of being added. This indexes result by billIndexRowID, so the header
                    // entry must sit at that index in the list.
                    if (resultTemp.rowid == billIndexRowID)
                        result[billIndexRowID].errmsg += string.Format("明细验证{0}：{1}", resultTemp.returnid == 0 ? "成功" : "失败", resultTemp.returnid == 0 ? string.Empty : resultTemp.errmsg);
                    else
                        result.Add(resultTemp);
                    // Only successful lines count toward quantity: inbound quantities raise
                    // TotalQty and outbound ones lower it, so 2 in and 0.5 out move it by 1.5.
                    if (resultTemp.returnid != 0)
                    {
                        parameerrorByDetails = true;
                    }
                    else
                        TotalQty += d.Qty;
                }
                foreach (GotoRepairInitBillDetail d in Details2)
                {
                    resultTemp = d.Process(StockOutId, false, dbHelper, configInfo, detailRowID);
                    if (resultTemp.rowid == billIndexRowID)
                        result[billIndexRowID].errmsg += string.Format("明细验证{0}：{1}", resultTemp.returnid == 0 ? "成功" : "失败", resultTemp.returnid == 0 ? string.Empty : resultTemp.errmsg);
                    else
                        result.Add(resultTemp);
                    if (resultTemp.returnid != 0)
                    {
                        parameerrorByDetails = true;
                    }
                    else
                    {
                        // Only outbound lines carry money; inbound lines are saved with zero
                        // totals and are not added.
                        NTotalMoney += d.Total;
                        TotalQty -= d.Qty;
                    }
                }
            }
            WxTotal = Math.Round(WxTotal, 2);
            // Example: outbound totals of 80 plus a repair fee of 20 give 100; a settled amount of
            // 120 then throws below.
            NTotalMoney += WxTotal;
 
            // This case throws instead of returning false, so callers must catch it; the check is
            // skipped when a line has already failed.
            if (!parameerrorByDetails && NTotalMoney < NCompleteTotal)
                throw new Exception("已结算金额不能大于维修费用合计！");
            // No currency conversion is applied: the standard-money total is set equal to the
            // original-currency total.
            TotalMoney = NTotalMoney;
            return !parameerrorByDetails;
        }

        /// <summary>
        /// 验证表头
        /// </summary>
        /// <returns></returns>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            // Runs the header checks in a fixed order and returns at the first failure with
            // returnid -2 and that check's message. Resolved ids (StockInId, StockOutId, PtypeId)
            // are written through out arguments, and WxMan may be rewritten through ref by
            // ProcessWx.
            string result = null;
            //基本信息检查 + 改单据号检查 + 非空检查
            result = PreProcess();
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };

            //单号是否在本系统中已存在
            result = BillCodeProcessAction.BillIndexCodeRepetitionCheck(BillCode, dbHelper);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };

            //完成金额检查
            result = NumericalProcessAction.NCompleteTotalChecker(ref NCompleteTotal, false);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };

            //检查分支机构、客户、公司等信息
            result = BaseChecker(enumBaseInfoChecker.Stype | enumBaseInfoChecker.DealBtypeCustomer
                | enumBaseInfoChecker.BtypeCustomer | enumBaseInfoChecker.Etype
                | enumBaseInfoChecker.Department | enumBaseInfoChecker.CurrencyGetStandardMoney | enumBaseInfoChecker.AcAccountWithCurrency, dbHelper);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };
            else
                if (BuyDate != DateTime.MinValue)
                {
                    // A given purchase date must fall after 1900-01-01; a date exactly equal to it
                    // is rejected too.
                    if (BuyDate <= new DateTime(1900, 1, 1))
                    {
                        return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = "购买时间应该大于1900-01-01" };
                    }
                }
            result = null;
            //维修经办人 不能是基本项目里的名称 也可以为空
            result = EmployeeProcessAction.ProcessWx(ref WxMan, dbHelper);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };

            //获取入库仓库及其权限检查
            if (Details1.Count == 0)
            {
                // With no inbound lines, the inbound warehouse name must be the empty string and
                // StockInId stays null; a null StockIn also fails this comparison.
                if (StockIn != "")
                    return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = "没有入库明细入库仓库必须为空！" };
            }
            else
            {
                result = null;
                // Resolves the inbound warehouse name to StockInId, checking it against the branch
                // and the user's stock-in rights.
                result = BillStockProcessAction.ProcessStockInfo(StockIn, StypeID, out StockInId, dbHelper, configInfo, BillStockProcessAction.StockType.In);
                if (!string.IsNullOrEmpty(result))
                    return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };
            }
            //获取出库仓库及其权限检查
            if (Details2.Count == 0)
            {
                // Same rule for outbound lines; StockOutId then stays null and is saved as the
                // header's KtypeId.
                if (StockOut != "")
                    return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = "没有出库明细入库仓库必须为空！" };
            }
            else
            {   
                result = null;
                result = BillStockProcessAction.ProcessStockInfo(StockOut, StypeID, out StockOutId, dbHelper, configInfo, BillStockProcessAction.StockType.Out);
                if (!string.IsNullOrEmpty(result))
                    return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };
            }

            //维修商品
            result = BillProductProcessAction.Process(PtypeName, out PtypeId, dbHelper, configInfo);
            // The repaired product's name was resolved to PtypeId by the call above; the repair
            // fee is checked only after that lookup succeeds.
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };
            else
            {
                if (WxTotal < 0)
                    return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = "维修费用不能为负！" };
                // This success text starts the header entry's message; line results merged later
                // are appended to it.
                return new ResultData() { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过！" };
            }
        }
        /// <summary>
        /// 保存数据到数据库
        /// </summary>
        /// <param name="result">保存验证结果信息</param>
        /// <returns></returns>
        public bool Save(out string result)
        {
            // Header and lines are written in one transaction. Any exception, including the
            // fixed-message ones SaveDetails throws, rolls the transaction back, and its message
            // becomes result.
            result = string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                dbHelper.BeginTransaction();
                try
                {
                    result = SaveBillIndex(dbHelper);
                    // A non-empty header result leaves without committing.
                    if (result != string.Empty)
                        return false;
                    // SaveDetails returns the text from UpdateIniBillJs, and a non-empty text
                    // makes Save return false.
                    result = SaveDetails(dbHelper);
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
            // Copies the validated header fields, including the repair-specific ones and both
            // warehouse ids, into BaseBillIndexModel. Its Save hands back the new bill id, which
            // SaveDetails stamps on every line row.
            int billcode;
            string result = new BaseBillIndexModel()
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
                KtypeId = StockOutId,
                KtypeId2 = StockInId,
                Cid = CurrencyID,
                Rate = CurrencyRate,
                Explain = Explain,
                Comment = Comment,
                AtypeId1 = AcAccountID,
                WxTotal = WxTotal,
                Serial=this.Serial,
                BuyDate=BuyDate,
                ErrDes=ErrDes,
                LinkMan=LinkMan,
                LinkTel=LinkTel,
                LinkAddr=LinkAddr,
                PtypeId=PtypeId,
                NCompleteTotal = NCompleteTotal,
                CompleteTotal = CompleteTotal,
                NTotalMoney = NTotalMoney,
                TotalMoney = TotalMoney,
                TotalQty=TotalQty,
                Checke = MakerUserID
            }.Save(out billcode);
            BillNumberID = billcode;
            return result;
        }

        /// <summary>
        /// Builds one DataTable, fills it with the outbound lines and sends it to
        /// GP_Wx_InsertGotoBillDT. It then clears the rows, refills the table with the inbound
        /// lines and sends it again; the bill-total update runs last.
        /// </summary>
        public string SaveDetails(DbHelper dbHelper)
        {
            // The row-filling loops assign values by position through p++, so these 24 names must
            // stay in the same order as the assignments below. The names are used exactly as
            // written, trailing spaces included.
            string[] colName = { "BillNumberID", "InOrOut", "PTypeID ", "Qty", "intIsUnit2", "Price", "Total ", "Comment", "Serial","wxProperty","OutFactoryDate","InputCostPrice","GoodsNumber",
                                   "ProduceDate","ValidDate","GoodsBTypeID","GoodsCostPrice","HandZeroCost","STypeID","itemid","iscombined","nqty","unitrate","cargoid"};
            DataTable drTable = new DataTable();
            foreach (string key in colName)
            {
                // Columns are added without a type, so they take DataColumn's default string type
                // and every value is stored as text.
                drTable.Columns.Add(key);
            }

            foreach (GotoRepairInitBillDetail gri in Details2)
            {
                DataRow dr = drTable.NewRow();
                int p = 0;             
                dr[colName[p++]] = BillNumberID;
                // "O" marks an outbound row, which carries the line's price and total.
                dr[colName[p++]] = "O";
                dr[colName[p++]] = gri.ProductId;
                dr[colName[p++]] = gri.Qty;
                dr[colName[p++]] = 0;
                dr[colName[p++]] = gri.Price;
                dr[colName[p++]] = gri.Total;
                dr[colName[p++]] = gri.Base;
                dr[colName[p++]] = "";
                // wxProperty is 0 for normal goods and 1 for anything else, which after validation
                // means repair goods.
                dr[colName[p++]] = gri.WxProperty == "正常商品" ? 0 : 1;
                dr[colName[p++]] = BillDate;
                dr[colName[p++]] = 0;
                dr[colName[p++]] = gri.GoodsNumber;
                dr[colName[p++]] = "";
                dr[colName[p++]] = "";
                dr[colName[p++]] = "";
                // GoodsBTypeID is -1 on outbound rows and 0 on inbound rows.
                dr[colName[p++]] = -1;
                dr[colName[p++]] = 0;
                dr[colName[p++]] = StypeID;
                dr[colName[p++]] = gri.FreeItemValueID;
                dr[colName[p++]] = gri.FreeItemIsCombined ? 1 : 0;
                dr[colName[p++]] = gri.NQty;
                dr[colName[p++]] = gri.UnitRate;
                dr[colName[p++]] = gri.CargoId;
                drTable.Rows.Add(dr);
            }
            try
            {
                dbHelper.AddParameter("@details", drTable);
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertGotoBillDT");
            }
            catch (Exception)
            {
                // Any failure of the procedure call is replaced by a fixed message; Save's catch
                // then rolls back and reports it.
                throw new Exception("创建单据出库明细失败！");
            }

            // Clear removes the outbound rows but keeps the columns for the inbound pass.
            drTable.Clear();

            foreach (GotoRepairInitBillDetail gri in Details1)
            {
                DataRow dr = drTable.NewRow();
                int p = 0;
                dr[colName[p++]] = BillNumberID;
                // "I" marks an inbound row; its price and total are written as zero.
                dr[colName[p++]] = "I";
                dr[colName[p++]] = gri.ProductId;
                dr[colName[p++]] = gri.Qty;
                dr[colName[p++]] = 0;
                dr[colName[p++]] = 0;
                dr[colName[p++]] = 0;
                dr[colName[p++]] = gri.Base;
                dr[colName[p++]] = "";
                dr[colName[p++]] = gri.WxProperty == "正常商品" ? 0 : 1;
                dr[colName[p++]] = BillDate;
                dr[colName[p++]] = 0;
                dr[colName[p++]] = gri.GoodsNumber;
                dr[colName[p++]] = "";
                dr[colName[p++]] = "";
                dr[colName[p++]] = "";
                dr[colName[p++]] = 0;
                dr[colName[p++]] = 0;
                dr[colName[p++]] = StypeID;
                dr[colName[p++]] = gri.FreeItemValueID;
                dr[colName[p++]] = gri.FreeItemIsCombined ? 1 : 0;
                dr[colName[p++]] = gri.NQty;
                dr[colName[p++]] = gri.UnitRate;
                dr[colName[p++]] = gri.CargoId;
                drTable.Rows.Add(dr);
            }
            try
            {
                dbHelper.AddParameter("@details", drTable);
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertGotoBillDT");
            }
            catch (Exception){
                throw new Exception("创建单据入库明细失败！");
            }
            // Passes the bill's original-currency total and settled amount; the returned text
            // becomes SaveDetails' result.
            return UpdateIniBillJs(0, 0, NTotalMoney, NCompleteTotal, dbHelper);
        }
    }
}
