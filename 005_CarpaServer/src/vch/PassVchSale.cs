/*
 * Validates, saves and audits a sales bill by overriding the save-pipeline hooks of PassVch,
 * calling the base hook first and then adding sales-specific work. CheckDetails walks every detail
 * row, collecting warnings about price, cost and stock into numbered confirmation prompts, and
 * ends by storing the row totals on the bill. CheckBillEnd then reuses those totals for the
 * credit-limit prompt. Details are written in one of two ways: one stored-procedure call per row
 * in BillDetailSave, or a single table-valued call in BillDetailSaveDT. Both paths then relink
 * attachment rows to the new bill number. Auditing advances the bill-number seed and finishes the
 * VIP points and bill-code steps.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using Galbenia.Web;
using Galbenia.Web.Script;
using CarpaServer.Vch.NewVch.Utils;
using Script = Galbenia.Web.Script;

namespace CarpaServer.Vch
{
	/// <summary>
	/// 销售单
	/// </summary>
	public class PassVchSale : PassVch
	{
		protected override void CheckBillEnd()
		{
			base.CheckBillEnd();
			// The credit check depends on bill.Ext.totalMoney, which is filled in at the end of
			// CheckDetails.
			CheckArLimit();

			utils.CheckVipCardNo();
			// The stored-value check is given the bill's ntotalinmoney as the amount being paid.
			utils.CheckVipCz(true, bill.ntotalinmoney);
		}

		protected override void Save()
		{
			base.Save();

			// 是否同时生成赠品单据
			if (bill.flag == 1 && Limit.LIMIT_GIVE_VCHTYPE && Limit.LIMIT_SALEANDGIVE_BILL)
			{
				bill.Ext.relateGive = true;
			}
		}

		protected override void Auditing()
		{
			base.Auditing();
			// 如果开始计数 && 是过账状态
			if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
			{
				utils.SaveSeed();
			}
			utils.CheckVipJF();
            utils.ReturnNewBillCode();

		}

		/// <summary>
		/// 最后一次检查信用额度！
		/// </summary>
		private void CheckArLimit()
		{
			utils.AchieveARValue();
			if (bill.checkindex != bill.Details.Count * 3)
			{
				// Receivable after posting is bill total plus existing balance, minus money
				// received now and the discount. For example, 1000 + 500 - 200 - 0 = 1300 exceeds
				// a limit of 1000, so the prompt fires. A negative limit or an opening bill (isini
				// 1) never prompts.
				decimal temp = bill.Ext.totalMoney + bill.Ext.arapTotal - bill.totalInMoney - bill.preference;
				VchUtils.CheckBillConfirm(bill.Ext.arLimit >= 0 && temp > bill.Ext.arLimit && bill.isini != 1, bill.Details.Count*3, "本张单据如果过账，那么对 {0} 的应收金额（{1} 元）将超过他的信用额度（{2}）！\n\n", (new object[] { bill.bfullname, AppUtils.Round(temp, 2), AppUtils.Round(bill.Ext.arLimit, 2) }));
			}
		}

		protected override void BillDetailSave()
		{
			// The custom-bill link procedure runs for custom bills and for every posted bill, with
			// @ifcheck "t" when posted.
			if (bill.isdiybill == 1 || bill.flag == 1)
			{
				dbHelper.AddParameter("@SaleBillNumberId", bill.billnumberid);
				dbHelper.AddParameter("@DiyBillId", bill.diybilltypeid);
				dbHelper.AddParameter("@ifcheck", (bill.flag == 1) ? "t" : "f");
				dbHelper.ExecuteReturnValueProcedure("GP_Qp_InserInDiyBillTypePSaleTypeID");
			}

			foreach (Detail detail in bill.Details)
			{
				try
				{
					// Each iteration adds a fresh parameter set and executes Gp_InsertSaleBill
					// once, so one detail row means one database call.
					dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
					dbHelper.AddParameter("@PTypeID", detail.typeid);
					dbHelper.AddParameter("@Qty", detail.qty);
					dbHelper.AddParameter("@SalePrice", detail.price);
					dbHelper.AddParameter("@Discount", detail.discount);
					dbHelper.AddParameter("@DiscountPrice", detail.discountprice);
					dbHelper.AddParameter("@Jobnumber", string.Empty);
					dbHelper.AddParameter("@Total", detail.discounttotal);
					dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
					dbHelper.AddParameter("@TaxPrice", detail.taxprice);
					dbHelper.AddParameter("@TaxTotal", detail.taxtotal);
					dbHelper.AddParameter("@Comment", detail.Base);
					dbHelper.AddParameter("@OrderID", detail.orderid);
					dbHelper.AddParameter("@intisUnitTow", detail.isunittwo);
					dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
					// Input cost is written only when posting; drafts store 0.
					dbHelper.AddParameter("@InputCostPrice", (bill.flag == 1) ? detail.inputcostprice : 0);
					dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
					dbHelper.AddParameter("@ProduceDate", detail.producedate);
					dbHelper.AddParameter("@ValidDate", detail.validdate);
					dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
					dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
					dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
					dbHelper.AddParameter("@Tax", detail.tax);
					dbHelper.AddParameter("@SaleTotal", detail.total);
					dbHelper.AddParameter("@KTypeID", detail.ktypeid);
					dbHelper.AddParameter("@STypeID", bill.stypeid);
					dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleBill");
				}
				catch (Exception exception)
				{
					// Any failure on a row is passed to CheckSystemExceptionError with a generic
					// detail-creation message.
					utils.CheckSystemExceptionError(true, exception, "创建单据明细失败，请确认后重试！");
				}
			}

			// Attachments stored under the client bill GUID are moved to the new bill number. Rows
			// whose BillNumberId is -1 are left unchanged, and an empty GUID skips the update
			// entirely.
			if (bill.billguid != "")
			{
				dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
				dbHelper.AddParameter("@BillGuid", bill.billguid);
				dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE  BillNumberId<>-1 AND BillGuid=@BillGuid");
			}
		}

		protected override void BillDetailSaveDT()
		{
            // The stopwatch is per user, and every StartLap label must match its StopLap label
            // exactly.
            CarpaServer.Vch.NewVch.Utils.StopWatchLog sw = CarpaServer.Vch.NewVch.Utils.StopWatchLog.GetStopWatch(UserInfo.UserID);
            sw.StartLap("BillDetailSaveDT().[Gp_InsertSaleBillDT]");

			if (bill.isdiybill == 1 || bill.flag == 1)
			{
				dbHelper.AddParameter("@SaleBillNumberId", bill.billnumberid);
				dbHelper.AddParameter("@DiyBillId", bill.diybilltypeid);
				dbHelper.AddParameter("@ifcheck", (bill.flag == 1) ? "t" : "f");
				dbHelper.ExecuteReturnValueProcedure("GP_Qp_InserInDiyBillTypePSaleTypeID");
			}
            // The order of this array is the contract for the rows below: each value is stored at
            // columns[i++]. A new column must therefore be inserted at the same position in both
            // places, or every later value shifts into the wrong column.
            string[] columns = new string[] { "BillNumberID", "PTypeID", "Qty", "SalePrice", "Discount", "DiscountPrice", "Jobnumber", "Total", "OutFactoryDate", "TaxPrice", "TaxTotal", "Comment", "OrderID", "intisUnitTow", "Serial", "InputCostPrice", "GoodsNumber", "ProduceDate", "ValidDate", "GoodsBTypeID", "GoodsCostPrice", "HandZeroCost", "Tax", "SaleTotal", "KTypeID", "STypeID", "TaxMoney", "NSalePrice", "NSaleTotal", "NDiscountPrice", "NTotal", "NTaxPrice", "NTaxTotal", "NTaxMoney", "CargoId", "UnitId", "NUnitId", "NQty", "UnitRate", "NUnitMsg", "MUnitId", "MQty", "MUnitRate", "MUnitMsg", "MSalePrice", "MDiscountPrice", "MTaxPrice", "CurMSalePrice", "CurMDiscountPrice", "CurMTaxPrice", "ItemId", "IsCombined", "completeqty", "entryCode", "InvoiceQty", "InvoiceMoney", "NInvoiceMoney", "PriceSource" };
            // Columns added by name alone default to string type, so each value is stored as its
            // string form before it is passed to the table-valued parameter.
            DataTable dt = new DataTable();
            foreach (string column in columns)
                dt.Columns.Add(column);

            int i;
            DataRow newRow;

            foreach (Detail detail in bill.Details)
            {
                i = 0;
                newRow = dt.NewRow();
                newRow[columns[i++]] = bill.billnumberid;       // BillNumberID
                newRow[columns[i++]] = detail.typeid;           // PTypeID
                newRow[columns[i++]] = detail.qty;              // Qty
                newRow[columns[i++]] = detail.price;            // SalePrice
                newRow[columns[i++]] = detail.discount;         // Discount
                newRow[columns[i++]] = detail.discountprice;    // DiscountPrice
                newRow[columns[i++]] = string.Empty;            // Jobnumber
                newRow[columns[i++]] = detail.discounttotal;    // Total
                newRow[columns[i++]] = bill.billdate;           // OutFactoryDate
                newRow[columns[i++]] = detail.taxprice;         // TaxPrice
                newRow[columns[i++]] = detail.taxtotal;         // TaxTotal
                newRow[columns[i++]] = detail.Base;             // Comment
                newRow[columns[i++]] = detail.orderid;          // OrderID
                newRow[columns[i++]] = detail.isunittwo;        // intisUnitTow
                newRow[columns[i++]] = utils.CheckSerialStr(detail);    // Serial
                // As in the per-row path, input cost is kept only for a posted bill.
                newRow[columns[i++]] = (bill.flag == 1) ? detail.inputcostprice : 0;    // InputCostPrice
                newRow[columns[i++]] = detail.goodsnumber;      // GoodsNumber
                newRow[columns[i++]] = detail.producedate;      // ProduceDate
                newRow[columns[i++]] = detail.validdate;        // ValidDate
                newRow[columns[i++]] = detail.goodsbtypeid;     // GoodsBTypeID
                newRow[columns[i++]] = detail.goodsnumberprice; // GoodsCostPrice
                newRow[columns[i++]] = detail.handzerocost;     // HandZeroCost
                newRow[columns[i++]] = detail.tax;              // Tax
                newRow[columns[i++]] = detail.total;            // SaleTotal
                newRow[columns[i++]] = detail.ktypeid;          // KTypeID
                newRow[columns[i++]] = bill.stypeid;            // STypeID
                #region New add
                newRow[columns[i++]] = detail.TaxMoney;
                newRow[columns[i++]] = detail.NSalePrice;
                newRow[columns[i++]] = detail.NSaleTotal;
                newRow[columns[i++]] = detail.NDiscountPrice;
                newRow[columns[i++]] = detail.NTotal;
                newRow[columns[i++]] = detail.NTaxPrice;
                newRow[columns[i++]] = detail.NTaxTotal;
                newRow[columns[i++]] = detail.NTaxMoney;
                newRow[columns[i++]] = detail.CargoId;
                newRow[columns[i++]] = detail.UnitId;
                newRow[columns[i++]] = detail.NUnitId;
                newRow[columns[i++]] = detail.NQty;
                newRow[columns[i++]] = detail.UnitRate;
                newRow[columns[i++]] = detail.NUnitMsg;
                newRow[columns[i++]] = detail.MUnitId;
                newRow[columns[i++]] = detail.MQty;
                newRow[columns[i++]] = detail.MUnitRate;
                newRow[columns[i++]] = detail.MUnitMsg;
                newRow[columns[i++]] = detail.MSalePrice;
                newRow[columns[i++]] = detail.MDiscountPrice;
                newRow[columns[i++]] = detail.MTaxPrice;
                newRow[columns[i++]] = detail.CurMSalePrice;
                newRow[columns[i++]] = detail.CurMDiscountPrice;
                newRow[columns[i++]] = detail.CurMTaxPrice;
                newRow[columns[i++]] = detail.ItemId;
                newRow[columns[i++]] = detail.IsCombined;
                //订单完成数量
                newRow[columns[i++]] = detail.completeqty;
                //订单行不参与数量合计
                newRow[columns[i++]] = detail.entryCode;
                // Invoice quantity and money columns are carried only on opening bills (isini 1);
                // all other bills send 0.
                newRow[columns[i++]] = (bill.isini == 1) ? detail.invoiceqty : 0;
                newRow[columns[i++]] = (bill.isini == 1) ? detail.invoicemoney : 0;
                newRow[columns[i++]] = (bill.isini == 1) ? detail.ninvoicemoney : 0;
                newRow[columns[i++]] = detail.PriceSource;
                #endregion

                dt.Rows.Add(newRow);
            }

            // The whole table goes to Gp_InsertSaleBillDT in one call. A failure is reported once
            // for the bill rather than once per row.
            try
            {
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleBillDT");
            }
            catch (Exception exception)
            {
                utils.CheckSystemExceptionError(true, exception, "创建单据明细失败，请确认后重试！");
            }

            sw.StopLap("BillDetailSaveDT().[Gp_InsertSaleBillDT]");
            sw.StartLap("BillDetailSaveDT().UpdateIniBillJs()");
            // The bill-level totals computed in CheckDetails are pushed to the opening-bill
            // figures after the details are inserted.
            utils.UpdateIniBillJs(bill.Ext.totalQty, bill.ncomleteQty, bill.ntotalmoney, bill.ncompletetotal);
            sw.StopLap("BillDetailSaveDT().UpdateIniBillJs()");
            sw.StartLap("BillDetailSaveDT().[UPDATE BillAttachFiles]");
			if (bill.billguid != "")
			{
				dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
				dbHelper.AddParameter("@BillGuid", bill.billguid);
				dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE  BillNumberId<>-1 AND BillGuid=@BillGuid");
			}
            sw.StopLap("BillDetailSaveDT().[UPDATE BillAttachFiles]");
        }

		private void InsertDiy()
		{
			// A diybilltypeid of 0 means no custom bill type, so nothing is inserted.
			if (bill.diybilltypeid == 0)
			{
				return;
			}
			try
			{
				string sql = "INSERT INTO DiyBillTypePSaleTypeID(DiyBillTypeId,SalebillNumberId) VALUES(@DiyBillTypeId,@SalebillNumberId)";
				dbHelper.AddParameter("@DiyBillTypeId", bill.diybilltypeid);
				dbHelper.AddParameter("@SalebillNumberId", bill.billnumberid);
				dbHelper.ExecuteNonQuerySQL(sql);
			}
			catch (Exception exception)
			{
				utils.CheckSystemExceptionError(true, exception, "保存单据失败，请确认后重试！");
			}
		}

		private void CheckOrderAudit(Detail detail)
		{
			// The order-reference check applies only when posting and only when the setting
			// requires sales bills to come from orders.
			if ((bill.flag == 1) && paramBase.ordertosalebillaudit)
			{
				// An orderid of -1 marks a row not taken from an order. The message reports the
				// row as __rowIndex + 1, so it is 1-based.
				VchUtils.CheckError(detail.orderid == -1, "当前系统配置中设置了“只有通过引用订单的销售出库单才允许过账”   \n\n单据第 [{0}] 行商品【{1}】不是引用订单的记录，请删除该记录后继续！", new object[] { detail.__rowIndex + 1, detail.fullname });

				string sql = "SELECT TOP 1 1 FROM OrderBill WHERE OrderID=@orderid";
				dbHelper.AddParameter("@orderid", detail.orderid);
				// This catches an order that was deleted or changed after it was referenced: the
				// query returns no row for that OrderID.
				VchUtils.CheckError(dbHelper.SelectFirstRow(sql) == null, "单据第 [{0}] 行商品引用的订单记录已被删除或修改，请确认后重试！", new object[] { detail.__rowIndex+1 });
			}
		}

		private void CheckVirtual()
		{
			// Opening bills (isini 1) skip the virtual-stock check.
			if (bill.isini != 1)
			{
				// The four parallel arrays line up by row index and are passed as strings, with
				// the bill number so the check can tell this bill's own quantities apart.
				string[] ktypeids = new string[bill.Details.Count];
				string[] ptypeids = new string[bill.Details.Count];
                string[] qtys = new string[bill.Details.Count];
                string[] isunittwos = new string[bill.Details.Count];
                for (int i = 0; i < bill.Details.Count; i++)
                {
                    ktypeids[i] = bill.Details[i].ktypeid;
                    ptypeids[i] = bill.Details[i].typeid;
                    qtys[i] = bill.Details[i].qty.ToString();
                    isunittwos[i] = bill.Details[i].isunittwo.ToString();
                }

                bool flag1 = CarpaServer.Stat.StatUtils.CheckVirtualStock(dbHelper, ktypeids, ptypeids, qtys, isunittwos, bill.billnumberid.ToString());


				if (flag1)
				{
					// The prompt is raised only while bill.bVirtualStockCheck is still false.
					VchUtils.CreateVirtualStockConfirm(!bill.bVirtualStockCheck, 0, "");
				}
			}
		}

		/// <summary>
		/// 检查单据首要条件：单据日期、单据编号、往来单位、业务员、以及当前登陆用户权限等等
		/// </summary>
		protected override void CheckBillIndex()
		{
			base.CheckBillIndex();
			// The carrier check runs only when a transport business type was chosen.
			if (string.IsNullOrEmpty(bill.btrantypeid)) return;

			// The carrier must be a leaf (SonNum=0), must not be deleted, and must be inside the
			// business types the current user manages.
			string sql = string.Format("SELECT TOP 1 TypeID FROM BType a WHERE a.TypeID=@btypeid AND a.SonNum=0 AND a.Deleted=0   AND a.TypeID IN (SELECT TypeID FROM F_GetManDetailBType(@etypeid))");
			dbHelper.AddParameter("@btypeid", bill.btrantypeid);
			dbHelper.AddParameter("@etypeid", UserInfo.UserID);
			IHashObjectList result = dbHelper.Select(sql);

			VchUtils.CheckError(result.Count== 0, "运输方式的货运公司不是一个有效的货运公司，或者不在您的管辖范围内！");
		}

		/// <summary>
		/// 检查商品表格数据
		/// </summary>
		protected override void CheckDetails()
		{
			base.CheckDetails();
			// The virtual-stock check runs only when it is enabled, this bill type is listed, and
			// the bill's flag is listed under DraftPosting.
			if (UserConfig.isVirtualStock && AppUtils.ListContains(UserConfig.VirtualStockBillType, bill.billtype.ToString()) && AppUtils.ListContains(UserConfig.DraftPosting, bill.flag.ToString()))
			{
				CheckVirtual();
			}

            decimal inputcostprice = 0;
            decimal ptypelowsaleprice = 0;
			string sql1;
			string costprice = string.Empty;
			string str2 = string.Empty;
			// When the user lacks permission, the cost text is fixed to "****". It then stays
			// masked for every row, because it is reformatted only while it is not "****".
			if (!Limit.LIMIT_CHECKCOSTPRICE)
			{
				costprice = "****";
			}
			if (!Limit.LIMIT_CHECKRECPRICE)
			{
				str2 = "****";
			}

			decimal entryQty = 0;
			decimal entryTaxTotal = 0;
			decimal nEntryTaxTotal = 0;
			// list and list2 hold the distinct (product, warehouse) pairs at matching positions,
			// and numArray keeps their running quantities at those same positions.
			ArrayList list = new ArrayList();
			ArrayList list2 = new ArrayList();
			decimal[] numArray = new decimal[bill.Details.Count];
			decimal[] numArray2 = new decimal[bill.Details.Count];
			string[] strArray = new string[bill.Details.Count];
			string[] strArray2 = new string[bill.Details.Count];
			string[] strArray3 = new string[bill.Details.Count];
			string[] strArray4 = new string[bill.Details.Count];
			int[] numArray3 = new int[bill.Details.Count];
			int element = 0;
			int flag = 0;
			int index = 0;
			decimal receiptsQty = 0;
			bool[] checkNeedNotNull = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };

			for (int i = 0; i < bill.Details.Count; i++)
			{
				Detail detail = bill.Details[i];
				utils.CheckDetailNewCol(detail, checkNeedNotNull, new string[] { string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeid : detail.ktypeid });
				utils.CheckGoodBillDetails(detail);
				this.CheckOrderAudit(detail);
				utils.CheckVipCzIsDiscount(detail);
				if (bill.costsale == 0)
				{
					utils.CheckGridZeroInputLimit(detail);
				}
				utils.CheckSeriaDetails(detail);
				utils.CheckGoodNumber(detail);

				// This finds an earlier row with the same product and warehouse. For example, rows
				// A/K1 qty 2, B/K1 qty 1, A/K1 qty 3 give numArray[0] = 5, and only pair 0 is
				// recorded for the summed check.
				int num4 = -1;
				for (int j = 0; j < list.Count && num4 < 0; j++)
					if (object.Equals(list[j], detail.typeid) && object.Equals(list2[j], detail.ktypeid)) num4 = j;
				if (num4 < 0)
				{
					list.Add(detail.typeid);
					list2.Add(detail.ktypeid);
					numArray[index] = detail.qty;
					index++;
				}
				else
				{
					// Only repeated pairs are copied into the str/num arrays and flagged.
					// Unrepeated positions keep a quantity of 0 in numArray2 and are skipped
					// later.
					numArray[num4] += detail.qty;
					strArray3[num4] = detail.typeid;
					strArray4[num4] = detail.fullname;
					strArray2[num4] = detail.ktypeid;
					strArray[num4] = detail.kfullname;
					numArray2[num4] = numArray[num4];
					numArray3[num4] = num4;
					flag = 1;
				}

				#region 只核对最近成本价
				// Unless costing mode is "3", cost is the warehouse average Total/Qty rounded to 4
				// places. For example, 300 / 20 = 15.0000. A zero quantity sum gives NULL, which
				// ISNULL turns into 0.
				if (paramBase.costing != "3")
				{
                    sql1 = "SELECT TOP 1 CostPrice = CAST(ISNULL((SUM(Total)/CASE WHEN SUM(QTY)=0 THEN NULL ELSE SUM(QTY) END),0) AS numeric(18,4))\r\n" +
                    		"                            FROM GoodsStocks WHERE PTypeID=@ptypeid and KTypeID=@ktypeid";
                    
					dbHelper.AddParameter("@ptypeid", detail.typeid);
					dbHelper.AddParameter("@ktypeid", detail.ktypeid);
					IHashObject row = dbHelper.SelectFirstRow(sql1);
					if (row == null)
						inputcostprice = 0;
					else
						inputcostprice = (decimal)row["costprice"];
				}
				else
				{
                    // Costing mode "3" takes the row's own goods-number cost.
                    inputcostprice = detail.goodsnumberprice;
				}
				#endregion

				#region lowsaleprice
				// The lowest sale price is looked up only for check modes 2 to 4. Otherwise
				// ptypelowsaleprice keeps its value from earlier, which starts at 0.
				if ((paramBase.LowSalePriceCheck == 2) || (paramBase.LowSalePriceCheck == 3) || (paramBase.LowSalePriceCheck == 4))
				{
                    bool ispricetype = false;
                    sql1 = "SELECT pricetype FROM stype WHERE TypeId=@stypeid";
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    IHashObject row = dbHelper.SelectFirstRow(sql1);
                    if (row != null)
                        ispricetype = row.GetValue<bool>("pricetype", false);
					sql1 = "select TOP 1 lowsaleprice from ptype_price where ptypeid=@ptypeid";
                    // A sales type with pricetype set reads its own price table instead of the
                    // general product price.
                    if (ispricetype)
                        sql1 = "select TOP 1 lowsaleprice from ptype_stypeprice where ptypeid=@ptypeid and stypeid=@stypeid";
					dbHelper.AddParameter("@ptypeid", detail.typeid);
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    row = dbHelper.SelectFirstRow(sql1);
                    if (row == null)
                        ptypelowsaleprice = 0;
                    else
                        ptypelowsaleprice = row.GetValue<decimal>("lowsaleprice", 0);
				}

				string text3 = string.Empty;
				if (!Limit.LIMIT_DEFAULT_LOWSALEPRICE)
				{
					text3 = "****";
				}
				if (text3 != "****")
				{
					text3 = AppUtils.FormatNumberZeroQty(ptypelowsaleprice, 4);
				}
				if (costprice != "****")
					costprice = AppUtils.FormatNumberZeroQty(inputcostprice, 4);
				if (str2 != "****")
					str2 = AppUtils.FormatNumberZeroQty(detail.Ext.recprice, 4);

				#endregion

				// Stock alarms are checked only on posting, and only until the bill records that
				// the alarm check has passed.
				if (bill.flag == 1 && !bill.isStockAlarmCheckPass)
				{
                    IHashObjectList ex = utils.GetStockAlarmExList(bill.Details, 0, i);
					if (ex != null)
						VchUtils.CreateStockAlarmMessage(ex, i, 0);
				}

				// Row i is checked only while bill.checkindex is below i, so rows already
				// confirmed are not asked about again.
				if (bill.checkindex < i)
				{
					string text4 = "";
					string text5 = "";
					if ((bill.costsale == 0) && ((paramBase.LowSalePriceCheck == 2) || (paramBase.LowSalePriceCheck == 3) || (paramBase.LowSalePriceCheck == 4)))
					{
						if (detail.discountprice < ptypelowsaleprice)
						{
							text5 = text5 + string.Format("◆ 售价（ {0}  元）低于最低售价（ {1}  元）！\n\n", AppUtils.FormatNumberZeroQty(detail.discountprice, 4), text3);
						}
					}
					if (bill.costsale == 0)
					{
						text4 = utils.CheckGridZero(detail);
					}
					if ((bill.costsale == 0) && (inputcostprice < 0))
					{
						// In draft mode with costing "3", a cost of exactly -1 adds no
						// negative-cost warning.
						if ((((bill.flag == 0) && (paramBase.costing == "3"))) && (inputcostprice == -1))
						{
							text4 = text4 + string.Empty;
						}
						else
						{
							text4 = text4 + string.Format("◆ 成本价（ {0}  元）为负！  \n\n", costprice);
						}
					}
					// The below-cost warning is added only when underCostPriceAlert is off.
					if ((bill.costsale == 0) && !paramBase.underCostPriceAlert)
					{
						if (detail.discountprice < inputcostprice)
						{
							text4 = text4 + string.Format("◆ 售价（ {0}  元）低于成本价（ {1}  元）！\n\n", AppUtils.FormatNumberZeroQty(detail.discountprice, 4), costprice);
						}
					}
					if ((bill.costsale == 0) && paramBase.alertSalePriceUnderRecPrice && (detail.discountprice < detail.Ext.recprice))
					{
						text4 = text4 + string.Format("◆ 售价（ {0}  元）低于该商品最近进价（ {1}  元）！\n\n", AppUtils.FormatNumberZeroQty(detail.discountprice, 4), str2);
					}
					text4 = text4 + utils.CheckUnderGoodsStocks(detail, bill.Ext.ktypeid);
					// Low-price text goes to its own confirmation. In mode 4 it shows the
					// low-price lines alone; in other modes it shows them together with the other
					// warnings.
					VchUtils.CreateBillTopLowPriceConfirm(text5 != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", (new object[] { detail.__rowIndex + 1, detail.fullname, (paramBase.LowSalePriceCheck == 4) ? text5 : (text4 + text5) }));
					// Both confirmations for a row share prompt index i.
					VchUtils.CheckBillConfirm(text4 != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", (new object[] { detail.__rowIndex + 1, detail.fullname, text4 }));
				}

				// Running totals are accumulated for every row, whether or not its checks were
				// skipped.
				entryQty += detail.qty;
				entryTaxTotal += detail.taxtotal;
				nEntryTaxTotal += detail.NTaxTotal;
				receiptsQty += detail.completeqty;
			}
			if (flag == 1)
			{
				string name = "";
				string str7 = "";
				string str8 = "";
				decimal num7 = 0;
				for (int i = 0; i < strArray3.Length; i++)
				{
					name = strArray3[i];
					str8 = strArray2[i];
					num7 = numArray2[i];
					str7 = strArray4[i];
					element = numArray3[i];
					// Summed-stock prompts are numbered element + Count + 1. For example, with 3
					// rows, pair 0 is prompt 4; a prompt is skipped once checkindex has passed it.
					if ((num7 > 0) && (bill.checkindex < (element + bill.Details.Count + 1)))
					{
						string text6 = "";
						text6 += utils.CheckUnderSumGoodsStocks(str8, name, num7);//新表格核对是否 库存量不足
						VchUtils.CheckBillConfirm(text6 != string.Empty, (element + bill.Details.Count) + 1, "单据中商品【{0}】：\n\n{1}", new object[] { str7, text6 });
					}
				}
			}
			// These totals feed CheckArLimit and UpdateIniBillJs.
			bill.Ext.totalQty = entryQty;
			bill.Ext.totalMoney = entryTaxTotal;
			bill.ntotalmoney = nEntryTaxTotal;
			bill.ncomleteQty = receiptsQty;
		}

		protected override string AutoCreateComment()
		{
			// The comment names the first detail row only, so Details must contain at least one
			// row.
			return string.Format("销售【{0}】等给【{1}】：{2}", bill.Details[0].fullname, bill.dealbname, bill.efullname);
		}
	}
}
