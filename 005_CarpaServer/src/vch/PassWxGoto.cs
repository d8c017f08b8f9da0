/*
 * Handles an on-site repair bill with two grids: Details holds goods going out and Details2 holds
 * goods coming in. CheckBillIndex checks the repaired product, the optional repairer, that each
 * warehouse is set exactly when its grid has rows, and any linked repair-report bill. CheckDetails
 * checks the out grid and then the in grid, building the bill's quantity and money totals across
 * the two in that order. Both save paths write out rows tagged "O" and in rows tagged "I", then
 * move attachments onto the bill number. When a flag-1 bill is audited, Auditing sets the linked
 * report line's State to 1 and records whether that report bill is year-closed.
 */
using Galbenia.Web.Script;
using System;
using System.Data;

namespace CarpaServer.Vch
{
    public class PassWxGoto : PassVch
    {
        #region CheckArguments

        protected override Bill Convert2Class(IHashObject hashBill)
        {
            // Uses the double-grid converter; the rest of this class reads both Details and
            // Details2.
            return PassVch_Helper.Convert2ClassDoubleGrid(hashBill);
        }

        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            // The product must be a leaf (SonNum 0), not deleted, not TypeID '00000', and among
            // the products F_GetManDetailPType returns for the current user. A null first row
            // means one of these conditions failed.
            string sql = "SELECT TOP 1 1 FROM PType WHERE TypeID=@ptypeid AND SonNum=0 AND Deleted=0 AND TypeID<>'00000'\r\n                AND TypeID IN (SELECT TypeID FROM F_GetManDetailPType(@etypeid))";
            dbHelper.AddParameter("@ptypeid", bill.pTypeId);
            dbHelper.AddParameter("etypeid", UserInfo.UserID);
            IHashObject isColExist = dbHelper.SelectFirstRow(sql);
            VchUtils.CheckError(isColExist == null, "待维修商品 [{0}] 不是一个有效的商品，或该商品不在您的管辖范围内！", bill.pFullName);

            // The repairer is optional; an empty wxManID skips both employee checks.
            if (bill.wxManID != string.Empty)
            {
                // The first query limits the repairer to employees the current user manages and
                // excludes '00001'. The second confirms the ID is a leaf, non-deleted Employee
                // row. Each must return a row.
                sql = "SELECT TOP 1 1 FROM F_GetManDetailEType(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid";
                dbHelper.AddParameter("@typeid", bill.wxManID);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                isColExist = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(isColExist == null, "维修人 [ {0} ] 不是一个有效的内部职员，或者该职员不在您的管辖范围内！", bill.wxManFullname);

                sql = "SELECT TOP 1 TypeID FROM Employee WHERE SonNum = 0 AND Deleted = 0 AND TypeID = @typeid";
                dbHelper.AddParameter("@typeid", bill.wxManID);
                isColExist = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(isColExist == null, "[ {0} ] 不是一个有效的内部职员！", bill.wxManFullname);
            }
            // 出入库仓库
            utils.CheckKType("out", false);
            utils.CheckKType("in", true);
            // Each warehouse must be set exactly when its grid has rows. An empty out grid with an
            // out warehouse fails, a non-empty out grid without one fails, and the in side follows
            // the same rule.
            VchUtils.CheckError(bill.Details.Count == 0 && !string.IsNullOrEmpty(bill.ktypeidout), "因为单据出库表格中没有数据，出库仓库必须为空，请确认后重试！");
            VchUtils.CheckError(bill.Details.Count != 0 && string.IsNullOrEmpty(bill.ktypeidout), "因为单据出库表格中选择了商品，出库仓库不能为空，请确认后重试！");
            VchUtils.CheckError(bill.Details2.Count == 0 && !string.IsNullOrEmpty(bill.ktypeidin), "因为单据入库表格中没有数据，入库仓库必须为空，请确认后重试！");
            VchUtils.CheckError(bill.Details2.Count != 0 && string.IsNullOrEmpty(bill.ktypeidin), "因为单据入库表格中选择了商品，入库仓库不能为空，请确认后重试！");

            // 检查报修单的合法性
            CheckBaoXiuState();
        }

        private void CheckBaoXiuState()
        {
            // A baoXiuBillNumberID of -1 means no linked report bill and skips both checks.
            // Otherwise the bill must be type 171, not a draft, with IfCheck 't' and RedWord 0.
            // Its wx_Bill_Call line for this product and baoXiuID must also have State 0, the
            // state the message calls awaiting on-site repair.
            if (bill.baoXiuBillNumberID != -1)
            {
                string sql = "SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@BaoXiuBillNumberID AND BillType=171 AND Draft=0 AND IfCheck='t' AND RedWord=0";
                dbHelper.AddParameter("@BaoXiuBillNumberID", bill.baoXiuBillNumberID);
                IHashObject state = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(state == null, "调入的报修单无效，请确认后重试！");

                sql = "SELECT TOP 1 1 FROM wx_Bill_Call WHERE BillNumberID=@BaoXiuBillNumberID AND PTypeID=@PTypeID AND ID=@ID AND State=0";
                dbHelper.AddParameter("@BaoXiuBillNumberID", bill.baoXiuBillNumberID);
                dbHelper.AddParameter("@PTypeID", bill.pTypeId);
                dbHelper.AddParameter("@ID", bill.baoXiuID);
                state = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(state == null, "调入的报修单商品 [ {0} ] 无效，要求其当前状态为“待上门维修”，请确认后重试！", bill.pFullName);
            }
        }
        #endregion

        protected override void Auditing()
        {
            base.Auditing();

            // After the base audit, a flag-1 bill saves the code seed only when BillCodeCreateTime
            // is "2".
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                utils.SaveSeed();
            }
            // Fixed at 1 and written into the linked wx_Bill_Call line below.
            int state = 1;  // 单据状态
            //当报修单号大于0,修改报修服务商品的状态为已完成
            if (bill.flag == 1 && bill.baoXiuBillNumberID != -1 && bill.baoXiuID != -1)
            {
                // Set to 1 when the report bill's row has ifYearBill=1, then copied into the call
                // line's ifYearBillDisplay.
                int ifYearBill = 0; // 报修单是否已年结
                string sql = "SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@BaoXiuBillNumberID AND BillType=171 AND ifYearBill=1";
                dbHelper.AddParameter("@BaoXiuBillNumberID", bill.baoXiuBillNumberID);
                if (dbHelper.SelectFirstRow(sql) != null) ifYearBill = 1;

                // Needs both the report bill number and baoXiuID to be other than -1. It matches
                // the line checked in CheckBaoXiuState by bill number, product and ID, but unlike
                // that check it does not require State 0.
                sql = "UPDATE wx_Bill_Call SET State=@BaoXiuPTypeState,ifYearBillDisplay=@ifYearBillDisplay\r\n                    WHERE BillNumberID=@BaoXiuBillNumberID AND PTypeID=@PTypeID AND ID=@BaoXiuID";
                dbHelper.AddParameter("@BaoXiuBillNumberID", bill.baoXiuBillNumberID);
                dbHelper.AddParameter("@PTypeID", bill.pTypeId);
                dbHelper.AddParameter("@BaoXiuID", bill.baoXiuID);
                dbHelper.AddParameter("@BaoXiuPTypeState", state);
                dbHelper.AddParameter("@ifYearBillDisplay", ifYearBill);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        #region BillDetailSave

        /// <summary>
        /// Out rows go first, each with InOrOut "O" and full price, batch and cost fields. In rows
        /// follow with "I", wxProperty forced to 1, and no price, total or batch parameters. Both
        /// loops call GP_Wx_InsertGotoBill per row with freshly added parameters, and
        /// OutFactoryDate is the bill date in both.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@InOrOut", "O");
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@Price", detail.price);
                    dbHelper.AddParameter("@Total", detail.total);
                    dbHelper.AddParameter("@Comment", detail.Comment);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    dbHelper.AddParameter("@wxProperty", detail.wxProperty);
                    dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
                    // Entered cost price is sent only when bill.flag is 1.
                    dbHelper.AddParameter("@InputCostPrice", (bill.flag == 1 ? detail.inputcostprice : 0));
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertGotoBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据出库明细失败，请确认后重试！");
                }
            }
            foreach (Detail detail in bill.Details2)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@InOrOut", "I");
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@Comment", detail.Comment);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    dbHelper.AddParameter("@wxProperty", 1);
                    dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertGotoBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据入库明细失败，请确认后重试！");
                }
            }
            // 附件的billnumberid修改
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid ?? string.Empty);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid"
                    + ";UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        /// <summary>
        /// Sends the out grid and then the in grid as two GP_Wx_InsertGotoBillDT calls that share
        /// one DataTable. Columns are added by name only, so they hold strings. Values land by
        /// position through fieldIndex, so the order of the assignments must match fields exactly.
        /// </summary>
        protected override void BillDetailSaveDT()
        {
            string[] fields = new string[] { "BillNumberID", "InOrOut", "PTypeID ", "Qty", "intIsUnit2", "Price", "Total ",
                "Comment", "Serial", "wxProperty", "OutFactoryDate", "InputCostPrice", "GoodsNumber", "ProduceDate",
                "ValidDate", "GoodsBTypeID", "GoodsCostPrice", "HandZeroCost", "STypeID", "itemid", "iscombined", "nqty", "unitrate", "cargoid" 
            };// 出入库明细和其对应到数据库中的字段名
            DataTable table = new DataTable();  // 零时存储所有数据
            for (int i = 0; i < fields.Length; i++)
            {    // 初始化表结构
                table.Columns.Add(fields[i]);
            }

            foreach (Detail detail in bill.Details)
            {// 遍历单据出库明细
                DataRow newRow = table.NewRow();
                int fieldIndex = 0;// 统计列下标
                newRow[fields[fieldIndex++]] = bill.billnumberid;
                newRow[fields[fieldIndex++]] = "O";
                newRow[fields[fieldIndex++]] = detail.typeid;
                newRow[fields[fieldIndex++]] = detail.qty;
                newRow[fields[fieldIndex++]] = detail.isunittwo;
                newRow[fields[fieldIndex++]] = detail.price;
                newRow[fields[fieldIndex++]] = detail.total;
                newRow[fields[fieldIndex++]] = detail.Comment;
                newRow[fields[fieldIndex++]] = utils.CheckSerialStr(detail);
                newRow[fields[fieldIndex++]] = detail.wxProperty;
                newRow[fields[fieldIndex++]] = bill.billdate;
                newRow[fields[fieldIndex++]] = (bill.flag == 1 ? detail.inputcostprice : 0);
                newRow[fields[fieldIndex++]] = detail.goodsnumber;
                newRow[fields[fieldIndex++]] = detail.producedate;
                newRow[fields[fieldIndex++]] = detail.validdate;
                newRow[fields[fieldIndex++]] = detail.goodsbtypeid;
                newRow[fields[fieldIndex++]] = detail.goodsnumberprice;
                newRow[fields[fieldIndex++]] = detail.handzerocost;
                newRow[fields[fieldIndex++]] = bill.stypeid;
                newRow[fields[fieldIndex++]] = detail.ItemId;
                newRow[fields[fieldIndex++]] = detail.IsCombined;
                newRow[fields[fieldIndex++]] = detail.NQty;
                newRow[fields[fieldIndex++]] = detail.UnitRate;
                newRow[fields[fieldIndex++]] = detail.CargoId;
                table.Rows.Add(newRow);
            }
            try
            {
                dbHelper.AddParameter("@details", table);
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertGotoBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据出库明细失败，请确认后重试！");
            }

            // Clear removes the out rows but keeps the columns, so the in rows reuse the same
            // schema and the second call sees only in rows.
            table.Clear();
            foreach (Detail detail in bill.Details2)
            {// 遍历单据入库明细
                DataRow newRow = table.NewRow();
                int fieldIndex = 0;// 统计列下标
                newRow[fields[fieldIndex++]] = bill.billnumberid;
                newRow[fields[fieldIndex++]] = "I";
                newRow[fields[fieldIndex++]] = detail.typeid;
                newRow[fields[fieldIndex++]] = detail.qty;
                newRow[fields[fieldIndex++]] = detail.isunittwo;
                // In rows send 0 for price and total, 1 as wxProperty and 0 input cost. They also
                // send empty production date, valid date and supplier, plus 0 batch cost and
                // zero-cost flag. Only the batch number, quantity, unit and serial data come from
                // the row.
                newRow[fields[fieldIndex++]] = 0;
                newRow[fields[fieldIndex++]] = 0;
                newRow[fields[fieldIndex++]] = detail.Comment;
                newRow[fields[fieldIndex++]] = utils.CheckSerialStr(detail);
                newRow[fields[fieldIndex++]] = 1;
                newRow[fields[fieldIndex++]] = bill.billdate;
                newRow[fields[fieldIndex++]] = 0;
                newRow[fields[fieldIndex++]] = detail.goodsnumber;
                newRow[fields[fieldIndex++]] = "";
                newRow[fields[fieldIndex++]] = "";
                newRow[fields[fieldIndex++]] = "";
                newRow[fields[fieldIndex++]] = 0;
                newRow[fields[fieldIndex++]] = 0;
                newRow[fields[fieldIndex++]] = bill.stypeid;
                newRow[fields[fieldIndex++]] = detail.ItemId;
                newRow[fields[fieldIndex++]] = detail.IsCombined;
                newRow[fields[fieldIndex++]] = detail.NQty;
                newRow[fields[fieldIndex++]] = detail.UnitRate;
                newRow[fields[fieldIndex++]] = detail.CargoId;
                table.Rows.Add(newRow);
            }
            try
            {
                dbHelper.AddParameter("@details", table);
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertGotoBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据入库明细失败，请确认后重试！");
            }

            // Called once after both grids are stored, with two zeros and the bill's ntotalmoney
            // and ncompletetotal; ntotalmoney is the figure CheckOutDetails set.
            utils.UpdateIniBillJs(0, 0, bill.ntotalmoney, bill.ncompletetotal);

            // 附件的billnumberid修改
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid ?? string.Empty);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid"
                    + ";UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        #endregion

        #region CheckDetails

        protected override void CheckDetails()
        {
            // The out grid must be checked first. CheckOutDetails assigns bill.Ext.totalQty and
            // CheckInDetails adds to it, so reversing the calls would overwrite the in-grid sum.
            CheckOutDetails("出库表格", 0);
            CheckInDetails("入库表格", bill.Details.Count);
        }

        private void CheckOutDetails(string tableName, int checkStartIndex)
        {
            // TableName is switched before each grid's checks, and CheckInDetails sets it again
            // for its own grid.
            utils.TableName = tableName;
            decimal totalQty = 0;
            decimal totalMony = 0;

            // Flags for CheckDetailNewCol: batch numbers, free items, and batch validity. The
            // third flag is set for each row from that row's own wxProperty.
            bool[] checkCols = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];
                checkCols[2] = detail.wxProperty == 0;//赠送品只在维修商品行检查批次有效性
                utils.CheckDetailNewCol(detail, checkCols, new string[] { string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidout : detail.ktypeid });
                 
                // 检查出库明细商品的合法性
                utils.CheckDetailsPType(detail);
                utils.CheckQty(detail);
                utils.CheckPrice(detail);
                utils.CheckTotal(detail);
                utils.CheckGridZeroInputLimit(detail);	// 零输入时提示商品可库存量不足
                utils.CheckSeriaDetails(detail, false, false);    // 检查是否启用序列号的商品序列号是否输入正确
                if (detail.wxProperty == 0)
                    utils.CheckGoodNumber(detail, false);   // 检查批次编号状态
                // Raises a confirmation at bill.checkindex for a row whose wxProperty is 1 that
                // carries a batch cost price other than -1 under costing "3".
                VchUtils.CheckBillConfirm(detail.wxProperty == 1 && paramBase.costing == "3" && detail.goodsnumberprice != -1, bill.checkindex,
                    "单据出库表格第{0}行商品【{1}】，维修属性选择的是“维修商品”，不能选择批次，请确认后重试！", detail.__rowIndex + 1, detail.fullname);
                // Only rows whose index is above bill.checkindex get the stock check, and that
                // confirmation is tagged with i.
                if (bill.checkindex < i)
                {
                    string stockCheckMsg = utils.CheckGridZero(detail);     // 检查库存量
                    VchUtils.CheckBillConfirm(stockCheckMsg != string.Empty, i, "单据出库表格第{0}行商品【{1}】：\n\n{2}",
                        detail.__rowIndex + 1, detail.fullname, stockCheckMsg);
                }

                totalQty += Convert.ToDecimal(detail.qty);
                totalMony += Convert.ToDecimal(detail.total);
            }

            // For example, out quantities 2 and 3 give totalQty -5, and out totals of 100 plus a
            // wxTotal of 30 give totalMoney and ntotalmoney 130.
            bill.Ext.totalQty = -totalQty;  // 出库的总数量为负数
            bill.Ext.totalMoney = totalMony + bill.wxTotal;
            bill.ntotalmoney = bill.Ext.totalMoney;
        }

        /// <summary>
        /// 入库表格的检查
        /// </summary>
        /// <param name="tableName">入库表格的名称</param>
        /// <param name="checkStartIndex">确认操作的起始行</param>
        private void CheckInDetails(string tableName, int checkStartIndex)
        {
            utils.TableName = tableName;
            decimal totalQty = 0;
            // In rows never check batch validity. CheckSeriaDetails gets true as its second
            // argument here, where the out grid passes false.
            bool[] checkCols = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, false };

            for (int i = 0; i < bill.Details2.Count; i++)
            {
                Detail detail = bill.Details2[i];
                utils.CheckDetailNewCol(detail, checkCols, new string[] { string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidin : detail.ktypeid });
                // 检查入库明细商品的合法性
                utils.CheckDetailsPType(detail);
                utils.CheckQty(detail);
                utils.CheckSeriaDetails(detail, true, false);    // 检查是否启用序列号的商品序列号是否输入正确

                totalQty += Convert.ToDecimal(detail.qty);
            }

            // Continuing the example, an in quantity of 4 brings totalQty from -5 to -1. The money
            // totals are not touched here.
            bill.Ext.totalQty += totalQty;  // 出入库的总数量相加
        }

        #endregion

        protected override string AutoCreateComment()
        {
            // Joins dealbname, the repaired product's full name and efullname into the default
            // comment.
            return string.Format("【{0}】上门维修【{1}】：{2}", bill.dealbname, bill.pFullName, bill.efullname);
        }
    }
}
