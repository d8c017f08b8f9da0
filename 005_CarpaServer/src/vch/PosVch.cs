/*
 * Posting logic for two bill types built on PassVch. PosSaleBackPassVch handles sales returns. It
 * checks details and totals and saves the index, multi-unit data and detail rows. When
 * return-by-bill is on, it validates returned quantities against the original sale or retail bill.
 * It then runs the audit-flow check and, once the bill is posted, adds the returned quantities to
 * the original rows' BackQty. PassVchWashCarTimesBill records a wash-count top-up on a member card
 * with no detail rows, after checking that the card is unique and still valid. Both rely on the
 * base-class members bill, dbHelper, utils and paramBase.
 */
using System;
using CarpaServer.Common;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class PosSaleBackPassVch : PassVch
    {
        protected override void CheckBillEnd()
        {
            // Runs the base end checks first, then validates the member card and the stored-value
            // payment using the bill's ntotalinmoney.
            base.CheckBillEnd();
            utils.CheckVipCardNo();
            utils.CheckVipCz(false, this.bill.ntotalinmoney);
        }

        protected override void BillDetailSave()
        {
            string strSQL;
            IHashObject ho;
            int billtype;
            string tableName;
            string billname;
            

            foreach (Detail d in bill.Details)
            {
                // The quantity check runs only when return-by-bill is enabled and the line points
                // to an original bill; unlinked lines are saved without it.
                if (paramBase.QtySaleBack && d.oldBillNumberId != 0)
                {
                    strSQL = "SELECT BillType FROM BillIndex WHERE BillNumberID=@oldbillnumberid";
                    dbHelper.AddParameter("@oldbillnumberid", d.oldBillNumberId);
                    ho = dbHelper.SelectFirstRow(strSQL);
                    VchUtils.CheckError(ho == null, "查询按单退货的原始单据类型时出错！");
                    billtype = Convert.ToInt32(ho["billtype"]);

                    // Type 11 originals are read from SaleBill and every other type from
                    // RetailBill; billname only feeds the error text.
                    if (billtype == 11)
                    {
                        tableName = "SaleBill";
                        billname = "销售出库单";
                    }
                    else
                    {
                        tableName = "RetailBill";
                        billname = "零售单";
                    }

                    // The row must still have room for this return. With Qty 10 and BackQty 7,
                    // returning 3 passes, but returning 4 finds no row and raises the error.
                    strSQL = string.Format(@"SELECT ISNULL(Qty,0) AS Qty FROM {0} WHERE BillNumberID=@oldbillnumberid AND [ID]=@oldid AND (ISNULL(Qty,0)-ISNULL(BackQty,0))>=@qty", tableName);
                    dbHelper.AddParameter("@oldbillnumberid", d.oldBillNumberId);
                    dbHelper.AddParameter("@oldid", d.oldId);
                    dbHelper.AddParameter("@qty", d.qty);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(strSQL) == null, "按单退货的商品数量不能大于原{0}的商品数量！", billname);
                }
                try
                {

                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);

                    dbHelper.AddParameter("@PTypeID", d.typeid);
                    dbHelper.AddParameter("@Qty", d.qty);
                    dbHelper.AddParameter("@SalePrice", d.price);
                    dbHelper.AddParameter("@Discount", d.discount);
                    dbHelper.AddParameter("@DiscountPrice", d.discountprice);
                    dbHelper.AddParameter("@JobNo", string.Empty);
                    dbHelper.AddParameter("@Total", d.discounttotal);
                    dbHelper.AddParameter("@MakeDate", bill.billdate);
                    dbHelper.AddParameter("@TaxPrice", d.taxprice);
                    dbHelper.AddParameter("@TaxTotal", d.taxtotal);
                    dbHelper.AddParameter("@Comment", d.Base);

                    dbHelper.AddParameter("@intisUnit2", d.isunittwo);

                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(d));
                    dbHelper.AddParameter("@OldID", d.oldId);
                    dbHelper.AddParameter("@OldBillNumberID", d.oldBillNumberId);


                    // The entered cost is passed only for posted bills or for lines tied to an
                    // original bill; drafts with unlinked lines send 0.
                    dbHelper.AddParameter("@InputCostPrice", (bill.flag == 1 || d.oldBillNumberId != 0) ? d.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", d.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", d.producedate);
                    dbHelper.AddParameter("@ValidDate", d.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", d.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", d.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", d.handzerocost);
                    dbHelper.AddParameter("@Tax", d.tax);
                    dbHelper.AddParameter("@SaleTotal", d.total);
                    dbHelper.AddParameter("@KTypeID", d.ktypeid);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.AddParameter("@FromBillNumberID", d.frombillnumberid);
                    dbHelper.AddParameter("@FromBillID", d.frombillid);
                    // Gp_InsertSaleBackBill is called once per detail line, with every value
                    // supplied as a named parameter.
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertSaleBackBill");
                }
                catch (Exception e)
                {
                    // Any insert failure is passed to CheckSystemExceptionError along with the
                    // generic detail message.
                    utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                }
            }
        }

        protected override void Save()
        {
            // Steps run in a fixed order: index, multi-unit data, detail rows, code seed, audit
            // check, then BackQty updates for posted bills.
            utils.BillIndexSave();

            //保存多计量单位
            utils.SaveMultAtype();

            BillDetailSave();

            //单据编码种子
            if (UserConfig.BillCodeCreateTime == "0")
                utils.SaveSeed();

            //如果是价格查询单,则保存单据编码种子
            if (UserConfig.BillCodeCreateTime == "2"
                && (bill.BillType == BillType.PRICERESPONSE_VCHTYPE || bill.BillType == BillType.PRICEQUERY_VCHTYPE))
                utils.SaveSeed();

            //单据草稿状态
            Boolean isShowRea = bill.flag == 0 ? false : true;
            //验证该单据是否需要审核
            CheckBillNeedAuditing(isShowRea);

            // BackQty is only increased when the bill is posted (flag 1) and return-by-bill is on;
            // drafts leave the original rows untouched.
            if (bill.flag == 1 && paramBase.QtySaleBack)
            {
                //更新数量表的按单退货数量
                foreach (Detail d in bill.Details)
                {
                    if (d.oldBillNumberId != 0)
                    {
                        string strSQL = "SELECT BillType FROM BillIndex WHERE BillNumberID=@oldbillnumberid";
                        dbHelper.AddParameter("@oldbillnumberid", d.oldBillNumberId);
                        IHashObject ho = dbHelper.SelectFirstRow(strSQL);
                        VchUtils.CheckError(ho == null, "查询按单退货的原始单据类型时出错！");
                        int billtype = Convert.ToInt32(ho["billtype"]);


                        string tableName = "";
                        if (billtype == 11) tableName = "SaleBill";
                        else tableName = "RetailBill";

                        // The remaining quantity is checked again, and the UPDATE carries the same
                        // condition, so a row is only changed while Qty minus BackQty still covers
                        // the return.
                        strSQL = string.Format(@"SELECT ISNULL(Qty,0) AS Qty FROM {0} WHERE BillNumberID=@oldbillnumberid AND [ID]=@oldid AND (ISNULL(Qty,0)-ISNULL(BackQty,0))>=@qty", tableName);
                        dbHelper.AddParameter("@oldbillnumberid", d.oldBillNumberId);
                        dbHelper.AddParameter("@oldid", d.oldId);
                        dbHelper.AddParameter("@qty", d.qty);
                        VchUtils.CheckError(dbHelper.SelectFirstRow(strSQL) == null, "按单退货的商品数量不能大于原单据的商品数量！");

                        // Example: with Qty 10 and BackQty 7, returning 3 sets BackQty to 10,
                        // after which no further return from that row passes.
                        strSQL = string.Format(@"UPDATE {0} SET BackQty=ISNULL(BackQty,0)+@qty WHERE BillNumberID=@oldbillnumberid AND [ID]=@oldid AND (ISNULL(Qty,0)-ISNULL(BackQty,0))>=@qty", tableName);
                        dbHelper.AddParameter("@qty", d.qty);
                        dbHelper.AddParameter("@oldbillnumberid", d.oldBillNumberId);
                        dbHelper.AddParameter("@oldid", d.oldId);
                        dbHelper.ExecuteNonQuerySQL(strSQL);
                    }
                }
            }

        }

        /// <summary>
        /// 检查单据是否需要审核，生成审核申请
        /// </summary>
        private void CheckBillNeedAuditing(Boolean isShowReason)
        {
            // Order bills use index type 0 and all others use type 2, matching the
            // AuditingBill.BillIndexType values queried below.
            int billIndexType = BillTypesHelper.IfOrderBill(this.bill.BillType) ? 0 : 2;
            string IfAudit = string.Empty;
            string strSQL = "SELECT TOP 1 BillDate,IfAudit FROM AuditingBill WHERE BillNumberID=@billnumberid And BillIndexType=@billIndexType";
            dbHelper.AddParameter("billnumberid", bill.billnumberid);
            dbHelper.AddParameter("@billIndexType", billIndexType);
            IHashObject ho = dbHelper.SelectFirstRow(strSQL);
            // BillDate defaults to today; an existing audit record whose IfAudit is not -1
            // supplies its own date instead.
            DateTime BillDate = DateTime.Today;
            if (ho != null)
            {
                IfAudit = ((string)ho["ifaudit"]).Trim();
                if (IfAudit != "-1")
                    BillDate = (DateTime)ho["billdate"];
            }
            // IfAudit "0" marks a bill already submitted for audit, so resubmitting is refused;
            // with no record, IfAudit stays empty and passes.
            VchUtils.CheckError(IfAudit == "0", "该单据已经提交审核，不能重复提交，请确认后重试！");

            // With the one-day rule on, ordinary bills must carry the date found above; a car
            // reception bill in state 3 is exempt.
            if (billIndexType == 2 && this.paramBase.PassOneDay == true)
            {
                int isService = 0;
                string BillState = "0";
                if (this.bill.BillType == BillType.QP_RECEPTIONREG_VCHTYPE)//如果当前单据为车辆接待单
                {
                    strSQL = "SELECT BillState FROM BillIndex_CarRepair WHERE BillNumberID=@billnumberid";
                    dbHelper.AddParameter("@billnumberid", this.bill.billnumberid);

                    BillState = dbHelper.SelectFirstRow(strSQL)["billstate"].ToString();  //获取单据的单据状态
                }

                //如果是车辆接待单 并且 当前单据状态为3服务则 不要强制当天 审核
                if (BillState == "3")
                {
                    isService = 1;
                }

                if (isService == 0)//不符合条件的单据 审核还是需要强制检验
                {
                    strSQL = "SELECT TOP 1 BillDate FROM BillIndex WHERE BillNumberID=@billnumberid";
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    DateTime BillDateOne = (DateTime)dbHelper.SelectFirstRow(strSQL)["billdate"];

                    // The BillIndex date must equal BillDate, which is today unless an audit
                    // record supplied a date.
                    VchUtils.CheckError(BillDateOne != BillDate, "录单日期必须与系统日期一致，请确认后重试！");

                }
            }

            // These parameters are consumed by the GP_BillAudtingCheckReason call below, whose
            // rows carry passflag, reason and value.
            dbHelper.AddParameter("@billnumberid", bill.billnumberid);

            dbHelper.AddParameter("@operatorid", UserInfo.UserID);

            dbHelper.AddParameter("@billindextype", billIndexType);//单据类型:0（订单）、1（报价单）、2（单据）。

            dbHelper.AddParameter("@showReasonMx", "1");

            string warning = string.Empty;
            bool passFlag = true;
            //显示原因及明细
            IHashObjectList reasonMxList = dbHelper.ProcedureSelect("GP_BillAudtingCheckReason");

            #region 显示原因及明细

            if (reasonMxList.Count != 0)
            {
                int i = 1;
                foreach (IHashObject ho1 in reasonMxList)
                {
                    if (!(bool)ho1["passflag"])//如果通过标识为false
                    {
                        passFlag = false;
                        // Failed rules are numbered from 1, e.g. "（1）reason value", each on its
                        // own line.
                        warning += string.Format("（{2}）{0} {1}\n", ho1["reason"], ho1["value"], i);
                        i++;
                    }
                }

                // A failed rule blocks posting (isShowReason true), so the bill can only be saved
                // as a draft. Drafts, and bills that pass every rule, clear any IfAudit -1 audit
                // rows instead. With no rule rows at all, nothing is deleted.
                if (passFlag == false && isShowReason)
                {
                    VchUtils.CheckError(true, "由于此单据设置了审核流程，不能直接过账，只能存为草稿！");
                }
                else
                {
                    strSQL = "DELETE FROM AuditingBill WHERE IfAudit=-1 AND BillIndexType=@billIndexType AND BillNumberId=@billnumberid";
                    dbHelper.AddParameter("@billIndexType", billIndexType);
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    dbHelper.ExecuteNonQuerySQL(strSQL);
                }
            }

            #endregion

            //这样写有点麻烦，但也只能这样了，因为几乎每次保存都是package。内部都是各个单据的Save。
            if (billIndexType == 0)
            {
                // Order bills are marked audited and their type 0 audit rows removed regardless of
                // the rule results above, as long as no error was raised.
                strSQL = "UPDATE OrderIndex SET IfAudit=1 WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL(strSQL);
                strSQL = "DELETE FROM AuditingBill WHERE BillIndexType='0' AND BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL(strSQL);
            }
        }

        protected override void Auditing()
        {
            // After the base auditing, the code seed is saved only when BillCodeCreateTime is "2"
            // and the bill is posted; member points are checked last.
            base.Auditing();

            //单据编码种子
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
                utils.SaveSeed();

            //判断会员积分
            utils.CheckVipJF();
        }

        protected override void CheckDetails()
        {
            base.CheckDetails();
            // tablecount holds the first original bill type seen in the tax-rate grid; 0 means
            // none has been seen yet.
            int tablecount = 0;
            decimal totalqty = 0;
            decimal totalmoney = 0;

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];

                if (bill.gridtype == 1 && detail.oldBillNumberId != 0)//税率格式下
                {
                    string strSQL = "SELECT TOP 1 BillType FROM BillIndex WHERE BillNumberID=@oldbillnumberid";
                    dbHelper.AddParameter("@oldbillnumberid", detail.oldBillNumberId);
                    IHashObject ho = dbHelper.SelectFirstRow(strSQL);
                    if (ho != null)
                    {
                        // Example: a line linked to a type 11 bill sets tablecount to 11, and a
                        // later line linked to an original of any other type raises the error.
                        VchUtils.CheckError(tablecount != 0 && (tablecount != Convert.ToInt32(ho["billtype"])),
                            "税率格式下，销售退货单不允许同时关联销售出库单与零售单进行按单退货，请确认后重试！");

                        tablecount = Convert.ToInt32(ho["billtype"]);
                    }
                }

                utils.CheckGoodBillDetails(detail);
                utils.CheckGridZeroInputLimit(detail);
                utils.CheckSeriaDetails(detail, true, false);

                if (bill.checkindex < i)
                {
                    //检查是否负库存
                    string alertgoodname = utils.CheckGridZero(detail);
                    // The stock alarm list is built only for posted bills whose alarm check has
                    // not already passed; a null list means no line needs a warning.
                    if (bill.flag == 1 && !bill.isStockAlarmCheckPass)
                    {
                        IHashObjectList billDetailList = utils.GetStockAlarmExList(this.bill.Details, 1, i);

                        //如果没有找到合适的商品负库存商品，就此打住
                        if (billDetailList != null)
                        {
                            VchUtils.CreateStockAlarmMessage(billDetailList, i, 1);
                        }
                    }
                }

                // Totals cover every line: quantities and taxtotal values are summed into
                // bill.Ext.
                totalqty += detail.qty;
                totalmoney += detail.taxtotal;
            }

            bill.Ext.totalQty = totalqty;
            bill.Ext.totalMoney = totalmoney;
        }

        protected override string AutoCreateComment()
        {
            // Uses the first detail's fullname, so the bill needs at least one detail line.
            return string.Format("【{0}】销售退货【{1}】等：{2}", bill.dealbname, bill.Details[0].fullname, bill.efullname);
        }
    }

    /// <summary>
    /// 计次充值
    /// </summary>
    public class PassVchWashCarTimesBill : PassVch
    {
        protected override void CheckBillEnd()
        {
            base.CheckBillEnd();
            // Uses this class's own card check, not the utils one used by sales returns.
            this.CheckVipCardNo();
        }

        /// <summary>
        /// 检查是否输入了会员卡
        /// </summary>
        private void CheckVipCardNo()
        {
            // An empty card number skips the check entirely and leaves vipCardID unset.
            if (!string.IsNullOrEmpty(bill.vipcardno))
            {
                string strSql = "SELECT VipCardID FROM nVipCardSign WHERE VipCardCode=@vipcardno AND Deleted='0'";
                dbHelper.AddParameter("@vipcardno", bill.vipcardno);
                IHashObjectList ho_List = dbHelper.Select(strSql);

                // Exactly one non-deleted card with this code must exist, and the bill date may
                // not be later than bill.EndDate.
                VchUtils.CheckError(ho_List.Count == 0, "输入的会员卡无效，原因如下：\n\n1)卡号不存在\n\n2)该会员卡不是正常的启用状态\n\n请确认后重试！");
                VchUtils.CheckError(ho_List.Count > 1, "输入的会员卡号不是唯一，请确认后重试！");
                VchUtils.CheckError(bill.billdate > bill.EndDate, "该会员卡已过有效期！");

                bill.Ext.vipCardID = (int)ho_List[0]["vipcardid"];
            }
        }

        protected override void Auditing()
        {
            base.Auditing();
        }

        /// <summary>
        /// Left empty, so this bill type saves no detail rows.
        /// </summary>
        protected override void BillDetailSave()
        {
            
        }

        protected override void CheckDetails()
        {
            // Does not call the base detail checks; it only copies totalmoney into Ext and sets
            // the completion date to the card end date.
            bill.Ext.totalMoney = bill.totalmoney;
            bill.completedate = bill.EndDate;
        }

        protected override string AutoCreateComment()
        {
            string strSql = "SELECT bname,vipcardcode from nvipcardsign where vipcardcode=@vipcardcode";
            dbHelper.AddParameter("@vipcardcode", bill.vipcardno);
            IHashObjectList ho_List = dbHelper.Select(strSql);
            string BvipCardName = "";
            string vipCardCode = "";
            // Without a matching card the comment is empty; otherwise it names the member, card
            // code, top-up count and efullname.
            if (ho_List.Count != 0)
            {
                BvipCardName = ho_List[0]["bname"].ToString();
                vipCardCode = ho_List[0]["vipcardcode"].ToString();
                return string.Format("{0}为【{1}】的会员卡充洗车次数 充值次数{2}次：{3}", BvipCardName, vipCardCode, bill.wxTotal, bill.efullname);
            }
            else
            {
                return "";
            }
        }
    }
}
