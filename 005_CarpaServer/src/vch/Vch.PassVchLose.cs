/*
 * Saves loss (报损) bills as a PassVch subclass. CheckDetails runs the base checks and, when
 * configured, a virtual-stock check. It then validates each row, converts unit-two prices, checks
 * goods numbers outside repair mode and writes the quantity and money totals to the bill. Rows are
 * stored either with one GP_InsertLoseBill call per row or with a single GP_InsertLoseBillDT call
 * carrying a table. Afterwards, attachments uploaded under billguid are relinked to the bill
 * number, and AutoCreateComment builds the default remark from the first row.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Service;
using CarpaServer.Stat;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
	/// <summary>
	/// 保存。
	/// </summary>
	public class PassVchLose : PassVch
	{
		protected override void BillDetailSave()
		{
			foreach (Detail goods in bill.Details)
			{
				try
				{
					// @DbName is passed as LoseBill, and the Comment parameter receives the row's
					// Base value.
					dbHelper.AddParameter("@DbName", "LoseBill");
					dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
					dbHelper.AddParameter("@PTypeID", goods.typeid);
					dbHelper.AddParameter("@Qty", goods.qty);
					dbHelper.AddParameter("@Price", goods.price);
					dbHelper.AddParameter("@Total", goods.total);
					dbHelper.AddParameter("@Comment", goods.Base);
					dbHelper.AddParameter("@intIsUnit2", goods.isunittwo);
					dbHelper.AddParameter("@Serial", utils.CheckSerialStr(goods));
					// The input cost price is sent only when bill.flag is 1; any other flag sends
					// 0.
					dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? goods.inputcostprice : 0);

					dbHelper.AddParameter("@GoodsNumber", goods.goodsnumber);
					dbHelper.AddParameter("@ProduceDate", goods.producedate);

					dbHelper.AddParameter("@ValidDate", goods.validdate);
					dbHelper.AddParameter("@GoodsBTypeID", goods.goodsbtypeid);
					dbHelper.AddParameter("@GoodsCostPrice", goods.goodsnumberprice);
					dbHelper.AddParameter("@HandZeroCost", goods.handzerocost);
					dbHelper.AddParameter("@STypeID", bill.stypeid);
					dbHelper.ExecuteReturnValueProcedure("GP_InsertLoseBill");
				}
				catch (Exception exp)
				{
					utils.CheckSystemExceptionError(true, exp, "创建单据明细失败，请确认后重试！");
				}
			}
			// Relinks attachments stored under billguid to the bill number in both attachment
			// tables. An empty guid skips this.
			if (bill.billguid != "")
			{
				//更新附件
				dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
				dbHelper.AddParameter("@BillGuid", bill.billguid);
				dbHelper.ExecuteNonQuerySQL(
					"UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;" +
					"UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
			}
		}
		protected override void BillDetailSaveDT()
		{
            #region Cols
            // The order must match the assignment sequence below, since colIndex advances through
            // this array for each row. This path also carries unit, second-unit, cargo, item and
            // combination columns that the per-row call does not send.
            string[] cols = new string[] {     
                        "BillNumberID",
                        "PTypeID",
                        "Qty",
                        "Price",
                        "Total",
                        "Comment",
                        "IsUnit2",
                        "Serial",

                        "InputCostPrice",
                        "GoodsNumber",
                        "ProduceDate",

                        "ValidDate",	
                        "GoodsBTypeID",
                        "GoodsCostPrice",
                        "HandZeroCost",
                        "STypeID",

                        "UnitId", "NUnitId", "NQty", "UnitRate", "NUnitMsg",
                        "MUnitId", "MQty", "MUnitRate", "MUnitMsg" ,"MPrice",
                        "CargoId",
                        "ItemId",
                        "IsCombined"
                    };
            #endregion
			DataTable dt = new DataTable();
			foreach (string col in cols)
			{
				dt.Columns.Add(col);
			}

			foreach (Detail goods in bill.Details)
			{
                int colIndex = 0;
				DataRow dr = dt.NewRow();
				dr[cols[colIndex++]] = bill.billnumberid;
				dr[cols[colIndex++]] = goods.typeid;
				dr[cols[colIndex++]] = goods.qty;
				dr[cols[colIndex++]] = goods.price;
				dr[cols[colIndex++]] = goods.total;
				dr[cols[colIndex++]] = goods.Base;
				dr[cols[colIndex++]] = goods.isunittwo;
                dr[cols[colIndex++]] = utils.CheckSerialStr(goods);
				// Same flag rule as the per-row path: the input cost price applies only when flag
				// is 1.
				dr[cols[colIndex++]] = bill.flag == 1 ? goods.inputcostprice : 0;

				dr[cols[colIndex++]] = goods.goodsnumber;
				dr[cols[colIndex++]] = goods.producedate;

				dr[cols[colIndex++]] = goods.validdate;
				dr[cols[colIndex++]] = goods.goodsbtypeid;
				dr[cols[colIndex++]] = goods.goodsnumberprice;
				dr[cols[colIndex++]] = goods.handzerocost;
				dr[cols[colIndex++]] = bill.stypeid;
                
                dr[cols[colIndex++]] = goods.UnitId;
                dr[cols[colIndex++]] = goods.NUnitId;
                dr[cols[colIndex++]] = goods.NQty;
                dr[cols[colIndex++]] = goods.UnitRate;
                dr[cols[colIndex++]] = goods.NUnitMsg;
                dr[cols[colIndex++]] = goods.MUnitId;
                dr[cols[colIndex++]] = goods.MQty;
                dr[cols[colIndex++]] = goods.MUnitRate;
                dr[cols[colIndex++]] = goods.MUnitMsg;
                dr[cols[colIndex++]] = goods.MPrice;
                dr[cols[colIndex++]] = goods.CargoId;
                dr[cols[colIndex++]] = goods.ItemId;
                dr[cols[colIndex++]] = goods.IsCombined;

				dt.Rows.Add(dr);
			}
			try
			{
				// One table-valued call covers all rows, so an exception here reports the whole
				// detail set as failed.
				dbHelper.AddParameter("@details", dt);
				dbHelper.ExecuteReturnValueProcedure("GP_InsertLoseBillDT");
			}
			catch (Exception exp)
			{
				utils.CheckSystemExceptionError(true, exp, "创建单据明细失败，请确认后重试！");
			}
			if (bill.billguid != "")
			{
				//更新附件
				dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
				dbHelper.AddParameter("@BillGuid", bill.billguid);
				dbHelper.ExecuteNonQuerySQL(
					"UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;" +
					"UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
			}
		}

        /// <summary>
        /// Collects the store, product, quantity and isunittwo of every row into parallel string
        /// arrays, where index i describes row i. StatUtils.CheckVirtualStock then decides, with
        /// this bill's number, whether user confirmation is needed. If it is,
        /// CreateVirtualStockConfirm receives the inverse of bVirtualStockCheck.
        /// </summary>
        private void CheckVirtual()
        {
            string[] ktypeids = new string[bill.Details.Count];
            string[] typeids = new string[bill.Details.Count];
            string[] qtys = new string[bill.Details.Count];
            string[] moreorless = new string[bill.Details.Count];

            for (int i = 0; i < bill.Details.Count; i++)
            {
                ktypeids[i] = bill.Details[i].ktypeid;
                typeids[i] = bill.Details[i].typeid;
                qtys[i] = bill.Details[i].qty.ToString();
                moreorless[i] = bill.Details[i].isunittwo.ToString();
            }
            bool needConfirm = StatUtils.CheckVirtualStock(dbHelper, ktypeids, typeids, qtys, moreorless,bill.billnumberid.ToString());
            if (needConfirm)
            {
                VchUtils.CreateVirtualStockConfirm(!bill.bVirtualStockCheck);
            }
        }

		protected override void CheckDetails()
		{
            base.CheckDetails();

            // Runs only when virtual stock is on, this bill type is listed in VirtualStockBillType
            // and the bill's flag is listed in DraftPosting. It runs before the per-row checks and
            // price conversion below.
            if (UserConfig.isVirtualStock && AppUtils.ListContains(UserConfig.VirtualStockBillType, bill.billtype.ToString()) && AppUtils.ListContains(UserConfig.DraftPosting, bill.flag.ToString()))
            {
                CheckVirtual();
            }

			decimal totalQty = 0;
			decimal totalMoney = 0;

			bool bRepair = bill.ifWX == 1;
			// The third flag is on only for non-repair bills, where ifWX is not 1.
			bool[] newcols = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, !bRepair };
			for (int i = 0; i < bill.Details.Count; i++)
			{
				Detail goods = bill.Details[i];
				utils.CheckDetailNewCol(goods, newcols, new string[] { string.IsNullOrEmpty(goods.ktypeid) ? bill.ktypeid : goods.ktypeid });
				utils.CheckDetailsPType(goods);
				utils.CheckQty(goods);
				// Unit-two prices are divided by the row's unit rate and rounded to 4 places, so a
				// price of 12 with unitrate 6 becomes 2.0000. A zero rate leaves the price as
				// entered and avoids dividing by zero.
				if (goods.isunittwo == 1 && goods.Ext.unitrate != 0)
				{
					goods.price = AppUtils.Round(goods.price / goods.Ext.unitrate, 4);
				}
				utils.CheckSeriaDetails(goods, false, false);

				// The goods-number check runs only when ifWX is 0.
				if (bill.ifWX == 0)
					utils.CheckGoodNumber(goods, false);

				// totalMoney sums each row's total as given rather than recomputing price times
				// qty.
				totalQty = totalQty + Convert.ToDecimal(goods.qty);
				totalMoney = totalMoney + goods.total;
			}

			bill.Ext.totalQty = totalQty;
			bill.Ext.totalMoney = totalMoney;
			bill.ntotalmoney = totalMoney;
		}

		protected override string AutoCreateComment()
		{
			// Uses the first detail row's fullname, so at least one row must be present.
			return string.Format("报损【{0}】等：{1}", bill.Details[0].fullname, bill.efullname);
		}
	}
}
