/*
 * Handles the points exchange bill by filling in hooks of the PassVch base class. It adds a VIP
 * card check at bill end and per-detail checks, saves the number seed and checks points at audit,
 * and creates the bill's automatic comment. Detail rows are written either with one stored
 * procedure call per row or as a single table-valued parameter. Both paths then link uploaded
 * attachments to the bill number when a bill guid is present. CheckDetails also records the VIP
 * card id and total quantity in bill.Ext.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class PassVchCent_Change : PassVch
    {
        #region 初始化
        public PassVchCent_Change()
            : base()
        {
        }
        public PassVchCent_Change(DbHelper dbHelper)
        {
            // Work then runs on the caller's DbHelper; the parameterless base constructor still
            // runs first.
            this.dbHelper = dbHelper;
        }
        #endregion

        #region 检查
        protected override void CheckBillEnd()
        {
            base.CheckBillEnd();
            // After the base checks, the VIP card number is validated.
            utils.CheckVipCardNo();
        }
        #endregion

        #region 保存
        protected override void Save()
        {
            base.Save();
        }
        #endregion

        #region 审核
        protected override void Auditing()
        {
            base.Auditing();

            //保存种子
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                // The number seed is saved only when bill codes are created under setting "2" and
                // the bill flag is 1.
                utils.SaveSeed();
            }
            // The points check runs on every audit, whether or not the seed was saved.
            utils.CheckVipJF();

        }

        #endregion

        #region 保存单据明细
        protected override void BillDetailSave()
        {
            // With null details, neither rows nor attachments are written.
            if (bill.Details != null)
            {
                foreach (Detail d in bill.Details)
                {
                    try
                    {
                        // Parameters are added fresh for each row before the insert procedure
                        // runs. A failure in any row goes to CheckSystemExceptionError with the
                        // points exchange detail error message.
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@KTypeID", d.ktypeid);
                        dbHelper.AddParameter("@PTypeID", d.typeid);
                        dbHelper.AddParameter("@Qty", d.qty);
                        dbHelper.AddParameter("@Price", d.price);
                        dbHelper.AddParameter("@Total", d.total);
                        dbHelper.AddParameter("@Comment", d.Base);
                        dbHelper.AddParameter("@IsUnit2", d.isunittwo);
                        // Input cost price is sent only for flag 1 bills; other flags send 0.
                        dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? d.inputcostprice : 0);
                        dbHelper.AddParameter("@HandZeroCost", d.handzerocost);
                        dbHelper.AddParameter("@STypeID", bill.stypeid);
                        dbHelper.AddParameter("@Serial", utils.CheckSerialStr(d));
                        dbHelper.AddParameter("@GoodsNumber", d.goodsnumber);
                        dbHelper.AddParameter("@ProduceDate", d.producedate);
                        dbHelper.AddParameter("@ValidDate", d.validdate);
                        dbHelper.AddParameter("@GoodsCostPrice", d.goodsnumberprice);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertIntegralExchangeBill");
                    }
                    catch (Exception ex) { utils.CheckSystemExceptionError(true, ex, "创建积分兑换单明细失败，请确认后重试！"); }
                }
                // A non-empty guid moves the attachment log and file rows from the guid to the
                // bill number.
                if (bill.billguid != "")
                {
                    //将附件关联到单据
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BillGuid", bill.billguid);
                    dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;" +
                                    "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
                }
            }
        }
        protected override void BillDetailSaveDT()
        {
            // Column order here must match the assignment order below, because each value takes
            // the next name through cols[i++]. Adding a column means adding its value at the same
            // position. The columns are untyped, so they take the DataTable default type, string.
            string[] cols = { "KTypeID", "PTypeID", "Qty", "Price", "Total", "Comment", "IsUnit2", "InputCostPrice", "HandZeroCost", "Serial", "GoodsNumber", "ProduceDate", "ValidDate", "GoodsCostPrice", "CargoId", "ItemId", "IsCombined", "NQty", "UnitRate" };
            System.Data.DataTable dt = new System.Data.DataTable();
            int i = 0;
            for (; i < cols.Length; i++)
            {
                dt.Columns.Add(cols[i]);
            }
            System.Data.DataRow dr;
            // Details must be non-null here, since this path does not check before looping.
            foreach (Detail d in bill.Details)
            {
                dr = dt.NewRow();
                i = 0;
                dr[cols[i++]] = d.ktypeid;
                dr[cols[i++]] = d.typeid;
                dr[cols[i++]] = d.qty;
                dr[cols[i++]] = d.price;
                dr[cols[i++]] = d.total;
                dr[cols[i++]] = d.Base;
                dr[cols[i++]] = d.isunittwo;
                // Every cost price is copied as is; the bill flag is passed separately as
                // @InputCostPriceFlag.
                dr[cols[i++]] = d.inputcostprice;
                dr[cols[i++]] = d.handzerocost;
                dr[cols[i++]] = utils.CheckSerialStr(d);
                dr[cols[i++]] = d.goodsnumber;
                dr[cols[i++]] = d.producedate;
                dr[cols[i++]] = d.validdate;
                dr[cols[i++]] = d.goodsnumberprice;
                dr[cols[i++]] = d.CargoId;
                dr[cols[i++]] = d.ItemId;
                dr[cols[i++]] = d.IsCombined;
                dr[cols[i++]] = d.NQty;
                dr[cols[i++]] = d.UnitRate;
                dt.Rows.Add(dr);
            }
            try
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@InputCostPriceFlag", bill.flag);
                dbHelper.AddParameter("@STypeID", bill.stypeid);
                // The whole table travels as one parameter in a single procedure call.
                dbHelper.AddParameter("@tb", dt);
                dbHelper.ExecuteNonQueryProcedure("Gp_InsertIntegralExchangeBillDT");
            }
            catch (Exception ex) { utils.CheckSystemExceptionError(true, ex, "创建积分兑换单明细失败，请确认后重试！"); }

            if (bill.billguid != "")
            {
                //将附件关联到单据
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;" +
                                "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        #endregion

        #region 检查明细
        protected override void CheckDetails()
        {
            base.CheckDetails();

            //初始化一些信息
            decimal totalqty = 0;

            //取VIP卡ID
            string str1 = "SELECT a.* FROM nVipCardSign a WHERE a.VipCardCode = @vipcardno";
            // Looks up the VIP card by its code. With no match, bill.Ext.vipCardID keeps its
            // previous value.
            dbHelper.AddParameter("vipcardno", bill.vipcardno);
            IHashObjectList dr = dbHelper.Select(str1);
            if (dr.Count != 0)
            {
                // The cast unboxes, so the column must come back as an int.
                bill.Ext.vipCardID = (int)dr[0]["vipcardid"];
            }

            //检查明细
            bool[] extFlag = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };
            // Each detail passes the column, amount, zero-input, serial and batch checks in turn,
            // and its quantity adds to the total. For example, quantities 2 and 3.5 give a total
            // of 5.5.
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail d = bill.Details[i];
                //岗位权限 -- 检查新增行
                utils.CheckDetailNewCol(d, extFlag, d.ktypeid);
                //检查数量、金额
                utils.CheckGoodBillDetails(d);
                utils.CheckGridZeroInputLimit(d);
                //检查序列号
                utils.CheckSeriaDetails(d, true, false);
                //对批号商品处理
                utils.CheckGoodNumber(d, true);
                //计算总量
                totalqty += d.qty;
            }
            //赋值到ext
            bill.Ext.totalQty = totalqty;
        }
        #endregion
        //自动创建备注信息
        protected override string AutoCreateComment()
        {
            // Needs at least one detail. The text names the first item, the VIP card number and
            // efullname.
            return String.Format("积分兑换【{0}】等给会员卡号为【{1}】的客户：{2}", bill.Details[0].fullname, bill.vipcardno, bill.efullname);
        }
    }
}
