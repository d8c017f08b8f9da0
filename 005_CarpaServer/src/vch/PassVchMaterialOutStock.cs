/*
 * Posting workflow for material picking bills. CheckDetails validates each goods row and prompts
 * on zero values for rows past checkindex. It also sums quantity and money into the bill's
 * extension totals. BillDetailSave inserts each row through Gp_InsertPickingBill. Auditing saves
 * the serial seed when configured and adds card points, and AutoCreateComment names the bill's
 * efullname.
 */
using System;
using CarpaServer.Service;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class PassVchMaterialOutStock : PassVch
    {
        protected override void CheckBillEnd()
        {
            base.CheckBillEnd();
        }

        private void CheckArLimit()
        {
            utils.AchieveARValue();
            if (this.bill.checkindex != this.bill.Details2.Count * 3)
            {
                // Projected receivable is the bill totals plus the current balance, minus money
                // received and preference. Totals 800, balance 200, received 0 and preference 0
                // give 1000.
                decimal snaparap =
                    (this.bill.ManHourTaxTotal + this.bill.PTypeTaxTotal + this.bill.EpibolyTotal + this.bill.OtherTotal)
                    + this.bill.Ext.arapTotal
                    - this.bill.totalInMoney
                    - this.bill.preference;
                if (snaparap - this.bill.Ext.arapTotal != 0)
                {
                    VchUtils.CheckBillConfirm(this.bill.Ext.arLimit > 0 && snaparap > this.bill.Ext.arLimit,
                        this.bill.Details2.Count * 3, "本张单据如果过账，那么对 {0} 的应收金额（{1} 元）将超过他的信用额度（{2}）！\n\n",
                        this.bill.bfullname, AppUtils.Round(snaparap, 2), AppUtils.Round(this.bill.Ext.arLimit, 2));
                }
            }
        }



        protected override void Auditing()
        {
            base.Auditing();
            // The serial seed is saved only when BillCodeCreateTime is "2" and the bill flag is 1.
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                utils.SaveSeed();//保存流水号码
            }
            this.utils.CheckVipJF();//领料出库单需要增加会员项目的积分
        }

        protected override void BillDetailSave()
        {
            // Each row is inserted separately, and a failing row is reported with a fixed message
            // through CheckSystemExceptionError.
            foreach (Detail det in bill.Details)
            {
                try
                {
                    this.dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    this.dbHelper.AddParameter("@PTypeID", det.typeid);
                    this.dbHelper.AddParameter("@Price", det.price);
                    this.dbHelper.AddParameter("@ReceptionBillId", det.receptionbillid);
                    this.dbHelper.AddParameter("@Insurance", det.insurance);
                    this.dbHelper.AddParameter("@IsUnit2", det.isunittwo);
                    this.dbHelper.AddParameter("@Qty", det.qty);
                    this.dbHelper.AddParameter("@Total", det.total);
                    this.dbHelper.AddParameter("@KTypeID", det.ktypeid);
                    this.dbHelper.AddParameter("@Comment", det.comment);

                    // The typed cost price is sent only when the bill flag is 1; any other flag
                    // sends 0.
                    this.dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? det.inputcostprice : 0M);
                    this.dbHelper.AddParameter("@HandZeroCost", det.handzerocost);

                  
                    this.dbHelper.ExecuteReturnValueProcedure("Gp_InsertPickingBill");
                }
                catch (Exception exception)
                {
                    utils.CheckSystemExceptionError(true, exception, "创建单据明细失败，请确认后重试！");
                }
            }
        }

        protected override void CheckDetails()
        {
            base.CheckDetails();
            decimal total = 0M;
            decimal qty = 0M;
            for (int i = 0; i < this.bill.Details.Count; i++)
            {
                Detail det = this.bill.Details[i];
                utils.CheckGoodBillDetails(det);
                utils.CheckGridZeroInputLimit(det);
                // Rows at or before checkindex skip the zero-value prompt, and the row index
                // serves as the confirm index.
                if (this.bill.checkindex < i)
                {
                    string s = utils.CheckGridZero(det);
                    VchUtils.CheckBillConfirm(s != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", det.__rowIndex + 1, det.fullname, s);
                }
                qty += det.qty;
                total += det.total;
            }
            // Both totals are plain row sums; for example, rows of qty 2 and 3 with totals 40 and
            // 60 give qty 5 and money 100.
            this.bill.Ext.totalQty = qty;
            this.bill.Ext.totalMoney = total;
        }

        protected override string AutoCreateComment()
        {
            string content = string.Format("领料出库：{0}", bill.efullname); 
            return content;
        }
    }
}
