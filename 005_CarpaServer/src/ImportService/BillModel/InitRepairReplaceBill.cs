/*
 * Validates and saves an imported repair replacement bill made of a header and a list of detail
 * rows. DataProcess runs first: it checks the header through BillIndexProcess and each
 * InitRepairReplaceBillDetail through its Process method, writes one ResultData per spreadsheet
 * row, and totals the money of the details that pass. Save is called afterwards on its own
 * connection. Inside one transaction, SaveBillIndex writes the header and stores the new
 * BillNumberID. SaveDetails then sends all details to a stored procedure keyed by that ID and
 * updates the bill's settlement figures.
 */
using System;
using System.Collections.Generic;
using CarpaServer.ImportService.BillModel;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Common;
using System.Windows.Forms;
using CarpaServer.ImportService.BillProcessActions;

namespace CarpaServer.ImportService.BillModel
{
    public class InitRepairReplaceBill : InitBillBaseModel
    {
        /// <summary>
        /// The bill's detail rows. The first detail shares its row id with the header, so row ids
        /// run upward from the header row id in list order.
        /// </summary>
        public List<InitRepairReplaceBillDetail> Details1 = null;
        public string LinkMan = string.Empty;
        public string LinkTel = string.Empty;
        public string LinkAddr = string.Empty;

        /// <summary>
        /// Fixes the bill type to the repair-replacement voucher type, so the header saved later
        /// carries it.
        /// </summary>
        public InitRepairReplaceBill()
        {
            BillType = Convert.ToInt32(CarpaServer.Common.BillType.WX_REPLACE_VCHTYPE);
        }

        /// <summary>
        /// Returns true only when the header and every detail pass. The header entry goes into
        /// result first; the first detail's outcome is appended to that entry's message, and each
        /// later detail gets its own entry. Throws when all details pass but their summed Total is
        /// below the already settled amount.
        /// </summary>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            bool isBillDataException = false;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                #region 处理表头数据
                ResultData resultData = null;
                resultData = BillIndexProcess(dbHelper, billIndexRowID);
                result.Add(resultData);
                // On header failure no detail is checked, but each remaining row still gets a
                // neutral entry so the caller has one entry per row; e.g. header row 10 with 3
                // details adds entries for rows 11 and 12.
                if (resultData.returnid != 0)
                {
                    for (int i = 1; i < Details1.Count; i++)
                    {
                        result.Add(new ResultData() { rowid = billIndexRowID + i, returnid = 0, errmsg = " " });
                    }
                    return false;
                }
                #endregion


                // Rounds to cents before the comparison with the detail total at the end.
                NCompleteTotal = Math.Round(NCompleteTotal, 2);
                int detailCount = billIndexRowID;
                #region 处理表体数据

                foreach (InitRepairReplaceBillDetail detail in Details1)
                {
                    resultData = detail.Process(dbHelper, configInfo, detailCount++, StockID);
                    // Process echoes the row id it is given, so only the first detail matches the
                    // header row. Its text is appended to result[billIndexRowID], because
                    // detailCount has already been incremented; this requires result's position
                    // billIndexRowID to hold this bill's header entry.
                    if (resultData.rowid == billIndexRowID)
                    {
                        result[detailCount - 1].errmsg += string.Format("明细验证{0}：{1}", resultData.returnid == 0 ? "成功" : "失败", resultData.returnid == 0 ? string.Empty : resultData.errmsg);
                    }
                    else
                        result.Add(resultData);
                    // Only passing details add to NTotalMoney, and one failure anywhere makes the
                    // method return false.
                    if (resultData.returnid != 0)
                    {
                        isBillDataException = true;
                    }
                    else
                        NTotalMoney += detail.Total;
                }

                // TotalQty is the number of detail rows, not the sum of their quantities.
                TotalQty = (decimal)Details1.Count;
                #endregion
            }
            // Skipped when a detail failed, since the total then lacks the failing rows. Example:
            // details of 50 and 30 against a settled amount of 100 give 80 < 100 and throw; 80
            // against 80 passes.
            if (!isBillDataException)
                if (NTotalMoney < NCompleteTotal)
                    throw new Exception("已结算金额不能大于维修费用合计！");
            TotalMoney = NTotalMoney;
            return !isBillDataException;
        }

        /// <summary>
        /// Runs the header checks in a fixed order and stops at the first one that reports a
        /// message, returning it with returnid -2; success gives returnid 0. NCompleteTotalChecker
        /// takes the settled amount by reference, so DataProcess later rounds whatever value it
        /// leaves.
        /// </summary>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            string result = null;
            result = PreProcess();
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };

            result = BillCodeProcessAction.BillIndexCodeRepetitionCheck(BillCode, dbHelper);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };

            result = NumericalProcessAction.NCompleteTotalChecker(ref NCompleteTotal, false);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };

            // A single BaseChecker call validates every base record selected by the combined
            // flags.
            result = BaseChecker(enumBaseInfoChecker.Stype | enumBaseInfoChecker.DealBtypeCustomer | enumBaseInfoChecker.BtypeCustomer
                | enumBaseInfoChecker.Etype | enumBaseInfoChecker.Department
                | enumBaseInfoChecker.Stock |enumBaseInfoChecker.CurrencyGetStandardMoney | enumBaseInfoChecker.AcAccountWithCurrency,
                dbHelper);

            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = result };

            return new ResultData() { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过！" };
        }


        #region 保存数据到数据库

        /// <summary>
        /// 保存到数据库
        /// </summary>
        public bool Save(out string result)
        {
            result = string.Empty;
            // Opens its own connection, separate from the one DataProcess used; the totals set by
            // DataProcess must already be in place.
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                // Header and details are written in one transaction, so a failure in either is
                // rolled back by the catch below.
                dbHelper.BeginTransaction();
                try
                {
                    result = SaveBillIndex(dbHelper);
                    // If the header save reports anything other than an empty string, the method
                    // returns false here, before any detail is written and without committing.
                    if (result != string.Empty) return false;
                    result = SaveDetails(dbHelper);

                    if (dbHelper.HasBegunTransaction)
                        dbHelper.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // SaveDetails signals failure by throwing, so its message reaches the caller
                    // through this catch.
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.RollbackTransaction();
                    result = ex.Message;
                }
            }
            // SaveDetails returns null on success, so both null and empty count as success.
            return string.IsNullOrEmpty(result);
        }


        /// <summary>
        /// 保存表头
        /// </summary>   
        public string SaveBillIndex(DbHelper dbHelper)
        {
            int BillNumberid;
            // Copies the header fields into a BaseBillIndexModel and saves it. Its returned string
            // goes back to Save as the error text, and the generated bill id comes back through
            // the out parameter.
            string re = new BaseBillIndexModel()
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
                KtypeId = StockID,
                Cid = CurrencyID,
                Rate = CurrencyRate,
                Explain = Explain,
                Comment = Comment,
                AtypeId1 = AcAccountID,
                LinkMan = LinkMan,
                LinkTel = LinkTel,
                LinkAddr = LinkAddr,
                NCompleteTotal = NCompleteTotal,
                CompleteTotal = CompleteTotal,
                NTotalMoney = NTotalMoney,
                TotalMoney = TotalMoney,
                TotalQty = TotalQty,
                Checke = MakerUserID
            }.Save(out BillNumberid);
            // SaveDetails writes this id into every detail row, so this method must run before it.
            BillNumberID = BillNumberid;
            return re;
        }

        /// <summary>
        /// 保存到明细表
        /// </summary>   
        public string SaveDetails(DbHelper dbHelper)
        {
            // Each row below is filled positionally with i++, so adding, removing or reordering a
            // name here needs the same change in the assignments. The names also become the
            // DataTable columns sent to the stored procedure.
            string[] columeNames = { "BillNumberID", "PTypeID ", "intIsUnit2", 
                                     "JieJianBillNumberID", "JieJianID ", "JieJianPTypeID",

                                     "wxTotal", "Comment", "Serial", 
                                     "wxProperty", "OutFactoryDate", "InputCostPrice", 
                                     "GoodsNumber", "ProduceDate", "ValidDate", 
                                     "GoodsBTypeID", "GoodsCostPrice", "HandZeroCost ", "STypeID",

                                     "itemid", "iscombined",
                                     "nqty", "unitrate", "cargoid"  
                                    };
            //创建准备插入的数据表 准备开单;
            DataTable detailTable = new DataTable();
            foreach (string colume in columeNames)
            {
                detailTable.Columns.Add(colume);
            }
            DataRow detailRow;
            foreach (InitRepairReplaceBillDetail detail in Details1)
            {
                detailRow = detailTable.NewRow();
                int i = 0;
                // Per-line values come from the detail, bill-level values (id, date, stype) repeat
                // on every row, and the rest are fixed defaults.
                detailRow[columeNames[i++]] = BillNumberID;//BillNumberID
                detailRow[columeNames[i++]] = detail.ProductId;//PTypeID 
                detailRow[columeNames[i++]] = 0;//intIsUnit2 
                detailRow[columeNames[i++]] = -1;//JieJianBillNumberID 
                detailRow[columeNames[i++]] = -1;//JieJianID  
                detailRow[columeNames[i++]] = "";//JieJianPTypeID               

                detailRow[columeNames[i++]] = detail.Total;//wxTotal 
                detailRow[columeNames[i++]] = detail.Base;//Comment 
                detailRow[columeNames[i++]] = "";//Serial 
                // 0 for normal goods, 1 for repair goods, which is the only other value Process
                // accepts.
                detailRow[columeNames[i++]] = detail.WxProperty == "正常商品" ? 0 : 1;//wxProperty 
                detailRow[columeNames[i++]] = BillDate;//OutFactoryDate 
                detailRow[columeNames[i++]] = 0;//InputCostPrice 
                detailRow[columeNames[i++]] = detail.GoodsNumber;//GoodsNumber 
                detailRow[columeNames[i++]] = "";//ProduceDate 
                detailRow[columeNames[i++]] = "";//ValidDate 
                detailRow[columeNames[i++]] = "";//GoodsBTypeID 
                detailRow[columeNames[i++]] = 0;//GoodsCostPrice 
                detailRow[columeNames[i++]] = 0;//HandZeroCost  
                detailRow[columeNames[i++]] = StypeID;//STypeID  

                detailRow[columeNames[i++]] = detail.FreeItemValueID;//itemid                
                detailRow[columeNames[i++]] = detail.FreeItemIsCombined ? 1 : 0;//iscombined   
                detailRow[columeNames[i++]] = detail.NQty;
                detailRow[columeNames[i++]] = detail.UnitRate;
                detailRow[columeNames[i++]] = detail.CargoId;

                detailTable.Rows.Add(detailRow);
            }

            try
            {
                // The whole table travels as one table-valued parameter, so all details are
                // inserted by a single procedure call.
                dbHelper.AddParameter("@details",detailTable);
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertReplaceBillDT");
            }
            catch (Exception)
            {
                // Any failure is replaced by a generic message, which Save's catch turns into the
                // result before rolling back.
                throw new Exception("创建单据明细失败！");
            }

            // Records the bill's settlement state from the detail total and the settled amount
            // computed in DataProcess.
            UpdateIniBillJs(0, 0, NTotalMoney, NCompleteTotal, dbHelper);//更新单据结算情况

            // null tells Save the details were written.
            return null;
        }
        #endregion
    }





    /// <summary>
    /// One imported detail line. It adds the repair property to the shared detail fields and
    /// validates itself through Process.
    /// </summary>
    public class InitRepairReplaceBillDetail : BaseBillDetail
    {
        /// <summary>
        /// 维修属性
        /// </summary>
        public string WxProperty = string.Empty;
        /// <summary>
        /// Checks the line in order and returns the first failure with returnid -2, or returnid 0;
        /// every result carries the row id it was given. For normal goods it also resolves CargoId
        /// in the given stock, while repair goods skip that lookup.
        /// </summary>
        public ResultData Process(DbHelper dbHelper, ConfigInfo configInfo, int DetailCount, string stockId)
        {
            string result = null;

            string[] BtypeIDs = new string[] { "维修商品", "正常商品" };//定义维修商品类型
            if (Array.IndexOf(BtypeIDs, WxProperty) < 0)
                return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = "维修属性只能是‘维修商品’或者 ‘正常商品’" };

            // Resolves the product and its unit through the shared detail base before any quantity
            // work.
            result = BasicProcess(eBasicProcess.Product | eBasicProcess.ProductUnitNonMUnit, dbHelper, configInfo);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = result };

            if (WxProperty == "正常商品")
            {
                result = BillStockProcessAction.ProcessCargoInfo(stockId, CargoName,true, out CargoId, dbHelper, configInfo);
                if (!string.IsNullOrEmpty(result))
                    return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = result };
            }


            // Normalises quantity and unit rate for the chosen unit, updating NQty and UnitRate in
            // place.
            result = NumericalProcessAction.FloatUnitProcess(ProductId, NUnitId, 1, ref NQty, ref UnitRate);
            if (!string.IsNullOrEmpty(result))
                return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = result };


            if (Total < 0)
                return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = "维修费不能小于0！" };
            // A Total that totalRound would change is rejected rather than rounded silently; the
            // message treats this as more than two decimal places.
            decimal totalRound = NumericalProcessAction.totalRound(Total);
            if (!Total.Equals(totalRound))
                return new ResultData() { rowid = DetailCount, returnid = -2, errmsg = "维修费小数位数不能大于两位！" };

            return new ResultData() { rowid = DetailCount, returnid = 0, errmsg = "验证通过！" };
        }

    }
}
