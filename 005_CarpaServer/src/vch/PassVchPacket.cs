/*
 * Saves and posts an assembly/disassembly bill that carries two grids: Details holds the outgoing
 * materials, written with InOrOut "O", and Details2 holds the incoming goods, written with "I".
 * The bill is built through the double-grid converter. CheckDetails validates the out grid,
 * including an optional virtual-stock check, and then the in grid. The rows are stored either one
 * stored-procedure call per row or as one DataTable in a single bulk call. After base.Save, a
 * posting bill under costing "0" has each out row's price compared with the current stock cost
 * price from Web_CalculateCostPrice.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Stat;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 组装拆卸单的保存过账类
    /// </summary>
    public class PassVchPacket : PassVch
    {
        #region PassVchPacket methods ...
        /// <summary>
        /// Uses the double-grid conversion so that both Details and Details2 are filled from the
        /// incoming hash.
        /// </summary>
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            return PassVch_Helper.Convert2ClassDoubleGrid(hashBill);
        }

        protected override void CheckBillIndex()
        {
            // The base index checks run first; the warehouse permission checks for both directions
            // follow them.
            base.CheckBillIndex();

            // 检查仓库权限
            utils.CheckKType("out", false);
            // The out and in warehouses are checked with different flags, false for "out" and true
            // for "in".
            utils.CheckKType("in", true);
        }

        protected override void BillDetailSave()
        {
            // Out rows: one GP_InsertDissBill call per row, with a fresh set of parameters added
            // before each call.
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@CostPrice", detail.price);
                    dbHelper.AddParameter("@JobNo", string.Empty);
                    dbHelper.AddParameter("@Total", detail.total);
                    // "O" marks the row as outgoing; the in loop below sends "I" to the same
                    // procedure.
                    dbHelper.AddParameter("@InOrOut", "O");
                    dbHelper.AddParameter("@MakeDate", bill.billdate);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@intisUnitTow", detail.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    // The entered cost price is sent only when the bill is being posted (flag 1);
                    // otherwise 0 is sent.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);

                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                    dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertDissBill");
                }
                catch (Exception e)
                {
                    // A failure on any row goes to CheckSystemExceptionError with a message naming
                    // the out grid.
                    utils.CheckSystemExceptionError(true, e, "创建单据出库明细失败，请确认后重试！");
                }
            }

            // In rows go through the same procedure, with the same parameter set as the out rows
            // except for InOrOut and HandZeroCost.
            foreach (Detail detail in bill.Details2)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@CostPrice", detail.price);
                    dbHelper.AddParameter("@JobNo", string.Empty);
                    dbHelper.AddParameter("@Total", detail.total);
                    dbHelper.AddParameter("@InOrOut", "I");
                    dbHelper.AddParameter("@MakeDate", bill.billdate);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@intisUnitTow", detail.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);

                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    // In rows always pass 1 here, whatever detail.handzerocost holds.
                    dbHelper.AddParameter("@HandZeroCost", 1);
                    dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertDissBill");
                }
                catch (Exception e)
                {
                    utils.CheckSystemExceptionError(true, e, "创建单据入库明细失败，请确认后重试！");
                }
            }
            // When the bill carries a guid, the attachment log and attachment rows saved under
            // that guid get the bill number, which ties them to the saved bill.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        //批量插入dt
        protected override void BillDetailSaveDT()
        {
            // The column order must match the order of the dr[detailFields[k++]] assignments
            // below, because k walks this array. Adding or moving a field means editing both loops
            // in the same position.
            string[] detailFields = new string[]{"BillNumberID","PTypeID","Qty","CostPrice","JobNo","Total","InOrOut"
            ,"MakeDate","Comment","intisUnitTow","Serial","InputCostPrice","GoodsNumber"
            ,"ProduceDate","ValidDate","GoodsBTypeID","GoodsCostPrice","HandZeroCost","KTypeID"
            ,"STypeID","CargoId","ItemId","IsCombined","nQty","UnitRate",};
            // Columns added by name only get the DataTable default type, string, so every value
            // below is stored as its string form.
            DataTable detailTable = new DataTable();
            foreach (string column in detailFields)
            {
                detailTable.Columns.Add(column);
            }
            // Out rows are added first and in rows after them, all in one table; the InOrOut
            // column tells them apart.
            foreach (Detail detail in bill.Details)
            {
                // k restarts at 0 for every row, so each row fills the 25 columns from the first
                // one.
                int k = 0;
                DataRow dr = detailTable.NewRow();
                dr[detailFields[k++]] = bill.billnumberid;
                dr[detailFields[k++]] = detail.typeid;
                dr[detailFields[k++]] = detail.qty;
                dr[detailFields[k++]] = detail.price;
                dr[detailFields[k++]] = string.Empty;
                dr[detailFields[k++]] = detail.total;
                dr[detailFields[k++]] = "O";
                dr[detailFields[k++]] = bill.billdate;
                dr[detailFields[k++]] = detail.Base;
                dr[detailFields[k++]] = detail.isunittwo;
                dr[detailFields[k++]] = utils.CheckSerialStr(detail);
                dr[detailFields[k++]] = bill.flag == 1 ? detail.inputcostprice : 0;
                dr[detailFields[k++]] = detail.goodsnumber;
                dr[detailFields[k++]] = detail.producedate;
                dr[detailFields[k++]] = detail.validdate;
                dr[detailFields[k++]] = detail.goodsbtypeid;
                dr[detailFields[k++]] = detail.goodsnumberprice;
                dr[detailFields[k++]] = detail.handzerocost;
                dr[detailFields[k++]] = detail.ktypeid;
                dr[detailFields[k++]] = bill.stypeid;
                dr[detailFields[k++]] = detail.CargoId;
                dr[detailFields[k++]] = detail.ItemId;
                dr[detailFields[k++]] = detail.IsCombined;
                dr[detailFields[k++]] = detail.NQty;
                dr[detailFields[k++]] = detail.UnitRate;
                detailTable.Rows.Add(dr);
            }
            // This loop matches the out loop except for InOrOut "I" and a fixed HandZeroCost of 1.
            foreach (Detail detail in bill.Details2)
            {
                int k = 0;
                DataRow dr = detailTable.NewRow();
                dr[detailFields[k++]] = bill.billnumberid;
                dr[detailFields[k++]] = detail.typeid;
                dr[detailFields[k++]] = detail.qty;
                dr[detailFields[k++]] = detail.price;
                dr[detailFields[k++]] = string.Empty;
                dr[detailFields[k++]] = detail.total;
                dr[detailFields[k++]] = "I";
                dr[detailFields[k++]] = bill.billdate;
                dr[detailFields[k++]] = detail.Base;
                dr[detailFields[k++]] = detail.isunittwo;
                dr[detailFields[k++]] = utils.CheckSerialStr(detail);
                dr[detailFields[k++]] = bill.flag == 1 ? detail.inputcostprice : 0;
                dr[detailFields[k++]] = detail.goodsnumber;
                dr[detailFields[k++]] = detail.producedate;
                dr[detailFields[k++]] = detail.validdate;
                dr[detailFields[k++]] = detail.goodsbtypeid;
                dr[detailFields[k++]] = detail.goodsnumberprice;
                dr[detailFields[k++]] = 1;       //根据业务要求 入库行 最优项 不记入 界面样式保存
                dr[detailFields[k++]] = detail.ktypeid;
                dr[detailFields[k++]] = bill.stypeid;
                dr[detailFields[k++]] = detail.CargoId;
                dr[detailFields[k++]] = detail.ItemId;
                dr[detailFields[k++]] = detail.IsCombined;
                dr[detailFields[k++]] = detail.NQty;
                dr[detailFields[k++]] = detail.UnitRate;
                detailTable.Rows.Add(dr);
            }

            try
            {
                // The whole table goes to Gp_InsertDissBillDT as the single @details parameter, so
                // both grids are stored in one call.
                dbHelper.AddParameter("@details", detailTable);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertDissBillDT");
            }
            catch (Exception e)
            {
                utils.CheckSystemExceptionError(true, e, "创建单据入库明细失败，请确认后重试！");
            }

            // Links the attachments to the bill number, exactly as the per-row save does.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }


        protected override void Save()
        {
            // The cost check below runs only after base.Save has returned.
            base.Save();

            // The check applies only when the bill is posted (flag 1) and paramBase.costing is
            // "0". Drafts and other costing modes skip it.
            if (bill.flag == 1 && paramBase.costing == "0")
            {
                // 过账时检查物料的库存成本单价
                foreach (Detail detail in bill.Details)
                {
                    // Rows marked as zero-cost, or rows that already have an entered cost price,
                    // need no stock lookup.
                    if (detail.handzerocost == 1 || detail.inputcostprice != 0)     // 存货0成本 || 已设置了成本单价
                    {
                        continue;
                        //单据上的存货0成本选项不勾选(即:不作0成本处理)分两种情况: 
                        //第1种情况:单据行也不作0成本处理并且成本表格录入了0成本金额,此时后台要自动查询并赋成本单价,
                        //第2种情况,单据行也不作0成本处理并且在成本表格录入了成本单价和成本金额,此时后台自动不用查询.
                        //先对单据上的"存货0成本"选项进行判断,这样极大提高速度,可减少很多次日SQL查询.
                    }
                    dbHelper.AddParameter("@chvPtypeId", detail.typeid);
                    dbHelper.AddParameter("@chvKtypeId", detail.ktypeid);
                    dbHelper.AddParameter("@decQty", detail.qty);
                    dbHelper.AddParameter("@intCosting", paramBase.costing);
                    // Asks Web_CalculateCostPrice for the current cost price of this product in
                    // this row's warehouse, for this quantity.
                    IHashObjectList hlist = dbHelper.ProcedureSelect("Web_CalculateCostPrice");
                    // An empty result is reported as an error for this row; the message uses the
                    // 1-based row number.
                    VchUtils.CheckError(hlist.Count == 0, "计算单据第 [ {0} ] 行商品成本单价出错！\t\n\n请确认后重试！", detail.__rowIndex + 1);

                    // The stock cost price is per base unit, so for second-unit rows it is
                    // multiplied by unitrate before rounding to 4 places. For example, a cost of
                    // 2.5 with unitrate 12 gives 30.0000.
                    decimal decCostPrice = detail.isunittwo == 1 ? AppUtils.Round((decimal)hlist[0]["costprice"] * detail.Ext.unitrate, 4) : AppUtils.Round((decimal)hlist[0]["costprice"], 4);

                    // The row price is scaled in the same way, so both sides are compared in the
                    // row's unit. With price 2.5 and unitrate 12 this gives 30.0000, which matches
                    // the example above.
                    decimal decPrice = detail.isunittwo == 1 ? AppUtils.Round(detail.price * detail.Ext.unitrate, 4) : Convert.ToDecimal(AppUtils.FormatNumberZero(detail.price, 4));

                    // A difference of 0.01 or more is an error unless ModifyAuditBill is 1. For
                    // example, a row price of 2.49 gives 29.88 against 30.00, which is 0.12 apart
                    // and is rejected.
                    VchUtils.CheckError(Math.Abs(decCostPrice - decPrice) >= 0.01m && bill.ModifyAuditBill != 1,
                        "单据第 [ {0} ] 行商品出库成本单价{1} 和现在库存成本单价{2} 不符！\t\n\n请您重新计算成本单价再过账！",
                        detail.__rowIndex + 1, decPrice, decCostPrice);
                }
            }
        }

        protected override void CheckDetails()
        {
            // The out grid is checked first. The in grid is passed Details.Count as its start
            // offset.
            CheckOutDetails("出库表格", 0);
            CheckInDetails("入库表格", bill.Details.Count);
        }

        /// <summary>
        /// Builds four parallel arrays from the out rows only, with quantities and unit flags
        /// turned into strings, and passes them to StatUtils.CheckVirtualStock together with the
        /// bill number.
        /// </summary>
        private void CheckVirtual()
        {
            string[] kTypeIDs = new string[bill.Details.Count];
            string[] pTypeIDs = new string[bill.Details.Count];
            string[] qtys = new string[bill.Details.Count];
            string[] unitTypes = new string[bill.Details.Count];
            for (int i = 0; i < bill.Details.Count; i++)
            {
                kTypeIDs[i] = bill.Details[i].ktypeid;
                pTypeIDs[i] = bill.Details[i].typeid;
                qtys[i] = bill.Details[i].qty.ToString();
                unitTypes[i] = bill.Details[i].isunittwo.ToString();
            }
            bool bVirtualShort = StatUtils.CheckVirtualStock(this.dbHelper, kTypeIDs, pTypeIDs, qtys, unitTypes, bill.billnumberid.ToString());//pTypeIDs为商品编码
            if (bVirtualShort)
            {
                // A shortage leads to the virtual-stock confirmation; the bill's
                // bVirtualStockCheck flag is inverted for its first argument.
                VchUtils.CreateVirtualStockConfirm(!bill.bVirtualStockCheck, 0, "");
            }
        }


        private void CheckOutDetails(string tableName, int checkStartIndex)
        {
            // utils.TableName is shared state that the row checks read, so it is set before them
            // and is set again by CheckInDetails.
            utils.TableName = tableName;

            // An empty out grid is rejected here. AutoCreateComment relies on this, because it
            // reads Details[0].
            VchUtils.CheckError(bill.Details.Count == 0, "单据出库表格中没有数据需要保存！");

            // 存货扩展属性						
            bool[] ifGoodsNumber = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };

            // The virtual-stock check runs only when the feature is on, and the bill type and the
            // flag are both listed in their user settings.
            if (UserConfig.isVirtualStock && AppUtils.ListContains(UserConfig.VirtualStockBillType, bill.billtype.ToString()) && AppUtils.ListContains(UserConfig.DraftPosting, bill.flag.ToString()))
            {
                this.CheckVirtual();
            }
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];

                // A row with no warehouse of its own falls back to the bill's out warehouse. The
                // third flag is true for out rows and false for in rows.
                utils.CheckDetailNewCol(detail, ifGoodsNumber, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidout : detail.ktypeid);
                utils.CheckDetailsPType(detail);
                utils.CheckDetailsKType(detail);
                utils.CheckQty(detail);

                // Catches rows whose total is 0 although the quantity times the price, rounded to
                // 2 places, is not. For example, qty 3 at price 1.5 gives 4.5 and is rejected,
                // while qty 3 at price 0.001 rounds to 0.00 and passes.
                VchUtils.CheckError(detail.total == 0 && AppUtils.Round(detail.qty * detail.price, 2) != 0,
                       "单据出库表格中存在没有计算成本金额的行！");

                utils.CheckSeriaDetails(detail, false, false);  //非入库行 & 单据去掉了序列码checkbox
                utils.CheckGoodNumber(detail, false);
            }
        }

        private void CheckInDetails(string tableName, int checkStartIndex)
        {
            utils.TableName = tableName;

            // An empty in grid is rejected, just as an empty out grid is.
            VchUtils.CheckError(bill.Details2.Count == 0, "单据入库表格中没有数据需要保存！");

            decimal totalQty = 0;

            // 存货扩展属性
            bool[] ifGoodsNumber = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, false };

            for (int i = 0; i < bill.Details2.Count; i++)
            {
                Detail detail = bill.Details2[i];

                // A row with no warehouse of its own falls back to the bill's in warehouse.
                utils.CheckDetailNewCol(detail, ifGoodsNumber, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidin : detail.ktypeid);
                utils.CheckDetailsPType(detail);
                utils.CheckDetailsKType(detail);
                utils.CheckQty(detail);

                utils.CheckCommonPrice(detail);     // 出入库数量 & 入库零成本

                utils.CheckGridZeroInputLimit(detail);  // 如果是入库零成本处理，需要检查是否可以进行此操作

                utils.CheckSeriaDetails(detail, true, false);  //入库行

                #region 重复单据需要重复检查商品的1、2、数量、成本单价
                // Rows with an index up to bill.checkindex skip the zero-cost check. With
                // checkindex 2, only rows from index 3 on are checked, so rows already confirmed
                // are not asked about again.
                if (bill.checkindex < i)            //减少重复入库行检测
                {
                    string error = utils.CheckGridZero(detail);  //未作零成本处理的单据才会进行成本单价检查，且大于已检恰
                    // A non-empty message from CheckGridZero asks for confirmation at row index i,
                    // naming the product and the reason.
                    VchUtils.CheckBillConfirm(error != string.Empty, i, "单据入库表格第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, error);
                }
                #endregion

                totalQty += detail.qty;
            }
            // The in-grid quantity is added with += onto bill.Ext.totalQty, not assigned to it.
            bill.Ext.totalQty += totalQty;
        }

        protected override string AutoCreateComment()
        {
            // Builds the automatic comment from the first out row's product name and the bill's
            // efullname.
            return string.Format("用原料【{0}】等拆卸或组装：{1}", bill.Details[0].fullname, bill.efullname);
        }
        #endregion
    }
}
