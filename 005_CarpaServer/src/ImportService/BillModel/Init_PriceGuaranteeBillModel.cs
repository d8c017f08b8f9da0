/*
 * Validates one imported price-protection bill and writes it to the database. A bill is a header
 * plus detail lines, and each detail prices the drop from an old unit price to a new one over a
 * quantity. DataProcess opens its own connection and checks the header first. It then runs each
 * detail's Process and records one ResultData per import row, keyed by row number. Details that
 * pass fill CurProtectedTotal, which DataProcess sums into the header money fields. Save must
 * follow a successful DataProcess: in one transaction it writes the header, which sets
 * BillNumberID, and then writes the details, which carry that id.
 */
using System.Collections.Generic;
using System;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;
using CarpaServer;
using CarpaServer.Vch.NewVch.Models;

namespace CarpaServer.ImportService.BillModel
{
    public class Init_PriceGuaranteeBillModel : InitBillBaseModel
    {
        /// <summary>
        /// Detail lines in import order. A detail's position gives its row ID as an offset from the
        /// header row, in both DataProcess and the failure padding.
        /// </summary>
        public List<InitOchPriceProtectBillModelDetail> Details1;
                
        public Init_PriceGuaranteeBillModel()
        {
        }

        /// <summary>
        /// for batch import bill
        /// </summary>
        public bool DataProcess(List<ResultData> result,int billIndexRowID)
        {
            // Returns true only when the header passes, every detail passes and the settled amount
            // fits. Either way, result gets one entry per import row, starting with the header
            // row.
            bool flagError = false;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                ResultData resultData = null;
                //表头验证
                resultData = BillIndexProcess(dbHelper, billIndexRowID);
                result.Add(resultData);
                // When the header fails, the details are not checked. Filler entries with returnid
                // 0 and a blank message are added for rows billIndexRowID+1 through
                // billIndexRowID+Details1.Count-1. Example: a header at row 5 with 3 details adds
                // rows 6 and 7.
                if (resultData.returnid != 0)
                {
                    //其他明细设置
                    for (int i = 1; i < Details1.Count; ++i)
                    {
                        result.Add(new ResultData() { rowid = billIndexRowID + i, returnid = 0, errmsg = " " });
                    }
                    return false;
                }
                //明细验证
                int tempIndexRowID = billIndexRowID;
                // Only details that pass add to this sum, so a failed line never inflates the
                // totals.
                decimal sumProtectedTotal = 0; //明细累计价保金额
                // tempIndexRowID starts at the header row, so the first detail shares that row ID.
                // Its outcome is appended to the header entry's message instead of being added as
                // a new entry; each later detail adds its own entry. Example: for a header at row
                // 5, details get rows 5, 6 and 7.
                foreach (InitOchPriceProtectBillModelDetail detail in Details1)
                {
                    resultData = detail.Process(StypeID, BillType, dbHelper, configInfo, tempIndexRowID++);
                    if (resultData.rowid == billIndexRowID)
                        result[result.Count - 1].errmsg += string.Format("，明细验证{0}：{1}", resultData.returnid == 0 ? "成功" : "失败", resultData.returnid == 0 ? string.Empty : resultData.errmsg);
                    else
                        result.Add(resultData);
                    // A failing detail marks the bill as failed, but the loop goes on so every row
                    // still gets its own message.
                    if (resultData.returnid != 0)
                    {
                        flagError = true;
                    }
                    else
                    {
                        sumProtectedTotal += detail.CurProtectedTotal;
                        TotalQty += detail.Qty;
                    }
                }
                // The settled amount NCompleteTotal may not exceed the sum of the protection
                // amounts of the passing details.
                if (NCompleteTotal > sumProtectedTotal)
                {
                    flagError = true;
                    result[billIndexRowID].errmsg += "已结算原币金额不能大于应价保金额的合计!";
                }
                //金额
                CompleteTotal = NCompleteTotal;
                // Both total fields are set from the detail sum; SaveBillIndex writes these values
                // later.
                NTotalMoney = sumProtectedTotal;
                TotalMoney = sumProtectedTotal;
            }
            return !flagError;
        }

        /// <summary>
        /// Runs the header checks in a fixed order and stops at the first failure with returnid -2
        /// and that message. The order is PreProcess, the NCompleteTotal check, a database check
        /// for a repeated bill code, then the base-info checks.
        /// </summary>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            string errMsg = null;
            //表头预处理
            errMsg = PreProcess();
            if (!string.IsNullOrEmpty(errMsg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errMsg };
            // NCompleteTotal is passed by ref, so the checker may change the value that is later
            // compared and saved.
            errMsg = NumericalProcessAction.NCompleteTotalChecker(ref NCompleteTotal, false);
            if (!string.IsNullOrEmpty(errMsg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errMsg };
            //表头验证
            errMsg = BillCodeProcessAction.BillIndexCodeRepetitionCheck(BillCode, dbHelper);
            if (!string.IsNullOrEmpty(errMsg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errMsg };
            // The checked fields depend on the bill type. An OCHPriceProtectBill checks Etype and
            // Btype; any other type checks DealBtype and DTypeId. Stype, BillDate and Comment are
            // checked for every type.
            errMsg = BaseChecker((
                enumBaseInfoChecker.Stype |
                (BillType == CarpaServer.BillDefines.BillType.OCHPriceProtectBill ? enumBaseInfoChecker.Etype : enumBaseInfoChecker.DealBtype) |
                (BillType == CarpaServer.BillDefines.BillType.OCHPriceProtectBill ? enumBaseInfoChecker.Btype : enumBaseInfoChecker.DTypeId) |
                enumBaseInfoChecker.BillDate |
                enumBaseInfoChecker.Comment
                ), dbHelper);
            if (!string.IsNullOrEmpty(errMsg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errMsg };

            return new ResultData() { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过!" };
        }

        /// <summary>
        /// Success means result ends null or empty. SaveDetails returns null when it works, which
        /// is why IsNullOrEmpty is used here. Any exception rolls back the open transaction, and
        /// its message becomes result.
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
                    if (result != string.Empty)
                        return false;
                    // SaveDetails tags each row with BillNumberID, which SaveBillIndex has just
                    // set, so this order is required.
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

        public string SaveBillIndex(DbHelper dbHelper)
        {
            int billId;
            // Builds the header record from the fields that DataProcess filled and saves it
            // through the caller's helper, so it joins that transaction. An empty return means
            // success, which is what Save compares against.
            string res = new BaseBillIndexModel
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
                NCompleteTotal = NCompleteTotal,
                CompleteTotal = CompleteTotal,
                TotalQty = TotalQty,
                TotalMoney = TotalMoney,
                NTotalMoney = NTotalMoney,
                Checke = MakerUserID
            }.Save(out billId);

            // Kept on the model so that SaveDetails can link each detail row to the new header.
            BillNumberID = billId;

            return res;
        }

        /// <summary>
        /// Packs every detail into one DataTable and sends it to GP_InsertPriceProtectBillDT in a
        /// single call. Values are assigned by position through the counter c, so the order of
        /// assignments must follow columnNames. A new column must be added at the same position in
        /// both places.
        /// </summary>
        public string SaveDetails(DbHelper dbHelper)
        {
            //构造SQL语句
            string[] columnNames = new string[] { @"BillNumberID",@"PTypeID",@"OldTotal",@"Serial",@"OldPrice",
                @"NewPrice",@"Qty",@"Total",@"Comment",@"BillType",@"STypeID",@"Protectid",@"ItemId",@"IsCombined",@"goodsnumber"
            };
            DataTable changeDetails = new DataTable();
            for (int i = 0; i < columnNames.Length; ++i)
            {
                changeDetails.Columns.Add(columnNames[i]);
            }
            DataRow dr;
            foreach (InitOchPriceProtectBillModelDetail detail in Details1)
            {
                dr = changeDetails.NewRow();
                int c = 0;
                dr[columnNames[c++]] = BillNumberID;
                dr[columnNames[c++]] = detail.ProductId;
                dr[columnNames[c++]] = detail.ProtectedTotal;
                dr[columnNames[c++]] = string.Empty;
                dr[columnNames[c++]] = detail.OldPrice;
                dr[columnNames[c++]] = detail.NewPrice;
                dr[columnNames[c++]] = detail.Qty;
                dr[columnNames[c++]] = detail.CurProtectedTotal;
                dr[columnNames[c++]] = detail.CommentX;
                dr[columnNames[c++]] = BillType;
                dr[columnNames[c++]] = -1;
                dr[columnNames[c++]] = StypeID;
                dr[columnNames[c++]] = detail.FreeItemValueID;
                // The flag is stored as 1 or 0, not as a bool.
                dr[columnNames[c++]] = detail.FreeItemIsCombined ? 1 : 0;
                dr[columnNames[c++]] = detail.GoodsNumber;
                changeDetails.Rows.Add(dr);
            }

            // Any failure in the procedure call is replaced by a fixed message. Save's catch then
            // rolls back and returns that message.
            try
            {
                dbHelper.AddParameter("@details", changeDetails);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertPriceProtectBillDT");
            }
            catch (Exception)
            {
                throw new Exception("创建单据明细失败！");
            }
            return null;
        }
        
    }

    /// <summary>
    /// One detail line. The import fills the product lookup fields, prices, quantity and comment.
    /// Process resolves the product ids and computes the protection amount for the current run.
    /// </summary>
    public class InitOchPriceProtectBillModelDetail
    {
        public string ProductName = string.Empty;
        public string ProductUserCode = string.Empty;
        public string ProductId = string.Empty;
        public string FreeItemValueFullName = string.Empty;
        public int FreeItemValueID = 0;
        public bool FreeItemIsCombined = false;
        public string GoodsNumber = string.Empty;
        /// <summary>
        /// OldPrice, NewPrice and Qty start at DefaultNumberValue.PI. ProcessProtectedTotal treats
        /// that value as "not filled in" and reports it with a different message from a value that
        /// is zero or negative.
        /// </summary>
        public decimal OldPrice = DefaultNumberValue.PI;    //原价
        public decimal NewPrice = DefaultNumberValue.PI;    //现价
        public decimal Qty = DefaultNumberValue.PI;         //数量
        /// <summary>
        /// Set only by ProcessProtectedTotal after every check passes; DataProcess sums it across
        /// details.
        /// </summary>
        public decimal CurProtectedTotal = 0;   //本次价保金额
        public decimal ProtectedTotal = 0;
        public string CommentX = string.Empty;
        private string stypeID;

        /// <summary>
        /// Resolves the product from its user code, name, goods number and free-item name, writing
        /// ProductId, FreeItemValueID and FreeItemIsCombined through out parameters. It then
        /// validates the prices. The result is tagged with detailRowID: returnid -2 with the first
        /// error, or 0 on success.
        /// </summary>
        public ResultData Process(string stypeId, int billType, DbHelper dbHelper, ConfigInfo configInfo, int detailRowID)
        {
            stypeID = stypeId;
            string errMsg = null;
            bool negative;  //负数基本单位时，量纲>1上取
            errMsg = BillProductProcessAction.Process(ProductUserCode, ProductName, GoodsNumber,
                FreeItemValueFullName, out ProductId, out FreeItemValueID, out FreeItemIsCombined, out negative, dbHelper, configInfo, false);
            if (!string.IsNullOrEmpty(errMsg))
                return new ResultData() { rowid = detailRowID, returnid = -2, errmsg = errMsg };

            //处理价保金额
            errMsg = ProcessProtectedTotal(dbHelper, stypeID, billType);
            if (!string.IsNullOrEmpty(errMsg))
                return new ResultData() { rowid = detailRowID, returnid = -2, errmsg = errMsg };

            return new ResultData() { rowid = detailRowID, returnid = 0, errmsg = "验证通过!" };
        }
        /// <summary>
        /// 处理价保金额
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="stypeID"></param>
        /// <returns></returns>
        private string ProcessProtectedTotal(DbHelper dbHelper, string stypeID, int billType)
        {
            // The checks run in order: new price, old price, then quantity, each for being
            // positive, its size and its decimal places. Last, the new price may not exceed the
            // old one. The first failure's message is returned, and equal prices pass with a zero
            // amount.
            if (NewPrice <= 0)
            {
                if (NewPrice == DefaultNumberValue.PI)
                    return "必须填写新价格!";
                else
                    return "新价格必须大于零!";
            }
            else if (!NumericalProcessAction.CheckDecimalSizeByType(NewPrice, NumericalProcessAction.NumberType.Price))
                return "新价格过大, 请确认后重试!";
            else if (!NumericalProcessAction.CheckDecimalFractionLenByType(NewPrice, NumericalProcessAction.NumberType.Price))
                return "新价格小数位数不能大于4位!";
            else if (OldPrice <= 0)
            {
                if (OldPrice == DefaultNumberValue.PI)
                    return "必须填写原价格!";
                else
                    return "原价格必须大于零!";
            }
            else if (!NumericalProcessAction.CheckDecimalSizeByType(OldPrice, NumericalProcessAction.NumberType.Price))
                return "原价格过大, 请确认后重试!";
            else if (!NumericalProcessAction.CheckDecimalFractionLenByType(OldPrice, NumericalProcessAction.NumberType.Price))
                return "原价格小数位数不能大于4位!";
            else if (Qty <= 0)
            {
                if (Qty == DefaultNumberValue.PI)
                    return "必须填写数量!";
                else
                    return "数量必须大于零!";
            }
            else if (!NumericalProcessAction.CheckDecimalSizeByType(Qty, NumericalProcessAction.NumberType.Price))
                return "数量过大, 请确认后重试!";
            else if (!NumericalProcessAction.CheckDecimalFractionLenByType(Qty, NumericalProcessAction.NumberType.Price))
                return "数量小数位数不能大于4位!";
            else if (OldPrice < NewPrice)
                return "新价格必须小于旧价格";
            else
            {
                // Example: old price 12.50, new price 10.00 and quantity 4 give 10.00. totalRound
                // then rounds the amount, and the rounded value must still pass the Price size
                // check.
                CurProtectedTotal = (OldPrice - NewPrice) * Qty;
                CurProtectedTotal = NumericalProcessAction.totalRound(CurProtectedTotal);
                if (!NumericalProcessAction.CheckDecimalSizeByType(CurProtectedTotal, NumericalProcessAction.NumberType.Price))
                    return "累计价保过大, 请调整价格和数量信息后重试!";
            }

            // null means the line is valid; Process tests the result with IsNullOrEmpty.
            return null;
        }
    }
}
