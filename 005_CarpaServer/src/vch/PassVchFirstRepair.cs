/*
 * Validates and saves a quick-repair bill by overriding the hooks of PassVch. Header checks
 * confirm that the chosen vehicle and repair model exist. Detail checks walk the repair-item grid
 * (Details) and the goods grid (Details2), and saving writes each row through one stored procedure
 * per grid. CheckDetails leaves the total money, goods quantity, VIP card id and insurance status
 * on the bill, and CheckBillEnd adds a credit-limit confirmation and VIP card checks after the
 * base checks. Posting adds code-seed saving and member points, and the automatic comment is built
 * from the vehicle's plate number.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Common;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 快修单
    /// </summary>
    public class PassVchFirstRepair : PassVch
    {
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            return PassVch_Helper.Convert2ClassDoubleGrid2(hashBill);
        }

        public PassVchFirstRepair()
        {
        }

        protected override void CheckBillEnd()
        {
            // The base end checks run first, then the credit check, then the VIP card number and
            // stored-value checks against totalInMoney.
            base.CheckBillEnd();
            CheckArLimit();
            utils.CheckVipCardNo();
            utils.CheckVipCz(true, bill.totalInMoney);
        }

        private void CheckArLimit()
        {
            // Called before bill.Ext.arapTotal and bill.Ext.arLimit are read below.
            utils.AchieveARValue();
            // The confirmation key is Details2.Count * 3, e.g. 6 for two goods rows. When
            // checkindex already equals that key, the prompt is skipped.
            if (bill.checkindex != bill.Details2.Count * 3)
            {
                // The new receivable is this bill's four totals plus the current balance, minus
                // money received and the discount, e.g. 500 + 300 + 0 + 0 + 1000 - 200 - 0 = 1600.
                decimal arapTotal = bill.ManHourTaxTotal + bill.PTypeTaxTotal + bill.EpibolyTotal + bill.OtherTotal + bill.Ext.arapTotal - bill.totalInMoney
                    - bill.preference
                    ;
                // Only a bill that changes the balance is checked. In the example, 1600 - 1000 =
                // 600 is nonzero, and with arLimit 1500 the prompt fires because 1600 > 1500; an
                // arLimit of 0 never prompts.
                if (arapTotal - bill.Ext.arapTotal != 0)
                {
                    VchUtils.CheckBillConfirm(bill.Ext.arLimit > 0 && arapTotal > bill.Ext.arLimit, bill.Details2.Count * 3,
                    "本张单据如果过账，那么对 {0} 的应收金额（{1} 元）将超过他的信用额度（{2}）！\n\n",
                    bill.bfullname, AppUtils.Round(arapTotal, 2), AppUtils.Round(bill.Ext.arLimit, 2));
                }
            }
        }

        public PassVchFirstRepair(DbHelper dbHelper)
        {
            // This instance runs all its queries on the DbHelper supplied by the caller.
            this.dbHelper = dbHelper;
        }

        protected override void Save()
        {
            base.Save();
        }

        protected override void Auditing()
        {
            base.Auditing();

            //更新编码种子
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
                utils.SaveSeed();

            //常规会员积分
            utils.CheckVipJF();
        }

        protected override void BillDetailSave()
        {
            //明细
            if (bill.Details != null)
            {
                foreach (Detail detail in bill.Details)
                {
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@RepairItemsTypeID", detail.typeid);
                        dbHelper.AddParameter("@StandardManHour", detail.standardmanhour);
                        dbHelper.AddParameter("@CheckHour", detail.checkmanhour);
                        dbHelper.AddParameter("@Total", detail.manhourexpense);
                        dbHelper.AddParameter("@Discount", detail.discount);
                        dbHelper.AddParameter("@DiscountTotal", detail.discounttotal);
                        dbHelper.AddParameter("@RepairManTypeID", detail.repairmantypeid);
                        dbHelper.AddParameter("@Comment", detail.comment);
                        dbHelper.AddParameter("@Insurance", detail.insurance); //理赔
                        dbHelper.AddParameter("@CostTotal", detail.costtotal);

                        dbHelper.AddParameter("@STypeID", bill.stypeid);

                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertQuickRepair_RepairItems");
                    }
                    catch (Exception e)
                    {
                        // A failing row is handed to CheckSystemExceptionError with a message
                        // naming the repair-item grid.
                        utils.CheckSystemExceptionError(true, e, "创建快修单_-维修项目明细失败，请确认后重试！");
                    }
                }
            }

            if (bill.Details2 != null)
            {
                foreach (Detail detail in bill.Details2)
                {
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@PTypeID", detail.typeid);
                        dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                        dbHelper.AddParameter("@Qty", detail.qty);
                        dbHelper.AddParameter("@Price", detail.price);
                        dbHelper.AddParameter("@Total", detail.total);
                        dbHelper.AddParameter("@Discount", detail.discount);
                        dbHelper.AddParameter("@DiscountPrice", detail.discountprice);
                        dbHelper.AddParameter("@DiscountTotal", detail.discounttotal);
                        dbHelper.AddParameter("@RepairManTypeID", detail.repairmantypeid);
                        dbHelper.AddParameter("@Comment", detail.comment);
                        dbHelper.AddParameter("@IsUnit2", detail.isunittwo);

                        // The input cost price is sent only when flag is 1; any other flag stores
                        // 0.
                        dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);
                        dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                        dbHelper.AddParameter("@Insurance", detail.insurance); //理赔
                        dbHelper.AddParameter("@STypeID", bill.stypeid);

                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertQuickRepair_PType");
                    }
                    catch (Exception e)
                    {
                        // A failing row is handed to CheckSystemExceptionError with a message
                        // naming the goods grid.
                        utils.CheckSystemExceptionError(true, e, "创建快修单_商品明细失败，请确认后重试！");
                    }
                }
            }
        }

        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            // The chosen vehicle must exist in QP_RepairAutoInfo; an empty result fails with the
            // vehicle's rafullname in the message.
            string sql = "select top 1 * from QP_RepairAutoInfo WHERE typeid=@ratypeid";
            dbHelper.AddParameter("@ratypeid", bill.ratypeid);
            IHashObjectList list = dbHelper.Select(sql);
            VchUtils.CheckError(list.Count == 0, string.Format("你选的车牌号{0}不是一个有效的车牌号！", bill.rafullname));

            //校验维修车型
            sql = "select top 1 * from  QP_RepairAutoType where typeid=@wctypeid";
            dbHelper.AddParameter("@wctypeid", bill.wctypeid);
            list = dbHelper.Select(sql);

            VchUtils.CheckError(list.Count == 0, string.Format("你选的维修车型不是一个有效的维修车型！", bill.wctypeid));


        }

        protected override void CheckDetails()
        {
            base.CheckDetails();

            // totalQty sums the goods rows only. isInsurance turns to 1 once any row in either
            // grid has insurance 1, and never goes back to 0.
            decimal totalQty = 0;
            int isInsurance = 0;

            //检验会员卡充值折扣
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];
                utils.CheckVipCzIsDiscount(detail);
                utils.CheckDetailsRepair(detail);
                utils.CheckDetailsEType(detail);
                if (detail.insurance == 1 && isInsurance == 0)
                {
                    isInsurance = 1;
                }
            }

            for (int i = 0; i < bill.Details2.Count; i++)
            {
                Detail detail = bill.Details2[i];

                utils.CheckVipCzIsDiscount(detail); //会员卡充值折扣
                utils.CheckDetailsPType(detail);
                utils.CheckDetailsEType(detail);
                utils.CheckGridZeroInputLimit(detail);

                // The zero-value confirmation runs only for rows after checkindex, e.g. checkindex
                // 2 checks rows 3 onward. The row number shown is __rowIndex + 1.
                if (bill.checkindex < i)
                {

                    string message = utils.CheckGridZero(detail);
                    VchUtils.CheckBillConfirm(message != string.Empty, i,
                        "单据第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, message);
                }

                if (detail.insurance == 1 && isInsurance == 0)
                {
                    isInsurance = 1;
                }
                totalQty += detail.qty;
            }
            //检查是否有会员卡信息
            string sql1 = "SELECT a.* FROM nVipCardSign a WHERE a.VipCardCode = @vipcardno";
            // Only the first matching card sets vipCardID; with no match, the existing value is
            // kept.
            dbHelper.AddParameter("vipcardno", bill.vipcardno);
            IHashObjectList records = dbHelper.Select(sql1);
            if (records.Count != 0)
            {
                bill.Ext.vipCardID = (int)records[0]["vipcardid"];
            }

            //记录总数量
            bill.Ext.totalQty = totalQty;

            //保存客户的应收应付信息
            bill.Ext.totalMoney = bill.ManHourTaxTotal + bill.PTypeTaxTotal + bill.EpibolyTotal + bill.OtherTotal;

            //设置保险状态(是否理赔 )
            bill.InsuranceStatus = isInsurance;
        }

        protected override string AutoCreateComment()
        {
            // Builds the note from the vehicle's plate number and efullname. An unknown vehicle
            // gives an empty string.
            string sql = "SELECT PlateNumber from QP_RepairAutoInfo where typeid=@ratypeid";
            dbHelper.AddParameter("@ratypeid", bill.ratypeid);
            IHashObjectList records = dbHelper.Select(sql);
            string ratype = "";
            if (records.Count != 0)
            {
                ratype = records[0]["platenumber"].ToString();
                return string.Format("对【{0}】进行维修：【{1}】", ratype, bill.efullname);
            }

            return "";
        }
    }
}
