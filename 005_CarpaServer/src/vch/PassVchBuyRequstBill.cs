/*
 * Saves a purchase request bill. CheckDetails validates each detail row and sums quantity, taxed
 * total and base-currency total into the bill, and BillIndexSave sends those totals to
 * GP_InsertIntoRequestIndex, so the sums must be computed first. Save writes the index first,
 * because its return value becomes billnumberid, which every detail row and the attachment update
 * then use. Save then writes all detail rows in one table call, the custom columns and, for some
 * bill-code settings, the code seed. Each detail saver finally links uploaded attachments to the
 * new bill by its guid.
 */
using System;
using System.Data;
using System.Text;
using Carpa;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;
using CarpaServer.Vch.NewVch.Utils;
using CarpaServer.Vch.NewVch.Models;


namespace CarpaServer.Vch
{
	/// <summary>
	///   采购请购单据
	/// </summary>
	public class PassVchBuyRequstBill : PassVch
	{

		// 创建单据明细

		protected override void BillDetailSave()
		{
			// This is the row-by-row alternative to BillDetailSaveDT, which is the saver Save
			// calls; it makes one GP_InsertIntoRequestBill call per detail with its own parameter
			// set.
			foreach( Detail detail in bill.Details )
			{
				try
				{
					dbHelper.AddParameter("@BillNumberID" , bill.billnumberid );
					dbHelper.AddParameter("@PTypeID" , detail.typeid );
					dbHelper.AddParameter("@Qty" , detail.qty );
                    dbHelper.AddParameter("@SalePrice", detail.price);

					dbHelper.AddParameter("@discount" , detail.discount );
					dbHelper.AddParameter("@DiscountPrice" , detail.discountprice );
                    dbHelper.AddParameter("@total", detail.discounttotal);
					dbHelper.AddParameter("@TaxPrice" , detail.taxprice );
					dbHelper.AddParameter("@TaxTotal" , detail.taxtotal );
					dbHelper.AddParameter("@comment" , detail.comment );
					
					dbHelper.AddParameter("@SaleTotal" , detail.total );	// 含税金额

					// 税率
					dbHelper.AddParameter("@Tax" , detail.tax );	

                    //库房
					dbHelper.AddParameter("@Stypeid" , bill.stypeid );

                    //到货日期
					dbHelper.AddParameter("@RequestDate" , detail.requestdate );	
					
					dbHelper.AddParameter("@OrderDate" , detail.orderdate );
					dbHelper.AddParameter("@Btypeid" , detail.btypeid );
					// State 3 is stored as 4 and any other state passes through unchanged, e.g. 1
					// stays 1; BillDetailSaveDT applies the same mapping.
					dbHelper.AddParameter("@State" , detail.state == 3 ? 4 : detail.state );

                    //对比价格
					dbHelper.AddParameter("@compareprice" , -1 );
					//业务员
					dbHelper.AddParameter("@etypeid" , detail.eTypeId);

					dbHelper.ExecuteReturnValueProcedure("GP_InsertIntoRequestBill");
				}
				catch( Exception e )
				{
					// Errors are reported per detail row, and the loop moves on to the next detail
					// after the handler returns.
					utils.CheckSystemExceptionError(true , e , "创建单据明细失败，请确认后重试！" );
				}
			}
			//附件关联单据
			if (bill.billguid != "")
			{
				// This block also runs when billguid is null, which is why the ?? fallback is
				// needed. Both attachment tables get the new billnumberid on rows tagged with this
				// guid.
				dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
				dbHelper.AddParameter("@BillGuid", bill.billguid ?? string.Empty);
				dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;" +
					"UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
			}
		}

		protected override void BillDetailSaveDT()
		{
			// Column names must line up one-to-one with the assignments below. Each value goes to
			// Cols[j++], so adding a column here without a value at the same position shifts every
			// later value by one.
			string[] Cols = new string[]{
				"BillNumberID",
				"PTypeID",
				"Qty",
				"SalePrice",
				"discount",
				"DiscountPrice",
				"total",
				"TaxPrice",
				"TaxTotal",
				"comment",
				"SaleTotal",
				"Tax",
				"Stypeid",
				"RequestDate",
				"OrderDate",
				"Btypeid",
				"State",
				"compareprice",
				"etypeid",
				"TaxMoney",
				"NSalePrice",
				"NSaleTotal",
				"NDiscountPrice",
				"NTotal",
				"NTaxPrice",
				"NTaxTotal",
				"NTaxMoney",
				"NCompleteTotal",
				"UnitId",
				"NUnitId",
				"NQty",
				"UnitRate",
				"NUnitMsg",
				"MUnitId",
				"MQty",
				"MUnitRate",
				"MUnitMsg",
				"MSalePrice",
				"MDiscountPrice",
				"MTaxPrice",
				"CurMSalePrice",
				"CurMDiscountPrice",
				"CurMTaxPrice",
				"ItemId",
				"IsCombined"
			};
			DataTable tb = new DataTable();
			for (int i = 0; i < Cols.Length; i++)
			{
				// Columns are added without a type, so each one is a string column.
				tb.Columns.Add(Cols[i]);
			}
			foreach( Detail detail in bill.Details )
			{
				DataRow row = tb.NewRow();
				int j = 0;
				row[Cols[j++]] = bill.billnumberid;
                row[Cols[j++]] = detail.typeid;
                row[Cols[j++]] = detail.qty;
                row[Cols[j++]] = detail.price;
				row[Cols[j++]] = detail.discount;
				row[Cols[j++]] = detail.discountprice;
                row[Cols[j++]] = detail.discounttotal;			//成本金额
				row[Cols[j++]] = detail.taxprice ;
                row[Cols[j++]] = detail.taxtotal;
				row[Cols[j++]] = detail.comment;
                row[Cols[j++]] = detail.total;			//含税金额
                row[Cols[j++]] = detail.tax;
				row[Cols[j++]] = bill.stypeid;
				row[Cols[j++]] = detail.requestdate;
				row[Cols[j++]] = detail.orderdate;
				row[Cols[j++]] = detail.btypeid;
				// The same state mapping is used as in the row-by-row saver: 3 is stored as 4.
				row[Cols[j++]] = detail.state == 3 ? 4 : detail.state ;
				// compareprice is always -1, as in BillDetailSave.
				row[Cols[j++]] = -1;
				row[Cols[j++]] = detail.eTypeId;
				row[Cols[j++]] = detail.TaxMoney;
				row[Cols[j++]] = detail.NSalePrice;
				row[Cols[j++]] = detail.NSaleTotal;
				row[Cols[j++]] = detail.NDiscountPrice;
				row[Cols[j++]] = detail.NTotal;
				row[Cols[j++]] = detail.NTaxPrice;
				row[Cols[j++]] = detail.NTaxTotal;
				row[Cols[j++]] = detail.NTaxMoney;
				row[Cols[j++]] = detail.CargoId;
				row[Cols[j++]] = detail.UnitId;
				row[Cols[j++]] = detail.NUnitId;
				row[Cols[j++]] = detail.NQty;
				row[Cols[j++]] = detail.UnitRate;
				row[Cols[j++]] = detail.NUnitMsg;
				row[Cols[j++]] = detail.MUnitId;
				row[Cols[j++]] = detail.MQty;
				row[Cols[j++]] = detail.MUnitRate;
				row[Cols[j++]] = detail.MUnitMsg;
				row[Cols[j++]] = detail.MSalePrice;
				row[Cols[j++]] = detail.MDiscountPrice;
				row[Cols[j++]] = detail.MTaxPrice;
				row[Cols[j++]] = detail.CurMSalePrice;
				row[Cols[j++]] = detail.CurMDiscountPrice;
				row[Cols[j++]] = detail.CurMTaxPrice;
				row[Cols[j++]] = detail.ItemId;
				row[Cols[j++]] = detail.IsCombined;
				tb.Rows.Add(row);
			}
			try
			{
				// The whole detail set goes to the procedure as the single @tb parameter instead
				// of one call per row.
				dbHelper.AddParameter("@tb", tb);
				dbHelper.ExecuteNonQueryProcedure("GP_InsertIntoRequestBillDT");
			}
			catch (Exception e)
			{
				utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
			}
			// The attachment relinking is the same as in BillDetailSave and needs the billnumberid
			// set by BillIndexSave.
			if (bill.billguid != "")
			{
				dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
				dbHelper.AddParameter("@BillGuid", bill.billguid ?? string.Empty);
				dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;" +
					"UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
			}
		}

		// 创建 单据主索引数据
		protected void BillIndexSave()
		{
			int iB = 0;

			try
			{
				dbHelper.AddParameter("@billnumberid" , bill.billnumberid );
				dbHelper.AddParameter("@BillDate" , bill.billdate );
				dbHelper.AddParameter("@BillCode" , bill.billcode );
				dbHelper.AddParameter("@BillType" , bill.BillType );
				dbHelper.AddParameter("@Comment" , bill.comment );

                //库房
				dbHelper.AddParameter("@Stypeid" , bill.stypeid );
				dbHelper.AddParameter("@tax" , bill.tax );
                //业务员代码
				dbHelper.AddParameter("@Etypeid" , bill.etypeid );
				dbHelper.AddParameter("@dtypeid" , bill.dtypeid );
				dbHelper.AddParameter("@checke" , bill.Ext.checkeID );
				dbHelper.AddParameter("@totalqty" , bill.Ext.totalQty );

                // 明细合计
				dbHelper.AddParameter("@totalmoney" , bill.Ext.totalMoney );
				dbHelper.AddParameter("@isfeeback" , bill.isfeeback );
				dbHelper.AddParameter("@period" , 1 );
				dbHelper.AddParameter("@explain" , bill.explain );

				dbHelper.AddParameter("@Cid", bill.cid);
				dbHelper.AddParameter("@Rate" , bill.rate);  // 汇率
				dbHelper.AddParameter("@NTotalMoney" , bill.ntotalmoney );  // 本位币总金额
                dbHelper.AddParameter("@IfYearBill", bill.ifYearBill);  // 年初建账标志
				// The return value is either the new bill id or a negative status code, which is
				// handled below.
				iB = dbHelper.ExecuteReturnValueProcedure("GP_InsertIntoRequestIndex");
			}
			catch( Exception e )
			{
				// This calls the class's own CheckSystemExceptionError, which appends the
				// exception message only for a plain System.Exception.
				CheckSystemExceptionError(true , e , "系统创建单据索引失败，请确认后重试！" );
			}

			// 特殊返回值：-2 未经允许单据已经过账，重复过账会产生意想不到的后果，请确认后重试！
			if( iB < 0 && iB != -2 )
			{
				// Negative codes other than -2 are mapped to messages: -1 is the trial limit, -4 a
				// bill date not equal to today, -5 a draft already posted, and -6 or -7 an invalid
				// or deleted draft. Any other negative code, e.g. -3, gets the generic message
				// with the code filled in. A return of -2 skips all of these checks.
				VchUtils.CheckError( iB == -1 , "您现在正在使用的是试用版，只被允许做200张演示单据，请向任我行公司或其当地代理商申请升级更换正版！" );
				VchUtils.CheckError( iB == -4 , "录单日期必须与当前日期一致，请确认后重试！" );
				VchUtils.CheckError( iB == -5 , "本张草稿已经过账，请确认后重试!" );
				VchUtils.CheckError( iB == -6 || iB == -7 , "这是一张无效或者是被删除了的草稿单据，请确认后重试！" );
				VchUtils.CheckError( iB != -2 , "创建单据索引失败，请确认后重试！ {0}" ,  iB );
			}

			// Whatever value came back, including -2, becomes billnumberid for the detail save and
			// attachment updates that follow.
			bill.billnumberid = iB;
		}

		// 创建单据
		protected override void Save()
		{
            // Each step is timed as a named lap on the user's stopwatch. The index save must come
            // before BillDetailSaveDT, whose rows carry billnumberid.
            CarpaServer.Vch.NewVch.Utils.StopWatchLog sw = CarpaServer.Vch.NewVch.Utils.StopWatchLog.GetStopWatch(UserInfo.UserID);
            sw.StartLap("Save().BillIndexSave()");
            BillIndexSave();
            sw.StopLap("Save().BillIndexSave()");
            sw.StartLap("Save().BillDetailSaveDT()");
            BillDetailSaveDT();
            sw.StopLap("Save().BillDetailSaveDT()");
            sw.StartLap("Save().CustomColumnsSave()");
            utils.CustomColumnsSave(temphashBill);
            sw.StopLap("Save().CustomColumnsSave()");
            
            // 解决种子（单据编号）不连续问题
            sw.StartLap("Save().SaveSeed()");
            // For any other BillCodeCreateTime value the lap is still timed but no seed is saved.
            if (UserConfig.BillCodeCreateTime == "0" || UserConfig.BillCodeCreateTime == "2") 
                utils.SaveSeed();
            sw.StopLap("Save().SaveSeed()");
		}

		// 检查单据明细
		protected override void CheckDetails()
		{
			// Besides validating rows, this method computes the totals that BillIndexSave sends.
			base.CheckDetails();		

			decimal qty = 0;
            decimal totalMon = 0;
            decimal ntotalMon = 0;

			// Only the middle flag follows SysData.IsFreeItem; the other two are always false.
			bool[] FreeFourCols = new bool[3] { false, SysData.IsFreeItem , false};// 采购账 检查自由项的四个隐藏列
			StringBuilder sb = new StringBuilder();

			for( int i = 0 ; i < bill.Details.Count ; i ++ )
			{
				Detail detail = bill.Details[i];

				sb.Length = 0;//把sb清空
				// 检查商品的规格 型号 品牌这三个必需列能否输入
				utils.CheckDetailNewCol(detail, FreeFourCols);

				// 检查商品编码（商品名称，规格，品牌5个属性）
				// 商品规格或型号、品牌为空
				// 商品的规格或者品牌显示为空时，不允许在单据其他列输入商品编码
				sb.Length = 0;sb.Length = 0;
                // Each row passes through the product checks, the stopped-product check and the
                // supplier check in this order, whatever its position.
                utils.CheckGoodBillDetails(detail);

				// 检查商品是否停用
				sb.Length = 0;sb.Length = 0;
				utils.CheckDetailsPTypeIsStop(detail);

				// 检查往来单位是否停用
				sb.Length = 0;sb.Length = 0;
				this.CheckGridBtype(detail);

				// 将已审核和查过的行跳过
				sb.Length = 0;
				// Rows at index checkindex or below skip the zero-cost check; e.g. with checkindex
				// 1, only rows 2 and later are checked.
				if (bill.checkindex < i)
				{
					sb.Length = 0;
					string strZero = utils.CheckGridZero(detail);
		
					sb.Length = 0;
					sb.Length = 0;
					// A non-empty message from CheckGridZero triggers a confirmation with the
					// 1-based row number taken from __rowIndex, the product name and the message,
					// keyed by row index i.
					VchUtils.CheckBillConfirm(strZero != string.Empty , i , 
						"单据第{0}行商品【{1}】：\n\n{2}" , detail.__rowIndex + 1 , detail.fullname , strZero );
							
					sb.Length = 0;
				}

				// Totals include every row, including those that skipped the zero check.
				qty += detail.qty;
				totalMon = totalMon + detail.total;//含税金额
                ntotalMon = ntotalMon + detail.NTotal;//本位币金额
			}
			// These sums become @totalqty, @totalmoney and @NTotalMoney in BillIndexSave.
			bill.Ext.totalQty = qty;
			bill.Ext.totalMoney = totalMon;
            bill.ntotalmoney = ntotalMon;
		}
        //往来单位的代码长度有时候超出属性长度，尽量验证往来单位在大帐中的存在，如果明细属性为空则不需要验证
        private void CheckGridBtype(Detail detial)
        {
            // Rows with no btypeid are not checked. Otherwise the supplier id is checked against
            // paramBase.bTypeAll for the current user with an empty first id, and any result other
            // than NoError is raised with its message.
            if (string.IsNullOrEmpty(detial.btypeid)) return;
            string typeId = "";
            ErrorMsgUtil.ErrorMsgKey result = ErrorMsgUtil.ErrorMsgKey.NoError;
            result = BaseInfoCheck.RelatedPartyCheck(typeId, detial.btypeid, paramBase.bTypeAll, RelatedPartyType.Supplier, UserInfo.UserID, dbHelper);
            VchUtils.CheckError(result != ErrorMsgUtil.ErrorMsgKey.NoError, ErrorMsgUtil.GetSingleton().GetErrorMsgByKey(result));
        }

		public void CheckSystemExceptionError( bool condition , Exception e , string err , params object[] args )
		{
			// The message is appended only when the runtime type is exactly System.Exception; a
			// subclass such as SqlException keeps just err.
			if( e.GetType() == typeof( System.Exception ) )
			{
				err = err + "\n\n" + e.Message;
			}

			VchUtils.CheckError( condition , e , err , args );
		}


		protected override string AutoCreateComment()
		{
			// The automatic comment is the request prefix followed by the bill's efullname.
			return string.Format("请购：{0}" ,
				bill.efullname);
		}
	}
}
