/*
 * Saves and checks a price-adjusting stock transfer bill by overriding the save, check and comment
 * steps of PassVch. Detail rows are written either one stored-procedure call per row or as a
 * single DataTable passed to one call; both paths then point attachment rows keyed by the bill
 * GUID at the new bill number. CheckBillIndex checks the header's outgoing and incoming
 * warehouses. CheckDetails validates each row and, when virtual stock is enabled for this bill
 * type and flag, checks virtual stock first. It then writes the quantity and money totals back
 * onto the bill.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Carpa;
using CarpaServer.Stat;
namespace CarpaServer.Vch
{
    /// <summary>
    /// 变价调拨
    /// </summary>
    public class PassVchMoveBJ : PassVch
    {

        /// <summary>
        /// Calls GP_InsertMoveBjBill once per detail, so the parameter set is rebuilt for every
        /// row. An error on a row goes to CheckSystemExceptionError with the "create detail failed"
        /// message.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail dt in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", dt.typeid);
                    dbHelper.AddParameter("@Qty", dt.qty);
                    dbHelper.AddParameter("@Price", dt.price);
                    dbHelper.AddParameter("@Total", dt.total);
                    dbHelper.AddParameter("@Comment", dt.Base);
                    dbHelper.AddParameter("@intIsUnit2", dt.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(dt));
                    // Input cost price is sent only when bill.flag is 1; any other flag sends 0.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? dt.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", dt.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", dt.producedate);
                    dbHelper.AddParameter("@ValidDate", dt.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", dt.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", dt.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", dt.handzerocost);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.AddParameter("@KTypeId", dt.ktypeid);
                    dbHelper.AddParameter("@KTypeId2", dt.ktypeid2);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertMoveBjBill");
                }
                catch (Exception errorException)
                {
                    // The first argument true is passed the same way in both save paths.
                    utils.CheckSystemExceptionError(true, errorException, "创建单据明细失败，请确认后重试！");
                }
            }
			//更新附件的单据号--
			if (bill.billguid != "")
			{
				// A null GUID passes the != "" test above and becomes "" here. Single quotes are
				// doubled because the value is placed inside a quoted SQL literal.
				string billGuid = (bill.billguid ?? "").Replace("'", "''");
				// Both the attachment log table and the attachment table are relinked from the
				// bill GUID to the saved bill number in one batch.
				dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID='" + bill.billnumberid + "' WHERE BillGuid='" + billGuid + "';UPDATE BillAttachFiles SET BillNumberID='" + bill.billnumberid + "' WHERE BillGuid='" + billGuid + "'");
			}
        }

        protected override void BillDetailSaveDT()
        {
            // The order of these names is the contract for the row-filling loop below, which
            // writes columns by position.
            string[] colums = { 
                "BillNumberID","PTypeID","Qty","Price","Total","Comment","IsUnit2","Serial","InputCostPrice","GoodsNumber"
                ,"ProduceDate","ValidDate","GoodsBTypeID","GoodsCostPrice","HandZeroCost","STypeID","KTypeId" 
                ,"KTypeId2"
                ,"UnitId" //单位1      
                ,"NUnitId" //单位2
                ,"NQty"  //单位2数量

                , "UnitRate"//换算率       
                , "NUnitMsg"//单位2换算信息
                , "MUnitId"//单位3
                , "MQty"   //单位3数量                  
                , "MUnitRate"//单位3换算率
                , "MUnitMsg"//单位3换算信息  
                , "MPrice"  //单位3单价 
                , "InCargoId" //入库库位    
                , "OutCargoId"//出库库位

                , "ItemId"
                , "IsCombined"
            };
            DataTable dt = new DataTable();
            foreach (string columnName in colums)
            {
                // Columns are added without a data type, so each one is a string column and values
                // are converted when assigned.
                dt.Columns.Add(columnName);
            }

            int i = 0;
            DataRow dr;
            foreach (Detail d in bill.Details)
            { 
                // The position counter is reset for every row. The 32 assignments below must match
                // the 32 names above one for one; adding a name without its value shifts every
                // later field.
                i = 0;
                dr = dt.NewRow();
                dr[colums[i++]] = bill.billnumberid;
                dr[colums[i++]] = d.typeid;
                dr[colums[i++]] = d.qty;
                dr[colums[i++]] = d.price;
                dr[colums[i++]] = d.total;
                dr[colums[i++]] = d.Base;
                dr[colums[i++]] = d.isunittwo;
                dr[colums[i++]] = utils.CheckSerialStr(d);
                // Uses the same rule as the per-row path: cost price only when bill.flag is 1,
                // otherwise 0.
                dr[colums[i++]] = bill.flag == 1 ? d.inputcostprice : 0;
                dr[colums[i++]] = d.goodsnumber;
                dr[colums[i++]] = d.producedate;
                dr[colums[i++]] = d.validdate;
                dr[colums[i++]] = d.goodsbtypeid;
                dr[colums[i++]] = d.goodsnumberprice;
                dr[colums[i++]] = d.handzerocost;
                dr[colums[i++]] = bill.stypeid;
                dr[colums[i++]] = d.ktypeid;
                dr[colums[i++]] = d.ktypeid2;
                dr[colums[i++]] = d.UnitId;
                dr[colums[i++]] = d.NUnitId;
                dr[colums[i++]] = d.NQty;
                dr[colums[i++]] = d.UnitRate;
                dr[colums[i++]] = d.NUnitMsg;
                dr[colums[i++]] = d.MUnitId;
                dr[colums[i++]] = d.MQty;
                dr[colums[i++]] = d.MUnitRate;
                dr[colums[i++]] = d.MUnitMsg;
                dr[colums[i++]] = d.MPrice;
                dr[colums[i++]] = d.InCargoId;
                dr[colums[i++]] = d.OutCargoId;
                dr[colums[i++]] = d.ItemId;
                dr[colums[i++]] = d.IsCombined;
                dt.Rows.Add(dr);
            }

            try
            {
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertMoveBjBillDT");
            }
            catch (Exception errorException)
            {
                utils.CheckSystemExceptionError(true, errorException, "创建单据明细失败，请确认后重试！");
            }
            //更新附件的单据号--
            if (bill.billguid != "")
            {
                // Uses the same GUID escaping and attachment relinking as BillDetailSave.
                string billGuid = (bill.billguid ?? "").Replace("'", "''");
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID='" + bill.billnumberid + "' WHERE BillGuid='" + billGuid + "';UPDATE BillAttachFiles SET BillNumberID='" + bill.billnumberid + "' WHERE BillGuid='" + billGuid + "'");
            }


        }

        protected override void CheckBillIndex()
        {
            // The base header checks run first, then the out and in warehouse checks.
            base.CheckBillIndex();

            // 检查出库类型
            utils.CheckKType("out", false);

            // 检查入库类型
            utils.CheckKType("in", true);


            // Rejects a transfer whose outgoing and incoming warehouses are the same.
            VchUtils.CheckError(bill.ktypeidout == bill.ktypeidin
                , "出货仓库和入货仓库不能相同！");

        }
        /// <summary>
        /// Builds four parallel arrays, one slot per detail, with quantity and the unit-2 flag
        /// turned into strings.
        /// </summary>
        private void CheckVirtual()
        {
            string[] ktypeids = new string[bill.Details.Count];
            string[] goodids = new string[bill.Details.Count];
            string[] qtys = new string[bill.Details.Count];
            string[] isunittwos = new string[bill.Details.Count];
            for (int i = 0; i < bill.Details.Count; i++)
            {
                ktypeids[i] = bill.Details[i].ktypeid;
                goodids[i] = bill.Details[i].typeid;
                qtys[i] = bill.Details[i].qty.ToString();
                isunittwos[i] = bill.Details[i].isunittwo.ToString();
            }

            // The bill number is passed along with the arrays. A true result leads to a
            // confirmation whose argument is the inverse of bill.bVirtualStockCheck.
            bool result = StatUtils.CheckVirtualStock(dbHelper, ktypeids, goodids, qtys, isunittwos, bill.billnumberid.ToString());
            if (result) { VchUtils.CreateVirtualStockConfirm(!bill.bVirtualStockCheck); }

        }
        /// <summary>
        /// 检查明细列信息
        /// </summary>
        protected override void CheckDetails()
        {
            base.CheckDetails();

            // The virtual stock check runs only when all three conditions hold: the feature is on,
            // the bill type is listed, and the bill flag is in DraftPosting.
            if (UserConfig.isVirtualStock
                && (AppUtils.ListContains(UserConfig.VirtualStockBillType, bill.billtype.ToString()))
                && (AppUtils.ListContains(UserConfig.DraftPosting, bill.flag.ToString())))
            {
                CheckVirtual();
            }

            decimal totalQty = 0, totalMoney = 0, ntotalMoney = 0;
            
            // The three rule switches are goods-number use, the free-item setting, and a fixed
            // true.
            bool[] isCheckRuleArray = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];
                // Each row's own out/in warehouse is used when set; an empty one falls back to the
                // bill-level ktypeidout or ktypeidin.
                utils.CheckDetailNewCol(
                    detail, isCheckRuleArray,
                    new string[] { 
						string.IsNullOrEmpty(detail.ktypeid)?bill.ktypeidout:detail.ktypeid,
						string.IsNullOrEmpty(detail.ktypeid2)?bill.ktypeidin:detail.ktypeid2
				});
                utils.CheckDetailsPType(detail);
                utils.CheckQty(detail);
                utils.CheckCommonPrice(detail);
                utils.CheckGridZeroInputLimit(detail);
                utils.CheckSeriaDetails(detail, false, false); //检查序列号信息
                utils.CheckGoodNumber(detail, false);

                // Zero-value warnings are raised only for rows past checkindex. For example, with
                // checkindex 1, rows 0 and 1 are skipped and row 2 onward is checked.
                if (bill.checkindex < i)
                {
                    //警告提示
                    string message = utils.CheckGridZero(detail);
                    // The confirm takes the loop index i, but the message shows the 1-based
                    // __rowIndex.
                    VchUtils.CheckBillConfirm(message != string.Empty
                        , i, "单据第{0}行商品【{1}】：\n\n{2}"
                        , detail.__rowIndex + 1, detail.fullname, message);
                }

                // The totals include every row. For example, quantities 3 and 2 give totalQty 5.
                totalQty += detail.qty;
                totalMoney += detail.total;
                ntotalMoney += detail.NTaxTotal;
                
            }

            // Quantity and money totals go to bill.Ext, while the untaxed total goes directly onto
            // the bill.
            bill.Ext.totalQty = totalQty;
            bill.Ext.totalMoney = totalMoney;
            bill.ntotalmoney = ntotalMoney;

        }

        /// <summary>
        /// Reads Details[0], so it needs at least one detail row. The text names the outgoing
        /// warehouse, the first item and efullname.
        /// </summary>
        protected override string AutoCreateComment()
        {
            return string.Format("从【{0}】变价调拨【{1}】等货：{2}",
                bill.kfullnameout, bill.Details[0].fullname, bill.efullname);
        }
    }
}
