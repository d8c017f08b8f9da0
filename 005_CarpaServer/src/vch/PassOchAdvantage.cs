/*
 * Saves rebate (返利) and gain (获利) bills on top of PassVch. CheckDetails validates each detail
 * against Advantage_Standard and sets the bill's quantity and money totals. BillDetailSave or
 * BillDetailSaveDT then writes the details, either one procedure call per detail or one call with
 * all rows as a table. CheckDetails replaces each detail's StandardName with the standard's code,
 * and both save methods bind that value as StandardCode. Both also link attachments saved under
 * the bill's GUID to the new bill number.
 */
using System;
using System.Data;
using Galbenia.Common;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.Stock;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
	public class PassOchAdvantage : PassVch
	{

        #region 保存单据明细
        protected override void BillDetailSave()
        {
            // Each detail is saved by its own GP_InsertAdvantageBill call; a failure goes to
            // utils.CheckSystemExceptionError with the save-failed message.
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    // A null or empty serial is sent as an empty string.
                    dbHelper.AddParameter("@Serial", (string.IsNullOrEmpty(detail.serial) ? string.Empty : detail.serial));
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@StartDate", detail.StartDate);
                    dbHelper.AddParameter("@EndDate", detail.EndDate);
                    dbHelper.AddParameter("@StandardCode", detail.StandardName);
                    // Type is 1 for the standard type "按数量" and 2 for any other value.
                    dbHelper.AddParameter("@Type", detail.StandardType == "按数量" ? 1 : 2);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@Total", detail.total);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@BillType", bill.BillType);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertAdvantageBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
            // When the bill has a GUID, the attachment log rows and attachment rows saved under it
            // get the bill number; an empty GUID skips this.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL(@"UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;"
+ @" UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }

        }
        #endregion

        #region ImportBillDetailSave
        protected override void BillDetailSaveDT()
        {
            // Column order matters: each row below is filled by an index that walks colNames, so
            // the assignments must stay in this order. Columns added by name alone are string
            // columns.
            string[] colNames = { "BillNumberID", "Serial", "PTypeID","StartDate","EndDate","StandardCode","Type",
            "Qty","Total","Comment","BillType","STypeID","ItemId","IsCombined","goodsnumber"};
            DataTable table = new DataTable();
            int i = 0;
            for (; i < colNames.Length; i++)
            {
                table.Columns.Add(colNames[i]);
            }
            DataRow row;
            foreach (Detail detail in bill.Details)
            {
                row = table.NewRow();
                // i is reset for every detail, so each row starts at the BillNumberID column.
                i = 0;
                row[colNames[i++]] = bill.billnumberid;
                row[colNames[i++]] =  (string.IsNullOrEmpty(detail.serial) ? string.Empty : detail.serial);
                row[colNames[i++]] = detail.typeid;
                row[colNames[i++]] = detail.StartDate;
                row[colNames[i++]] = detail.EndDate;
                row[colNames[i++]] = detail.StandardName;
                row[colNames[i++]] = detail.StandardType == "按数量" ? 1 : 2;
                row[colNames[i++]] = detail.qty;
                row[colNames[i++]] = detail.total;
                row[colNames[i++]] = detail.Base;
                // BillType is cast to int so the column receives its numeric value.
                row[colNames[i++]] = (int)bill.BillType;
                row[colNames[i++]] = bill.stypeid;
                row[colNames[i++]] = detail.ItemId;
                row[colNames[i++]] = detail.IsCombined;
                row[colNames[i++]] = detail.goodsnumber;
                table.Rows.Add(row);
            }

            try
            {

                dbHelper.AddParameter("@details", table);
                // All details go to GP_InsertAdvantageBillDT in one call, with the table as
                // @details.
                dbHelper.ExecuteReturnValueProcedure("GP_InsertAdvantageBillDT");

            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }
            //维护进销存单据信息
            utils.UpdateIniBillJs(0, 0, bill.ntotalmoney,bill.ncompletetotal);

            //更新日志附件单据号
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL(@"UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;"
+ @" UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }

        }
        #endregion

        #region 检查单据明细
        protected override void CheckDetails()
        {
            // The base checks run first; then each detail is matched to a standard.
            base.CheckDetails();
            decimal TotalQty = 0;
            decimal TotalMoney = 0;
            bool[] col = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, false };

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];
                utils.CheckDetailNewCol(detail,col);
                utils.CheckDetailsPType(detail); // 检查档案是否删除
                // A standard matches when its STypeID equals the bill's and its StandardName
                // equals the detail's, and the detail qty lies between LowQty and HighQty, both
                // inclusive.
                string sql = @"SELECT StandardCode,Type,LowQty,HighQty,Advantage_Total FROM Advantage_Standard WHERE STypeID=@STypeID AND StandardName=@standardname AND LowQty<=@qty AND HighQty>=@qty";
                dbHelper.AddParameter("@stypeid", bill.stypeid);
                dbHelper.AddParameter("@standardname", detail.StandardName);
                dbHelper.AddParameter("@qty", detail.qty);
                IHashObject row = dbHelper.SelectFirstRow(sql);
                // For ADVANTAGE_VCHTYPE bills, a missing standard raises the rebate wording; other
                // bill types reach the next check and get the gain wording. Row numbers in the
                // messages are __rowIndex + 1.
                VchUtils.CheckError(row == null && bill.BillType == BillType.ADVANTAGE_VCHTYPE, "单据第{0}行，【{1}】不是一个正确的返利标准，或者选择的标准中没有关于该销量或金额的设置！", detail.__rowIndex + 1, detail.StandardName);
                VchUtils.CheckError(row == null, "单据第{0}行，【{1}】不是一个正确的获利标准，或者选择的标准中没有关于该采购量或金额的设置！", detail.__rowIndex + 1, detail.StandardName);
                // Type 1 is an amount per unit: total must equal qty × advantage_total at 2
                // decimals, so 10 × 1.5 gives 15.00. Any other type is a percentage, checked on
                // the next line: a qty of 2000 with advantage_total 3 must give 60.00.
                VchUtils.CheckError((int)(row["type"]) == 1 && AppUtils.Round(detail.qty * (decimal)(row["advantage_total"]), 2) != AppUtils.Round(detail.total, 2), "单据第{0}行，返利或获利金额计算不正确，请确认后重试！", detail.__rowIndex + 1);
                VchUtils.CheckError((int)(row["type"]) != 1 && AppUtils.Round(detail.qty * ((decimal)(row["advantage_total"]) / 100), 2) != AppUtils.Round(detail.total, 2), "单据第{0}行，返利或获利金额计算不正确，请确认后重试 ！", detail.__rowIndex + 1);
                // The name is swapped for the standard's code, which the save methods then bind as
                // StandardCode.
                detail.StandardName = (string)row["standardcode"];
                TotalQty += Convert.ToDecimal(detail.qty);
                TotalMoney += Convert.ToDecimal(detail.total);
            }
            // The sums of qty and total go to the bill extension, and the money sum also becomes
            // ntotalmoney.
            bill.Ext.totalQty = TotalQty;
            bill.Ext.totalMoney = TotalMoney;
            bill.ntotalmoney = TotalMoney;
        }
        #endregion

        protected override string AutoCreateComment()
        {
            // The text uses the first detail's name, so at least one detail must exist.
            // ADVANTAGE_VCHTYPE bills get the giving wording, and other types get the receiving
            // wording.
            if (bill.BillType == BillType.ADVANTAGE_VCHTYPE)
                return string.Format("给【{0}】的【{1}】等进行返利：{2}", bill.bfullname, bill.Details[0].fullname, bill.efullname);
            else
                return string.Format("从【{0}】获得【{1}】等的返利：{2}", bill.bfullname, bill.Details[0].fullname, bill.efullname);
        }

    }
}
