/*
 * Posts gift-received bills. CheckDetails validates each row and totals the quantity. Save writes
 * the bill index, then the details through BillDetailSaveDT, then the custom columns, and saves
 * the code seed when configured. It then records the link to a source sale or purchase bill
 * through GP_InsertGiveFromSaleOrBuy and runs the auditing check last. BillDetailSave is the
 * per-row path that calls Gp_InsertGivemeBill; Save itself does not call it.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;


namespace CarpaServer.Vch
{
    /// <summary>
    /// 获赠单
    /// </summary>
    public class PassVchGiveMe : PassVch
    {
        /// <summary>
        /// 保存单据数据
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail det in bill.Details)
            {
                try
                {
                    // Every row is sent with the constant DbName "GivemeBill" and the serial
                    // string from utils.CheckSerialStr.
                    dbHelper.AddParameter("@DbName", "GivemeBill");
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", det.typeid);
                    dbHelper.AddParameter("@Qty", det.qty);
                    dbHelper.AddParameter("@Comment", det.Base);
                    dbHelper.AddParameter("@intIsUnit2", det.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(det));
                    // The input cost price is sent only when flag is 1, and 0 otherwise.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? det.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", det.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", det.producedate);
                    dbHelper.AddParameter("@ValidDate", det.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", det.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", det.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", det.handzerocost);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertGivemeBill");
                }
                catch (Exception e)
                {
                    utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                }
            }

            // When billguid is not empty, the attachment rows in both tables that carry this guid
            // are bound to this bill's number.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        /// <summary>
        /// 保存单据数据（datatable 批量新增）
        /// </summary>
        protected override void BillDetailSaveDT()
        {
            // Unlike the per-row path, DbName, BillNumberID and STypeID go into each row along
            // with the unit columns. Values are filled through i++, so this array and the
            // assignments must stay in the same order.
            string[] cols = new string[] { 
              "DbName", "BillNumberID", "PTypeID", "Qty", "Comment", "intIsUnit2", 
              "Serial", "InputCostPrice", "GoodsNumber", "ProduceDate", "ValidDate", 
              "GoodsBTypeID", "GoodsCostPrice", "HandZeroCost", "STypeID"
              , "CargoId", "UnitId", "NUnitId", "NQty", "UnitRate", "NUnitMsg", "MUnitId", "MQty", "MUnitRate", "MUnitMsg",
              "ItemId", "IsCombined"              
            };

            DataTable table = new DataTable();
            int i = 0;
            for (; i < cols.Length; i++)
            {
                table.Columns.Add(cols[i]);
            }

            DataRow row;
            foreach (Detail det in bill.Details)
            {
                row = table.NewRow();
                i = 0;
                row[cols[i++]] = "GivemeBill";
                row[cols[i++]] = bill.billnumberid;
                row[cols[i++]] = det.typeid;
                row[cols[i++]] = det.qty;
                row[cols[i++]] = det.Base;
                row[cols[i++]] = det.isunittwo;
                row[cols[i++]] = utils.CheckSerialStr(det);
                row[cols[i++]] = bill.flag == 1 ? det.inputcostprice : 0;
                row[cols[i++]] = det.goodsnumber;
                row[cols[i++]] = det.producedate;
                row[cols[i++]] = det.validdate;
                row[cols[i++]] = det.goodsbtypeid;
                row[cols[i++]] = det.goodsnumberprice;
                row[cols[i++]] = det.handzerocost;
                row[cols[i++]] = bill.stypeid;
                row[cols[i++]] = det.CargoId;
                row[cols[i++]] = det.UnitId;
                row[cols[i++]] = det.NUnitId;
                row[cols[i++]] = det.NQty;
                row[cols[i++]] = det.UnitRate;
                row[cols[i++]] = det.NUnitMsg;
                row[cols[i++]] = det.MUnitId;
                row[cols[i++]] = det.MQty;
                row[cols[i++]] = det.MUnitRate;
                row[cols[i++]] = det.MUnitMsg;
                row[cols[i++]] = det.ItemId;
                row[cols[i++]] = det.IsCombined;

                table.Rows.Add(row);
            }

            try
            {
                // The whole detail set goes to Gp_InsertGivemeBillDT as the single @tb parameter.
                // Any exception goes to CheckSystemExceptionError.
                dbHelper.AddParameter("@tb", table);
                dbHelper.ExecuteNonQueryProcedure("Gp_InsertGivemeBillDT");
            }
            catch (Exception e)
            {
                utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
            }

            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }



        /// <summary>
        /// 创建单据时的数据保存过程
        /// </summary>
        protected override void Save()
        {
            // 单据记录
            utils.BillIndexSave();

            // 保存单据明细
            BillDetailSaveDT();

            // 自定义列隐藏域保存
            utils.CustomColumnsSave(temphashBill);

            // The seed is saved here only when UserConfig.BillCodeCreateTime equals "0".
            if (UserConfig.BillCodeCreateTime == "0")
            {
                utils.SaveSeed();
            }

            // If a source bill is recorded for this bill number, it replaces relateBuySaleBillId;
            // otherwise the existing value is kept.
            string sql = "SELECT TOP 1 SourceBillNumberID FROM GiveFromSaleOrBuy WHERE DestBillNumberID=@billnumberid";
            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            IHashObject result = dbHelper.SelectFirstRow(sql);
            if (result != null)
                bill.relateBuySaleBillId = (int)result["sourcebillnumberid"];
            if (bill.relateBuySaleBillId != 0){
                // Looks up a bill that is not red-worded with the same bill code and BillType 126,
                // and writes the link only if one is found.
                sql = "SELECT IfCheck,BillNumberID FROM BillIndex WHERE BillCode=@billcode AND RedWord=0 AND BillType=126 ";
                dbHelper.AddParameter("@billcode", bill.billcode);
                result = dbHelper.SelectFirstRow(sql);
                if (result != null)
                {
                    dbHelper.AddParameter("@SourceBillNumberId", bill.relateBuySaleBillId);
                    dbHelper.AddParameter("@DestBillNumberId", result["billnumberid"]);
                    // IfCheck is sent as "t" when flag is 1 and "f" otherwise.
                    dbHelper.AddParameter("@IfCheck", bill.flag == 1 ? "t" : "f");
                    dbHelper.AddParameter("@ETypeID", bill.etypeid);
                    dbHelper.AddParameter("@BTypeID", bill.btypeid);
                    dbHelper.AddParameter("@KTypeID", bill.ktypeid);
                    dbHelper.AddParameter("@Explain", bill.explain);
                    dbHelper.AddParameter("@Comment", bill.comment);
                    dbHelper.AddOutputParameter("@OutPutID", -1);
                    int r = dbHelper.ExecuteReturnValueProcedure("GP_InsertGiveFromSaleOrBuy");
                    // A procedure return value of 1 raises the write-failed error.
                    VchUtils.CheckError(r == 1, "写对应关系表失败，请确认后重试！");
                }
            }

            // The auditing check runs last, after every write above.
            utils.CheckBillNeedAuditing(true);
        }

        /// <summary>
        /// 检查单据列表数据
        /// </summary>
        protected override void CheckDetails()
        {
            base.CheckDetails();
            
            decimal totalqty = 0;
            
            // Flags for CheckDetailNewCol: the first is set when batch numbers are used, the
            // second when free item attributes are on, and the third is always true.
            bool[] checkbuycolumsnames = new bool[]{
                UserConfig.IfUseGoodsNumber,  // 批次
                SysData.IsFreeItem,  // 辅助属性
                true
            };
            // Detail对象的 ktypeid属性为不带的数据

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail det = bill.Details[i];

                // The row's own warehouse is checked when it has one, otherwise the bill's
                // warehouse.
                utils.CheckDetailNewCol(det, checkbuycolumsnames, new string[] { (string.IsNullOrEmpty(det.ktypeid) ? bill.ktypeid : det.ktypeid) });
                // 检查商品不能为空
                utils.CheckDetailsPType(det);
                // 检查商品数量和价格
                utils.CheckQty(det);
                // 序列号检查
                utils.CheckSeriaDetails(det, true, false);
                
                // Each row's qty is run through Convert.ToDecimal before being added to the total
                // that is stored for the front end.
                totalqty += Convert.ToDecimal(det.qty);

            }

            // 保存合计数量，供前台用
            bill.Ext.totalQty = totalqty;
        }

        /// <summary>
        /// 自动生成单据摘要
        /// </summary>
        protected override string AutoCreateComment()
        {
            // The summary uses the first detail's name and efullname, so the bill needs at least
            // one detail.
            return string.Format("获赠【{0}】等：{1}",
                bill.Details[0].fullname,
                bill.efullname);
        }
    }
}
