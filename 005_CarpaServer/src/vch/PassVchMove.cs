/*
 * Posts a stock transfer bill by overriding PassVch hooks. CheckBillIndex and CheckDetails
 * validate the warehouses and rows. CheckDetails also rewrites each row's cost price and total
 * unless the pricing options let the entered price stand, so the save methods store whatever price
 * and total CheckDetails left in the row. Save clears the alert days, runs the base save, then may
 * recheck submitted cost prices against the current stock cost. BillDetailSave writes one
 * stored-procedure call per row, while BillDetailSaveDT sends every row in a single table-valued
 * call; both then move attachments keyed by the bill GUID onto the bill number.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class PassVchMove : PassVch
    {
        /// <summary>
        /// Decimal places used to round qty × price in the 5% check in CheckDetails; changing it
        /// changes how close that product must land to the entered total.
        /// </summary>
        private readonly int PRECISION = 2;

        #region BillDetailSave

        /// <summary>
        /// Parameters are added fresh right before each GP_InsertMoveBill call, so each call sees
        /// only that row's values plus the bill-level number and storekeeper. A failing row is
        /// handed to CheckSystemExceptionError with the create-detail message.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@Price", detail.price);
                    dbHelper.AddParameter("@Total", detail.total);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    // Only when bill.flag is 1 is the entered cost price sent; any other flag
                    // sends 0.
                    dbHelper.AddParameter("@InputCostPrice", (bill.flag == 1 ? detail.inputcostprice : 0)); // 输入成本单价
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);        // 商品批次
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);       // 生产日期
                    dbHelper.AddParameter("@ValidDate", detail.validdate);           // 有效日期
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);      // 批次的供应商
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);// 批次成本单价
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);      // 批次零成本出库
                    dbHelper.AddParameter("@STypeID", bill.stypeid);                  // 仓管员
                    dbHelper.AddParameter("@KTypeId", detail.ktypeid);                // 调出仓库
                    dbHelper.AddParameter("@KTypeId2", detail.ktypeid2);              // 调入仓库
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertMoveBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }    // void--foreach (Detail detail in bill.Details)

            // 附件的billnumberid修改
            if (bill.billguid != "")
            {
                // Attachment rows stored under the bill's GUID get the bill number, in both the
                // log table and the file table, in one batch. A null GUID also enters this branch
                // and is sent as an empty string.
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid ?? string.Empty);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid"
                    + ";UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        /// <summary>
        /// Sends the same data as BillDetailSave plus the unit, cargo, item and combine columns, as
        /// one DataTable in a single Gp_InsertMoveBillDT call. Columns are added by name only, so
        /// each is typed as string and holds the string form of its value. With no details, an
        /// empty table is still sent.
        /// </summary>
        protected override void BillDetailSaveDT()
        {
            // 出入库明细和其对应到数据库中的字段名
            string[] fields = new string[] { "BillNumberID", "PTypeID", "Qty",
                "Price", "Total", "Comment", "intIsUnit2", "Serial", "InputCostPrice", "GoodsNumber", "ProduceDate", "ValidDate",
                "GoodsBTypeID", "GoodsCostPrice", "HandZeroCost", "STypeID", "KTypeId", "KTypeId2", "UnitId", "NUnitId", "NQty", "UnitRate", 
                "NUnitMsg", "MUnitId", "MQty", "MUnitRate", "MUnitMsg", "MPrice", "InCargoId","OutCargoId","ItemId", "IsCombined"
            };
            DataTable tableDetailList = new DataTable();
            foreach (string field in fields)
            {
                tableDetailList.Columns.Add(field);
            }
            foreach (Detail detail in bill.Details)
            {// 遍历单据出库明细
                DataRow newRow = tableDetailList.NewRow();
                // fieldIndex walks fields in step with the assignments below, so the n-th
                // assignment lands in fields[n]. A missing or extra assignment shifts every later
                // value into the wrong column, and one past the end throws
                // IndexOutOfRangeException; a new column needs its name and its assignment at the
                // same position.
                int fieldIndex = 0;
                newRow[fields[fieldIndex++]] = bill.billnumberid;
                newRow[fields[fieldIndex++]] = detail.typeid;
                newRow[fields[fieldIndex++]] = detail.qty;
                newRow[fields[fieldIndex++]] = detail.price;
                newRow[fields[fieldIndex++]] = detail.total;
                newRow[fields[fieldIndex++]] = detail.Base;
                newRow[fields[fieldIndex++]] = detail.isunittwo;
                newRow[fields[fieldIndex++]] = utils.CheckSerialStr(detail); // 保存避免中间空格
                newRow[fields[fieldIndex++]] = (bill.flag == 1 ? detail.inputcostprice : 0); // 输入成本单价
                newRow[fields[fieldIndex++]] = detail.goodsnumber;         // 商品批次
                newRow[fields[fieldIndex++]] = detail.producedate;         // 生产日期
                newRow[fields[fieldIndex++]] = detail.validdate;           // 有效日期
                newRow[fields[fieldIndex++]] = detail.goodsbtypeid;        // 批次的供应商
                newRow[fields[fieldIndex++]] = detail.goodsnumberprice;    // 批次成本单价
                newRow[fields[fieldIndex++]] = detail.handzerocost;        // 批次零成本出库
                newRow[fields[fieldIndex++]] = bill.stypeid;               // 仓管员
                newRow[fields[fieldIndex++]] = detail.ktypeid;
                newRow[fields[fieldIndex++]] = detail.ktypeid2;
                newRow[fields[fieldIndex++]] = detail.UnitId;
                newRow[fields[fieldIndex++]] = detail.NUnitId;
                newRow[fields[fieldIndex++]] = detail.NQty;
                newRow[fields[fieldIndex++]] = detail.UnitRate;
                newRow[fields[fieldIndex++]] = detail.NUnitMsg;
                newRow[fields[fieldIndex++]] = detail.MUnitId;
                newRow[fields[fieldIndex++]] = detail.MQty;
                newRow[fields[fieldIndex++]] = detail.MUnitRate;
                newRow[fields[fieldIndex++]] = detail.MUnitMsg;
                newRow[fields[fieldIndex++]] = detail.MPrice;
                newRow[fields[fieldIndex++]] = detail.InCargoId;
                newRow[fields[fieldIndex++]] = detail.OutCargoId;
                newRow[fields[fieldIndex++]] = detail.ItemId;
                newRow[fields[fieldIndex++]] = detail.IsCombined;
                tableDetailList.Rows.Add(newRow);
            }    // void--foreach (Detail detail in bill.Details)
            try
            {
                dbHelper.AddParameter("@details", tableDetailList);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertMoveBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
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

        #endregion

        /// <summary>
        /// The cost recheck runs only after base.Save, only for flag 1, only when costing is not
        /// "3", and only when IfUsePAllotCostPrice is "1". For each row it asks
        /// Web_CalculateCostPrice for the current cost of that product in detail.ktypeid for the
        /// row quantity.
        /// </summary>
        protected override void Save()
        {
            bill.alertday = 0;  // 调拨单没有到期提醒的逻辑
            base.Save();

            // 追加成本核算逻辑
            if (bill.flag == 1 && paramBase.costing != "3" && paramBase.IfUsePAllotCostPrice == "1")
            {
                foreach (Detail detail in bill.Details)
                {
                    // 重新计算商品的成本价是否和提交的一致
                    dbHelper.AddParameter("@chvPtypeId", detail.typeid);
                    dbHelper.AddParameter("@chvKtypeId", detail.ktypeid);
                    dbHelper.AddParameter("@decQty", detail.qty);
                    dbHelper.AddParameter("@intCosting", paramBase.costing);
                    IHashObjectList costPrice = dbHelper.ProcedureSelect("Web_CalculateCostPrice");
                    VchUtils.CheckError(costPrice.Count == 0, "计算单据第 [ {0} ] 行商品成本单价出错！\t\n\n请确认后重试！", detail.__rowIndex + 1);
                    // Both prices are taken to 4 decimals. For unit-2 rows both are scaled by
                    // unitrate so they compare in the same unit; for example, a stored cost of
                    // 1.25 with unitrate 12 gives 15.0000.
                    decimal realityCostPrice = (detail.isunittwo == 1 ? AppUtils.Round((decimal)costPrice[0]["costprice"] * detail.Ext.unitrate, 4) : AppUtils.Round((decimal)costPrice[0]["costprice"], 4));
                    decimal submitCostPrice = (detail.isunittwo == 1 ? AppUtils.Round(detail.price * detail.Ext.unitrate, 4) : Convert.ToDecimal(AppUtils.FormatNumberZero(detail.price, 4)));
                    // new decimal(0.0001) * 100 is 0.01, so only differences under one cent pass.
                    // Submitted 10.1300 against a current 10.1234 differs by 0.0066 and passes,
                    // while 10.1400 fails. Bills with ModifyAuditBill 1 skip the comparison.
                    VchUtils.CheckError(Math.Abs(realityCostPrice - submitCostPrice) >= new decimal(0.0001) * 100 && !(bill.ModifyAuditBill == 1),
                        "单据第 [ {0} ] 行商品成本单价{1} 和现在库存成本单价{2} 不符！\t\n\n请您重新计算成本单价再过账！"
                        , detail.__rowIndex + 1, submitCostPrice, realityCostPrice);
                }
            }
        }

        #region CheckArguments

        protected override void CheckBillIndex()
        {

            // After the base checks, the outbound and then the inbound warehouse go through
            // CheckKType; the two calls differ only in side name and flag.
            base.CheckBillIndex();
            // 出入库仓库
            utils.CheckKType("out", false);
            utils.CheckKType("in", true);
        }

        #endregion

        #region CheckDetails

        /// <summary>
        /// Builds four parallel arrays in which index i always describes detail i: warehouse,
        /// product, quantity and unit-2 flag, all as strings. These go with the bill number to
        /// CheckVirtualStock. Only the row's own ktypeid is sent, without the bill-level fallback
        /// used in CheckDetails. When the check returns true, CreateVirtualStockConfirm gets the
        /// negated bVirtualStockCheck flag.
        /// </summary>
        private void CheckVirtual()
        {
            string[] stock = new string[bill.Details.Count];
            string[] goods = new string[bill.Details.Count];
            string[] qty = new string[bill.Details.Count];
            string[] qtyu = new string[bill.Details.Count];
            for (int i = 0; i < bill.Details.Count; i++)
            {
                stock[i] = bill.Details[i].ktypeid;
                goods[i] = bill.Details[i].typeid;
                qty[i] = bill.Details[i].qty.ToString();
                qtyu[i] = bill.Details[i].isunittwo.ToString();
            }
            bool checkSucess = CarpaServer.Stat.StatUtils.CheckVirtualStock(dbHelper, stock, goods, qty, qtyu, bill.billnumberid.ToString());
            if (checkSucess)
            {
                VchUtils.CreateVirtualStockConfirm(!bill.bVirtualStockCheck, 0, string.Empty);
            }
        }

        /// <summary>
        /// Rows are checked in order and may be rewritten: price and total are replaced by computed
        /// cost unless the pricing options keep the entered price. The quantity sum written at the
        /// end to bill.Ext.totalQty includes every row.
        /// </summary>
        protected override void CheckDetails()
        {
            base.CheckDetails();
            // Virtual stock is checked only when the feature is on and both this bill type and
            // this flag appear in their configured lists.
            if (UserConfig.isVirtualStock && AppUtils.ListContains(UserConfig.VirtualStockBillType, bill.billtype.ToString()) && AppUtils.ListContains(UserConfig.DraftPosting, bill.flag.ToString()))
            {
                CheckVirtual();
            }
	        
            decimal totalQty = 0;
            // Flags passed to CheckDetailNewCol for every row; the third one stays true for all
            // rows here.
            bool[] checkCols = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };

	        for (int i = 0; i < bill.Details.Count; i++)
	        {
                Detail detail = bill.Details[i];
                // Blank row warehouses fall back to the bill-level out and in warehouses, so the
                // check sees the effective pair.
                utils.CheckDetailNewCol(detail, checkCols, new string[] { string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidout : detail.ktypeid, string.IsNullOrEmpty(detail.ktypeid2) ? bill.ktypeidin : detail.ktypeid2 });
                // 检查出库明细商品的合法性
                utils.CheckDetailsPType(detail);
                if (bill.billtype != 17 || !bill.IfCargo) // 若为调价多仓则不检查
                {
                    VchUtils.CheckError(detail.ktypeid == detail.ktypeid2, "第 [ {0} ] 行出库仓库和入库仓库不能相同，请确认后重试！", detail.__rowIndex + 1);
                }
                utils.CheckDetailsDoubleKType(detail);                      // 检查双仓库的商品是否属于仓库管理的该分类
                utils.CheckQty(detail);

                // 调拨出库商品成本单价的校验逻辑，抽查或者权限价格规则下 出库不能修改为负值
                if (paramBase.IfUsePAllotCostPrice == "1" && Limit.LIMIT_CHECKCOSTPRICE || paramBase.IfUsePAllotCostPrice == "2")
                {
                    // && binds tighter than ||, so this branch runs when (option "1" and
                    // LIMIT_CHECKCOSTPRICE) or option "2". Here only unit-2 rows with a nonzero
                    // unitrate are touched: price becomes total / qty to 4 places and total is
                    // kept, so total 100 with qty 3 gives 33.3333.
                    if (detail.isunittwo == 1 && detail.Ext.unitrate != 0)
                        detail.price = AppUtils.Round(detail.total / detail.qty, 4);
                }
                else
                {// 调拨出库商品成本单价，除抽查和权限价格外，一律按成本核算确定
                    // Costing "3" takes the chosen batch's cost price; every other costing mode
                    // asks Web_CalculateCostPrice with the row's quantity.
                    if (paramBase.costing == "3")
                        detail.price = AppUtils.Round(detail.goodsnumberprice, 4);
                    else
                    {
                        dbHelper.AddParameter("@chvPtypeId", detail.typeid);
                        // Cost is looked up in the line's outbound warehouse, as in the Save
                        // recheck.
                        dbHelper.AddParameter("@chvKtypeId", string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidout : detail.ktypeid);
                        dbHelper.AddParameter("@decQty", detail.qty);
                        dbHelper.AddParameter("@intCosting", paramBase.costing);
                        IHashObjectList costPrice = dbHelper.ProcedureSelect("Web_CalculateCostPrice");
                        VchUtils.CheckError(costPrice.Count == 0, "计算单据第 [ {0} ] 行商品的成本单价时出错，请确认后重试！", detail.__rowIndex + 1);
                        detail.price = AppUtils.Round((decimal)costPrice[0]["costprice"], 4);
                    }
                    // Total is rebuilt from the new price to 2 places, so 3.3333 × 3 = 9.9999
                    // becomes 10.00.
                    detail.total = AppUtils.Round(detail.price * detail.qty, 2);
                }

                // 调拨跟调价不一样，【允许负单价，负库存】是不加限制先调货再调价可同事录到电脑，容许调拨单的单价为负数的情况
                if (Limit.LIMIT_CHECKCOSTPRICE)
                {
                    // Negative prices are refused only when LIMIT_CHECKCOSTPRICE holds and
                    // IfUsePAllotCostPrice is not "0".
                    VchUtils.CheckError(paramBase.IfUsePAllotCostPrice != "0" && detail.price < 0, "单据第[{0}]行，商品单价不能为负数！", detail.__rowIndex + 1);

                    // 单价  = 金额 / 数量，防止录入均价
                    decimal qtyMulPrice = Math.Round(detail.qty * detail.price, this.PRECISION, MidpointRounding.AwayFromZero);
                    // Fails when the rounded product is more than 5% off the entered total. With
                    // qty 10, price 2 and total 25, the ratio is 20 / 25 = 0.8, which is off by
                    // 0.2 and fails. A zero total skips the test, which also avoids a division by
                    // zero.
                    VchUtils.CheckError(paramBase.IfUsePAllotCostPrice != "0" && detail.total != 0 && Math.Abs(1 - (Math.Abs(qtyMulPrice) / detail.total)) > 0.05M, "单据第[{0}]行的商品，（数量×单价）与金额相差大于5％，请确认后重试！", detail.__rowIndex + 1);
                }
                
                utils.CheckSeriaDetails(detail, false, false);    // 检查是否启用序列号的商品序列号是否输入正确
                utils.CheckGoodNumber(detail, false);   // 检查批次编号状态

                // Adds the raw row quantity whether or not the row is in unit 2.
                totalQty += detail.qty;
	        }
            bill.Ext.totalQty = totalQty;
        }

        #endregion

        protected override string AutoCreateComment()
        {
            int fullnameIndex = 0;
            return string.Format("调拨【{0}】等货到【{1}】：{2}", bill.Details[fullnameIndex].fullname,
                (bill.IfCargo ? bill.kfullnameout : bill.kfullnamein), bill.efullname);
        }
    }
}
