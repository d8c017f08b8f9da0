/*
 * Posts an other out-stock bill by overriding PassVch hooks. Index validation also checks the
 * business category for bill type 202, branch and operator. Detail validation checks virtual stock
 * when configured, runs per-row checks, converts second-unit prices and writes bill totals.
 * Details are saved either with one procedure call per row or as one table parameter. Both paths
 * then attach uploaded files to the bill number by the bill's GUID. The default comment is built
 * from the first detail.
 */
using System;
using CarpaServer.Common;
using CarpaServer.Stat;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Vch
{
    public class PassVchOtherOutBill : PassVch
    {
        /// <summary>
        /// The base index checks run before the category check.
        /// </summary>
        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            CheckOtherType();
        }

        /// <summary>
        /// The procedure returns a row whose deleted field marks the category state. No row or an
        /// empty value means it was not found, does not match the branch, or is not permitted; "1"
        /// means its account is disabled or deleted.
        /// </summary>
        private void CheckOtherType()
        {
            dbHelper.AddParameter("@BillType", 202);
            dbHelper.AddParameter("@stypeid", bill.stypeid);
            dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
            dbHelper.AddParameter("@othertypeid", bill.otherinouttype);
            Galbenia.Web.Script.IHashObjectList list = dbHelper.ProcedureSelect("GP_OtherInOutBillOperationCheck");
            VchUtils.CheckError(list == null || list.Count == 0 || string.IsNullOrEmpty(list[0].GetValue<string>("deleted", string.Empty)), "所选业务类别不存在或与所选分支机构不匹配或操作员没有对应会计科目权限！");
            // This reads list[0], so it comes after the emptiness test.
            VchUtils.CheckError(list[0].GetValue<string>("deleted") == "1", "业务类别所关联的会计科目已被停用或删除！");

        }

        /// <summary>
        /// Parameters are added afresh for every detail and consumed by each
        /// Gp_InsertOtherInOutBill call. A failure on any row is passed to
        /// CheckSystemExceptionError with the detail-save message.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (CarpaServer.Vch.Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BillType", bill.billtype);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@IsUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    // Only flag 1 keeps the entered cost price; any other flag sends 0.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.AddParameter("@JobNumber", detail.jobnumber);
                    dbHelper.AddParameter("@GoodsNo", detail.goodsno);
                    dbHelper.AddParameter("@OutFactoryDate", detail.outfactorydate);
                    // GoodsOrder is always -1 for this bill, matching the table-based save.
                    dbHelper.AddParameter("@GoodsOrder", -1);

                    dbHelper.AddParameter("@GoodsCostTotal", detail.goodscosttotal);
                    dbHelper.AddParameter("@Price", detail.price);
                    dbHelper.AddParameter("@Total", detail.total);

                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertOtherInOutBill");
                }
                catch (Exception NoTableException)
                {
                    utils.CheckSystemExceptionError(true, NoTableException, "创建单据明细失败，请确认后重试！");
                }
            }
            // Attachment log and file rows stored under the bill GUID get the bill number in both
            // tables. This is skipped when billguid is the empty string.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }
        /// <summary>
        /// Same data as BillDetailSave, but sent in a single Gp_InsertOtherInOutBillDT call with a
        /// table of rows. It adds unit, cargo, item and combined columns that the per-row path does
        /// not send. Columns added by name only are string columns, so every value is stored as
        /// text.
        /// </summary>
        protected override void BillDetailSaveDT()
        {
            string[] colName ={"BillNumberID","BillType","KTypeID","PTypeID","Qty","JobNumber","GoodsNo","OutFactoryDate","Comment",
                              "IsUnit2","Serial","InputCostPrice","GoodsOrder","GoodsNumber","ProduceDate","ValidDate","GoodsBTypeID",
                              "GoodsCostPrice","GoodsCostTotal","HandZeroCost","Price","Total","STypeID",
                              "UnitId","NUnitId","NQty","UnitRate","NUnitMsg","MUnitId","MQty","MUnitRate","MUnitMsg","MPrice","CargoId","ItemId","IsCombined"
                              };
            System.Data.DataTable tablDetail = new DataTable();
            foreach (string strcol in colName)
            {
                tablDetail.Columns.Add(strcol);
            }
            int i;
            DataRow row;
            foreach (CarpaServer.Vch.Detail detail in bill.Details)
            {
                // Values are assigned in colName order by the running index. For example, the
                // third assignment lands in colName[2], KTypeID, so reordering either list
                // misplaces data.
                i = 0;
                row = tablDetail.NewRow();
                row[colName[i++]] = bill.billnumberid;
                row[colName[i++]] = bill.billtype;
                row[colName[i++]] = detail.ktypeid;
                row[colName[i++]] = detail.typeid;
                row[colName[i++]] = detail.qty;

                row[colName[i++]] = detail.jobnumber;
                row[colName[i++]] = detail.goodsno;
                row[colName[i++]] = detail.outfactorydate;
                row[colName[i++]] = detail.Base;
                row[colName[i++]] = detail.isunittwo;
                row[colName[i++]] = utils.CheckSerialStr(detail);
                // Same flag rule as the per-row save: cost price only when flag is 1.
                row[colName[i++]] = bill.flag == 1 ? detail.inputcostprice : 0;
                row[colName[i++]] = -1;
                row[colName[i++]] = detail.goodsnumber;
                row[colName[i++]] = detail.producedate;
                row[colName[i++]] = detail.validdate;
                row[colName[i++]] = detail.goodsbtypeid;
                row[colName[i++]] = detail.goodsnumberprice;
                row[colName[i++]] = detail.goodscosttotal;
                row[colName[i++]] = detail.handzerocost;
                row[colName[i++]] = detail.price;
                row[colName[i++]] = detail.total;
                row[colName[i++]] = bill.stypeid;
                row[colName[i++]] = detail.UnitId;
                row[colName[i++]] = detail.NUnitId;
                row[colName[i++]] = detail.NQty;
                row[colName[i++]] = detail.UnitRate;
                row[colName[i++]] = detail.NUnitMsg;
                row[colName[i++]] = detail.MUnitId;
                row[colName[i++]] = detail.MQty;
                row[colName[i++]] = detail.MUnitRate;
                row[colName[i++]] = detail.MUnitMsg;
                row[colName[i++]] = detail.MPrice;
                row[colName[i++]] = detail.CargoId;
                row[colName[i++]] = detail.ItemId;
                row[colName[i++]] = detail.IsCombined;
                tablDetail.Rows.Add(row);
            }

            try
            {
                // The whole table goes as one parameter, so all rows are written in one call.
                dbHelper.AddParameter("@details", tablDetail);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertOtherInOutBillDT");
            }
            catch (Exception exception)
            {
                utils.CheckSystemExceptionError(true, exception, "创建单据明细失败，请确认后重试！");
            }


            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        /// <summary>
        /// Builds four parallel arrays, one entry per detail in detail order, for the virtual stock
        /// check. When that check returns true a confirmation is raised, and its first argument is
        /// the negation of bVirtualStockCheck.
        /// </summary>
        private void CheckVirtual()
        {
            string[] ktypeids = new string[bill.Details.Count];
            string[] ptypeids = new string[bill.Details.Count];
            string[] qtys = new string[bill.Details.Count];
            string[] isunittwo = new string[bill.Details.Count];
            for (int i = 0; i < bill.Details.Count; i++)
            {
                ktypeids[i] = bill.Details[i].ktypeid;
                ptypeids[i] = bill.Details[i].typeid;
                qtys[i] = bill.Details[i].qty.ToString();
                isunittwo[i] = bill.Details[i].isunittwo.ToString();
            }
            bool result = StatUtils.CheckVirtualStock(dbHelper, ktypeids, ptypeids, qtys, isunittwo, bill.billnumberid.ToString());
            if (result)
            {
                VchUtils.CreateVirtualStockConfirm(!bill.bVirtualStockCheck, 0, "");
            }
        }

        /// <summary>
        /// Virtual stock is checked only when it is enabled and both the bill type and the flag
        /// appear in the configured lists. Then each row is validated, its price adjusted and its
        /// totals added.
        /// </summary>
        protected override void CheckDetails()
        {
            string FMsg = string.Empty;
            base.CheckDetails();
            //检查虚拟库存
            if (UserConfig.isVirtualStock && AppUtils.ListContains(UserConfig.VirtualStockBillType, bill.billtype.ToString())
                && AppUtils.ListContains(UserConfig.DraftPosting, bill.flag.ToString()))
            {
                CheckVirtual();
            }
            decimal decTotalQty = 0;
            decimal decTotalMoney = 0;
            decimal decTotalTaxMoney = 0;
            // The flags passed to CheckDetailNewCol are batch-number use, free items, and a third
            // that is always true.
            bool[] isCheck = new bool[3] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };

            //商品明细行校验
            for (int i = 0; i < bill.Details.Count; i++)
            {
                //明细数据初始化
                Detail detail = bill.Details[i];
                //明细仓库
                utils.CheckDetailNewCol(detail, isCheck, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeid : detail.ktypeid);
                //物品信息
                utils.CheckDetailsPType(detail);
                //库存限制零分录
                utils.CheckGridZeroInputLimit(detail);

                //检查数量
                utils.CheckQty(detail);

                //检查序列号分录
                utils.CheckSeriaDetails(detail, false, false);
                //生产批号
                utils.CheckGoodNumber(detail, false);

                // A price entered in the second unit is divided by the unit rate and rounded to 4
                // places. For example, 120 with a rate of 12 becomes 10.0000. A zero rate skips
                // the division.
                if (detail.isunittwo == 1 && detail.Ext.unitrate != 0)
                {
                    detail.price = AppUtils.Round(detail.price / detail.Ext.unitrate, 4);
                }
                if (BillTypesHelper.IfMultiKTypeOrder(bill.BillType) && AppUtils.IfMulKType(bill.billtype) == true)
                {
                    utils.CheckDetailsKType(detail);
                }
                // The zero-stock check runs only for rows whose zero-based index exceeds
                // checkindex. For example, checkindex 2 rechecks from i = 3 on.
                if (bill.checkindex < i)
                {
                    //库存限制零分录
                    FMsg = utils.CheckGridZero(detail);
                }
                //合计
                decTotalQty += detail.qty;
                decTotalMoney += detail.total;
                decTotalTaxMoney += detail.NTaxTotal;
                //判断警告信息
                VchUtils.CheckBillConfirm(FMsg != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, FMsg);
            }

            // ntotalmoney takes the sum of NTaxTotal, while totalMoney takes the sum of total.
            bill.Ext.totalQty = decTotalQty;
            bill.Ext.totalMoney = decTotalMoney;
            bill.ntotalmoney = decTotalTaxMoney;
        }

        /// <summary>
        /// Names the first detail's product and the bill's efullname.
        /// </summary>
        protected override string AutoCreateComment()
        {
            //出库【商品1】等：往来单位
            return string.Format("出库【{0}】等：{1}", bill.Details[0].fullname, bill.efullname);
        }
    }
}
