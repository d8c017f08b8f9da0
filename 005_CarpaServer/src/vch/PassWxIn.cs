/*
 * Posts a repair-goods transfer-in bill by overriding steps of PassVch. CheckBillIndex and
 * CheckDetails validate the warehouses, the cargo and each detail row, convert second-unit prices,
 * and total the quantity and money onto the bill. Save runs the base save and then, for bills with
 * flag 1 outside costing mode 3, compares each row's price with a freshly computed stock cost
 * price. Detail rows are written either with one stored-procedure call per row or with one
 * table-valued call. After that, attachments stored under the bill's guid are linked to its
 * number.
 */
using System;
using CarpaServer.Common;
using Galbenia.Web.Script;
using CarpaServer.AC;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 维修品调入过帐
    /// </summary>
    public class PassWxIn : PassVch
    {
        #region 完成入库记账
        /// <summary>
        /// Writes each detail with its own GP_Wx_InsertInBill call, so a bill with n rows makes n
        /// calls, and the parameters are added afresh for every row.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                //创建单据明细
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@Price", detail.price);
                    dbHelper.AddParameter("@Total", detail.total);
                    dbHelper.AddParameter("@Comment", detail.Comment);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    // The out-of-factory date is taken from the bill date, not from the row.
                    dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
                    // The row's input cost price is sent only when bill.flag is 1, and 0 for any
                    // other flag.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                    dbHelper.AddParameter("@STypeID", bill.stypeid); 

                    dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertInBill");
                }
                catch (Exception ex)
                {
                    // A failing row goes to CheckSystemExceptionError with this message rather
                    // than propagating directly.
                    utils.CheckSystemExceptionError(true, ex,
                        "创建单据明细失败，请确认后重试！");
                }
            }
            //保存附件
            if (bill.billguid != "")
            {
                // Runs only when the bill carries a guid. Both attachment tables have their rows
                // stored under that guid rebound to the bill number in one batch.
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;"
                    + "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        //批量创建单据明细
        protected override void BillDetailSaveDT()
        {
            // Values are written below by position through index++, so the assignments must stay
            // in the same order as this list. Inserting a column here without a matching
            // assignment at the same position shifts every later value into the wrong column.
            string[] ColumnList = {"BillNumberID","PTypeID "
                                      ,"Qty"
                                      ,"ntIsUnit2"
                                      ,"Price"
                                      ,"Total "
                                      ,"Comment"
                                      ,"Serial"
                                      ,"OutFactoryDate"
                                      ,"nputCostPrice"
                                      ,"GoodsNumber"
                                      ,"ProduceDate"
                                      ,"ValidDate"
                                      ,"GoodsBTypeID"
                                      ,"GoodsCostPrice"
                                      ,"HandZeroCost"
                                      ,"STypeID"

                                      ,"itemid"

                                      ,"iscombined"
                                      ,"nqty"
                                      ,"unitrate"

                                      ,"cargoid"
                };
            // Columns.Add with only a name creates columns of type string.
            System.Data.DataTable dT = new System.Data.DataTable();
            int index = 0;
            for (index = 0; index < ColumnList.Length; index++)
            {
                dT.Columns.Add(ColumnList[index]);
            }
            foreach (Detail detail in bill.Details)
            {
                System.Data.DataRow dr = dT.NewRow();
                index = 0;
                dr[ColumnList[index++]] = bill.billnumberid;
                dr[ColumnList[index++]] = detail.typeid;
                dr[ColumnList[index++]] = detail.qty;
                dr[ColumnList[index++]] = detail.isunittwo;
                dr[ColumnList[index++]] = detail.price;
                dr[ColumnList[index++]] = detail.total;
                dr[ColumnList[index++]] = detail.Comment;
                dr[ColumnList[index++]] = utils.CheckSerialStr(detail);
                dr[ColumnList[index++]] = bill.billdate;
                dr[ColumnList[index++]] = bill.flag == 1 ? detail.inputcostprice : 0;
                dr[ColumnList[index++]] = detail.goodsnumber;
                dr[ColumnList[index++]] = detail.producedate;
                dr[ColumnList[index++]] = detail.validdate;
                dr[ColumnList[index++]] = detail.goodsbtypeid;
                dr[ColumnList[index++]] = detail.goodsnumberprice;
                dr[ColumnList[index++]] = detail.handzerocost;
                dr[ColumnList[index++]] = bill.stypeid;

                // The last five values are the item, the combined flag, the second-unit quantity,
                // the unit rate and the bill's cargo, and they have no counterpart among the
                // per-row procedure's parameters.
                dr[ColumnList[index++]] = detail.ItemId;

                dr[ColumnList[index++]] = detail.IsCombined;
                dr[ColumnList[index++]] = detail.NQty;
                dr[ColumnList[index++]] = detail.UnitRate;

                dr[ColumnList[index++]] = bill.CargoId;

                dT.Rows.Add(dr);
            }
            try
            {
                // The whole table goes in one procedure call as the single @details parameter, so
                // any failure is reported once for all rows.
                dbHelper.AddParameter("@details", dT);
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertInBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex,
                    "创建单据明细失败，请确认后重试！");
            }
            //保存附件
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;"
                    + "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }
        #endregion

        #region 审核单据保存之前的处理
        //审核单据保存之前的处理
        protected override void Save()
        {
            // Base saving runs first, and the cost check below applies only when bill.flag is 1
            // and the costing setting is not "3".
            base.Save();

            //审核
            if (bill.flag == 1 &&
                paramBase.costing != "3")
            {
                bool LIMIT_CHECKCOSTPRICE = Limit.LIMIT_CHECKCOSTPRICE;
                foreach (Detail detail in bill.Details)
                {
                    dbHelper.AddParameter("@chvPtypeId", detail.typeid);
                    dbHelper.AddParameter("@chvKtypeId", bill.ktypeidout);
                    dbHelper.AddParameter("@decQty", detail.qty);
                    dbHelper.AddParameter("@intCosting", paramBase.costing);
                    // Cost price is computed per row from the out warehouse and the row quantity.
                    // An empty result stops posting with an error that names the 1-based row
                    // number.
                    IHashObjectList resultDs = dbHelper.ProcedureSelect("Web_CalculateCostPrice");
                    bool error = resultDs.Count == 0;
                    VchUtils.CheckError(error, "计算单据第 [ {0} ] 行商品成本单价出错！\t\n\n请确认后重试！", detail.__rowIndex + 1);

                    // When isunittwo is 1, both prices are compared in second units by multiplying
                    // by unitrate, which reverses the division CheckDetails applies. For example,
                    // costprice 2.5 with unitrate 12 gives 30.0000, and a row price of 2.5 gives
                    // priceBook 30.0000, so the difference is 0 and the row passes.
                    decimal billCostPrice = detail.isunittwo == 1 ? 
                        AppUtils.Round((decimal)resultDs[0]["costprice"] * (decimal)detail.Ext.unitrate, 4) :
                        AppUtils.Round((decimal)resultDs[0]["costprice"], 4);
                    decimal priceBook = detail.isunittwo == 1 ? AppUtils.Round(detail.price * (decimal)detail.Ext.unitrate, 4) :
                        Convert.ToDecimal(AppUtils.FormatNumberZero(detail.price, 4));

                    // A difference of 0.01 or more fails the row unless ModifyAuditBill is 1. The
                    // message shows both prices only when LIMIT_CHECKCOSTPRICE is set, and ****
                    // otherwise.
                    error = Math.Abs(billCostPrice - priceBook) >= 0.01M &&
                        !(bill.ModifyAuditBill == 1);
                    VchUtils.CheckError(error, "单据第 [ {0} ] 行商品成本单价{1} 和现在库存成本单价{2} 不符！\t\n\n请您重新计算成本单价再过账！",
                        detail.__rowIndex + 1,
                        LIMIT_CHECKCOSTPRICE ? Convert.ToString(priceBook) : "****",
                        LIMIT_CHECKCOSTPRICE ? Convert.ToString(billCostPrice) : "****");
                }
            }
        }
        #endregion

        #region 检查单据主菜单
        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            // Both the out and the in warehouse are checked, and the cargo is checked against the
            // out warehouse.
            utils.CheckKType("out");
            utils.CheckKType("in", true);
            utils.CheckBillIndexCargo(bill.ktypeidout, bill.CargoId);
        }
        #endregion

        #region 检查业务单据商品明细
        protected override void CheckDetails()
        {
            base.CheckDetails();
            decimal detailQty = 0;
            decimal detailMoney = 0;
            // These three flags are passed to CheckDetailNewCol for every row.
            bool[] dicUsed = { CarpaServer.UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, false };

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];
                // A row's own warehouses are used when they are filled, and empty ones fall back
                // to the bill's out and in warehouses.
                utils.CheckDetailNewCol(detail, dicUsed, String.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidout : detail.ktypeid, String.IsNullOrEmpty(detail.ktypeid2) ? bill.ktypeidin : detail.ktypeid2);
                utils.CheckDetailsPType(detail);
                utils.CheckQty(detail);
                // A second-unit price becomes a base-unit price rounded to 4 places, so 30 with
                // unitrate 12 becomes 2.5000. A unitrate of 0 leaves the price unchanged, which
                // avoids dividing by zero.
                if (detail.isunittwo == 1 && detail.Ext.unitrate != 0)
                {
                    detail.price = AppUtils.Round(detail.price / (decimal)detail.Ext.unitrate, 4);
                }
                utils.CheckSeriaDetails(detail);
                utils.CheckGoodNumber(detail);
                // Quantities and totals are summed as given, with no unit conversion, and the sums
                // go into three bill fields after the loop.
                detailQty += Convert.ToDecimal(detail.qty);
                detailMoney += Convert.ToDecimal(detail.total);
            }
            bill.Ext.totalQty = detailQty;
            bill.Ext.totalMoney = detailMoney;
            bill.ntotalmoney = detailMoney;
        }
        #endregion

        #region 单据操作日志自动生成备注
        protected override String AutoCreateComment()
        {
            // The comment names the first detail's goods, so at least one detail row is needed.
            return String.Format("调入维修品【{0}】等到【{1}】：{2}", bill.Details[0].fullname, bill.kfullnamein, bill.efullname);
        }
        #endregion
    }
}
