/*
 * Saves repair intake bills (维修接件) as a PassVch subclass. CheckDetails validates each row, forces
 * qty to 1 and sums expense into the bill totals. The save step then writes the rows either with
 * one stored-procedure call per row (BillDetailSave) or with one table-valued @details call
 * (BillDetailSaveDT). Both paths finish by linking attachments uploaded under the bill GUID to the
 * new bill number. CheckDetailsEType checks the repair person, and AutoCreateComment builds the
 * default remark from the first row.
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
	/// 维修接件保存
	/// </summary>
	public class PassWxJieJian : PassVch
	{
		protected override void BillDetailSave()
		{
			// Each detail row becomes one GP_Wx_InsertJieJianBill call, with its parameters added
			// again for that row. The row's expense is sent as Total and the bill date as
			// OutFactoryDate.
			foreach (Detail goods in bill.Details)
			{
				try
				{
					dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
					dbHelper.AddParameter("@PTypeID", goods.typeid);
					dbHelper.AddParameter("@intIsUnit2", goods.isunittwo);
					dbHelper.AddParameter("@BuyDate", goods.buyDate);
					dbHelper.AddParameter("@ErrDes", goods.errDes);
					dbHelper.AddParameter("@ErrDeal", goods.errDeal);
					dbHelper.AddParameter("@Total", goods.expense);
					dbHelper.AddParameter("@RepairMode", goods.repairMode);
					dbHelper.AddParameter("@ETypeID", goods.eTypeId);
					dbHelper.AddParameter("@BaoXiu", goods.baoXiu);
					dbHelper.AddParameter("@Comment", goods.Comment);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(goods));
					dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
					dbHelper.AddParameter("@STypeID", bill.stypeid);

					dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertJieJianBill");
				}
				catch (Exception exp)
				{
					// Any exception from a row's insert is passed to CheckSystemExceptionError
					// together with the message shown to the user.
					utils.CheckSystemExceptionError(true, exp, "创建单据明细失败，请确认后重试！");
				}
			}
			// Attachments saved before the bill existed are keyed by billguid, and both the log
			// and the file tables are repointed to the bill number. An empty guid skips the
			// relinking.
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
            // The column order here must match the assignment order below, because each row is
            // filled by advancing colIndex through this array. A new column must go in at the same
            // position in both places. The columns are added untyped, which in a DataTable means
            // string.
            string[] cols = new string[] {     
                        "BillNumberID",
                        "PTypeID",
                        "intIsUnit2",
                        "BuyDate",
                        "ErrDes",
                        "ErrDeal",
                        "Total",
                        "RepairMode",
                        "ETypeID",
                        "BaoXiu",
                        "Comment",
                        "Serial",
                        "OutFactoryDate",
                        "STypeID",
                        "itemid",
                        "iscombined",
                        "nqty",
                        "unitrate",
                        "goodsnumber",
                        "cargoid"};


			DataTable dt = new DataTable();
			int colIndex;
			for (colIndex = 0; colIndex < cols.Length; colIndex++)
			{
				dt.Columns.Add(cols[colIndex]);
			}

			foreach (Detail goods in bill.Details)
			{
                DataRow dr = dt.NewRow();
				colIndex = 0;
				dr[cols[colIndex++]] = bill.billnumberid;
				dr[cols[colIndex++]] = goods.typeid;
				dr[cols[colIndex++]] = goods.isunittwo;
				dr[cols[colIndex++]] = goods.buyDate;
				dr[cols[colIndex++]] = goods.errDes;
				dr[cols[colIndex++]] = goods.errDeal;
				dr[cols[colIndex++]] = goods.expense;
				dr[cols[colIndex++]] = goods.repairMode;
				dr[cols[colIndex++]] = goods.eTypeId;
				dr[cols[colIndex++]] = goods.baoXiu;
				dr[cols[colIndex++]] = goods.Comment;
                dr[cols[colIndex++]] = utils.CheckSerialStr(goods);
				dr[cols[colIndex++]] = bill.billdate;
				dr[cols[colIndex++]] = bill.stypeid;
                dr[cols[colIndex++]] = goods.ItemId;
                dr[cols[colIndex++]] = goods.IsCombined;
                dr[cols[colIndex++]] = goods.NQty;
                dr[cols[colIndex++]] = goods.UnitRate;
                dr[cols[colIndex++]] = goods.goodsnumber;
                dr[cols[colIndex++]] = goods.CargoId;


				dt.Rows.Add(dr);
			}
			try
			{
				// All rows go to GP_Wx_InsertJieJianBillDT in a single call, so one failure covers
				// the whole detail set rather than one row.
				dbHelper.AddParameter("@details", dt);
				dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertJieJianBillDT");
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

		protected override void CheckDetails()
		{
            base.CheckDetails();

			decimal totalQty = 0;
			decimal totalMoney = 0;
			bool[] newcols = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, false};
			for (int i = 0; i < bill.Details.Count; i++)
			{
				Detail goods = bill.Details[i];
				// A row's store falls back to the bill header's ktypeid when the row has none.
				utils.CheckDetailNewCol(goods, newcols, new string[] { string.IsNullOrEmpty(goods.ktypeid) ? bill.ktypeid : goods.ktypeid });
				utils.CheckDetailsPType(goods);
                CheckDetailsEType(goods);
				// Each intake row stands for one unit, so qty is set to 1 before the serial check
				// and totalQty ends up as the row count. totalMoney sums expense: rows with
				// expense 20, 0 and 35 give totals 3 and 55.
				goods.qty = 1;
				utils.CheckSeriaDetails(goods, true, false);

                totalQty = totalQty + 1;
                totalMoney = totalMoney + Convert.ToDecimal(goods.expense);
			}

			bill.Ext.totalQty = totalQty;
			bill.Ext.totalMoney = totalMoney;
			bill.ntotalmoney = totalMoney;
		}

        /// <summary>
        /// With an eTypeId present, two lookups run. First the employee must appear in
        /// F_GetManETypeAll for the current operator, be a leaf (SonNum 0), not be deleted and not
        /// be 00001. Then it must exist on the same terms in Employee. The reported row number is
        /// __rowIndex + 1. An empty eTypeId skips both checks.
        /// </summary>
        public void CheckDetailsEType(Detail detail)
        {
            if (!string.IsNullOrEmpty(detail.eTypeId))
            {
                string sql = "SELECT TOP 1 1 FROM F_GetManETypeAll(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid AND SonNum = 0 AND Deleted = 0";
                dbHelper.AddParameter("@typeid", detail.eTypeId);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                IHashObject r = dbHelper.SelectFirstRow(sql);

                PassVch_Helper.CheckError(r == null, "第 [{0}] 行，维修人不是一个有效的内部职员，或者该职员不在您的管辖范围内！", detail.__rowIndex + 1);

                sql = "SELECT TOP 1 TypeID FROM Employee WHERE SonNum = 0 AND Deleted = 0 AND TypeID = @typeid";
                dbHelper.AddParameter("@typeid", detail.eTypeId);
                r = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(r == null, "[ {0} ] 不是一个有效的内部职员！", detail.eFullName);
            }
        }

		protected override string AutoCreateComment()
		{
			// Uses the first detail row's fullname, so at least one row must be present.
			return string.Format("从【{0}】维修接件【{1}】等：{2}", bill.dealbname, bill.Details[0].fullname, bill.efullname);
		}
        
	}
}
