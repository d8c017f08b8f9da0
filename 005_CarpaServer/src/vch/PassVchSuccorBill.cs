/*
 * Saves a rescue bill whose body has three grids: repair items, goods, and rescue charge items.
 * The overrides plug into PassVch. CheckBillIndex and CheckDetails validate the header and the
 * lines. Save writes the general bill index, then the rescue-specific index, then the three detail
 * grids, then the multi-attribute data. The bill code seed is saved either in Save or in Auditing,
 * depending on BillCodeCreateTime. Every detail row is inserted by its own stored procedure keyed
 * by bill.billnumberid.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;
using CarpaServer;
using Carpa;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 保存/生成 救援单
    /// </summary>
    public class PassVchSuccorBill : PassVch
    {
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            return PassVch_Helper.Convert2ClassThreeGrid3(hashBill);
        }

        /// <summary>
        /// 保存 单据_维修项目明细、商品明细、救援项目明细 *3
        /// </summary>
        protected override void BillDetailSave()
        {
            //保存 单据_维修项目明细
            if (bill.Details_RepairItem != null)
            {
                // A grid is skipped when its list is null. Each row adds all of its parameters
                // again right before its own procedure call.
                foreach (Detail oDetail in bill.Details_RepairItem)
                {
                    Detail temp = oDetail;
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@RepairItemsTypeID", temp.typeid);
                        dbHelper.AddParameter("@StandardManHour", temp.standardmanhour);
                        dbHelper.AddParameter("@CheckHour", temp.checkmanhour);
                        dbHelper.AddParameter("@Total", temp.manhourexpense);
                        dbHelper.AddParameter("@RepairManTypeID", temp.repairmantypeid);
                        dbHelper.AddParameter("@Comment", temp.comment);
                        dbHelper.AddParameter("@CostTotal", temp.costtotal);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertSuccorBill_RepairItems");
                    }
                    catch (Exception err)
                    {
                        // A failed insert is handed to utils.CheckSystemExceptionError with a
                        // message naming the repair item grid.
                        utils.CheckSystemExceptionError(true, err, "创建救援单_-维修项目明细失败，请确认后重试！");
                    }
                }
            }
            //保存 单据_商品明细
            if (bill.Details_PType != null)
            {
                foreach (Detail oDetails in bill.Details_PType)
                {
                    Detail temp = oDetails;
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@PTypeID", temp.typeid);
                        dbHelper.AddParameter("@KTypeID", temp.ktypeid);
                        dbHelper.AddParameter("@Qty", temp.qty);
                        dbHelper.AddParameter("@Price", temp.price);
                        dbHelper.AddParameter("@Total", temp.total);
                        dbHelper.AddParameter("@RepairManTypeID", temp.repairmantypeid);
                        dbHelper.AddParameter("@Comment", temp.comment);
                        // The input cost price is sent only when bill.flag is 1; otherwise 0 is
                        // stored.
                        dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? temp.inputcostprice : 0);
                        dbHelper.AddParameter("@HandZeroCost", temp.handzerocost);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertSuccorBill_PType");
                    }
                    catch (Exception err)
                    {
                        // Failures here are reported with a message naming the goods grid.
                        utils.CheckSystemExceptionError(true, err, "创建救援单_商品明细失败，请确认后重试！");
                    }
                }
            }
            //保存 单据_救援项目明细
            if (bill.Details_HelpItem != null)
            {
                foreach (Detail oDetail in bill.Details_HelpItem)
                {
                    Detail temp = oDetail;
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@SuccorChargeId", temp.succorchargeid);
                        dbHelper.AddParameter("@Total", temp.succorchargetotal);
                        dbHelper.AddParameter("@Comment", temp.comment);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertSuccorBill_SuccorType");
                    }
                    catch (Exception err)
                    {
                        // Failures here are reported with a message naming the rescue item grid.
                        utils.CheckSystemExceptionError(true, err, "创建救援单_救援项目明细失败，请确认后重试！");
                    }
                }
            }
        }

        /// <summary>
        /// 审核时，保存种子
        /// </summary>
        protected override void Auditing()
        {
            base.Auditing();
            // With BillCodeCreateTime "2", the seed is saved when a bill with flag 1 is audited.
            // With "0" it is saved in Save instead. Because the two settings differ, these two
            // paths never both save the seed.
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                utils.SaveSeed();
            }
        }

        /// <summary>
        /// 单据检查——明细部分
        /// </summary>
        protected override void CheckDetails()
        {
            base.CheckDetails();
            decimal totalQty = 0;

            // The bill is rejected only when all three grids are empty. The Count calls here need
            // all three lists to be non-null, while BillDetailSave tolerates null lists.
            VchUtils.CheckError(bill.Details_RepairItem.Count == 0 && bill.Details_PType.Count == 0 && bill.Details_HelpItem.Count == 0, "单据表体没有任何信息，请检查后重试!");
            //Details_RepairItem
            for (int i = 0; i < bill.Details_RepairItem.Count; i++)
            {
                Detail oDetail = bill.Details_RepairItem[i];

                //添加对VIP卡折扣使用率的控制
                utils.CheckVipCzIsDiscount(oDetail);

                //detials 检查维修项目
                utils.CheckDetailsRepair(oDetail);
                utils.CheckDetailsEType(oDetail);
            }

            //Details_PType
            for (int i = 0; i < bill.Details_PType.Count; i++)
            {
                Detail oDetail = bill.Details_PType[i];
                //添加对VIP卡折扣使用率的控制
                utils.CheckVipCzIsDiscount(oDetail);

                //detials 检查商品
                utils.CheckGoodBillDetails(oDetail);
                //检查单价为0
                utils.CheckGridZeroInputLimit(oDetail);
                //检查经办人
                utils.CheckDetailsEType(oDetail);

                //检查0成本信息
                if (bill.checkindex < i)
                {
                    // Only rows whose index is greater than bill.checkindex are checked for zero
                    // cost, so rows at or before it are skipped. A non-empty warning asks for
                    // confirmation and reports the row as __rowIndex + 1.
                    string okText = utils.CheckGridZero(oDetail);
                    VchUtils.CheckBillConfirm(okText != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", oDetail.__rowIndex + 1, oDetail.fullname, okText);
                }

                //totalQty 
                totalQty += oDetail.qty;
            }

            //Details_HelpItem
            for (int i = 0; i < bill.Details_HelpItem.Count; i++)
            {
                // Rescue charge rows get only the rescue item check, with no VIP discount or
                // handler check.
                Detail oDetail = bill.Details_HelpItem[i];

                //detials 检查救援项目
                utils.CheckDetailsSuccor(oDetail);
            }

            // totalQty sums qty from the goods grid only; repair and rescue items add nothing.
            // Both totals are stored in bill.Ext.
            bill.Ext.totalQty = totalQty;
            bill.Ext.totalMoney = bill.totalmoney;
        }

        /// <summary>
        /// 单据检查——索引部分
        /// </summary>
        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            string sql;
            IHashObject data = new HashObject();
            //车辆ID,不为空是检查
            if (bill.ratypeid != "")
            {
                // A vehicle passes only if a record with that ID exists, is not type '00000' and
                // has no children (SonNum=0). An empty ratypeid skips this check.
                sql = @"SELECT * FROM QP_RepairAutoInfo WHERE TypeID<>'00000' AND  TypeID=@typeid AND SonNum=0 ";
                dbHelper.AddParameter("@typeid", bill.ratypeid);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                data = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(data == null, "车辆不是一个有效的车辆信息！");
            }
            //接电人ID,不为空是检查
            if (bill.receptionid != "")
            {
                // The reception employee must be in the current user's full management scope, must
                // not be type '00001', must not be deleted and must have no children.
                sql = @"SELECT TOP 1 1 FROM F_GetManETypeAll(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid AND Deleted=0  AND SonNum=0";
                dbHelper.AddParameter("@typeid", bill.receptionid);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                data = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(data == null, "接电人不是一个有效的内部职员，或者该职员不在您的管辖范围内！");
            }
        }

        /// <summary>
        /// 保存 单据索引（救援单）
        /// </summary>
        /// <returns></returns>
        private void SuccorBillIndexSave()
        {
            //标识CURD
            int key = 0;
            //保存 单据索引（救援单）
            dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
            // Save calls this after utils.BillIndexSave and before the detail rows. It writes the
            // rescue-specific header fields for the same billnumberid.
            dbHelper.AddParameter("@SuccorAddr", bill.succoraddr);
            dbHelper.AddParameter("@SuccorId", bill.succorid);
            dbHelper.AddParameter("@StartDate", bill.startdate);
            dbHelper.AddParameter("@ReachDate", bill.reachdate);
            dbHelper.AddParameter("@ReturnDate", bill.returndate);
            dbHelper.AddParameter("@ServiceCardNo", bill.servicecardno);
            dbHelper.AddParameter("@ReceptionID", bill.receptionid);
            dbHelper.AddParameter("@LinkPerson", bill.linkperson);
            dbHelper.AddParameter("@LinkTel", bill.linktel);
            dbHelper.AddParameter("@ErrDescription", bill.errdescription);
            key = dbHelper.ExecuteReturnValueProcedure("Gp_InsertSuccorBill_Index");
        }

        /// <summary>
        /// 保存方法
        /// </summary>
        protected override void Save()
        {
            // The tax-inclusive totals are set equal to the plain totals before the index is
            // written, so each pair holds the same value.
            bill.ManHourTaxTotal = bill.ManHourTotal;
            bill.PTypeTaxTotal = bill.PTypeTotal;

            //单据索引
            utils.BillIndexSave();
            //救援单索引
            SuccorBillIndexSave();
            //单据明细 *3
            BillDetailSave();
            //保存 多属性
            utils.SaveMultAtype();
            //保存种子
            if (UserConfig.BillCodeCreateTime == "0")
            {
                // The seed is saved here only for setting "0"; Auditing handles "2".
                utils.SaveSeed();
            }
            
        }

        /// <summary>
        /// 自动生成Comment
        /// </summary>
        /// <returns></returns>
        protected override string AutoCreateComment()
        {
            // Puts the handler's full name and the vehicle's full name into the text of the
            // automatic comment.
            return string.Format("【{0}】对车牌号为【{1}】的车辆进行救援", bill.efullname, bill.rafullname);
        }
    }
}
