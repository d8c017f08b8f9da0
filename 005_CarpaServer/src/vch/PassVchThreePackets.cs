/*
 * Handles checking, saving and auditing of a two-grid warranty claim bill on top of PassVch.
 * Details holds repair item rows and Details2 holds goods rows. Most overrides call the base step
 * first and then add claim rules: required header fields, per-row goods checks with totals, and a
 * credit-limit warning. Rows are inserted through two stored procedures, and bill code seed
 * updates depend on UserConfig.BillCodeCreateTime. All detail inserts use the DbHelper given to
 * the constructor.
 */
using System;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Vch
{
    public class PassVchThreePackets : PassVch
    {
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            // Uses the double-grid conversion so that both Details and Details2 are filled from
            // the posted bill.
            return PassVch_Helper.Convert2ClassDoubleGrid2(hashBill);
        }

        protected override void CheckBillEnd()
        {
            // The credit check runs after the base end-of-bill checks have passed.
            base.CheckBillEnd();
            //检查应收限额
            this.CheckArLimit();
        }


        #region 应收大于应收上限的警告
        private void CheckArLimit()
        {

            utils.AchieveARValue();
            // The value Details2.Count * 3 is also the confirm index given to
            // VchUtils.CheckBillConfirm below; for example, it is 12 for four goods rows. Once
            // bill.checkindex equals that value, the warning is skipped.
            bool rtn = (bill.checkindex == ((bill.Details2.Count) * 3));
            if (rtn)
            {
                return;
            }
            // The receivable includes this bill's claim total. For example, a 500 claim plus 1200
            // existing receivable gives 1700, which warns against a limit of 1500. A limit of 0 or
            // less never warns.
            decimal realARMoney = bill.insurancealltotal + bill.Ext.arapTotal;//成交金额合计（正确的）
            VchUtils.CheckBillConfirm(bill.Ext.arLimit > 0 && realARMoney > bill.Ext.arLimit, ((bill.Details2.Count) * 3),
                                                "本张单据如果过账，那么对 {0} 的应收金额（{1} 元）将超过他的信用额度（{2}）！\n\n",
                                                    bill.bfullname,
                                                    AppUtils.Round(realARMoney, 2),
                                                    AppUtils.Round(bill.Ext.arLimit, 2));
        }
        #endregion

        public PassVchThreePackets(DbHelper dbHelper)
        {
            // Stored for BillDetailSave, which adds parameters and runs one procedure on this
            // helper for every detail row.
            this.dbHelper = dbHelper;
        }

        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            // Each missing header value raises an error through VchUtils.CheckError with its own
            // message. The second unit is checked only when BTypeID1 is filled.
            if (bill.ratypeid.ToString() == "")
            {
                VchUtils.CheckError(true, "请选择车牌号！");
            }

            if (bill.btypeid.ToString() == "")
            {
                VchUtils.CheckError(true, "请填写索赔单位！");

            }

            if (bill.QuickRepairBillID.ToString() == "")
            {
                VchUtils.CheckError(true, "请选择维修单！");
            }

            // Only a claim total of exactly 0 is rejected here; negative totals pass this check.
            if (bill.insurancealltotal == 0)
            {
                VchUtils.CheckError(true, "索赔合计不能为零！");
            }

            if (bill.BTypeID1 != "")
            {
                utils.CheckBType1();
            }
        }

        protected override void Save()
        {
            base.Save();
            //如果是添加时 更新单据种子
            if (UserConfig.BillCodeCreateTime == "0")
            {
                utils.SaveSeed();
            }
        }
        #region 审核
        protected override void Auditing()
        {
            base.Auditing();
            // The seed advances only under setting "2" and only when bill.flag is 1.
            // utils.CheckVipJF runs on every audit.
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                utils.SaveSeed();
            }
            utils.CheckVipJF();
        }
        #endregion

        protected override void BillDetailSave()
        {
            Detail detail;
            #region 三包 维修项目
            // A null grid is skipped. Otherwise each row becomes one call to
            // Gp_InsertThreePackets_RepairItems tied to the bill by billnumberid, in grid order.
            if (bill.Details != null)
            {
                foreach (Detail item in bill.Details)
                {
                    detail = item;
                    // A failure on any row is handed to utils.CheckSystemExceptionError along with
                    // a message naming the repair item detail.
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@RepairItemsTypeID", detail.typeid);
                        dbHelper.AddParameter("@ManHour", detail.standardmanhour);
                        dbHelper.AddParameter("@Total", detail.discounttotal);
                        dbHelper.AddParameter("@InsuranceTotal", detail.insurancetotal);
                        dbHelper.AddParameter("@CostTotal", detail.costtotal);
                        dbHelper.AddParameter("@Virtual", detail.virtual1);
                        dbHelper.AddParameter("@Comment", detail.comment);
                        dbHelper.AddParameter("@QuickOrReceptionBillId", detail.QuickOrReceptionBillId);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertThreePackets_RepairItems");
                    }
                    catch (System.Exception ex)
                    {
                        utils.CheckSystemExceptionError(true, ex, "创建三包索赔_-维修项目明细失败，请确认后重试！");
                    }
                }
            }
            #endregion

            #region 三包索赔商品数据
            if (bill.Details2 != null)
            {
                // Goods rows follow the same pattern through Gp_InsertThreePackets_PType, sending
                // discountprice as @TaxPrice and costtotal as @GoodsCostTotal.
                foreach (Detail item in bill.Details2)
                {
                    detail = item;
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@PTypeID", detail.typeid);
                        dbHelper.AddParameter("@Qty", detail.qty);
                        dbHelper.AddParameter("@TaxPrice", detail.discountprice);
                        dbHelper.AddParameter("@TaxTotal", detail.discounttotal);
                        dbHelper.AddParameter("@InsuranceTotal", detail.insurancetotal);
                        dbHelper.AddParameter("@Virtual", detail.virtual1);
                        dbHelper.AddParameter("@Comment", detail.comment);
                        dbHelper.AddParameter("@IsUnit2", detail.isunittwo);
                        dbHelper.AddParameter("@GoodsCostTotal", detail.costtotal);
                        dbHelper.AddParameter("@QuickOrReceptionBillId", detail.QuickOrReceptionBillId);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertThreePackets_PType");
                    }
                    catch (System.Exception ex)
                    {
                        utils.CheckSystemExceptionError(true, ex, "创建三包索赔_商品明细失败，请确认后重试！");
                    }
                }
            }
            #endregion
        }

        protected override void CheckDetails()
        {
            base.CheckDetails();
            Decimal qty = 0;
            for (Int32 index = 0; index < bill.Details.Count; index++)
            {
                Detail detail = bill.Details[index];
                // Repair item rows get only the repair row check, and no quantity is summed from
                // them.
                utils.CheckDetailsRepair(detail);
            }
            for (Int32 index = 0; index < bill.Details2.Count; index++)
            {
                Detail detail = bill.Details2[index];
                utils.CheckDetailsPType(detail);
                utils.CheckGridZeroInputLimit(detail);
                // The zero-value confirmation is asked only for rows past bill.checkindex; for
                // example, with checkindex 2, rows 0 to 2 are not asked again. The row number
                // shown to the user is __rowIndex + 1.
                if (bill.checkindex < index)
                {
                    String pPriceEmptyError = utils.CheckGridZero(detail);
                    VchUtils.CheckBillConfirm(pPriceEmptyError != string.Empty, index, "单据第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, pPriceEmptyError);
                }
                // totalQty sums only goods quantities; for example, rows of 2 and 3 give 5.
                // totalMoney is the bill's claim total, not a sum of row amounts.
                qty = qty + detail.qty;
            }
            bill.Ext.totalQty = qty;
            bill.Ext.totalMoney = bill.insurancealltotal;
        }

        protected override String AutoCreateComment()
        {
            // Builds the default remark from the customer name, the supplier name and the handler
            // name.
            return String.Format("代客户【{0}】向供应商【{1}】三包索赔，经手人{2}", bill.bfullname1, bill.dealbname, bill.efullname);
        }
    }
}
