/*
 * Handles posting of a material-return bill by overriding steps of PassVch. CheckDetails runs the
 * per-row checks, asks for confirmation on rows not yet confirmed, and sums quantity and amount
 * for the callback. BillDetailSave writes each row through Gp_InsertPickingBackBill. Auditing adds
 * seed saving and a VIP points check after the base audit, and AutoCreateComment builds the
 * default remark.
 */
using System;

using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
 
namespace CarpaServer.Vch
{
	public class PassVchMaterialBackStock : PassVch
	{
		protected override void CheckBillEnd()
		{
            base.CheckBillEnd();
		}

		private void CheckArLimit()
		{
			//单据过帐以后的金额
			utils.AchieveARValue();

			if (bill.checkindex != bill.Details2.Count * 3)
			{
                decimal allTotal = bill.ManHourTaxTotal + bill.PTypeTaxTotal + bill.EpibolyTotal + bill.OtherTotal + bill.Ext.arapTotal
                    - bill.totalInMoney - bill.preference;

                if (allTotal - bill.Ext.arapTotal != 0)
                {
                    VchUtils.CheckBillConfirm(bill.Ext.arLimit > 0 && allTotal > bill.Ext.arLimit,
                    bill.Details2.Count * 3,
                    "本张单据如果过账，那么对 {0} 的应收金额（{1} 元）将超过他的信用额度（{2}）！\n\n",
                    bill.bfullname, AppUtils.Round(allTotal, 2), AppUtils.Round(bill.Ext.arLimit, 2));
                }
			}
		}

		protected override void Auditing()
		{
			base.Auditing();
            // The seed is saved only when the BillCodeCreateTime setting is "2" and bill.flag is
            // 1; CheckVipJF runs on every audit.
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                utils.SaveSeed();
            }
            utils.CheckVipJF();
		}

        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                // Each row is a separate procedure call; @InputCostPrice carries the entered cost
                // price only when bill.flag is 1, else 0, and a failure on any row goes to
                // CheckSystemExceptionError with the error text.
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PickingBillID", detail.PickingBillID);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Price", detail.price);
                    dbHelper.AddParameter("@Insurance", detail.insurance);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@Total", detail.total);
                    dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                    dbHelper.AddParameter("@comment", detail.comment);
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);

                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertPickingBackBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
        }

		protected override void CheckDetails()
		{
			base.CheckDetails();

			decimal total = 0;
			decimal qty = 0;

			for (int i = 0; i < bill.Details.Count; i++)
			{
				Detail detail = bill.Details[i];

				utils.CheckGoodBillDetails(detail);

                utils.CheckGridZeroInputLimit(detail);

				// 处理显示出确认媒体框的情况
				// 1、已经提示过的记录不再提示
				if (bill.checkindex < i)
				{
					string message = utils.CheckGridZero(detail);

                    // detail.__rowIndex + 1 gives the 1-based row number in the message, so
                    // __rowIndex 0 shows as row 1.
                    VchUtils.CheckBillConfirm(message != string.Empty,
                        i,
                        "单据第{0}行商品【{1}】：\n\n{2}",
                        detail.__rowIndex + 1,
                        detail.fullname,
                        message);
				}

				// The sums cover every row, including those that skipped confirmation; two rows
				// with qty 2 and 3 give totalQty 5.
				qty = qty + detail.qty; 
				total = total + detail.total;
			}

			// 为回调赋值
			bill.Ext.totalQty = qty;
			bill.Ext.totalMoney = total;
		}

		// 根据页面自动生成备注信息
		protected override string AutoCreateComment()
		{
            return string.Format("领料退回：{0}", bill.efullname); 
		}
	}
}
