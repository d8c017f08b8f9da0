/*
 * Posts an insurance claim bill with two grids, repair items in Details and goods in Details2. It
 * overrides steps of the PassVch posting flow: converting the incoming hash, checking rows and the
 * customer's credit limit, and writing each detail row through its own insert procedure. It also
 * links attachments and saves the bill-number seed at the moment UserConfig.BillCodeCreateTime
 * selects. Each override that calls its base method runs it first.
 */
using System;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class PassVchInsurance : PassVch
    {
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            return PassVch_Helper.Convert2ClassDoubleGrid2(hashBill);
        }

        protected override void CheckBillEnd()
        {
            base.CheckBillEnd();

            CheckArLimit();
        }

        private void CheckArLimit()
        {
            utils.AchieveARValue();
            // The same index is passed to CheckBillConfirm below, so when checkindex already
            // equals it the check is skipped; for example, 4 goods rows give 12.
            if (bill.checkindex == bill.Details2.Count * 3) return;

            // New receivable is the claim total plus the existing AR total. The warning fires only
            // when a positive limit exists and is exceeded: limit 5000, AR 4200 and claim 1000
            // give 5200, which warns.
            decimal newtotal = bill.insurancealltotal + bill.Ext.arapTotal;
            VchUtils.CheckBillConfirm(bill.Ext.arLimit > 0 && newtotal > bill.Ext.arLimit, bill.Details2.Count * 3,
                "本张单据如果过账，那么对 {0} 的应收金额（{1} 元）将超过他的信用额度（{2}）！\n\n",
                bill.bfullname, AppUtils.Round(newtotal, 2), AppUtils.Round(bill.Ext.arLimit, 2));
        }

        public PassVchInsurance(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        protected override void Save()
        {
            base.Save();
            // The seed is saved at save time when BillCodeCreateTime is "0", and at audit time
            // when it is "2" and flag is 1.
            if (UserConfig.BillCodeCreateTime == "0")
            {
                utils.SaveSeed();
            }
        }

        protected override void Auditing()
        {
            base.Auditing();
            if (UserConfig.BillCodeCreateTime == "2")
            {
                if (bill.flag == 1)
                {
                    utils.SaveSeed();
                }
            }
            utils.CheckVipJF();
        }

        protected override void BillDetailSave()
        {
            Detail d = null;
            if (bill.Details != null)
            {
                foreach (var detail in bill.Details)
                {
                    d = detail;
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@RepairItemsTypeID", d.typeid);
                        dbHelper.AddParameter("@ManHour", d.standardmanhour);
                        dbHelper.AddParameter("@Total", d.discounttotal);
                        dbHelper.AddParameter("@InsuranceTotal", d.insurancetotal);
                        dbHelper.AddParameter("@CostTotal", d.costtotal);
                        dbHelper.AddParameter("@Virtual", d.virtual1);
                        dbHelper.AddParameter("@Comment", d.comment);
                        dbHelper.AddParameter("@QuickOrReceptionBillId", d.QuickOrReceptionBillId);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertInsurance_RepairItems");
                    }
                    catch (Exception ex)
                    {
                        // A failing row is reported with a message that names the grid it came
                        // from, repair items here and goods in the loop below.
                        utils.CheckSystemExceptionError(true, ex, "创建保险理赔_-维修项目明细失败，请确认后重试！");
                    }
                }
            }
            if (bill.Details2 != null)
            {
                foreach (var detail in bill.Details2)
                {
                    d = detail;
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@PTypeID", d.typeid);
                        dbHelper.AddParameter("@Qty", d.qty);
                        dbHelper.AddParameter("@TaxPrice", d.discountprice);
                        dbHelper.AddParameter("@TaxTotal", d.discounttotal);
                        dbHelper.AddParameter("@InsuranceTotal", d.insurancetotal);
                        dbHelper.AddParameter("@Virtual", d.virtual1);
                        dbHelper.AddParameter("@Comment", d.comment);
                        dbHelper.AddParameter("@IsUnit2", d.isunittwo);
                        dbHelper.AddParameter("@GoodsCostTotal", d.goodscosttotal);
                        dbHelper.AddParameter("@STypeID", bill.stypeid);
                        dbHelper.AddParameter("@QuickOrReceptionBillId", d.QuickOrReceptionBillId);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertInsurance_PType");
                    }
                    catch (Exception ex)
                    {
                        utils.CheckSystemExceptionError(true, ex, "创建保险理赔_商品明细失败，请确认后重试！");
                    }
                }
            }
            // When the bill has a GUID, attachment rows stored under it with billindextype 0 are
            // given the new bill number.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", "" + bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE billindextype=0 AND BillGuid=@BillGuid");
            }
        }

        protected override void CheckDetails()
        {
            base.CheckDetails();
            decimal totalqty = 0;
            Detail d = null;
            for (int i = 0; i < bill.Details.Count; i++)
            {
                d = bill.Details[i];
                utils.CheckDetailsRepair(d);
            }

            for (int i = 0; i < bill.Details2.Count; i++)
            {
                d = bill.Details2[i];
                utils.CheckDetailsPType(d);
                utils.CheckGridZeroInputLimit(d);
                // Only rows whose index is above checkindex get the zero-value confirmation, and
                // the row index i is passed as the confirm index.
                if (bill.checkindex < i)
                {
                    string errMsg = utils.CheckGridZero(d);
                    VchUtils.CheckBillConfirm(errMsg != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", d.__rowIndex + 1, d.fullname, errMsg);
                }
                totalqty += d.qty;
            }
            // totalQty sums goods quantities only; totalMoney takes the bill's claim total rather
            // than a sum of the rows.
            bill.Ext.totalQty = totalqty;
            bill.Ext.totalMoney = bill.insurancealltotal;
        }

        protected override string AutoCreateComment()
        {
            // Builds the automatic note from the customer name, the insurer name and the handler.
            return string.Format("代客户【{0}】向保险公司【{1}】保险理赔，经手人{2}", bill.bfullname1, bill.dealbname, bill.efullname);
        }

        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            // The second customer type is validated only when BTypeID1 is set.
            if (bill.BTypeID1 != "")
            {
                utils.CheckBType1();
            }
        }
    }
}
