/*
 * Models an initial sale exchange bill for import. The header names a stock-out warehouse and a
 * stock-in warehouse; Details1 holds goods coming in and Details2 holds goods going out.
 * DataProcess validates the header through BillIndexProcess and then each detail, appending one
 * ResultData per row to the shared result list and accumulating quantities and totals. Save then
 * writes the header and both detail sets in one transaction. DataProcess must succeed before Save,
 * because it resolves the warehouse and detail IDs and the totals that SaveDetails uses.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Galbenia.Web.Script;

using CarpaServer.ImportService.BillProcessActions;
using CarpaServer.Common;

namespace CarpaServer.ImportService.BillModel
{
    public class InitSaleExchangeModelBill : InitBillBaseModel
    {
        /// <summary>
        /// Warehouse IDs resolved from StockOut and StockIn by BillIndexProcess; they stay null
        /// until DataProcess has run.
        /// </summary>
        public string StockOutId;
        public string StockInId;
        public string StockOut = string.Empty;
        public string StockIn = string.Empty;
        /// <summary>
        /// Details1 rows are written with InOrOut "I" and Details2 rows with "O"; BillIndexProcess
        /// rejects the bill if either list is empty.
        /// </summary>
        public List<InitSaleExchangeBillModelDetail> Details1;
        public List<InitSaleExchangeBillModelDetail> Details2;

        /// <summary>
        /// Running sums of Qty and CompleteQty over the details that pass validation; they start at
        /// 0, are only added to, and are passed to UpdateIniBillJs after the details are saved.
        /// </summary>
        public decimal ToTalCompleteQty = 0;
        public decimal TotalBillQty = 0;

        public InitSaleExchangeModelBill()
            : base()
        {
            // The bill type comes from the common sale-exchange constant, converted to int.
            BillType = Convert.ToInt32(CarpaServer.Common.BillType.SALEGOODS_EXCHANGE_VCHTYPE);
        }

        /// <summary>
        /// 数据预处理方法
        /// </summary>
        /// <param name="result"></param>
        /// <param name="billIndexRowID"></param>
        /// <returns></returns>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            // Set when any detail fails; all details are still processed, so every row receives a
            // result.
            bool flag = false;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                //数据预处理
                ResultData reData = null;
                // The result list must already hold exactly billIndexRowID entries, so the
                // header's entry lands at index billIndexRowID, where later lines address it.
                reData = BillIndexProcess(dbHelper, billIndexRowID);
                result.Add(reData);
                ResultData indexData = reData;
                if (reData.returnid != 0)
                {
                    // When the header fails, filler entries with returnid 0 and a blank message
                    // keep one entry per row: with 2 inbound and 3 outbound details starting at
                    // row 10, the header is at 10 and the fillers cover 11 to 14.
                    for (int i = 1; i < Details2.Count + Details1.Count; i++)
                       result.Add( new ResultData (){rowid=billIndexRowID+i, returnid=0, errmsg=" "});
                    return false;
                }
                // This base is never advanced, so each detail's result row is its own RowCount
                // plus the bill's first row.
                int iDetailCount = billIndexRowID;
                int iCompleteCount = 0;
                decimal totalMoney = 0m;
                // 入库明细信息处理
                foreach (InitSaleExchangeBillModelDetail d in Details1)
                {
                    reData = d.Process(StypeID, StockIn, StockInId, BillStockProcessAction.StockType.In, IsStandardMoney, CurrencyRate, calcType, dbHelper, configInfo, iDetailCount);
                    // A detail whose row equals the header's row shares the header's entry, so its
                    // outcome is appended to that message instead of being added as a new entry.
                    if (reData.rowid == billIndexRowID)
                        result[billIndexRowID].errmsg += String.Format("明细验证{0}：{1}", reData.returnid == 0 ? "成功" : "失败", reData.returnid == 0 ? String.Empty : reData.errmsg);
                    else result.Add(reData);
                    // A failed detail is left out of every total and count below.
                    if (reData.returnid != 0)
                    {
                        flag = true;
                        continue;
                    }
                    // CalcTotal receives false for inbound details here and true for the outbound
                    // details in the second loop.
                    NumericalProcessAction.CalcTotal(ref totalMoney, this, d, false);
                    TotalBillQty += d.Qty;
                    ToTalCompleteQty += d.CompleteQty;
                    // Counts the details that carry a nonzero completed quantity; the completion
                    // check receives this count.
                    if (d.CompleteQty > 0)
                        iCompleteCount ++;
                }

                foreach (InitSaleExchangeBillModelDetail d in Details2)
                {
                    // The stock-out details are processed with StockType.Out.
                    reData = d.Process(StypeID, StockOut, StockOutId, BillStockProcessAction.StockType.Out, IsStandardMoney, CurrencyRate, calcType, dbHelper, configInfo, iDetailCount);
                    if (reData.rowid == billIndexRowID)
                        result[billIndexRowID].errmsg += String.Format("明细验证{0}：{1}", reData.returnid == 0 ? "成功" : "失败", reData.returnid == 0 ? String.Empty : reData.errmsg);
                    else result.Add(reData);
                    if (reData.returnid != 0)
                    {
                        flag = true;
                        continue;
                    }
                    NumericalProcessAction.CalcTotal(ref totalMoney, this, d, true);
                    TotalBillQty += d.Qty;
                    ToTalCompleteQty += d.CompleteQty;
                    if (d.CompleteQty > 0)
                        iCompleteCount ++;
                }

                // The completion check runs only when every detail passed, because the totals are
                // incomplete otherwise.
                if (!flag)
                {
                    // 核算完成度处理
                    string errorStr = NumericalProcessAction.NCompleteTotalProcess(this, totalMoney, iCompleteCount);
                    if (!string.IsNullOrEmpty(errorStr))
                    {
                        // indexData is the same object as the header's entry in the list, so the
                        // error is appended to that entry's message and it is marked -2; number
                        // formatting is skipped on this path.
                        indexData.errmsg = String.Format("{0}, {1}", indexData.errmsg, errorStr);
                        indexData.returnid = -2;
                        return false;
                    }
                }

                base.FormatNumberProcess();
            }
            // Returns false when any detail failed; the header entry still holds the per-detail
            // messages appended above.
            return !flag;
        }

        /// <summary>
        /// 数据合法性验证
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billIndexRowID"></param>
        /// <returns></returns>
        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            // The checks run in a fixed order, and the first failure is returned on the header row
            // with returnid -2.
            string reStr = null;
            reStr = PreProcess();
            if (!string.IsNullOrEmpty(reStr))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = reStr };

            // 单据编号验证
            reStr = BillCodeProcessAction.BillIndexCodeRepetitionCheck(base.BillCode, dbHelper);
            if (!string.IsNullOrEmpty(reStr))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = reStr };

            // 核算总金额验证
            reStr = NumericalProcessAction.NCompleteTotalChecker(ref NCompleteTotal, true);
            if (!string.IsNullOrEmpty(reStr))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = reStr };

            // 验证 往来单位,单据类别，发票类型，部门，币别 的有效性
            reStr = base.BaseChecker(enumBaseInfoChecker.Stype | enumBaseInfoChecker.DealBtypeCustomer | enumBaseInfoChecker.BtypeCustomer | enumBaseInfoChecker.Etype | enumBaseInfoChecker.Department | enumBaseInfoChecker.Currency | enumBaseInfoChecker.AcAccountWithCurrency, dbHelper);
            if (!string.IsNullOrEmpty(reStr))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = reStr };

            //验证入库明细
            if (Details1.Count == 0)
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = "入库明细必填！" };

            //验证出库明细
            if (Details2.Count == 0)
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = "出库明细必填！" };

            reStr = null;
            // The stock-out warehouse is resolved before the stock-in warehouse; each fills its ID
            // field through the out parameter.
            reStr = BillStockProcessAction.ProcessStockInfo(StockOut, StypeID, out StockOutId, dbHelper, configInfo, BillStockProcessAction.StockType.Out);
            if (!string.IsNullOrEmpty(reStr))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = reStr };
            reStr = null;
            reStr = BillStockProcessAction.ProcessStockInfo(StockIn, StypeID, out StockInId, dbHelper, configInfo, BillStockProcessAction.StockType.In);
            if (!string.IsNullOrEmpty(reStr))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = reStr };

            // Success gives returnid 0 and a message to which DataProcess later appends the detail
            // outcomes.
            return new ResultData() { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过！" };
        }

        /// <summary>
        /// 保存方法
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool Save(out string result)
        {
            result = string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                // The header and both detail sets are written in one transaction.
                dbHelper.BeginTransaction();
                try
                {
                    result = SaveBillIndex(dbHelper);
                    // A non-empty header result makes Save return false without committing.
                    if (result != string.Empty)
                        return false;
                    // SaveDetails throws when a detail insert fails, which is caught below and
                    // rolled back; otherwise it returns UpdateIniBillJs's text, and the commit
                    // runs whatever that text is.
                    result = SaveDetails(dbHelper);
                    if (dbHelper.HasBegunTransaction) dbHelper.CommitTransaction();
                }
                catch (Exception e)
                {
                    if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                    result = e.Message;
                }
            }

            // True only when no step returned or raised a message.
            return string.IsNullOrEmpty(result);
        }

        /// <summary>
        /// 保存表头信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        public string SaveBillIndex(DbHelper dbHelper)
        {
            int BillID = 0;
            // KtypeId takes the stock-out warehouse and KtypeId2 the stock-in warehouse; the new
            // bill's ID comes back through the out parameter.
            string result = new BaseBillIndexModel()
            {
                dbHelper = dbHelper,
                BillType = base.BillType,
                BillCode = base.BillCode,
                BillDate = base.BillDate,
                StypeId = base.StypeID,
                DealBtypeId = base.DealBtypeID,
                BtypeId = base.BtypeID,
                EtypeId = base.EmployeeID,
                DTypeId = this.DepartmentID,
                KtypeId = this.StockOutId,
                KtypeId2 = this.StockInId,
                Cid = CurrencyID,
                Rate = CurrencyRate,
                Explain = base.Explain,
                Comment = base.Comment,
                AtypeId1 = this.AcAccountID,
                NCompleteTotal = base.NCompleteTotal,
                CompleteTotal = base.CompleteTotal,
                NTotalMoney = base.NTotalMoney,
                TotalMoney = base.TotalMoney,
                TotalQty = this.TotalQty,
                NInvoiceMoney = NInvoiceMoney,
                InvoiceMoney = InvoiceMoney,
                Checke = MakerUserID
            }.Save(out BillID);
            // SaveDetails writes this ID into every detail row, so SaveBillIndex must run first.
            BillNumberID = BillID;
            return result;
        }

        /// <summary>
        /// 保存详细表数据
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        public string SaveDetails(DbHelper dbHelper)
        {
            // 出库明细
            #region 出库明细列表构建
            string[] columnNames = new string[]{"BillNumberID",
        "InOrOut",
        "PTypeID",
        "Qty",
        "SalePrice",
        "Discount",
        "DiscountPrice",
        "Jobnumber",
        "Total",
        "OutFactoryDate",
        "TaxPrice",
        "TaxTotal",
        "Comment",
        "intisUnitTow",
        "Serial",
        "InputCostPrice",
        "GoodsNumber",
        "ProduceDate",
        "ValidDate",
        "GoodsBTypeID",
        "GoodsCostPrice",
        "HandZeroCost",
        "Tax",
        "SaleTotal",
        "KTypeID",
        "STypeID",
        "TaxMoney",
        "NSalePrice",
        "NSaleTotal",
        "NDiscountPrice",
        "NTotal",
        "NTaxPrice",
        "NTaxTotal",
        "NTaxMoney",
        "CargoId",
        "UnitId",
        "NUnitId",
        "NQty",
        "UnitRate",
        "NUnitMsg",
        "MUnitId",
        "MQty",
        "MUnitRate",
        "MUnitMsg",
        "MSalePrice",
        "MDiscountPrice",
        "MTaxPrice",
        "CurMSalePrice",
        "CurMDiscountPrice",
        "CurMTaxPrice",
        "ItemId",
        "IsCombined",
        "completeqty",
        "InvoiceQty",
        "InvoiceMoney",
        "NInvoiceMoney"};

            // Columns are added by name only, so they are string columns and each value below is
            // stored as text.
            DataTable dt = new DataTable();
            foreach (string str in columnNames)
            {
                dt.Columns.Add(str);
            }
            #endregion

            // Outbound details are inserted first, in a separate procedure call from the inbound
            // ones.
            foreach (InitSaleExchangeBillModelDetail d in Details2)
            {

                DataRow row = dt.NewRow();
                int colIndex = 0;
                // Values are assigned in the same order as columnNames through the shared colIndex
                // counter; adding or moving a column requires the same change here and in the
                // inbound loop.
                row[columnNames[colIndex++]] = BillNumberID;
                row[columnNames[colIndex++]] = "O";
                row[columnNames[colIndex++]] = d.ProductId;
                row[columnNames[colIndex++]] = d.Qty;
                row[columnNames[colIndex++]] = d.Price;
                row[columnNames[colIndex++]] = d.Discount;
                row[columnNames[colIndex++]] = d.DiscountPrice;
                row[columnNames[colIndex++]] = string.Empty;
                row[columnNames[colIndex++]] = d.DiscountTotal;
                row[columnNames[colIndex++]] = BillDate;
                row[columnNames[colIndex++]] = d.TaxPrice;
                row[columnNames[colIndex++]] = d.TaxTotal;
                row[columnNames[colIndex++]] = d.Base;
                row[columnNames[colIndex++]] = 0;
                row[columnNames[colIndex++]] = "";
                row[columnNames[colIndex++]] = 0;
                row[columnNames[colIndex++]] = d.GoodsNumber;
                row[columnNames[colIndex++]] = "";
                row[columnNames[colIndex++]] = "";
                row[columnNames[colIndex++]] = string.Empty;
                row[columnNames[colIndex++]] = 0;
                row[columnNames[colIndex++]] = 0;
                row[columnNames[colIndex++]] = d.Tax;
                row[columnNames[colIndex++]] = d.Total;
                row[columnNames[colIndex++]] = d.StockID;
                row[columnNames[colIndex++]] = StypeID;
                row[columnNames[colIndex++]] = d.TaxMoney;
                row[columnNames[colIndex++]] = d.OriginalCurrencyPrice;
                row[columnNames[colIndex++]] = d.OriginalCurrencyTotal;
                row[columnNames[colIndex++]] = d.OriginalCurrencyDiscountPrice;
                row[columnNames[colIndex++]] = d.OriginalCurrencyDiscountTotal;
                row[columnNames[colIndex++]] = d.OriginalCurrencyTaxPrice;
                row[columnNames[colIndex++]] = d.OriginalCurrencyTaxTotal;
                row[columnNames[colIndex++]] = d.OriginalCurrencyTaxMoney;
                row[columnNames[colIndex++]] = d.CargoId;
                row[columnNames[colIndex++]] = d.UnitId;
                row[columnNames[colIndex++]] = d.NUnitId;
                row[columnNames[colIndex++]] = d.NQty;
                row[columnNames[colIndex++]] = d.UnitRate;
                row[columnNames[colIndex++]] = d.NUnitMsg;
                row[columnNames[colIndex++]] = d.MUnitId;
                row[columnNames[colIndex++]] = d.MQty;
                row[columnNames[colIndex++]] = d.MUnitRate;
                row[columnNames[colIndex++]] = d.MUnitMsg;
                row[columnNames[colIndex++]] = d.MPrice;
                row[columnNames[colIndex++]] = d.MDiscountPrice;
                row[columnNames[colIndex++]] = d.MTaxPrice;
                row[columnNames[colIndex++]] = d.OriginalCurrencyMPrice;
                row[columnNames[colIndex++]] = d.OriginalCurrencyMDiscountPrice;
                row[columnNames[colIndex++]] = d.OriginalCurrencyMTaxPrice;
                row[columnNames[colIndex++]] = d.FreeItemValueID;
                row[columnNames[colIndex++]] = d.FreeItemIsCombined ? 1 : 0;
                row[columnNames[colIndex++]] = d.CompleteQty;
                row[columnNames[colIndex++]] = d.InvoiceQty;
                row[columnNames[colIndex++]] = d.InvoiceMoney;
                row[columnNames[colIndex++]] = d.NInvoiceMoney;

                dt.Rows.Add(row);
            }
            try
            {
                dbHelper.AddParameter("@details", dt);
                // The whole table goes to the procedure as the @details parameter in a single
                // call.
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleGoodsExchangeBillDT");
            }
            catch (Exception)
            {
                // Any failure is replaced by a fixed message, which Save catches to roll back and
                // report.
                throw new Exception("创建单据出库明细失败！");
            }
            // Only the rows are removed; the columns are kept so the inbound rows can reuse the
            // same table.
            dt.Clear();

            //入库明细
            foreach (InitSaleExchangeBillModelDetail d in Details1)
            {
                DataRow row = dt.NewRow();
                int colIndex = 0;
                row[columnNames[colIndex++]] = BillNumberID;
                // Same column order as the outbound loop, with InOrOut set to "I".
                row[columnNames[colIndex++]] = "I";
                row[columnNames[colIndex++]] = d.ProductId;
                row[columnNames[colIndex++]] = d.Qty;
                row[columnNames[colIndex++]] = d.Price;
                row[columnNames[colIndex++]] = d.Discount;
                row[columnNames[colIndex++]] = d.DiscountPrice;
                row[columnNames[colIndex++]] = string.Empty;
                row[columnNames[colIndex++]] = d.DiscountTotal;
                row[columnNames[colIndex++]] = BillDate;
                row[columnNames[colIndex++]] = d.TaxPrice;
                row[columnNames[colIndex++]] = d.TaxTotal;
                row[columnNames[colIndex++]] = d.Base;
                row[columnNames[colIndex++]] = 0;
                row[columnNames[colIndex++]] = "";
                row[columnNames[colIndex++]] = 0;
                row[columnNames[colIndex++]] = d.GoodsNumber;
                row[columnNames[colIndex++]] = "";
                row[columnNames[colIndex++]] = "";
                row[columnNames[colIndex++]] = string.Empty;
                row[columnNames[colIndex++]] = 0;
                row[columnNames[colIndex++]] = 0;
                row[columnNames[colIndex++]] = d.Tax;
                row[columnNames[colIndex++]] = d.Total;
                row[columnNames[colIndex++]] = d.StockID;
                row[columnNames[colIndex++]] = StypeID;
                row[columnNames[colIndex++]] = d.TaxMoney;
                row[columnNames[colIndex++]] = d.OriginalCurrencyPrice;
                row[columnNames[colIndex++]] = d.OriginalCurrencyTotal;
                row[columnNames[colIndex++]] = d.OriginalCurrencyDiscountPrice;
                row[columnNames[colIndex++]] = d.OriginalCurrencyDiscountTotal;
                row[columnNames[colIndex++]] = d.OriginalCurrencyTaxPrice;
                row[columnNames[colIndex++]] = d.OriginalCurrencyTaxTotal;
                row[columnNames[colIndex++]] = d.OriginalCurrencyTaxMoney;
                row[columnNames[colIndex++]] = d.CargoId;
                row[columnNames[colIndex++]] = d.UnitId;
                row[columnNames[colIndex++]] = d.NUnitId;
                row[columnNames[colIndex++]] = d.NQty;
                row[columnNames[colIndex++]] = d.UnitRate;
                row[columnNames[colIndex++]] = d.NUnitMsg;
                row[columnNames[colIndex++]] = d.MUnitId;
                row[columnNames[colIndex++]] = d.MQty;
                row[columnNames[colIndex++]] = d.MUnitRate;
                row[columnNames[colIndex++]] = d.MUnitMsg;
                row[columnNames[colIndex++]] = d.MPrice;
                row[columnNames[colIndex++]] = d.MDiscountPrice;
                row[columnNames[colIndex++]] = d.MTaxPrice;
                row[columnNames[colIndex++]] = d.OriginalCurrencyMPrice;
                row[columnNames[colIndex++]] = d.OriginalCurrencyMDiscountPrice;
                row[columnNames[colIndex++]] = d.OriginalCurrencyMTaxPrice;
                row[columnNames[colIndex++]] = d.FreeItemValueID;
                row[columnNames[colIndex++]] = d.FreeItemIsCombined ? 1 : 0;
                row[columnNames[colIndex++]] = d.CompleteQty;
                row[columnNames[colIndex++]] = d.InvoiceQty;
                row[columnNames[colIndex++]] = d.InvoiceMoney;
                row[columnNames[colIndex++]] = d.NInvoiceMoney;

                dt.Rows.Add(row);
            }
            try
            {
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleGoodsExchangeBillDT");
            }
            catch (Exception)
            {
                throw new Exception("创建单据入库明细失败！");
            }

            // The quantity sums from DataProcess and the header's money totals are passed on, and
            // this method returns that call's text.
            return UpdateIniBillJs(TotalBillQty, ToTalCompleteQty, NTotalMoney, NCompleteTotal, dbHelper);
        }
    }

    /// <summary>
    /// 销售换货单明细表模型
    /// </summary>
    public class InitSaleExchangeBillModelDetail : BaseBillDetail
    {
        /// <summary>
        /// Added to the bill's first row to give this detail's result row; a value of 0 makes it
        /// share the header's entry in DataProcess.
        /// </summary>
        public int RowCount;
        /// <summary>
        /// 备  注
        /// </summary>
        public string CommentX = string.Empty;
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string StockName = string.Empty;

        public InitSaleExchangeBillModelDetail()
        {
        }

        /// <summary>
        /// 预处理方法
        /// </summary>
        /// <param name="BillStockName"></param>
        /// <param name="isStandardMoney"></param>
        /// <param name="dbHelper"></param>
        /// <param name="configInfo"></param>
        /// <returns></returns>
        public ResultData Process(string StypeID, string BillStockName, string stockId, BillStockProcessAction.StockType stockType, bool isStandardMoney, decimal currencyRate, CalcType calcType, DbHelper dbHelper, ConfigInfo configInfo,int DetailCount)
        {
            // The detail starts with the bill-level warehouse ID for its direction.
            StockID = stockId;
            string reStr = null;
            reStr = PreProcess();
            if (!string.IsNullOrEmpty(reStr))
                return new ResultData() { rowid = RowCount + DetailCount, returnid = -2, errmsg = reStr };

            // 处理仓库信息
            if (StockName != string.Empty && StockName != BillStockName)
            {
                reStr = BillStockProcessAction.ProcessStockInfo(StockName, StypeID, out StockID, dbHelper, configInfo, stockType);
                if (!string.IsNullOrEmpty(reStr))
                    return new ResultData() { rowid = RowCount + DetailCount, returnid = -2, errmsg = reStr };
            }

            // 产品、单位处理
            reStr = BasicProcess(eBasicProcess.Product | eBasicProcess.ProductUnitSale, dbHelper, configInfo);
            if (!string.IsNullOrEmpty(reStr))
                return new ResultData() { rowid = RowCount + DetailCount, returnid = -2, errmsg = reStr };
            // The cargo is looked up under the StockID chosen above, so the warehouse must be
            // settled first.
            reStr = BillStockProcessAction.ProcessCargoInfo(StockID, CargoName, true, out CargoId, dbHelper, configInfo);
            if (!string.IsNullOrEmpty(reStr))
                return new ResultData() { rowid = RowCount + DetailCount, returnid = -2, errmsg = reStr };
            // Prices and amounts are computed in sale units, using the bill's currency rate and
            // the configured discount and tax format.
            reStr = NumericalProcess(isStandardMoney, calcType, currencyRate, MUnitType.SaleUnit, configInfo.FormatOfDiscountAndTax);
            if (!string.IsNullOrEmpty(reStr))
                return new ResultData() { rowid = RowCount + DetailCount, returnid = -2, errmsg = reStr };

            // PostProcess runs only after every step has passed.
            PostProcess();
            return new ResultData() { rowid = RowCount + DetailCount, returnid = 0, errmsg = "验证通过！" };
        }
    }
}
