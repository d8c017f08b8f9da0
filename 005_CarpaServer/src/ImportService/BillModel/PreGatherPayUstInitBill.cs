/*
 * Import model for an initial pre-receipt or pre-payment bill, made of a header and a list of
 * account detail lines. DataProcess checks the header first, then each detail, and sums the
 * passing details into TotalMoney and NTotalMoney. Results go into a shared ResultData list keyed
 * by import row. Save then writes the header and the details in one transaction, so DataProcess
 * must run first to fill each Nid and the totals.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Common;
using CarpaServer.ImportService.BillProcessActions;
using Galbenia.Web.Script;
using System.Data;
namespace CarpaServer.ImportService.BillModel
{
    public class PreGatherPayUstInitBill : InitBillBaseModel
    {
        /// <summary>
        /// Detail lines in import order; the first detail is reported on the same row id as the
        /// header.
        /// </summary>
        public List<PreGatherPayUstInitBillDetail> Details1;
        public decimal ArapTotal = new decimal(0);
        public void InitParam(int billType)
        {
            this.BillType = billType;
        }

        public bool DataProcess(List<ResultData> result,int billIndexRowID)
        {
            bool flag = false;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                ResultData data = null;
                data = BillIndexProcess(dbHelper, billIndexRowID);
                result.Add(data);
                // When the header fails, each detail after the first gets a placeholder with
                // returnid 0 and a blank message, so the list keeps one entry per row. With header
                // row 10 and three details, rows 11 and 12 are added.
                if (data.returnid != 0)
                {
                    for (int i = 1; i < Details1.Count; i++)
                    {
                        result.Add(new ResultData() { rowid = billIndexRowID + i, returnid = 0, errmsg = " " });
                    }
                    return false;
                }
               int detailRowID = billIndexRowID;
               decimal total = new decimal(0);
               decimal ntotal = new decimal(0);
               foreach (PreGatherPayUstInitBillDetail detail in Details1)
               {
                    data = detail.Process(this.StypeID,detailRowID++, dbHelper,this.configInfo);
                    // Calc also runs for a detail that failed its checks, but only passing details
                    // add to the totals.
                    detail.Calc(this.calcType,this.CurrencyRate);
                    if (data.rowid == billIndexRowID) //明细验证返回值和RowID相同  附加错误信息名在billIndex中填
                        result[result.Count - 1].errmsg += String.Format("，明细验证{0}：{1}", (data.returnid == 0 ? "成功" : "失败"), (data.returnid == 0 ? string.Empty : data.errmsg));
                    else
                        result.Add(data);
                    // Any failing detail makes DataProcess return false, yet the loop goes on so
                    // every row gets a result.
                    if (data.returnid != 0)
                    {
                        flag = true;
                    }
                    else
                    {
                        ntotal += detail.NTotal;
                        total += detail.Total;
                    }
                    
               }
               // These totals count only the details that passed, and SaveBillIndex later writes
               // them with the header.
               this.TotalMoney = total;
               this.NTotalMoney = ntotal;
            }
            
            return !flag;
        }

        private ResultData BillIndexProcess(DbHelper dbHelper, int billIndexRowID)
        {
            string errMsg = null;
            // A repeated bill code fails the header before any base-info check runs; every header
            // failure uses returnid -2.
            errMsg = BillCodeProcessAction.BillIndexCodeRepetitionCheck(this.BillCode, dbHelper);
            if (!string.IsNullOrEmpty(errMsg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errMsg };
            enumBaseInfoChecker checkType1 = enumBaseInfoChecker.None;
            enumBaseInfoChecker checkType2 = enumBaseInfoChecker.None;
            // The bill type decides whether BtypeID and DealBtypeID are checked as customers or as
            // suppliers.
            switch ((CarpaServer.Common.BillType)this.BillType)
            {
                case CarpaServer.Common.BillType.PREGATHER_VCHTYPE:
                    checkType1 = enumBaseInfoChecker.BtypeCustomer;//客户检查
                    checkType2 = enumBaseInfoChecker.DealBtypeCustomer;//客户检查
                    break;
                case CarpaServer.Common.BillType.PREPAY_VCHTYPE:
                    checkType1 = enumBaseInfoChecker.BtypeSupply;
                    checkType2 = enumBaseInfoChecker.DealBtypeSupply;
                    break;
                default:
                    return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = "单据类型错误!" };
            }
            // All checker flags are combined into one set, so BaseChecker runs once; a non-empty
            // message means failure.
            errMsg = this.BaseChecker(enumBaseInfoChecker.Stype | checkType1|checkType2| enumBaseInfoChecker.Etype | enumBaseInfoChecker.Department | enumBaseInfoChecker.Currency | enumBaseInfoChecker.AcAccountWithCurrency, dbHelper);
            if (!string.IsNullOrEmpty(errMsg))
                return new ResultData() { rowid = billIndexRowID, returnid = -2, errmsg = errMsg };
            return new ResultData() { rowid = billIndexRowID, returnid = 0, errmsg = "表头验证通过!" };
        }

        public bool Save(out string result)
        {
            result = string.Empty;
            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(connectData))
            {
                // Header and details share one transaction, so an exception from SaveDetails rolls
                // back the header insert as well.
                dbHelper.BeginTransaction();
                try
                {
                    result = SaveBillIndex(dbHelper);
                    if (result != string.Empty) return false;
                    // SaveDetails returns null on success, which IsNullOrEmpty at the end treats
                    // as success; its failures arrive as exceptions.
                    result = SaveDetails(dbHelper);
                    if (dbHelper.HasBegunTransaction)
                        dbHelper.CommitTransaction();
                }
                catch (Exception ex)
                {
                    if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                    result = ex.Message;
                }
            }
            return string.IsNullOrEmpty(result);
        }
        
        /// <summary>
        /// / 保存表头
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        private string SaveBillIndex(DbHelper dbHelper)
        {
            // The header model saves on the same connection and writes the new bill's id into
            // BillNumberID, which SaveDetails then stamps on every detail row.
            string msg = new BaseBillIndexModel()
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
                Cid = this.CurrencyID,
                Rate = this.CurrencyRate,
                Explain = this.Explain,
                Comment = this.Comment,
                AtypeId1 = this.AcAccountID,
                Checke = this.MakerUserID,
                OtherInOutType = -1,
                BillProperty=-1,
                TotalMoney=this.TotalMoney,
                NTotalMoney=this.NTotalMoney
            }.Save(out this.BillNumberID);
            return msg;
        }

        /// <summary>
        /// 保存明细
        /// </summary>
        /// <param name="dbHelper"></param>
        private string SaveDetails(DbHelper dbHelper)
        {
            // Column order here must match the order of the assignments in the loop below, which
            // index cols with a running counter.
            string[] cols = new string[] {
                "BillNumberID","BillType","ATypeID","Total","Comment","STypeID","VipCardID","NTOTAL"
            };
            DataTable details = new DataTable();
            int i = 0;
            for (; i < cols.Length; i++)
            {
                details.Columns.Add(cols[i]);
            }
            DataRow row;
            foreach (var item in this.Details1)
            {
                row = details.NewRow();
                i = 0;
                row[cols[i++]] = this.BillNumberID;
                row[cols[i++]] = this.BillType;
                row[cols[i++]] = item.Nid;
                row[cols[i++]] = item.Total;
                row[cols[i++]] = item.CommentX;
                row[cols[i++]] = this.StypeID;
                row[cols[i++]] = item.VipCardId;
                row[cols[i++]] = item.NTotal;
                details.Rows.Add(row);
            }
            try
            {
                // All detail rows go to GP_InsertPreBillDT as one table parameter in a single
                // call.
                dbHelper.AddParameter("@details", details);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertPreBillDT");
            }
            catch
            {
                // Any procedure error is replaced by this fixed message, which Save returns after
                // the rollback.
                throw new Exception("创建明细失败");
            }
            return null;
        }

    }
}
