/*
 * Handles posting of the reception bill for a repair job. The incoming hash is converted by
 * PassVch_Helper.ConvertReceptionBill. CheckBillIndex requires a repair type, a car and a car
 * type, and checks the insurer, reception employee and responsible person when they are given.
 * CheckDetails validates repair-item and product rows and stores the product quantity total and
 * the money total in bill.Ext. BillDetailSave inserts the repair items, products, insurance data,
 * accessories and picture points, each with its own error message. Save runs the base save and
 * then stores the code seed when configured.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.Invoice;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 单据   接待单
    /// </summary>
    public class PassVchReceptionBill : PassVch
    {
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            return PassVch_Helper.ConvertReceptionBill(hashBill);
        }

        public PassVchReceptionBill()
        {
        }
        /// <summary>
        /// This constructor lets a caller pass in an existing DbHelper, so every query and insert
        /// here runs through that helper.
        /// </summary>
        public PassVchReceptionBill(DbHelper dbHelper)
        {
            this.dbHelper=dbHelper;
        }
        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            // A repair type of "-1" counts as not chosen, and an empty ratypeid counts as no car
            // chosen. Both are reported unconditionally.
            if (bill.repairtype.ToString() == "-1")
            {
                VchUtils.CheckError(true, "请选择维修类型！");
            }
            if (bill.ratypeid.ToString() == "")
            {
                VchUtils.CheckError(true, "请选择车牌号！");
            }
            // The insurer, reception person and responsible person are validated only when a value
            // is present.
            if (bill.BTypeID1.ToString() != "")//判断保险公司是否是有效的
            {
                utils.CheckBType1();
            }
            if (bill.receptionid.ToString() != "")
            {
                utils.CheckReception();
            }

            if (bill.unitsatrap.ToString() != "")//判断责任人是否是有效的
            {
                utils.CheckUnitsatrap();
            }
            string sql;


            IHashObject row = new HashObject();
            if (bill.receptionid != "")//判断接车人是否是有效的
            {
                // The employee must be returned by F_GetManETypeAll for the current user, must not
                // be type '00001' and must not be deleted. If the query returns no row, the check
                // fails.
                sql = "SELECT TOP 1 1 FROM F_GetManETypeAll(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid  AND Deleted=0 ";
                dbHelper.AddParameter("@typeid", bill.receptionid);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "接车人不是一个有效的内部职员，或者该职员不在您的管辖范围内！");
            }
            if (bill.unitsatrap != "")//判断责任人是否是有效的
            {
                sql = "SELECT TOP 1 1 FROM F_GetManETypeAll(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid  AND Deleted=0";
                dbHelper.AddParameter("@typeid", bill.unitsatrap);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                row = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(row == null, "单位主管不是一个有效的内部职员，或者该职员不在您的管辖范围内！");
            }
            // The car and the repair car type must each match an existing row. Any match is
            // enough.
            sql = "select top 1 * from QP_RepairAutoInfo WHERE typeid=@ratypeid";
            dbHelper.AddParameter("@ratypeid", bill.ratypeid);
            IHashObjectList hashList2 = dbHelper.Select(sql);
            VchUtils.CheckError(hashList2.Count == 0, string.Format("你选的车牌号{0}不是一个有效的车牌号！", bill.rafullname));//判断车牌号是否有效

            sql = "select top 1 * from  QP_RepairAutoType where typeid=@wctypeid";
            dbHelper.AddParameter("@wctypeid", bill.wctypeid);
            hashList2 = dbHelper.Select(sql);
            VchUtils.CheckError(hashList2.Count == 0, string.Format("你选的维修车型不是一个有效的维修车型！", bill.wctypeid));//判断维修车型是否有效
        }
        protected override void Save()
        {
            // Writing the seed after base.Save means it happens only if the base save did not stop
            // with an error.
            base.Save();
            if (UserConfig.BillCodeCreateTime == "0" || UserConfig.BillCodeCreateTime == "2")
            {
                utils.SaveSeed();
            }
        }
        /// <summary>
        /// Each step below has its own try/catch, so a failure is reported with a message naming
        /// that step. A null detail list is skipped.
        /// </summary>
        protected override void BillDetailSave()
        {
            //维修项目明细
            if (bill.Details_RepairItem != null)
            {
                foreach (Detail item in bill.Details_RepairItem)
                {
                    Detail detail = item;
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@RepairItemsTypeID", detail.typeid);
                        dbHelper.AddParameter("@StandardManHour", detail.standardmanhour);
                        dbHelper.AddParameter("@CheckHour", detail.checkmanhour);
                        dbHelper.AddParameter("@Total", detail.manhourexpense);
                        dbHelper.AddParameter("@CostTotal", detail.costtotal);
                        // New repair items start with process 0, no stop reason, today's short
                        // date as the stop time and discount 1. DiscountTotal equals
                        // manhourexpense, so no discount is applied when the bill is created.
                        dbHelper.AddParameter("@RepairProcess", 0);
                        dbHelper.AddParameter("@StopReason", string.Empty);
                        dbHelper.AddParameter("@RepairMan", detail.repairmantypeid);
                        dbHelper.AddParameter("@StopTime", DateTime.Now.ToShortDateString());
                        dbHelper.AddParameter("@Discount", 1);
                        dbHelper.AddParameter("@DiscountTotal", detail.manhourexpense);
                        dbHelper.AddParameter("@Insurance", detail.insurance);
                        dbHelper.AddParameter("@Comment", detail.comment);
                        dbHelper.AddParameter("@Virtual", detail.virtual1);
                        dbHelper.AddParameter("@AppointTime", detail.appointtime);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertQp_ReceptionBill_RepairItems");
                    }
                    catch (Exception e)
                    {
                        utils.CheckSystemExceptionError(true, e, "创建单据维修项目明细失败，请确认后重试！");
                    }
                }
            }

            //维修商品明细
            if (bill.Details_PType != null)
            {
                foreach (Detail item in bill.Details_PType)
                {
                    Detail detail = item;
                    try
                    {
                        dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                        dbHelper.AddParameter("@PTypeID", detail.typeid);
                        dbHelper.AddParameter("@Qty", detail.qty);
                        dbHelper.AddParameter("@Price", detail.price);
                        dbHelper.AddParameter("@Total", detail.total);
                        dbHelper.AddParameter("@Insurance", detail.insurance);
                        dbHelper.AddParameter("@Comment", detail.comment);
                        dbHelper.ExecuteReturnValueProcedure("Gp_InsertQp_ReceptionBill_PType");
                    }
                    catch (Exception e)
                    {
                        utils.CheckSystemExceptionError(true, e, "创建单据维修商品明细失败，请确认后重试！");
                    }
                }
            }

            //保险信息
            try
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BTypeId", bill.BTypeID1);
                dbHelper.AddParameter("@AccidentDate", bill.accidentdate);
                dbHelper.AddParameter("@AccidentAddr", bill.accidentaddr);
                dbHelper.AddParameter("@AccidentReason", bill.accidentreason);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertQp_ReceptionBill_Insurance");
            }
            catch (Exception e)
            {
                utils.CheckSystemExceptionError(true, e, "创建保险信息失败，请确认后重试！");
            }

            //随车附件
            try
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@Items", bill.items);
                dbHelper.AddParameter("@otheraccessory", bill.otheraccessory);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertQp_ReceptionBill_Accessory");
            }
            catch (Exception e)
            {
                utils.CheckSystemExceptionError(true, e, "创建随车附件信息失败，请确认后重试！");
            }

            try
            {
                // The picture points are stored with direct SQL rather than a procedure.
                string sql = @"Insert into Qp_ReceptionBill_Pic(billnumberid,imgpoint) values(@billnumberid,@imgpoint)";
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@imgpoint", bill.imgpoint);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
            catch (Exception e)
            {
                utils.CheckSystemExceptionError(true, e, "创建车连示意图失败，请确认后重试！");
            }
    
            
        }
        protected override void CheckDetails()
        {
            base.CheckDetails();
            decimal totalQty = 0;
            // Both detail lists are read through .Count directly, so they must be non-null here.
            for (int intIndex = 0; intIndex < bill.Details_RepairItem.Count; intIndex++)//维修项目
            {
                Detail detail = bill.Details_RepairItem[intIndex];
                utils.CheckDetailsRepair(detail);//判断明细的项目是否正确
            }
            for (int intIndex = 0; intIndex < bill.Details_PType.Count; intIndex++)//维修商品
            {
                Detail detail = bill.Details_PType[intIndex];
                utils.CheckDetailsPType(detail);//判断明细的商品是否正确
                utils.CheckGridZeroInputLimit(detail);
                // Only rows whose index is greater than bill.checkindex get the zero-value
                // confirmation. For example, with checkindex 2, rows 0 to 2 skip it. The message
                // shows __rowIndex + 1 as a one-based row number.
                if (bill.checkindex < intIndex)
                {
                    string content = utils.CheckGridZero(detail);
                    VchUtils.CheckBillConfirm(content != string.Empty, intIndex,
                      "单据第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, content);
                }

                // The total counts product quantities only; repair items add nothing to it.
                totalQty += detail.qty;
            }
            // The quantity total and the bill's summoneytotal are stored in bill.Ext for use after
            // the checks.
            bill.Ext.totalQty = totalQty;
            bill.Ext.totalMoney = bill.summoneytotal;
        }
        protected override string AutoCreateComment()
        {
            // The comment uses the car's display name, rafullname, with no database lookup.
            return string.Format("维修接待【{0}】", bill.rafullname);
        }
    }
}
