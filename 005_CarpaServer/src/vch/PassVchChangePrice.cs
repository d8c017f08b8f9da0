/*
 * Posts cost price adjustment bills by overriding PassVch hooks that share the inherited bill,
 * utils and dbHelper. CheckBillIndex checks the posting right and the header fields. CheckDetails
 * validates each row; when ChangeAllStock is set, it also takes the quantity from stock across the
 * account set's warehouses and recomputes the totals. BillDetailSave calls GP_InsertAdPriceBill
 * once per row, while BillDetailSaveDT sends all rows in one table to GP_InsertAdPriceBillDT. Both
 * then bind attachment rows by billguid. AutoCreateComment builds the bill summary from the first
 * detail.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia;

using CarpaServer.Service;

namespace CarpaServer.Vch
{
    public class PassVchChangePrice : PassVch
    {
        /// <summary>
        /// Decimal places for total, used only by BillDetailSaveDT. BillDetailSave passes det.total
        /// unrounded.
        /// </summary>
        private readonly int PRECISION = 2;

        protected override void CheckBillIndex()
        {
            // Raises the error only when flag is 1, the bill is not an order, lend/borrow or
            // QP_BACKINGOUT type, and the user lacks LIMIT_PASS.
            PassVch_Helper.CheckError((bill.flag == 1 &&
                                    !BillTypesHelper.IfOrderBill(bill.BillType) &&
                                    !BillTypesHelper.IfLendBorrow(bill.BillType) &&
                                    bill.BillType != BillType.QP_BACKINGOUT_VCHTYPE) &&
                                    !Limit.LIMIT_PASS, "您没有单据过账的权限！");

            utils.CheckBillCode();
            utils.FetchCheckeid();      // 审核人
            utils.CheckSType();         // 帐套
            utils.CheckEType();         // 经办人
            // A whole-stock adjustment skips the warehouse check and uses the fixed ktypeid
            // "00000" instead.
            if (bill.ChangeAllStock)
                bill.Ext.ktypeid = "00000";
            else
                utils.CheckKType();         // 仓库
            // atypeid is cleared before the department and contract type checks, as the existing
            // comment notes.
            bill.atypeid = string.Empty; // 强制转成空,进行全局检查
            utils.CheckDepartment();    // 部门
            utils.CheckDType();         // 合同类别
        }

        protected override void BillDetailSave()
        {
            foreach (Detail det in bill.Details)
            {
                // Parameters are added again for every row. A failure on any row goes to
                // CheckSystemExceptionError with the create-detail message.
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", det.typeid);
                    dbHelper.AddParameter("@Qty", det.qty);
                    dbHelper.AddParameter("@Price", det.price);
                    dbHelper.AddParameter("@Total", det.total);
                    dbHelper.AddParameter("@Comment", det.Base);
                    dbHelper.AddParameter("@intIsUnit2", det.isunittwo);
                    dbHelper.AddParameter("@ChangeAllStock", bill.ChangeAllStock ? 1 : 0);
                    // The input cost price is sent only when flag is 1, and 0 otherwise.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? det.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", det.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", det.producedate);
                    dbHelper.AddParameter("@ValidDate", det.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", det.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", det.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", det.handzerocost);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.AddParameter("@BeforePrice", det.beforeprice);
                    dbHelper.AddParameter("@BeforeTotal", det.beforetotal);
                    dbHelper.AddParameter("@AdRate", det.adrate);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertAdPriceBill");
                }
                catch (Exception e)
                {
                    utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                }
            }

            // When billguid is not empty, every row in both attachment tables that carries this
            // guid gets this bill's number.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        protected override void BillDetailSaveDT()
        {
            // Values are written through i++ in this exact order, so adding or moving a column
            // means changing this array and the assignments below together. The columns are added
            // without a type.
            string[] cols = new string[] { 
                "PTypeID", "Qty", "Price", "Total", "Comment", "intIsUnit2",
                "ChangeAllStock", "InputCostPrice", "GoodsNumber", "ProduceDate", 
                "ValidDate", "GoodsBTypeID", "GoodsCostPrice", "HandZeroCost", 
                "BeforePrice", "BeforeTotal", "AdRate",
                "NQty","UnitRate","ItemId","IsCombined","CargoId"};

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
                row[cols[i++]] = det.typeid;
                row[cols[i++]] = det.qty;
                row[cols[i++]] = det.price;
                //增加单价调整单保存精度设置
                row[cols[i++]] = Math.Round(det.total, PRECISION, MidpointRounding.AwayFromZero);
                row[cols[i++]] = det.Base;
                row[cols[i++]] = det.isunittwo;
                row[cols[i++]] = bill.ChangeAllStock ? 1 : 0;
                row[cols[i++]] = bill.flag == 1 ? det.inputcostprice : 0;
                row[cols[i++]] = det.goodsnumber;
                row[cols[i++]] = det.producedate;
                row[cols[i++]] = det.validdate;
                row[cols[i++]] = det.goodsbtypeid;
                row[cols[i++]] = det.goodsnumberprice;
                row[cols[i++]] = det.handzerocost;
                row[cols[i++]] = det.beforeprice;
                row[cols[i++]] = det.beforetotal;
                row[cols[i++]] = det.adrate;
                row[cols[i++]] = det.NQty;
                row[cols[i++]] = det.UnitRate;
                row[cols[i++]] = det.ItemId;
                row[cols[i++]] = det.IsCombined;
                row[cols[i++]] = det.CargoId;
                table.Rows.Add(row);
            }

            try
            {
                // The bill number and account set go as separate parameters, not as table columns.
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@STypeId", bill.stypeid);
                dbHelper.AddParameter("@tb", table);
                dbHelper.ExecuteNonQueryProcedure("GP_InsertAdPriceBillDT");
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

      
        protected override void CheckDetails()
        {
            // The base checks run first, then each row is checked in order.
            base.CheckDetails();

            decimal totalqty = 0;
            decimal totalmoney = 0;

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail det = bill.Details[i];
                // 检查商品不能为空
                utils.CheckDetailsPType(det);
                // 检查当前行该值是不是为零被设置不允许输入。
                utils.CheckGridZeroInputLimit(det);

                #region 数量、价格非零检查
                // Zero-value confirmations are raised only for rows whose index is greater than
                // bill.checkindex. For a whole-stock bill only a zero price is reported, and only
                // under LIMIT_ZERO_PRICE_ALERT; other bills use CheckGridZero.
                if (bill.checkindex < i)
                {
                    string msg = string.Empty;
                    
                    if (bill.ChangeAllStock)
                    {
                        if (Limit.LIMIT_ZERO_PRICE_ALERT)
                            if (det.price == 0) msg += "◆ 单价为零！    \n\n";
                    }
                    else
                        msg += utils.CheckGridZero(det);

                    VchUtils.CheckBillConfirm(msg != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", det.__rowIndex + 1, det.fullname, msg);

                }
                #endregion

                #region 全库调价的  数量，价格 检查
                if (bill.ChangeAllStock)
                {
                    // Fails when the product has no non-zero stock row in any warehouse of the
                    // bill's account set.
                    string sql = @"SELECT Qty FROM GoodsStocks WHERE PTypeID=@ptypeid AND Qty <> 0 AND KTypeID IN (SELECT TypeID FROM Stock WHERE STypeID=@STypeID)";
                    dbHelper.AddParameter("@ptypeid", det.typeid);
                    dbHelper.AddParameter("@stypeid", bill.stypeid);
                    IHashObject r = dbHelper.SelectFirstRow(sql);
                    bool rnull = r == null;
                    VchUtils.CheckError(rnull, "单据第[{0}]行的商品【{1}】，在所有仓库中没有任何库存记录。\n\n无法进行全部仓库成本调价，请确认后重试！",
                        det.__rowIndex + 1, det.fullname);

                    // When posting (flag 1), qty becomes the summed stock across those warehouses;
                    // otherwise it is 0, which makes the totals 0.
                    if (bill.flag == 1)
                    {
                        sql = @"SELECT SUM(ISNULL(Qty,0)) AS Qty FROM GoodsStocks WHERE PTypeID=@ptypeid AND KTypeID IN (SELECT TypeID FROM Stock WHERE STypeID=@STypeID)";
                        dbHelper.AddParameter("@ptypeid", det.typeid);
                        dbHelper.AddParameter("@stypeid", bill.stypeid);
                        r = dbHelper.SelectFirstRow(sql);
                        det.qty = (decimal)r["qty"];
                    }
                    else
                        det.qty = 0;

                    // Recomputed from the new qty. Example: qty 15 and price 4.2 give a total of
                    // 63.00, and beforetotal is stored as a string.
                    det.total = AppUtils.Round(det.qty * det.price, 2);
                    det.beforetotal = AppUtils.Round(det.qty * Convert.ToDecimal(det.beforeprice), 2).ToString();
                }
                #endregion
                // CheckQty is skipped for whole-stock bills because their qty comes from stock,
                // not from input.
                if (!bill.ChangeAllStock)
                {
                    utils.CheckQty(det);
                }
                utils.CheckCommonPrice(det);
                utils.CheckGoodNumber(det, false); // 默认不检查过的商品

                // The totals add up the recomputed qty and total, so whole-stock rows count with
                // their stock-based values.
                totalqty += det.qty;
                totalmoney += det.total;
            }

            // 保存合计数量，供前台用
            bill.Ext.totalQty = totalqty;
            // ntotalmoney and Ext.totalMoney both hold the same sum of the detail totals.
            bill.ntotalmoney = totalmoney;
            bill.Ext.totalMoney = totalmoney;
        }

        /// <summary>
        /// 自动生成单据摘要
        /// </summary>
        protected override string AutoCreateComment()
        {
            // The label is the partial label unless ChangeAllStock is set. The format puts it
            // first, then the first detail's name, then efullname, so at least one detail is
            // needed.
            string saler="部份调整";
            if (bill.ChangeAllStock)
                saler = "全部调整";
            return string.Format("{2}【{0}】等的成本价：{1}",  
                bill.Details[0].fullname,
                bill.efullname,saler);
        }
    }
}
