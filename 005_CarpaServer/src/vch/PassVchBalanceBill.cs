/*
 * Posting workflow for repair settlement bills, which use two grids: Details holds repair items
 * and Details2 holds goods, both converted by Convert2ClassDoubleGrid2. CheckDetails validates
 * both grids, resolves the card id from the card number, and sets quantity, money and insurance
 * status. CheckBillIndex requires the chosen vehicle record to exist, and CheckBillEnd adds
 * credit-limit and card checks. BillDetailSave writes each grid through its own procedure.
 * Auditing saves the serial seed when configured and adds card points.
 */
using System;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    public class PassVchBalanceBill : PassVch
    {
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            return PassVch_Helper.Convert2ClassDoubleGrid2(hashBill);
        }

        public PassVchBalanceBill()
        {
        }

        protected override void CheckBillEnd()
        {
            base.CheckBillEnd();
            this.CheckArLimit();
            this.utils.CheckVipCardNo();
            this.utils.CheckVipCz(true, bill.ntotalinmoney);
        }

        private void CheckArLimit()
        {
            this.utils.AchieveARValue();           
            // Skipped when checkindex equals Details2.Count * 3, which is the same index passed to
            // CheckBillConfirm below.
            if (this.bill.checkindex != this.bill.Details2.Count * 3)
            {
                // Projected receivable is the bill totals plus the current balance, minus money
                // received and preference. Totals 1000, balance 500, received 300 and preference 0
                // give 1200.
                decimal snaparap = (this.bill.ManHourTaxTotal + this.bill.PTypeTaxTotal
                                                  + this.bill.EpibolyTotal + this.bill.OtherTotal)
                                       + this.bill.Ext.arapTotal
                                       - this.bill.totalInMoney
                                       - this.bill.preference;
                // The limit is compared only when the bill changes the balance, that is, when
                // totals differ from received plus preference. An arLimit of 0 or less never
                // prompts.
                if (snaparap - this.bill.Ext.arapTotal != 0)
                {
                    VchUtils.CheckBillConfirm(this.bill.Ext.arLimit > 0 && snaparap > this.bill.Ext.arLimit,
                        this.bill.Details2.Count * 3, "本张单据如果过账，那么对 {0} 的应收金额（{1} 元）将超过他的信用额度（{2}）！\n\n",
                        this.bill.bfullname, 
                        AppUtils.Round(snaparap, 2),
                        AppUtils.Round(this.bill.Ext.arLimit, 2));
                }
            }
        }

        /// <summary>
        /// Lets a caller supply the DbHelper directly instead of relying on the base setup.
        /// </summary>
        public PassVchBalanceBill(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        protected override void Save()
        {
            base.Save();
        }

        protected override void Auditing()
        {
            base.Auditing();
            // The serial seed is saved only when BillCodeCreateTime is "2" and the bill flag is 1.
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                utils.SaveSeed();//保存流水号码
            }
            this.utils.CheckVipJF();//维修结算单需要增加会员项目的积分
        }

        /// <summary>
        /// A null grid is skipped. Repair-item rows are stored with an empty StopReason and with
        /// StopTime set to today's short date string.
        /// </summary>
        protected override void BillDetailSave()
        {
            if (bill.Details != null)
            {
                foreach (Detail det in bill.Details)
                {
                    try
                    {
                        this.dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        this.dbHelper.AddParameter("@RepairItemsTypeID", det.typeid);
                        this.dbHelper.AddParameter("@StandardManHour", det.standardmanhour);
                        this.dbHelper.AddParameter("@CheckHour", det.checkmanhour);
                        this.dbHelper.AddParameter("@Total", det.manhourexpense);
                        this.dbHelper.AddParameter("@CostTotal", det.costtotal);
                        this.dbHelper.AddParameter("@RepairProcess", det.repairprocess);
                        this.dbHelper.AddParameter("@StopReason", string.Empty);
                        this.dbHelper.AddParameter("@RepairMan", det.repairman);
                        this.dbHelper.AddParameter("@StopTime", DateTime.Now.ToShortDateString());
                        this.dbHelper.AddParameter("@Discount", det.discount);
                        this.dbHelper.AddParameter("@DiscountTotal", det.discounttotal);
                        this.dbHelper.AddParameter("@Insurance", det.insurance);
                        this.dbHelper.AddParameter("@Comment", det.comment);                     
                        this.dbHelper.AddParameter("@Virtual", det.virtual1);
                        this.dbHelper.AddParameter("@AppointTime", det.appointtime);
                        this.dbHelper.AddParameter("@ID", det.ID);
                        this.dbHelper.ExecuteReturnValueProcedure("Gp_InsertQp_BalanceBill_RepairItems");
                    }
                    catch (Exception exception)
                    {
                        utils.CheckSystemExceptionError(true, exception, "创建维修结算单_-维修项目明细失败，请确认后重试！");
                    }
                }
            }

            // ret is declared outside the loop so the catch can tell a -1 return, which CheckError
            // turns into an exception, apart from other failures.
            int ret = 0;
            if (bill.Details2 != null)
            {
                foreach (Detail det in bill.Details2)
                {
                    try
                    {
                        this.dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        this.dbHelper.AddParameter("@PTypeID", det.typeid);
                        this.dbHelper.AddParameter("@ID", det.ID);
                        this.dbHelper.AddParameter("@Qty", det.qty);
                        this.dbHelper.AddParameter("@Price", det.price);
                        this.dbHelper.AddParameter("@Total", det.total);
                        this.dbHelper.AddParameter("@Discount", det.discount);
                        this.dbHelper.AddParameter("@DiscountPrice", det.discountprice);
                        this.dbHelper.AddParameter("@DiscountTotal", det.discounttotal);
                        this.dbHelper.AddParameter("@Comment", det.comment);
                        this.dbHelper.AddParameter("@Insurance", det.insurance);
                        this.dbHelper.AddParameter("@Virtual", det.virtual1);
                        ret = this.dbHelper.ExecuteReturnValueProcedure("GP_InsertBalanceBill_PType");
                        VchUtils.CheckError(ret == -1, "");
                    }
                    catch (Exception exception)
                    {
                        if (ret == -1)
                        {
                            utils.CheckSystemExceptionError(true, exception, "维修结算单的商品明细已被红冲，请确认后重试！");
                        }
                        else
                        {
                            utils.CheckSystemExceptionError(true, exception, "创建维修结算单_-维修商品明细失败，请确认后重试！");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the bill as insured if any row in either grid has insurance 1. Quantity is summed
        /// from goods rows only. totalMoney comes from the bill's ManHour, PType, Epiboly and Other
        /// totals, not from row sums.
        /// </summary>
        protected override void CheckDetails()
        {
            base.CheckDetails();
            decimal qty = 0M;
            int insurnce = 0;
            for (int i = 0; i < this.bill.Details.Count; i++)
            {
                Detail det = this.bill.Details[i];
                utils.CheckDetailsRepair(det);
                utils.CheckVipCzIsDiscount(det);
                if (det.insurance == 1 && insurnce == 0)
                {
                    insurnce = 1;
                }
            }
            for (int i = 0; i < this.bill.Details2.Count; i++)
            {
                Detail det = this.bill.Details2[i];
                utils.CheckVipCzIsDiscount(det);
                this.utils.CheckDetailsPType(det);
                utils.CheckGridZeroInputLimit(det);
                // The zero-value prompt runs only for rows past checkindex, and the row index is
                // used as the confirm index.
                if (this.bill.checkindex < i)
                {
                    string s = utils.CheckGridZero(det);
                    VchUtils.CheckBillConfirm(s != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", det.__rowIndex + 1, det.fullname, s);
                }
                if (det.insurance == 1 && insurnce == 0)
                {
                    insurnce = 1;
                }
                qty += det.qty;
            }
            // Looks up the card by number. When there is no match, Ext.vipCardID is left as it
            // was.
            string sql = "SELECT a.* FROM nVipCardSign a WHERE a.VipCardCode = @vipcardno";
            this.dbHelper.AddParameter("vipcardno", bill.vipcardno);
            IHashObjectList data = this.dbHelper.Select(sql);
            if (data.Count != 0)
            {
                bill.Ext.vipCardID = (int)data[0]["vipcardid"];
            }
            this.bill.Ext.totalQty =qty;
            this.bill.Ext.totalMoney = (this.bill.ManHourTaxTotal + this.bill.PTypeTaxTotal) + this.bill.EpibolyTotal + this.bill.OtherTotal;
            this.bill.InsuranceStatus = insurnce;
        }

        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            // Fails the check when no QP_RepairAutoInfo row has the chosen ratypeid.
            string str = "select top 1 * from QP_RepairAutoInfo WHERE typeid=@ratypeid";
            this.dbHelper.AddParameter("@ratypeid", bill.ratypeid);
            IHashObjectList data = this.dbHelper.Select(str);
            VchUtils.CheckError(data.Count == 0, string.Format("你选的车牌号{0}不是一个有效的车牌号！", this.bill.rafullname));
        }

        /// <summary>
        /// Returns an empty comment when no plate number is found for ratypeid.
        /// </summary>
        protected override string AutoCreateComment()
        {
            string sql = "SELECT PlateNumber from QP_RepairAutoInfo where typeid=@ratypeid";
            this.dbHelper.AddParameter("@ratypeid", bill.ratypeid);
            IHashObjectList data = this.dbHelper.Select(sql);
            string platenumber ="";
            if (data.Count != 0)
            {
                platenumber = data[0]["platenumber"].ToString();
                return string.Format("对【{0}】进行维修结算：【{1}】", platenumber, bill.efullname);  
            }
            else
            {
                return "";
            }
        }
    }
}
