/*
 * Imports an opening repair send-back bill. DataProcess validates the header and each detail line
 * and adds ResultData entries to the caller's list, then Save writes the header and the details in
 * one transaction. DataProcess also adds the totals of valid details into NTotalMoney, TotalQty
 * and TotalMoney, which SaveBillIndex stores, so it has to run before Save. SetParam from the base
 * class has to come first, because both methods open their connection from connectData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.ImportService.BillProcessActions;

namespace CarpaServer.ImportService.BillModel
{
    [Serializable]
    public class InitRepairSendbackBill : InitBillBaseModel
    {
        public List<InitRepairSendbackBillDetail> Details1;         //维修发货单明细

        public InitRepairSendbackBill()
        {
            // The bill type comes from the send-back voucher constant and is saved with the
            // header.
            BillType = Convert.ToInt32(CarpaServer.Common.BillType.WX_SENDBACK_VCHTYPE);
        }

        /// <summary>
        /// Returns true only when the header and every detail pass. The header entry is added
        /// first; the first detail's outcome is appended to that entry's message, and every later
        /// detail gets its own entry.
        /// </summary>
        public bool DataProcess(List<ResultData> result, int billIndexRowID)
        {
            bool hasError = false;

            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(this.connectData))
            {
                ResultData ret = null;
                //表头处理
                ret = this.BillIndexProcess(dbHelper, billIndexRowID);
                result.Add(ret);
                // On header failure no detail is checked. The header shares its row id with the
                // first detail, so only rows 1 to Count-1 get placeholder entries, with returnid
                // 0.
                if (ret.returnid != 0)
                {
                    for (int i = 1; i < this.Details1.Count; i++)
                    {
                        result.Add(new ResultData() { rowid = billIndexRowID + i, returnid = 0, errmsg = " " });
                    }
                    return false;
                }

                // Rounded to 2 decimals before the comparison with the detail total below.
                NCompleteTotal = Math.Round(NCompleteTotal, 2);

                int rowindex = billIndexRowID;

                foreach (InitRepairSendbackBillDetail item in Details1)
                {
                    // Row ids run consecutively from billIndexRowID. For the first detail,
                    // rowindex - 1 equals billIndexRowID, and the list entry at that position is
                    // taken to be the header's.
                    ret = item.Process(dbHelper, configInfo, rowindex++);

                    //首个非失败 添加成功消息
                    if (ret.rowid == billIndexRowID)
                        result[rowindex - 1].errmsg += string.Format("明细验证{0}：{1}", (ret.returnid == 0 ? "成功" : "失败"), (ret.returnid == 0 ? string.Empty : ret.errmsg));
                    else
                        result.Add(ret);

                    if (ret.returnid != 0)
                        hasError = true;
                    else
                    {
                        // Only passing details add to the totals, so after a failure the sums are
                        // partial.
                        this.NTotalMoney += item.Total;
                        this.TotalQty += item.Qty;
                    }

                }
            }

            // Example: details totalling 300 and 200 give NTotalMoney 500; an NCompleteTotal of
            // 600 throws, while 400 sets TotalMoney to 500. When there are errors the check is
            // skipped and TotalMoney still takes the partial sum.
            if (hasError == false && this.NTotalMoney < this.NCompleteTotal)
                throw new Exception("已结算金额不能大于维修费用合计！");
            else
                TotalMoney = this.NTotalMoney;

            return !hasError;
        }

        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            string msg = null;//错误消息

            // Checks run in this order: date, duplicate bill code, completed total, then the base
            // lookups. Each failure returns returnid -2 with its message.
            msg = this.PreProcess();
            if (!string.IsNullOrEmpty(msg))
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = msg };

            msg = BillCodeProcessAction.BillIndexCodeRepetitionCheck(this.BillCode, dbHelper);
            if (!string.IsNullOrEmpty(msg))
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = msg };

            msg = NumericalProcessAction.NCompleteTotalChecker(ref this.NCompleteTotal, false);
            if (!string.IsNullOrEmpty(msg))
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = msg };

            // Supplier-type units, the standard currency instead of CurrencyName, and the account
            // for that currency. BaseChecker checks Stype before Stock and the account, so both of
            // them see the resolved subject.
            InitBillBaseModel.enumBaseInfoChecker checkFlags = InitBillBaseModel.enumBaseInfoChecker.Stype |
                InitBillBaseModel.enumBaseInfoChecker.DealBtypeSupply | InitBillBaseModel.enumBaseInfoChecker.BtypeSupply |
                InitBillBaseModel.enumBaseInfoChecker.Etype | InitBillBaseModel.enumBaseInfoChecker.Department |
                InitBillBaseModel.enumBaseInfoChecker.Stock | InitBillBaseModel.enumBaseInfoChecker.CurrencyGetStandardMoney |
                InitBillBaseModel.enumBaseInfoChecker.AcAccountWithCurrency;
            msg = this.BaseChecker(checkFlags, dbHelper);
            if (!string.IsNullOrEmpty(msg))
                return new ResultData { rowid = billIndexRowID, returnid = -2, errmsg = msg };

            return new ResultData { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过！" };
        }

        /// <summary>
        /// Writes the header before the details because SaveBillIndex sets BillNumberID, which
        /// every detail row and the settlement update carry.
        /// </summary>
        public bool Save(out string result)
        {
            result = string.Empty;

            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(this.connectData))
            {
                dbHelper.BeginTransaction();

                try
                {
                    result = SaveBillIndex(dbHelper);
                    if (result != string.Empty)
                        return false;

                    // On success SaveDetails passes on UpdateIniBillJs's null, so the final test
                    // uses IsNullOrEmpty.
                    result = SaveDetails(dbHelper);

                    if (dbHelper.HasBegunTransaction)
                        dbHelper.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // Any exception, including the fixed messages thrown by SaveDetails and
                    // UpdateIniBillJs, rolls back the header and the details together and becomes
                    // the returned message.
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.RollbackTransaction();
                    result = ex.Message;
                }
            }

            return string.IsNullOrEmpty(result);
        }

        #region Save相关

        /// <summary>
        /// 保存表头
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        public string SaveBillIndex(DbHelper dbHelper)
        {
            int ret;

            // BaseBillIndexModel.Save returns an error message and gives the new header ID through
            // ret. Checke reads MakerUserID, which needs configInfo.
            string errmsg = new BaseBillIndexModel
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

                NCompleteTotal = this.NCompleteTotal,
                CompleteTotal = this.CompleteTotal,
                NTotalMoney = this.NTotalMoney,
                TotalMoney = this.TotalMoney,
                TotalQty = this.TotalQty,

                Checke = this.MakerUserID
            }.Save(out ret);
            this.BillNumberID = ret;

            return errmsg;
        }

        /// <summary>
        /// 保存明细
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        public string SaveDetails(DbHelper dbHelper)
        {
            // Values below are written by position through i, so this array and the order of the
            // assignments have to stay in step. Some names include a trailing space, which is part
            // of the column name.
            string[] headers =
                    {
                        "BillNumberID", "PTypeID ", "Qty","intIsUnit2","SendBillNumberID","SendID ","SendPTypeID","wxTotal"                       
                        , "Comment", "Serial", "OutFactoryDate","STypeID","itemid","iscombined","nqty","unitrate","goodsnumber","cargoid"
                    };
            DataTable dt = new DataTable();
            foreach (string item in headers)
            {
                // Columns.Add with only a name creates string columns, so numbers and dates are
                // stored as text.
                dt.Columns.Add(item);
            }


            DataRow dr;
            int i;

            // Each detail becomes one row. intIsUnit2, the send-bill fields and Serial get fixed
            // values, while OutFactoryDate and STypeID come from the header.
            foreach (BaseBillDetail item in this.Details1)
            {
                dr = dt.NewRow();
                i = 0;

                dr[headers[i++]] = BillNumberID;        //    BillNumberID
                dr[headers[i++]] = item.ProductId;      //    PTypeID
                dr[headers[i++]] = item.Qty;            //    Qty

                dr[headers[i++]] = 0;                //    intIsUnit2
                dr[headers[i++]] = -1;                   //    SendBillNumberID
                dr[headers[i++]] = -1;                   //    SendID
                dr[headers[i++]] = "";                   //    SendPTypeID

                dr[headers[i++]] = item.Total;             //    Total
                dr[headers[i++]] = item.Base;           //    Comment
                dr[headers[i++]] = "";                   //    Serial
                dr[headers[i++]] = BillDate;                   //    OutFactoryDate
                dr[headers[i++]] = StypeID;
                dr[headers[i++]] = item.FreeItemValueID;              //批次
                dr[headers[i++]] = item.FreeItemIsCombined ? 1 : 0;
                dr[headers[i++]] = item.NQty;
                dr[headers[i++]] = item.UnitRate;
                dr[headers[i++]] = item.GoodsNumber;            //商品编码
                dr[headers[i++]] = item.CargoId;             //货位Id

                dt.Rows.Add(dr);
            }

            try
            {
                // The whole table goes to the procedure as one parameter. Any failure is replaced
                // by a fixed message, which Save's catch returns after the rollback.
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertSendBackBillDT");
            }
            catch (Exception) { throw new Exception("创建单据明细失败！"); }

            // Called with qty and completeQty of 0, so only amount settlement can apply: a
            // non-zero NCompleteTotal sets style 1, and zero leaves the row unchanged.
            return UpdateIniBillJs(0, 0, this.NTotalMoney, this.NCompleteTotal, dbHelper);
        }

        #endregion
    }
}
