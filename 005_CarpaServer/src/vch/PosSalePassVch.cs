/*
 * Saves a POS retail bill. CheckDetails forces grid type 2 and zero tax, validates each line and
 * sums quantity and discounted line totals into bill.Ext. CheckBillEnd checks the VIP card and
 * stored-value payment. Save checks the cash amounts, then writes the index, multi-account
 * payments, detail lines and retail configuration, and finally applies the audit rules. The fields
 * bill.packway and bill.tel carry the received cash and the change as strings.
 */
using System;
using Carpa;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;

namespace CarpaServer.Vch
{
    public class PosSalePassVch : PassVch
    {
        protected override void CheckBillEnd()
        {
            base.CheckBillEnd();

            utils.CheckVipCardNo();

            // When atypeid is "34", the received amount may not be negative. The stored value is
            // then checked against ntotalmoney minus npreferencemoney, e.g. 100 - 5 = 95.
            VchUtils.CheckError(bill.atypeid == "34" && bill.ntotalinmoney < 0, "账户选择了『会员储值』，收现金额不能小于零！");

            // 检查会员储值
            utils.CheckVipCz(true, bill.ntotalmoney - bill.npreferencemoney);
        }

        // 创建单据
        protected override void Save()
        {
            // Received cash and change are stored as strings in packway and tel, and the checks
            // below parse them back with Convert.ToDecimal.
            bill.packway = Convert.ToString(bill.totalInMoney);
            bill.tel = Convert.ToString(bill.retail);
            // payMon is the bill total less the rounding-off amount, e.g. 100.37 - 0.37 = 100.00;
            // only the return branch uses it.
            decimal payMon = bill.Ext.totalMoney - bill.preference;

            // 如果是消费单据
            if (bill.flag == 1)
            {
                // 应收金额 + 抹零 == 单据金额
                VchUtils.CheckError(Math.Abs(bill.Ext.totalMoney - bill.totalInMoney - bill.preference) > new decimal(11, 0, 0, false, 4), "单据金额【{0}】不等于应收金额【{1}】与抹零金额【{2}】之和，请确认后重试！",
                    AppUtils.FormatNumberZero(bill.Ext.totalMoney , 2) , AppUtils.FormatNumberZero(bill.totalInMoney , 2 ) , AppUtils.FormatNumberZero(bill.preference , 2) );

                // 找零金额不能为负
                VchUtils.CheckError(Convert.ToDecimal(bill.tel) < 0, "找零金额不能为负，请确认后重试！");

                // Both equality checks for flag 1 allow a difference of up to 0.0011, which is
                // decimal 11 at scale 4. For example, received 200, change 15.50 and receivable
                // 184.50 give |200 - 15.50 - 184.50| = 0, which passes.
                bool payAndChangeMonNotEqual = Math.Abs(Convert.ToDecimal(bill.packway) - Convert.ToDecimal(bill.tel) - bill.totalInMoney) > new decimal(11, 0, 0, false, 4);
                string errInfo = "收现金额【{0}】不等于应收金额【{1}】与找零金额【{2}】之和，请确认后重试！";
                VchUtils.CheckError(payAndChangeMonNotEqual, errInfo, AppUtils.FormatNumberZero(Convert.ToDecimal(bill.packway), 2), AppUtils.FormatNumberZero(bill.totalInMoney, 2), AppUtils.FormatNumberZero(Convert.ToDecimal(bill.tel), 2));
            }
            else //退货单据
            {
                // 如果收现金额小于应收金额，弹出确认提示
                if (bill.checkindex < 2 && Convert.ToDecimal(bill.packway) < Convert.ToDecimal(payMon))
                {
                    // For bills with any flag other than 1, short cash raises confirmation 2 only
                    // while checkindex is below 2.
                    VchUtils.CheckBillConfirm(true, 2, "收现金额不足！");
                }
            }

            // The index, multi-account payments and detail lines are written in this order, before
            // the retail configuration.
            utils.BillIndexSave();
            utils.SaveMultAtype();
            BillDetailSave();

            /*
             * 创建POS零售单配置 --begin
             */
            dbHelper.AddParameter("@chvFlag", "2");
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@chvBTypeID", bill.btypeid);
            dbHelper.AddParameter("@chvKTypeID", bill.ktypeid);
            dbHelper.AddParameter("@chvATypeID", bill.atypeid);
            dbHelper.AddParameter("@chvETypeID", bill.etypeid);

            // GP_RetailBillConfig gets flag "2" with the operator and the bill's btypeid, ktypeid,
            // atypeid and etypeid; a negative return is raised as an error.
            int ret = dbHelper.ExecuteReturnValueProcedure("GP_RetailBillConfig");
            VchUtils.CheckError(ret < 0, "保存零售单配置信息失败！请确认后重试！");
            /*
             * 创建POS零售单配置 --end
             */

            if (UserConfig.BillCodeCreateTime == "0")
                utils.SaveSeed();

            #region 单据进待审核表、配置表中的每人每天允许未过账单据张数

            // isShowReason is true for any flag other than 0; only then do failed audit conditions
            // refuse the bill.
            CheckBillNeedAuditing(bill.flag == 0 ? false : true);
            #endregion

            utils.CheckPromotePrice();
        }

        private void CheckBillNeedAuditing(bool isShowReason)
        {
            // BillIndexType is 0 for order bills and 2 for all others. It keys both the
            // AuditingBill lookup and the audit procedure.
            int BillIndexType = CarpaServer.Common.BillTypesHelper.IfOrderBill(bill.BillType) ? 0 : 2;
            string BillState = string.Empty;

            #region 判断单据是否已经存在待审核表，存在且已过账则不能重新审核（待订订单除外）
            string tableName = "AuditingBill";
            string selField = "BillDate,IfAudit";
            string conSql = "WHERE BillNumberID=@billnumberid And BillIndexType=@billIndexType";
            string sql = "SELECT TOP 1 " + selField + " FROM " + tableName + " " + conSql;
            dbHelper.AddParameter("billnumberid", bill.billnumberid);
            dbHelper.AddParameter("@billIndexType", BillIndexType);
            // This reads the existing audit row, if there is one. A state of "0" is rejected as
            // already submitted, and any state other than "-1" supplies the bill date used in the
            // date check.
            IHashObject row = dbHelper.SelectFirstRow(sql);

            // The comparison date stays at today when there is no row or its state is "-1".
            System.DateTime ser = System.DateTime.Today;//单据的当前的系统日期
            if (row != null)
            {
                BillState = ((string)row["ifaudit"]).Trim();
                if (BillState != "-1") ser = (DateTime)row["billdate"];
            }
            VchUtils.CheckError(BillState == "0", "该单据已经提交审核，不能重复提交，请确认后重试！");
            #endregion

            #region 判断单据是否当前录单日期
            // 待订订单的录单日期不进行判断
            int passOneDayOk;
            string stateStr;
            DateTime ser2;
            // The date check runs only for non-order bills when paramBase.PassOneDay is set. A
            // car-repair reception bill whose BillState is "3" is exempt; every other bill must
            // have a BillIndex date equal to ser.
            if (BillIndexType == 2 && paramBase.PassOneDay)
            {
                passOneDayOk = 0;
                stateStr = "0";
                if (bill.BillType == CarpaServer.Common.BillType.QP_RECEPTIONREG_VCHTYPE) // 【汽修接车登记】
                {
                    sql = "SELECT BillState FROM BillIndex_CarRepair WHERE BillNumberID=@billnumberid";
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    stateStr = dbHelper.SelectFirstRow(sql)["billstate"].ToString();
                }

                // 结算
                if (stateStr == "3")
                {
                    passOneDayOk = 1;
                }

                if (passOneDayOk == 0)
                {
                    sql = "SELECT TOP 1 BillDate FROM BillIndex WHERE BillNumberID=@billnumberid";
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    ser2 = (DateTime)(dbHelper.SelectFirstRow(sql)["billdate"]);
                    VchUtils.CheckError(ser2 != ser, "录单日期必须与系统日期一致，请确认后重试！");
                }
            }
            #endregion

            string ReasonStr = string.Empty;
            bool Pass = true;
            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            dbHelper.AddParameter("@operatorid", UserInfo.UserID);
            dbHelper.AddParameter("@billindextype", BillIndexType);
            dbHelper.AddParameter("@showReasonMx", "1");
            // GP_BillAudtingCheckReason returns one row per audit condition; an empty result means
            // the bill has no audit flow.
            IHashObjectList rok_Table = dbHelper.ProcedureSelect("GP_BillAudtingCheckReason");

            // 存在单据审核流程
            if (rok_Table.Count != 0)
            {
                int nIndex = 1;
                foreach (IHashObject rok in rok_Table)
                {
                    // Any condition with passflag false marks the bill as not passing.
                    if ((bool)rok["passflag"] == false)
                    {
                        Pass = false;
                        ReasonStr += string.Format("（{2}）{0} {1}\n", rok["reason"], rok["value"], nIndex);
                        nIndex++;
                    }
                }
                // If a condition fails and isShowReason is true, the bill is refused as
                // draft-only. Otherwise the bill's AuditingBill rows with IfAudit -1 are deleted,
                // and this also happens when a condition fails but isShowReason is false.
                if (Pass == false && isShowReason)
                {

                    VchUtils.CheckError(true, "由于此单据设置了审核流程，不能直接过账，只能存为草稿！");
                }
                else
                {
                    sql = "DELETE FROM AuditingBill WHERE IfAudit=-1 AND BillIndexType=@billIndexType AND BillNumberId=@billnumberid";
                    dbHelper.AddParameter("@billIndexType", BillIndexType);
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
            }

            // 待订订单不存在审核流程，直接把单据状态设置成已经审核
            if (BillIndexType == 0)
            {
                // Order bills are marked audited in OrderIndex, and all their AuditingBill rows
                // are removed.
                sql = "UPDATE OrderIndex SET IfAudit=1 WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL(sql);
                sql = "DELETE FROM AuditingBill WHERE BillIndexType='0' AND BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL(sql);
            }

        }

        // 创建单据明细

        protected override void BillDetailSave()
        {
            // This makes one Gp_InsertRetailBill call per line. The tax price and tax total reuse
            // the discounted price and discounted total, the comment takes detail.Base, and the
            // serial string comes from utils.CheckSerialStr.
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@SalePrice", detail.price);
                    dbHelper.AddParameter("@Discount", detail.discount);
                    dbHelper.AddParameter("@DiscountPrice", detail.discountprice);
                    dbHelper.AddParameter("@Jobnumber", string.Empty);
                    dbHelper.AddParameter("@Total", detail.discounttotal);			//销售额
                    dbHelper.AddParameter("@TaxPrice", detail.discountprice);
                    dbHelper.AddParameter("@TaxTotal", detail.discounttotal);


                    dbHelper.AddParameter("@Comment", detail.Base);

                    dbHelper.AddParameter("@OrderID", detail.orderid);
                    dbHelper.AddParameter("@intisUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));

                    //批号和保质期
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                    // The input cost price is sent only for flag 1 bills; all others send 0.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);
                    dbHelper.AddParameter("@Tax", detail.tax);

                    dbHelper.AddParameter("@SaleTotal", detail.total);				//含税销售额

                    dbHelper.AddParameter("@STypeID", bill.stypeid);

                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertRetailBill");

                }
                catch (Exception e)
                {
                    utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                }
            }
        }


        // 检查单据明细
        protected override void CheckDetails()
        {
            base.CheckDetails();

            decimal qty = 0;
            decimal totalMon = 0;

            // Retail bills always use grid type 2 and zero bill tax, and both are set before any
            // line is checked.
            bill.gridtype = 2;
            bill.tax = 0;

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];

                // 检查商品编码（商品名称，规格，品牌5个属性）
                // 商品规格或型号、品牌为空
                // 商品的规格或者品牌显示为空时，不允许在单据其他列输入商品编码
                utils.CheckGoodBillDetails(detail);

                // 检查网上数量输入限制
                utils.CheckGridZeroInputLimit(detail);

                // 检查序列号
                utils.CheckSeriaDetails(detail, false, false);

                // 检查GoodsNumber批号
                utils.CheckGoodNumber(detail, true);

                //判断是否允许小于零成本出库
                if (bill.checkindex < i)
                {
                    // Only rows after index checkindex get the zero-cost check.
                    utils.CheckGridZero(detail);
                }

                // 计算单据数量，金额
                qty = qty + detail.qty;
                // The money total sums discounttotal, not detail.total, and Save compares this
                // total with the receivable amount plus rounding.
                totalMon = totalMon + detail.discounttotal;
            }
            bill.Ext.totalQty = qty;
            bill.Ext.totalMoney = totalMon;
        }

        protected override string AutoCreateComment()
        {
            // This uses the first detail's product name, so the bill must have at least one
            // detail.
            return string.Format("零售【{0}】等给【{1}】：{2}",
                bill.Details[0].fullname,
                bill.dealbname,
                bill.efullname);
        }
    }
}
