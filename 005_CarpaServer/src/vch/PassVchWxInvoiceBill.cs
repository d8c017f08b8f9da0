/*
 * Saves an invoice bill raised against repair bills. CheckBillIndex validates the checker.
 * CheckDetails validates product and repair-item rows, totals them into bill.Ext, and builds
 * Details2 with one entry per distinct source bill, sharing OtherTotal across those entries. Save
 * writes the invoice index first, then product rows, repair-item rows and other-total rows, each
 * through its own stored procedure. A failure on any detail row is reported through
 * CheckSystemExceptionError with a fixed message.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class PassVchWxInvoiceBill : PassVch
    {
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            return PassVch_Helper.Convert2ClassWxInvoice(hashBill);
        }

        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            if (!string.IsNullOrEmpty(bill.checkerID))
            {
                // The checker must be a leaf employee (SonNum 0) that is not deleted, and its
                // TypeID must start with UserInfo.PublicManEty, matched through the trailing %
                // added to that parameter.
                string sql = "SELECT TOP 1 TypeID FROM Employee WHERE SonNum=0 AND Deleted=0 AND TypeID=@checkerid AND TypeID LIKE @PublicManEty";
                dbHelper.AddParameter("@checkerid", bill.checkerID);
                dbHelper.AddParameter("@PublicManEty", UserInfo.PublicManEty + "%");
                // A null row means no employee matched; the message shows the checker's full name.
                IHashObject exists = dbHelper.SelectFirstRow(sql);
                CheckError(exists == null, "您所填写的审核人[ {0} ] 不是一个有效的内部职员，或者该职员不在您的管辖范围内！", AppUtils.GetBaseFullName("employee", bill.checkerID));
            }
        }

        protected override void Save()
        {
            // Order matters here. FaPiaoIndexSave writes the Ext totals computed by CheckDetails
            // and assigns billnumberid for a new bill, and the three detail saves then pass that
            // id.
            FaPiaoIndexSave();
            BillDetailSave();
            BillRepairItemsSave();
            BillOtherTotalSave();
            // The bill-code seed is saved only when BillCodeCreateTime is 0 or 2.
            if (UserConfig.BillCodeCreateTime == "0" || UserConfig.BillCodeCreateTime == "2")
            {
                this.utils.SaveSeed();
            }
        }

        /// <summary>
        /// Empty override, so no audit step runs for this bill.
        /// </summary>
        protected override void Auditing()
        {
        }

        protected override void BillDetailSave()
        {
            // Makes one Gp_InsertFaPiaoBill call per product row, with the row's Base value sent
            // as @Comment.
            foreach (Detail d in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BillType", bill.BillType);
                    dbHelper.AddParameter("@MainBillNumberID", d.MainBillNumberID);
                    dbHelper.AddParameter("@KTypeID", d.ktypeid);
                    dbHelper.AddParameter("@PTypeID", d.typeid);
                    dbHelper.AddParameter("@Qty", d.qty);
                    dbHelper.AddParameter("@Price", d.price);
                    dbHelper.AddParameter("@Total", d.total);
                    dbHelper.AddParameter("@Tax", d.tax);
                    dbHelper.AddParameter("@TaxPrice", d.taxprice);
                    dbHelper.AddParameter("@TaxTotal", d.taxtotal);
                    dbHelper.AddParameter("@Comment", d.Base);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertFaPiaoBill");
                }
                catch (Exception ex)
                {
                    this.utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
        }

        protected void BillRepairItemsSave()
        {
            // Repair-item rows go to their own procedure, with the row's typeid sent as
            // @RepairItemsTypeID and its comment field as @Comment.
            foreach (Detail d in bill.Details_RepairItem)
            {
                try
                {
                    #region
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BillType", bill.BillType);
                    dbHelper.AddParameter("@MainBillNumberID", d.MainBillNumberID);
                    dbHelper.AddParameter("@RepairItemsTypeID", d.typeid);                    
                    dbHelper.AddParameter("@Total", d.total);
                    dbHelper.AddParameter("@Tax", d.tax);
                    dbHelper.AddParameter("@TaxTotal", d.taxtotal);
                    dbHelper.AddParameter("@Comment", d.comment);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertQP_InvoiceRepairItems");
                    #endregion
                }
                catch (Exception ex)
                {
                    this.utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
        }

        protected void BillOtherTotalSave()
        {
            foreach (Detail d in bill.Details2)
            {
                try
                {
                    // Only a positive share of OtherTotal is inserted. Gp_UpdateInvoiceState still
                    // runs for every source bill in Details2, with the source bill id passed as
                    // @BillNumberID.
                    if (d.total > 0)
                    {
                        #region
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@BillType", bill.BillType);
                        dbHelper.AddParameter("@MainBillNumberID", d.MainBillNumberID);
                        dbHelper.AddParameter("@Total", d.total);
                        dbHelper.AddParameter("@STypeID", bill.stypeid);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertQP_InvoiceOtherTotalDetails");
                        #endregion
                    }
                    dbHelper.AddParameter("@BillNumberID", d.MainBillNumberID);
                    dbHelper.ExecuteReturnValueProcedure("Gp_UpdateInvoiceState");
                }
                catch (Exception ex)
                {
                    this.utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
        }

        protected override void CheckDetails()
        {
            base.CheckDetails();
            decimal totalQty = 0, totalMoney = 0, taxTotalMoney = 0;
            Detail D = new Detail();
            string isExsitCode = ",";
            decimal bill_OtherTotal = bill.OtherTotal;
            
            // Rejects a bill that has neither product rows nor repair-item rows.
            CheckError(bill.Details.Count == 0 && bill.Details_RepairItem.Count == 0 , "商品明细和项目明细其他费用不能同时为空!");            
            // Details2 is rebuilt on each call. It takes distinct MainBillNumberID values from the
            // product rows first, then from the repair-item rows.
            bill.Details2 = new System.Collections.Generic.List<Detail>();
            for (int i = 0; i < bill.Details.Count; i++)
            {
                D = new Detail();
                Detail d = bill.Details[i];                
                utils.CheckDetailsPType(d);                
                CheckError(d.qty == 0, "单据第[{0}]行的商品，数量不能为 0 ，请确认后重试！", d.__rowIndex + 1);
                // Quantity is counted from product rows only, while the money and tax totals add
                // up both product and repair-item rows.
                totalQty += d.qty;
                totalMoney += d.total;
                taxTotalMoney += d.taxtotal;
                D.MainBillNumberID = d.MainBillNumberID;
                // isExsitCode is a comma-wrapped list such as ,12,34, so searching for ,12,
                // matches whole ids only; id 1 does not match 12.
                if (!isExsitCode.Contains(string.Format(",{0},", d.MainBillNumberID)))
                {
                    bill.Details2.Add(D);
                    isExsitCode += string.Format("{0},", d.MainBillNumberID);
                }
            }
            for (int i = 0; i < bill.Details_RepairItem.Count; i++)
            {
                D = new Detail();
                Detail d = bill.Details_RepairItem[i];
                // Repair-item rows are checked by CheckDetailsRepair and have no quantity rule.
                utils.CheckDetailsRepair(d);                
                totalMoney += d.total;
                taxTotalMoney += d.taxtotal;
                D.MainBillNumberID = d.MainBillNumberID;
                if (!isExsitCode.Contains(string.Format(",{0},", d.MainBillNumberID)))
                {
                    bill.Details2.Add(D);
                    isExsitCode += string.Format("{0},", d.MainBillNumberID);
                }
            }
            // OtherTotal is shared out in Details2 order, with each source bill capped at its
            // EpibolyTotal plus OtherTotal from Billindex_CarRepair. Example: OtherTotal 150 with
            // caps 100 and 30 gives 100, then 30, leaving 20. With OtherTotal 60, the first bill
            // takes 60, the remainder turns negative and the loop stops before the second bill. A
            // source bill with no Billindex_CarRepair row takes nothing and does not reduce the
            // remainder.
            for (int i = 0; i < bill.Details2.Count; i++)
            {
                Detail d = bill.Details2[i];
                string sql = "select top 1 (isnull(EpibolyTotal,0)+isnull(OtherTotal,0)) as total from Billindex_CarRepair where billnumberid=@billnumberid";
                dbHelper.AddParameter("@billnumberid", d.MainBillNumberID);
                IHashObject oneSearch = dbHelper.SelectFirstRow(sql);
                if (oneSearch != null)
                {
                    d.total = bill_OtherTotal > oneSearch.GetValue<decimal>("total") ? oneSearch.GetValue<decimal>("total") : bill_OtherTotal;
                    bill_OtherTotal = bill_OtherTotal - oneSearch.GetValue<decimal>("total");
                }
                if (bill_OtherTotal <= 0)
                {
                    break;
                }
            }
            // Any remainder left after all the caps is added to the last entry, so in the 150
            // example the second bill ends with 30 + 20 = 50.
            if (bill_OtherTotal > 0 && bill.Details2.Count > 0) bill.Details2[bill.Details2.Count - 1].total = bill.Details2[bill.Details2.Count - 1].total + bill_OtherTotal;
            bill.Ext.totalQty = totalQty;
            bill.Ext.totalMoney = totalMoney;
            bill.Ext.taxTotalMoney = taxTotalMoney;
        }

        protected override string AutoCreateComment()
        {
            // With no product rows the comment names bfullname. Otherwise it names the first
            // product row and dealbname.
            if (bill.Details == null || bill.Details.Count == 0) return string.Format("开具维修销售发票给【{0}】：{1}", bill.bfullname, bill.efullname);
            return string.Format("开具维修销售发票【{0}】等给【{1}】：{2}", bill.Details[0].fullname, bill.dealbname, bill.efullname);
        }

        private void FaPiaoIndexSave()
        {
            int k = 0;
            // A billnumberid of -1 marks a new invoice and takes the insert branch; any other
            // value updates that index row.
            if (bill.billnumberid == -1)
            {
                #region Insert
                try
                {
                    dbHelper.AddParameter("@BillDate", bill.billdate);
                    dbHelper.AddParameter("@BillCode", bill.billcode);
                    dbHelper.AddParameter("@BillType", bill.BillType);
                    dbHelper.AddParameter("@FaPiaoType", bill.FaPiaoType);
                    dbHelper.AddParameter("@FaPiaoCode", bill.FaPiaoCode);
                    dbHelper.AddParameter("@Comment", bill.comment);
                    dbHelper.AddParameter("@Explain", bill.explain);
                    dbHelper.AddParameter("@BTypeID", bill.btypeid);
                    dbHelper.AddParameter("@ETypeID", bill.etypeid);
                    dbHelper.AddParameter("@Dtypeid", bill.dtypeid);
                    dbHelper.AddParameter("@Checke", bill.Ext.checkeID);
                    dbHelper.AddParameter("@Assessor", bill.checkerID);
                    dbHelper.AddParameter("@Tax", bill.tax);
                    dbHelper.AddParameter("@TotalQty", bill.Ext.totalQty);
                    dbHelper.AddParameter("@TotalMoney", bill.Ext.totalMoney);
                    dbHelper.AddParameter("@TaxTotalMoney", bill.Ext.taxTotalMoney);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.AddParameter("@othertotal", bill.OtherTotal);
                    dbHelper.AddParameter("@CID", bill.cid);
                    dbHelper.AddParameter("@RATE", bill.rate);
                    dbHelper.AddParameter("@NTOTALMONEY", bill.ntotalmoney);
                    dbHelper.AddParameter("@NTOTALINMONEY", bill.ntotalinmoney);
                    // Both branches send the same index fields; the update also passes the
                    // existing @BillNumberID.
                    k = dbHelper.ExecuteReturnValueProcedure("Gp_InsertFaPiaoBillIndex");
                }
                catch (Exception ex)
                {
                    CheckError(true, ex, "系统创建发票索引失败，请确认后重试！");
                }
                // A negative return is an error code. In this branch -1, -2, -4 and -33 get their
                // own messages, and any other negative value gets the generic message with the
                // code appended.
                if (k < 0)
                {
                    CheckError(k == -1, "您现在正在使用的是试用版，只被允许做200张演示单据，请向示例软件公司或其当地代理商申请升级更换正版！");
                    CheckError(k == -2, "录单日期小于本期开始日期，不能保存！");
                    CheckError(k == -4, "录单日期必须与当前日期一致，请确认后重试！");
                    CheckError(k == -33, "系统还没开账，不能保存！");
                    CheckError(true, "创建发票索引失败，请确认后重试！ {0}", k);
                }
                // On success the returned value becomes the bill's id, which the detail saves then
                // pass.
                bill.billnumberid = k;
                #endregion
            }
            else
            {
                #region Update
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BillDate", bill.billdate);
                    dbHelper.AddParameter("@BillCode", bill.billcode);
                    dbHelper.AddParameter("@BillType", bill.BillType);
                    dbHelper.AddParameter("@FaPiaoType", bill.FaPiaoType);
                    dbHelper.AddParameter("@FaPiaoCode", bill.FaPiaoCode);
                    dbHelper.AddParameter("@Comment", bill.comment);
                    dbHelper.AddParameter("@Explain", bill.explain);
                    dbHelper.AddParameter("@BTypeID", bill.btypeid);
                    dbHelper.AddParameter("@ETypeID", bill.etypeid);
                    dbHelper.AddParameter("@Dtypeid", bill.dtypeid);
                    dbHelper.AddParameter("@Checke", bill.Ext.checkeID);
                    dbHelper.AddParameter("@Assessor", bill.checkerID);
                    dbHelper.AddParameter("@Tax", bill.tax);
                    dbHelper.AddParameter("@TotalQty", bill.Ext.totalQty);
                    dbHelper.AddParameter("@TotalMoney", bill.Ext.totalMoney);
                    dbHelper.AddParameter("@TaxTotalMoney", bill.Ext.taxTotalMoney);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.AddParameter("@othertotal", bill.OtherTotal);
                    dbHelper.AddParameter("@CID", bill.cid);
                    dbHelper.AddParameter("@RATE", bill.rate);
                    dbHelper.AddParameter("@NTOTALMONEY", bill.ntotalmoney);
                    dbHelper.AddParameter("@NTOTALINMONEY", bill.ntotalinmoney);
                    k = dbHelper.ExecuteReturnValueProcedure("Gp_UpdateFaPiaoBillIndex");
                }
                catch (Exception ex)
                {
                    CheckError(true, ex, "系统更新发票索引失败，请确认后重试！");
                }
                // The update procedure uses a different set of codes: -3 carries the message that
                // -4 carries on insert, and -6 or -7 mark an invalid or deleted invoice.
                if (k < 0)
                {
                    CheckError(k == -2, "录单日期小于本期开始日期，不能保存！");
                    CheckError(k == -3, "录单日期必须与当前日期一致，请确认后重试！");
                    CheckError(k == -6 || k == -7, "这是一张无效或者是被删除了的发票单据，请确认后重试！");
                    CheckError(k == -33, "系统还没开账，不能保存！");
                    CheckError(true, "更新发票索引失败，请确认后重试！ {0}", k);
                }
                #endregion
            }
        }
    }
}
