/*
 * Saves a repair-goods move bill by overriding PassVch hooks. CheckBillIndex and CheckDetails
 * validate the header warehouses and each detail line, and they record the total quantity. Two
 * detail-save overrides exist. BillDetailSave calls GP_Wx_InsertMoveBill once per detail, and
 * BillDetailSaveDT sends all details as a single table to GP_Wx_InsertMoveBillDT. Both then relink
 * uploaded attachment rows to the new bill number through billguid.
 */
using System;
using Galbenia.Web.Script;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
	public class PassWxMove : PassVch
	{
		protected override void BillDetailSave()
		{
			// Each detail gets its own procedure call. A failing detail is reported through
			// CheckSystemExceptionError with a "failed to create bill detail" message.
			foreach (Detail detail in bill.Details)
			{
				try
				{
					dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
					dbHelper.AddParameter("@PTypeID", detail.typeid);
					dbHelper.AddParameter("@Qty", detail.qty);
					dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
					dbHelper.AddParameter("@Comment", detail.Comment);
					dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
					dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
					dbHelper.AddParameter("@STypeID", bill.stypeid);
					dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertMoveBill");
				}
				catch (Exception ex)
				{
					utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
				}
			}
			// A null billguid also passes this test and is then matched as an empty string.
			if (bill.billguid != "")
			{
				string billGuid = (bill.billguid ?? "").Replace("'", "''");
				// Both the attachment log and the attachment table rows that share the guid
				// receive the new bill number in one SQL batch.
				dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID='" + bill.billnumberid + "' WHERE BillGuid='" + billGuid + "';UPDATE BillAttachFiles SET BillNumberID='" + bill.billnumberid + "' WHERE BillGuid='" + billGuid + "'");
			}
		}
		
		protected override void BillDetailSaveDT()
		{
			// Rows below are filled by position through this same array, so the order of these
			// names and of the assignments must stay in step. The name "PTypeID " is used with its
			// trailing space in both places.
			string[] colnames = new string[] {	"BillNumberID",
                "PTypeID ",
                "Qty",
                "intIsUnit2",
                "Comment",
                "Serial",
                "OutFactoryDate",
                "STypeID",
			    "itemid",
                "iscombined",
			    "nqty",
			    "unitrate",
			    "goodsnumber"
			 };
			System.Data.DataTable dtDetails = new System.Data.DataTable();
			int i = 0;
			for (;i < colnames.Length; i++)
			{
				dtDetails.Columns.Add(colnames[i]);
			}
			System.Data.DataRow dr;
			foreach (Detail detail in bill.Details)
			{
				dr = dtDetails.NewRow();
				// The position counter restarts for each row, so the first value always lands in
				// BillNumberID.
				i = 0;
				dr[colnames[i++]] = bill.billnumberid;
				dr[colnames[i++]] = detail.typeid;
				dr[colnames[i++]] = detail.qty;
				dr[colnames[i++]] = detail.isunittwo;
				dr[colnames[i++]] = detail.Comment;
				dr[colnames[i++]] = utils.CheckSerialStr(detail);
				dr[colnames[i++]] = bill.billdate;
				dr[colnames[i++]] = bill.stypeid;
				dr[colnames[i++]] = detail.ItemId;
				dr[colnames[i++]] = detail.IsCombined;
				dr[colnames[i++]] = detail.NQty;
				dr[colnames[i++]] = detail.UnitRate;
				dr[colnames[i++]] = detail.goodsnumber;
				dtDetails.Rows.Add(dr);
			}
			try
			{
				// The whole detail table goes to the procedure as one parameter in a single call.
				dbHelper.AddParameter("@details", dtDetails);
				dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertMoveBillDT");
			}
			catch (Exception ex)
			{
				utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
			}
			if (bill.billguid != "")
			{
				string billGuid = (bill.billguid ?? "").Replace("'", "''");
				dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID='" + bill.billnumberid + "' WHERE BillGuid='" + billGuid + "';UPDATE BillAttachFiles SET BillNumberID='" + bill.billnumberid + "' WHERE BillGuid='" + billGuid + "'");
			}
		}
		
		protected override void CheckBillIndex()
		{
			base.CheckBillIndex();
			utils.CheckKType("out", false);
			utils.CheckKType("in", true);
			// The out warehouse and the in warehouse must differ. For example, moving from
			// warehouse 3 to warehouse 3 is rejected.
			VchUtils.CheckError(bill.ktypeidout == bill.ktypeidin, "出货仓库和入货仓库不能相同！");
		}
		
		protected override void CheckDetails()
		{
			base.CheckDetails();
			decimal totalQty = 0;
			//检查明细新增置的列
			 bool[] bNewCol = {  false,
							   SysData.IsFreeItem,
							   false};
			for (int i = 0; i < bill.Details.Count; i++)
			{
				Detail detail = bill.Details[i];
				// A detail's own warehouse is used when set; otherwise the header warehouse
				// applies.
				utils.CheckDetailNewCol(detail, bNewCol, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeid : detail.ktypeid);
				utils.CheckDetailsPType(detail);
				utils.CheckQty(detail);
				
				utils.CheckSeriaDetails(detail, false, false);
				// Quantities are summed as decimals, so 2 and 1.5 give a totalQty of 3.5 on
				// bill.Ext.
				totalQty += Convert.ToDecimal(detail.qty);
			}
			bill.Ext.totalQty = totalQty;
		}
		
		protected override string AutoCreateComment()
		{
			// The comment names the first detail followed by "etc." and the in warehouse, so at
			// least one detail is required.
			return string.Format("调拨维修品【{0}】等到【{1}】：{2}", bill.Details[0].fullname, bill.kfullnamein, bill.efullname);
		}
	}
}
