/*
 * Handles the repair dispatch bill by filling in the PassVch hooks: Convert2Class builds the bill
 * through PassVch_Helper, CheckBillIndex and CheckDetails validate it, and Save writes it. Every
 * query goes through the shared dbHelper, adding its parameters just before each call, and reads
 * the shared bill and UserInfo. Header checks cover the insurance company and the two principals.
 * Detail checks cover each repair item and the employees dispatched to it, comparing their summed
 * hours and amounts with the item's totals. Saving stops the repair for state 5; otherwise it
 * updates the header and inserts the item and employee rows.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class PassVchRepairAttemper : PassVch
    {
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            return PassVch_Helper.ConvertRepairAttemper(hashBill);
        }

        /// <summary>
        /// Left empty, so this bill type runs no end-of-bill check.
        /// </summary>
        protected override void CheckBillEnd()
        {
        }

        /// <summary>
        /// Left empty, so this bill type runs no auditing step.
        /// </summary>
        protected override void Auditing()
        {
        }

        protected override void CheckBillIndex()
        {
            // The insurance company is optional and is checked only when an id was given.
            if (!string.IsNullOrEmpty(bill.insurancebtypeid))
                CheckInsuranceBtype();

            CheckEtype(bill.itemprincipal, bill.itemprincipalfullname, "项目负责人");
            CheckEtype(bill.monitorprincipal, bill.monitorprincipalfullname, "监理负责人");
        }

        private void CheckInsuranceBtype()
        {
            // Matches only a leaf (SonNum=0), undeleted company whose Leveal is not 0 or 1 and
            // that lies within the user's managed set; it also returns its credit limit and its
            // balance for this store. Example: ARTotal 500, APTotal 100, YSTotal 50 and YFTotal 20
            // give 370.
            string sql = @"SELECT TOP 1 TypeID,ISNULL(b.Credit,0) AS ARLimit,ISNULL(c.ARTotal,0)-ISNULL(c.APTotal,0)-ISNULL(c.YSTotal,0)+ISNULL(c.YFTotal,0) AS ARAPTotal FROM BType a LEFT JOIN (SELECT * FROM BType_Credit WHERE BTypeID=@btypeid AND STypeID=@stypeid) b ON a.TypeID=b.BTypeID LEFT JOIN (SELECT * FROM BType_ARAPTotal WHERE BTypeID=@btypeid  AND STypeID=@stypeid ) c ON a.TypeID=c.BTypeID WHERE a.TypeID=@btypeid AND a.SonNum=0 AND a.Deleted=0  AND a.Leveal NOT IN (0,1) AND a.TypeID IN (SELECT TypeID FROM F_GetManDetailBType(@etypeid))";

            dbHelper.AddParameter("@btypeid", bill.insurancebtypeid);
            dbHelper.AddParameter("@stypeid", bill.stypeid);
            dbHelper.AddParameter("@etypeid", UserInfo.UserID);

            if (!string.IsNullOrEmpty(sql))
            {
                IHashObject data = dbHelper.SelectFirstRow(sql);

                // A null row means the company failed one of the filters above; its full name is
                // placed into the message.
                VchUtils.CheckError(data == null, "您所填写保险公司 [ {0} ] 不是一个有效的往来单位，或者该往来单位不在您的管辖范围内！", bill.insurancebfullname);

                // The credit limit and balance are kept on bill.Ext for later use by the bill.
                bill.Ext.arLimit = (decimal)data["arlimit"];
                bill.Ext.arapTotal = (decimal)data["araptotal"];
            }
        }

        private void CheckEtype(string etypeid, string fullname, string hint)
        {
            // An empty principal is allowed and skips both checks.
            if (string.IsNullOrEmpty(etypeid))
                return;

            // The principal must be in the user's managed employee set and must not be 00001.
            string sql = "SELECT TOP 1 1 FROM F_GetManDetailEType(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid";

            dbHelper.AddParameter("@typeid", etypeid);
            dbHelper.AddParameter("@etypeid", UserInfo.UserID);

            IHashObject data = dbHelper.SelectFirstRow(sql);

            VchUtils.CheckError(data == null, "你所填写的{1}[ {0} ] 不是一个有效的内部职员，或者该职员不在您的管辖范围内！", fullname, hint);

            // The second check additionally requires a leaf, undeleted Employee row; {1} in the
            // message is the role label passed in as hint.
            if (bill.etypeid != string.Empty)
            {
                sql = "SELECT TOP 1 TypeID FROM Employee WHERE SonNum = 0 AND Deleted = 0 AND TypeID = @typeid";
                dbHelper.AddParameter("@typeid", etypeid);

                data = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(data == null, "{1}[ {0} ] 不是一个有效的内部职员！", fullname, hint);
            }
        }

        protected override void Save()
        {
            // State 5 stops the repair through the procedure and skips the header and detail
            // writes entirely.
            if (bill.billstate == 5)//终止单据
            {
                dbHelper.AddParameter("@strBillNumberIdList", bill.billnumberid);
                dbHelper.ExecuteNonQueryProcedure("Qp_Gp_StopRepair");
            }
            else
            {
                BillIndexSave();
                BillDetailSave();
            }
        }

        protected void BillIndexSave()
        {
            dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
            dbHelper.AddParameter("@ItemPrincipal", bill.itemprincipal);
            dbHelper.AddParameter("@MonitorPrincipal", bill.monitorprincipal);
            dbHelper.AddParameter("@completedate", bill.completedate);
            dbHelper.AddParameter("@billstate", bill.billstate);
            dbHelper.AddParameter("@BTypeId", bill.insurancebtypeid);

            dbHelper.AddParameter("@AccidentDate", bill.accidentdate);
            dbHelper.AddParameter("@AccidentAddr", bill.accidentaddr);
            dbHelper.AddParameter("@AccidentReason", bill.accidentreason);
            // The actual completion date is stamped with the server's time at save.
            dbHelper.AddParameter("@FactCompleteDate", DateTime.Now);

            dbHelper.ExecuteReturnValueProcedure("Gp_RepairAttemerUpdateBillIndex");
        }

        protected void DeleteDetail()
        {
            // Both delete statements run in one batch and share the single bill number parameter.
            string sql = @"delete from Qp_ReceptionBill_RepairItems where billnumberid=@billnumberid
                           delete from Qp_AttemperBill_RepairItemsPerson where billnumberid=@billnumberid ";

            dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
            dbHelper.ExecuteNonQuerySQL(sql);
        }

        protected override void BillDetailSave()
        {
            if (bill.Details_Attemp != null)
            {
                int itemId;

                foreach (RepairAttempDetail item in bill.Details_Attemp)
                {
                    try
                    {
                        // The procedure's return value is used as the new item's id.
                        itemId = InsertItem(item);

                        if (item.Details_Etype != null)
                        {
                            // The id must be set before InsertEtype, which links each employee row
                            // to it via @RepairItemsID; items without employee lines never receive
                            // it.
                            item.id = itemId;
                            InsertEtype(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure is reported per item with a generic save-failed message and
                        // the caught exception.
                        utils.CheckSystemExceptionError(true, ex, "保存失败，请确认后重试！");
                    }
                }
            }
        }

        private int InsertItem(RepairAttempDetail detail)
        {
            dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
            dbHelper.AddParameter("@RepairItemsTypeID", detail.typeid);
            dbHelper.AddParameter("@StandardManHour", detail.standardmanhour);
            dbHelper.AddParameter("@CheckHour", detail.checkhour);
            dbHelper.AddParameter("@Total", detail.total);
            dbHelper.AddParameter("@CostTotal", detail.costtotal);
            dbHelper.AddParameter("@RepairProcess", detail.repairprocess);
            dbHelper.AddParameter("@StopReason", detail.stopreason);
            dbHelper.AddParameter("@RepairMan", detail.repairmantypeid);
            dbHelper.AddParameter("@StopTime", detail.stoptime);
            dbHelper.AddParameter("@Discount", detail.discount);
            // Example: a total of 200 with a discount of 0.9 gives a DiscountTotal of 180.
            dbHelper.AddParameter("@DiscountTotal", detail.total * detail.discount);
            dbHelper.AddParameter("@insurance", detail.insurance);
            dbHelper.AddParameter("@Comment", detail.comment);
            dbHelper.AddParameter("@Virtual", detail.virtual1);
            dbHelper.AddParameter("@AppointTime", detail.appointtime);

            return dbHelper.ExecuteReturnValueProcedure("Gp_InsertQp_ReceptionBill_RepairItems");
        }

        private void InsertEtype(RepairAttempDetail detail)
        {
            // Makes one procedure call per dispatched employee, and every call carries the same
            // parent item id.
            foreach (EtypeDetail item in detail.Details_Etype)
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@etypeid", item.typeid);
                dbHelper.AddParameter("@AllocateDate", item.allocatedate);
                dbHelper.AddParameter("@AllocateHour", item.allocatehour);
                dbHelper.AddParameter("@RepairItemsID", detail.id);
                dbHelper.AddParameter("@CheckHour", item.checkhour);
                dbHelper.AddParameter("@Total", item.total);
                dbHelper.AddParameter("@CostTotal", item.costtotal);

                dbHelper.ExecuteReturnValueProcedure("Gp_InsertQp_AttemperBill_RepairItemsPerson");
            }
        }


        protected override void CheckDetails()
        {
            if (bill.Details_Attemp == null)
                return;

            for (int i = 0; i < bill.Details_Attemp.Count; ++i)
            {
                RepairAttempDetail detail = bill.Details_Attemp[i];

                if (detail == null)
                    continue;

                utils.CheckDetailsRepair(detail);

                // For a bill in state 3, each item's repair process is forced to 3.
                if (bill.billstate == 3)
                    detail.repairprocess = 3;

                decimal etypeHour = 0;
                decimal etypeCheckHour = 0;
                decimal etypeCostTotal = 0;
                decimal etypeTotal = 0;

                if (detail.Details_Etype != null && detail.Details_Etype.Count > 0)
                {
                    // The repairman shown is the first employee's name followed by 等, for example
                    // "Li 等".
                    detail.repairmantypeid = detail.Details_Etype[0].fullname + "等";
                    DateTime etypeMaxAttempTime = DateTime.MinValue;
                    for (int j = 0; j < detail.Details_Etype.Count; ++j)
                    {
                        EtypeDetail etypedetail = detail.Details_Etype[j];
                        if (etypedetail == null)
                            continue;

                        // Null employee lines are skipped, so they are neither validated nor
                        // summed.
                        CheckEtype(etypedetail, j, detail.__rowIndex);
                        
                        etypeHour += etypedetail.allocatehour;
                        etypeCheckHour += etypedetail.checkhour;
                        etypeCostTotal += etypedetail.costtotal;
                        etypeTotal += etypedetail.total;
                        if (etypedetail.allocatedate > etypeMaxAttempTime)
                        {                            
                            etypeMaxAttempTime = etypedetail.allocatedate;
                        }
                    }

                    // The appointment time is the latest allocation date; if no line has a date
                    // after DateTime.MinValue, it becomes DateTime.MaxValue. Example: dates on the
                    // 3rd and the 5th give the 5th.
                    detail.appointtime = etypeMaxAttempTime == DateTime.MinValue ? DateTime.MaxValue : etypeMaxAttempTime;
                    
                    // The sums must not exceed the item's totals. Example: allocated hours of 4
                    // and 3 sum to 7, which exceeds a standard of 6 and triggers a confirmation
                    // for row __rowIndex+1.
                    VchUtils.CheckBillConfirm(etypeHour > detail.standardmanhour, i, "单据第{0}行的分配工时大于项目总工时！", detail.__rowIndex + 1);
                    VchUtils.CheckBillConfirm(etypeCheckHour > detail.checkhour, i, "单据第{0}行的分配考核工时大于项目总考核工时！", detail.__rowIndex + 1);
                    VchUtils.CheckBillConfirm(etypeTotal > detail.total, i, "单据第{0}行的分配工时费大于项目总工时费！", detail.__rowIndex + 1);
                    VchUtils.CheckBillConfirm(etypeCostTotal > detail.costtotal, i, "单据第{0}行的分配工时成本大于项目总工时成本！", detail.__rowIndex + 1);
                }
            }
        }

        /// <summary>
        /// Runs the same two employee checks as the header version, but the messages identify the
        /// employee line (index+1) and the repair item row (mainIndex+1).
        /// </summary>
        private void CheckEtype(EtypeDetail detail, int index, int mainIndex)
        {
            string sql = "SELECT TOP 1 1 FROM F_GetManDetailEType(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid";

            dbHelper.AddParameter("@typeid", detail.typeid);
            dbHelper.AddParameter("@etypeid", UserInfo.UserID);

            IHashObject data = dbHelper.SelectFirstRow(sql);

            VchUtils.CheckError(data == null, "单据维修项目第[{1}]行派工明细第[{0}] 行，[{2}]不是一个有效的内部职员，或者该职员不在您的管辖范围内！", index + 1, mainIndex + 1, detail.fullname);

            // The Employee check runs whenever the line's own typeid is non-empty.
            if (detail.typeid != string.Empty)
            {
                sql = "SELECT TOP 1 TypeID FROM Employee WHERE SonNum = 0 AND Deleted = 0 AND TypeID = @typeid";
                dbHelper.AddParameter("@typeid", detail.typeid);

                data = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(data == null, "单据维修项目第[{1}]行派工明细第[{0}] 行，[{2}]不是一个有效的内部职员", index + 1, mainIndex + 1, detail.fullname);
            }
        }
    }
}
