/*
 * Saves and checks transfer bills that move goods between an out warehouse and an in warehouse. It
 * overrides hooks of PassVch and shares that class's bill, dbHelper, utils and paramBase.
 * CheckBillIndex checks the two warehouses. CheckDetails checks and normalizes every detail row
 * and writes the bill totals. Save clears the alert days and, for audited bills of type
 * STYPE_ALLOTOUT_VCHTYPE, checks each row's cost price against a freshly calculated one. Details
 * are written either row by row or as one table, attachments are linked by the bill GUID, and
 * Auditing handles the bill code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Vch
{
    public class PassVchSTypeMove : PassVch
    {
        /// <summary>
        /// Decimal places used when CheckDetails rounds quantity times price.
        /// </summary>
        private readonly int PRECISION = 2;

        #region 构造函数
        public PassVchSTypeMove()
        {

        }
        #endregion
        #region 保存明细

        /// <summary>
        /// 保存单据明细
        /// </summary>
        protected override void BillDetailSave()
        {
            // Makes one GP_InsertSTypeMoveBill call per detail, with parameters added again for
            // each row. Any exception goes to CheckSystemExceptionError with the same message, so
            // the message does not say which row failed.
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
                    // Input cost price is sent only when bill.flag is 1; otherwise 0 is stored.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    dbHelper.AddParameter("@GoodsCostTotal", detail.costtotal);
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.AddParameter("@BillType", bill.billtype);
                    dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                    dbHelper.AddParameter("@KTypeID2", detail.ktypeid2);
                    dbHelper.AddParameter("@FromBillNumberID", detail.frombillnumberid);
                    dbHelper.AddParameter("@FromBillID", detail.frombillid);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertSTypeMoveBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
            //如果单据存在附件时、更新附件信息表
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid"
                    + ";UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        /// <summary>
        /// Writes the same per-row values as BillDetailSave, plus unit, cargo, item and combine
        /// fields, in a single GP_InsertSTypeMoveBillDT call. The fields array and the index++
        /// assignments below must stay in the same order and count (36), or values land in the
        /// wrong columns.
        /// </summary>
        protected override void BillDetailSaveDT()
        {
            //1.创建列并插入字段
            string[] fields = new string[] {
                "BillNumberID","PTypeID","Qty","Price","Total","Comment",
                "intIsUnit2","Serial","InputCostPrice","GoodsNumber",
                "ProduceDate","ValidDate","GoodsBTypeID","GoodsCostPrice","GoodsCostTotal",
                "HandZeroCost","STypeID","BillType","KTypeID","KTypeID2","FromBillNumberID","FromBillID",
                "UnitId","NUnitId","NQty","UnitRate","NUnitMsg","MUnitId","MQty","MUnitRate","MUnitMsg","MPrice","Incargoid","Outcargoid","ItemId","IsCombined"						 
            };		
	        DataTable dtGrid=new DataTable();					
	        foreach (string field in fields)
	        {
		        // Columns are added without a type, so they are string columns and every value is
		        // stored as text.
		        dtGrid.Columns.Add(field);		
	        }
	        int index;
	        DataRow row;					
	        foreach (Detail detail in bill.Details)
	        {
		        // index restarts for each detail so that every row fills fields in order.
		        index=0;
		        row=dtGrid.NewRow();
		        row[fields[index++]]=bill.billnumberid;
		        row[fields[index++]]=detail.typeid;
		        row[fields[index++]]=detail.qty;
		        row[fields[index++]]=detail.price;
		        row[fields[index++]]=detail.total;
		        row[fields[index++]]=detail.Base;
		        row[fields[index++]]=detail.isunittwo;
		        row[fields[index++]]=utils.CheckSerialStr(detail);
		        row[fields[index++]]=(bill.flag == 1 ? detail.inputcostprice : 0);
		        row[fields[index++]]=detail.goodsnumber;
		        row[fields[index++]]=detail.producedate;
		        row[fields[index++]]=detail.validdate;
		        row[fields[index++]]=detail.goodsbtypeid;
                row[fields[index++]] = detail.goodsnumberprice;
		        row[fields[index++]]=detail.costtotal;
		        row[fields[index++]]=detail.handzerocost;
		        row[fields[index++]]=bill.stypeid;
		        row[fields[index++]]=bill.billtype;
		        row[fields[index++]]=detail.ktypeid;
		        row[fields[index++]]=detail.ktypeid2;
		        row[fields[index++]]=detail.frombillnumberid;
		        row[fields[index++]]=detail.frombillid;
		        row[fields[index++]]=detail.UnitId;
		        row[fields[index++]]=detail.NUnitId;
		        row[fields[index++]]=detail.NQty;
		        row[fields[index++]]=detail.UnitRate;
		        row[fields[index++]]=detail.NUnitMsg;
		        row[fields[index++]]=detail.MUnitId;
		        row[fields[index++]]=detail.MQty;
		        row[fields[index++]]=detail.MUnitRate;
		        row[fields[index++]]=detail.MUnitMsg;
		        row[fields[index++]]=detail.MPrice;
		        row[fields[index++]]=detail.InCargoId;
		        row[fields[index++]]=detail.OutCargoId;
		        row[fields[index++]]=detail.ItemId;
		        row[fields[index++]]=detail.IsCombined ;
		        dtGrid.Rows.Add(row);
	        }  	
	        try
	        {
		        // The whole table goes as one parameter, so one failure rejects every row
		        // together.
		        dbHelper.AddParameter("@details",dtGrid);	
		        dbHelper.ExecuteReturnValueProcedure("GP_InsertSTypeMoveBillDT");
	        }
	        catch (Exception ex)
	        {
		        utils.CheckSystemExceptionError(true,ex,"创建单据明细失败，请确认后重试！");
	        }
	        //如果单据存在附件时、更新附件信息表
	        if (bill.billguid != "")
	        {
		        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
		        dbHelper.AddParameter("@BillGuid", bill.billguid);
		        dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid"
					        + ";UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
	        }
        }

        #endregion

        #region 保存单据时的各项验证

        /// <summary>
        /// alertday is cleared before base.Save. The cost check below runs only for audited bills
        /// (flag 1) of type STYPE_ALLOTOUT_VCHTYPE when costing is not "3".
        /// </summary>
        protected override void Save()
        {
            //没有预警天数
            bill.alertday = 0;
            base.Save();
            //验证成本单价: 如果是审核单据，则计算核实当前单据的成本单价
            if (bill.flag == 1 && paramBase.costing != "3" && bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE)
            {
                foreach (Detail detail in bill.Details)
                {
                    dbHelper.AddParameter("@chvPtypeId", detail.typeid);
                    dbHelper.AddParameter("@chvKtypeId", detail.ktypeid);
                    dbHelper.AddParameter("@decQty", detail.qty);
                    dbHelper.AddParameter("@intCosting", paramBase.costing);
                    // An empty result raises an error that gives the 1-based row number.
                    IHashObjectList List = dbHelper.ProcedureSelect("Web_CalculateCostPrice");
                    VchUtils.CheckError(List.Count == 0, "计算单据第 [ {0} ] 行商品成本单价出错！\t\n\n请确认后重试！", detail.__rowIndex + 1);
                    //单位换算
                    decimal costPrice = detail.isunittwo == 1
                        ? AppUtils.Round(Convert.ToDecimal(List[0]["costprice"]) * detail.Ext.unitrate, 4)
                        : AppUtils.Round(Convert.ToDecimal(List[0]["costprice"]), 4);
                    // Both prices are put in the same unit: with the second unit, each is
                    // multiplied by unitrate. For example, 2.5 × 12 = 30.0000.
                    decimal goodsNumberCostPrice = detail.isunittwo == 1
                        ? AppUtils.Round(detail.goodsnumberprice * detail.Ext.unitrate, 4)
                        : Convert.ToDecimal(AppUtils.FormatNumberZero(detail.goodsnumberprice, 4));
                    // Without the LIMIT_CHECKCOSTPRICE permission, the message shows "***" and not
                    // the prices.
                    string costPriceText = "***";
                    string goodsNumberCostPriceText = "***";
                    if (Limit.LIMIT_CHECKCOSTPRICE)
                    {
                        costPriceText = costPrice.ToString();
                        goodsNumberCostPriceText = goodsNumberCostPrice.ToString();
                    }
                    // A difference of 0.01 or more fails the save, unless ModifyAuditBill is 1.
                    VchUtils.CheckError(Math.Abs(costPrice - goodsNumberCostPrice) >= 0.01m && bill.ModifyAuditBill != 1, "单据第 [ {0} ] 行商品成本单价{1} 和现在库存成本单价{2} 不符！\t\n\n请您重新计算成本单价再过账！", detail.__rowIndex + 1, goodsNumberCostPriceText, costPriceText);
                }
            }

        }
        /// <summary>
        /// 检验出货仓库、入货仓库
        /// </summary>
        protected override void CheckBillIndex()
        {
            // For STYPE_ALLOTOUT_VCHTYPE, the out warehouse gets the full CheckKType and the in
            // warehouse gets CheckKTypeOnly; other types swap the two. After that, the two
            // warehouses must differ.
            base.CheckBillIndex();
            //审核时，除盘点外，其他单据均要区分是出货还是入货仓
            if (bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE)
            {
                utils.CheckKType("out", false);
                utils.CheckKTypeOnly("in", true);
            }
            else
            {
                utils.CheckKTypeOnly("out", false);
                utils.CheckKType("in", true);
            }
            VchUtils.CheckError(bill.ktypeidout == bill.ktypeidin, "出货仓库和入货仓库不能相同！");
        }

        /// <summary>
        /// Builds four parallel arrays indexed by detail position: warehouse, product, quantity and
        /// unit flag. When CheckVirtualStock returns true, it creates a confirmation, passing the
        /// negated bVirtualStockCheck.
        /// </summary>
        private void CheckVirtual()
        {
            string[] ktypeArr = new string[bill.Details.Count];
            string[] ptypeArr = new string[bill.Details.Count];
            string[] qtyArr = new string[bill.Details.Count];
            string[] unitArr = new string[bill.Details.Count];
            for (int i = 0; i < bill.Details.Count; i++)
            {
                ktypeArr[i] = bill.Details[i].ktypeid;
                ptypeArr[i] = bill.Details[i].typeid;
                qtyArr[i] = bill.Details[i].qty.ToString();
                unitArr[i] = bill.Details[i].isunittwo.ToString();
            }
            Boolean result = CarpaServer.Stat.StatUtils.CheckVirtualStock(dbHelper, ktypeArr, ptypeArr, qtyArr, unitArr, bill.billnumberid.ToString());
            if (result)
            {
                VchUtils.CreateVirtualStockConfirm(!bill.bVirtualStockCheck, 0, "");
            }
        }

        protected override void CheckDetails()
        {
            base.CheckDetails();
            // The virtual stock check runs only when it is turned on, the bill type is in
            // VirtualStockBillType and the bill flag is in DraftPosting.
            if (UserConfig.isVirtualStock && AppUtils.ListContains(UserConfig.VirtualStockBillType, bill.billtype.ToString()) && AppUtils.ListContains(UserConfig.DraftPosting, bill.flag.ToString()))
            {
                CheckVirtual();
            }
           
            decimal decTotalQty = 0, decTotalMoney = 0, decTotalNTax = 0;
            // The three entries tell CheckDetailNewCol whether to check goods numbers and free
            // items; the last is always true.
            bool[] NeedParams = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true }; //是否区分批号，自由项
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];
                // An empty row warehouse falls back to the bill's out warehouse or in warehouse.
                utils.CheckDetailNewCol(detail, NeedParams, new string[] { (string.IsNullOrEmpty (detail.ktypeid)? bill.ktypeidout:detail.ktypeid),(string.IsNullOrEmpty (detail.ktypeid2)? bill.ktypeidin :detail.ktypeid2)});

                utils.CheckDetailsPType(detail);
                utils.CheckDetailsDoubleKType(detail);
                utils.CheckQty(detail);
                //加入对商品的单位的判断 
                if (detail.isunittwo == 1 && detail.Ext.unitrate != 0)
                {
                    detail.price = AppUtils.Round(detail.total / detail.qty, 4);
                    detail.costprice = AppUtils.Round(detail.costtotal / detail.qty, 4);
                }
                //单价的正负
                if (Limit.LIMIT_CHECKCOSTPRICE == true)
                {
                    VchUtils.CheckError(detail.price < 0, "单据第[{0}]行，商品单价不能为负数！", (detail.__rowIndex + 1));
                    // Quantity × price, rounded to two places, must be within 5% of total. For
                    // example, 10 × 1.06 = 10.6 against a total of 10 gives 6%, which fails. A
                    // zero total skips the test.
                    decimal decTmp = Math.Round(detail.qty * detail.price, PRECISION, MidpointRounding.AwayFromZero);
                    VchUtils.CheckError(detail.total != 0 && Math.Abs(decTmp / detail.total - 1) > .05m, "单据第[{0}]行的商品，（数量×单价）与金额相差大于5％，请确认后重试！", (detail.__rowIndex + 1));
                }
                VchUtils.CheckError(detail.costprice.ToString() == "", "单据第[{0}]行，成本价不能为空！", detail.__rowIndex + 1);
                if (bill.costsale == 0)//不允许负库存销售
                {
                    utils.CheckGridZeroInputLimit(detail);
                }
                if (bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE)
                {
                    utils.CheckSeriaDetails(detail, false, false);
                    utils.CheckGoodNumber(detail, false);
                }
                else
                {
                    utils.CheckSeriaDetails(detail, true, false);
                }
                // Keeps the two cost fields equal: when costing is not "3", goodsnumberprice takes
                // costprice; when costing is "3", costprice takes goodsnumberprice. Save compares
                // goodsnumberprice later.
                if (paramBase.costing != "3")
                {
                    detail.goodsnumberprice = detail.costprice;
                }
                else
                {
                    detail.costprice = detail.goodsnumberprice;
                }
                // Stock warnings are collected only for rows after checkindex. A non-empty message
                // raises a confirmation that carries the row position i.
                if (bill.checkindex < i)
                {
                    string s = "";
                    if (bill.costsale == 0)//不允许负库存销售
                    {
                        s = utils.CheckGridZero(detail);
                    }
                    
                    if (bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE)
                    {
                        s += utils.CheckUnderGoodsStocks(detail, bill.Ext.ktypeid);
                    }
                    VchUtils.CheckBillConfirm(s != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", (detail.__rowIndex + 1), detail.fullname, s);
                }
                // Totals cover every detail and are written to the bill only after the loop ends.
                decTotalQty += detail.qty;
                decTotalMoney += detail.total;
                decTotalNTax += detail.NTaxTotal;
            }
            bill.Ext.totalQty = decTotalQty;
            bill.Ext.totalMoney = decTotalMoney;
            bill.ntotalmoney = decTotalNTax;
        }

        #endregion
        #region 过账操作
        /// <summary>
        /// 过账时审核单据
        /// </summary>
        protected override void Auditing()
        {
            // After the base audit, the seed is saved only when BillCodeCreateTime is "2" and the
            // bill is audited; ReturnNewBillCode runs on every call.
            base.Auditing();
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                utils.SaveSeed();
            }
            utils.ReturnNewBillCode();
        }
        #endregion
        #region 其他方法
        /// <summary>
        /// Reads Details[0], so the bill needs at least one detail. The second template places the
        /// in warehouse ({1}) before the product ({0}).
        /// </summary>
        protected override string AutoCreateComment()
        {
            if (bill.BillType == BillType.STYPE_ALLOTOUT_VCHTYPE)
            { return string.Format("调拨【{0}】等货到【{1}】：{2}", bill.Details[0].fullname, bill.kfullnamein, bill.efullname); }
            else
            { return string.Format("从【{1}】调拨【{0}】：{2}", bill.Details[0].fullname, bill.kfullnamein, bill.efullname); }

        }
        #endregion
    }
}
