/*
 * Saves a repair price-estimate bill with two grids, both filled by Convert2ClassDoubleGrid2:
 * Details holds repair items and Details2 holds products. CheckBillIndex requires the bill's
 * vehicle record to exist. CheckDetails checks both grids and sets the bill totals. BillDetailSave
 * writes each row of each grid through that grid's own stored procedure, under the bill's id.
 * AutoCreateComment builds a default comment from the vehicle's plate number.
 */
using System;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class PassVchRepair_IntPrice : PassVch
    {
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            return PassVch_Helper.Convert2ClassDoubleGrid2(hashBill);
        }

        public PassVchRepair_IntPrice() : base()
        {
        }

        /// <summary>
        /// Uses the caller's DbHelper, so this bill's statements run through the same helper as the
        /// caller's.
        /// </summary>
        public PassVchRepair_IntPrice(DbHelper dbHelper) : base()
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Adds nothing to the base save.
        /// </summary>
        protected override void Save()
        {
            base.Save();
        }

        protected override void BillDetailSave()
        {
            // A null grid is skipped. A failing row is reported through CheckSystemExceptionError
            // with its grid's message, and each row re-adds its parameters, including the bill's
            // STypeID.
            if (bill.Details != null)
                foreach (Detail d in bill.Details)
                {
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@RepairItemsTypeID", d.typeid);
                        dbHelper.AddParameter("@StandardManHour", d.standardmanhour);
                        dbHelper.AddParameter("@CheckHour", d.checkmanhour);
                        dbHelper.AddParameter("@Total", d.manhourexpense);
                        dbHelper.AddParameter("@STypeID", bill.stypeid);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertEvaluationBill_RepairItems");
                    }
                    catch (Exception e)
                    {
                        utils.CheckSystemExceptionError(true, e, "创建估价单_-维修项目明细失败，请确认后重试！");
                    }
                }
            if (bill.Details2 != null)
                foreach (Detail d in bill.Details2)
                {
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@PTypeID", d.typeid);
                        dbHelper.AddParameter("@Qty", d.qty);
                        dbHelper.AddParameter("@Price", d.price);
                        dbHelper.AddParameter("@Total", d.total);
                        dbHelper.AddParameter("@IsUnit2", d.isunittwo);
                        dbHelper.AddParameter("@STypeID", bill.stypeid);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertEvaluationBill_PType");
                    }
                    catch (Exception e)
                    {
                        utils.CheckSystemExceptionError(true, e, "创建估价单_商品明细失败，请确认后重试！");
                    }
                }
        }


        protected override void CheckDetails()
        {
            base.CheckDetails();
            int i = 0;

            Detail d;
            // Repair-item rows get only the repair check.
            for (; i < bill.Details.Count; i++)
            {
                d = (Detail)bill.Details[i];

                utils.CheckDetailsRepair(d);
            }

            decimal Qty = 0;
            i = 0;
            for (; i < bill.Details2.Count; i++)
            {                
                d = (Detail)bill.Details2[i];
                utils.CheckDetailsPType(d);
                utils.CheckGridZeroInputLimit(d);
                // The zero-value confirmation runs only for rows past bill.checkindex. With
                // checkindex 1, rows 0 and 1 skip it and checking starts at row 2. The message
                // shows __rowIndex + 1 as the row number.
                if (bill.checkindex < i)
                {
                    string tmpmsg = utils.CheckGridZero(d);
                    VchUtils.CheckBillConfirm(tmpmsg != String.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", d.__rowIndex + 1, d.fullname, tmpmsg);
                }

                Qty += d.qty;
            }

            // totalQty counts only product quantities. totalMoney adds the man-hour, product,
            // epiboly and other totals already held on the bill, not sums computed here.
            bill.Ext.totalQty = Qty;
            bill.Ext.totalMoney = bill.ManHourTaxTotal + bill.PTypeTaxTotal + bill.EpibolyTotal+ bill.OtherTotal;
        }

        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            // The bill's ratypeid must match a QP_RepairAutoInfo row; otherwise the save stops and
            // rafullname is shown in the message.
            string sql = "select top 1 * from QP_RepairAutoInfo WHERE typeid=@ratypeid";
            dbHelper.AddParameter("@ratypeid", bill.ratypeid);
            IHashObjectList dt = dbHelper.Select(sql);
            VchUtils.CheckError(dt.Count == 0, string.Format("你选的车牌号{0}不是一个有效的车牌号！", bill.rafullname));
        }

        protected override string AutoCreateComment()
        {
            string sql = @"SELECT PlateNumber from QP_RepairAutoInfo where typeid=@ratypeid";
            dbHelper.AddParameter("@ratypeid", bill.ratypeid);
            IHashObjectList dt = dbHelper.Select(sql);
            string PlateNumber = "";
            // Returns an empty comment when the vehicle is not found.
            if (dt.Count != 0)
            {
                PlateNumber = dt[0]["platenumber"].ToString();
                return String.Format("对【{0}】进行维修估价!", PlateNumber);
            }
            else
            {
                return "";
            }
        }
    }
}
