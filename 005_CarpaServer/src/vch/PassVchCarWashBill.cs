/*
 * Posts a car wash bill by overriding steps of PassVch. The bill is converted from its hash form,
 * its header fields and staff entries are checked, and each staff entry is saved through
 * Gp_InsertWashCarBill. CheckVipJF runs after the base auditing step, and a default comment is
 * built from the first staff name and the car's plate number. Database calls share the inherited
 * dbHelper, with parameters added just before each call.
 */
using System;
using System.Data.SqlClient;
using Carpa;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Vch
{
    public class PassVchCarWashBill : PassVch
    {
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            Bill bill = PassVch_Helper.ConvertCarWashBill(hashBill);
            return bill;
        }

        protected override void CheckBillEnd()
        {
            base.CheckBillEnd();
            utils.CheckVipCardNo();
        }

        protected override void CheckBillIndex()
        {
            utils.CheckBillCode();// 校验并生成单据编码
            utils.FetchCheckeid();
            utils.CheckDType();
            utils.CheckEType();
            utils.CheckSType();                                    
            utils.CheckBTypeEx(bill.btypeid, bill.dealbtypeid);
            utils.CheckDepartment();
            utils.CheckAType();
            utils.CheckPreferenceMoney();
        }

        protected override void Auditing()
        {
            base.Auditing();            
            utils.CheckVipJF();
        }

        protected override void BillDetailSave()
        {

            foreach (EtypeDetail detail in bill.Details_Etype)
            {
                try
                {
                    int chvReturn = 0;
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@CheckE", bill.checke);
                    dbHelper.AddParameter("@ETypeID", detail.typeid);

                    // Each staff entry is saved with the bill number and checker. A return value
                    // of 3 is reported as the system not yet being opened for posting.
                    chvReturn = dbHelper.ExecuteReturnValueProcedure("Gp_InsertWashCarBill");
                    VchUtils.CheckError(chvReturn == 3, "系统还没有开账，不能过账！");
                }
                catch (Exception ex)
                {
                    // Any failure for an entry is reported through CheckSystemExceptionError with
                    // a fixed message.
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
        }

        protected override void CheckDetails()
        {
            // A bill needs at least one staff entry.
            VchUtils.CheckError(bill.Details_Etype == null || bill.Details_Etype.Count == 0, "洗车人员不能为空！");

            for (int i = 0; i < bill.Details_Etype.Count; i++)
            {
                EtypeDetail item = bill.Details_Etype[i];
                // Only entries after position checkindex are looked up; with checkindex 1, entries
                // 2 onward are checked. Each checked entry must appear in F_GetManDetailEType for
                // the current user with a TypeID other than 00001.
                if (bill.checkindex < i)
                {
                    string sql = "SELECT TOP 1 1 FROM F_GetManDetailEType(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid";
                    dbHelper.AddParameter("@typeid", item.typeid);
                    dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                    IHashObject result = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(result == null, "[ {0} ] 不是一个有效的内部职员，或者该职员不在您的管辖范围内！", item.fullname);
                }
            }
            bill.Ext.totalMoney = bill.totalmoney;
            // wxTotal is the number of staff entries, so three staff give 3.
            bill.wxTotal = bill.Details_Etype.Count;

        }

        protected override string AutoCreateComment()
        {
            string sql = "SELECT PlateNumber from QP_RepairAutoInfo where typeid=@ratypeid";
            dbHelper.AddParameter("@ratypeid", bill.ratypeid);
            IHashObjectList list = dbHelper.Select(sql);
            string platenumber = "";
            // The comment names the first staff member. When a plate number is found for ratypeid
            // it follows the {0}等为【{1}】洗车 pattern, otherwise {0}等洗车. With no staff it is empty.
            if (bill.Details_Etype.Count != 0)
            {
                if (list.Count != 0)
                {
                    platenumber = list[0]["platenumber"].ToString();
                    return string.Format("{0}等为【{1}】洗车", bill.Details_Etype[0].fullname, platenumber);
                }
                else
                {
                    return string.Format("{0}等洗车", bill.Details_Etype[0].fullname);
                }
            }
            else
            {
                return "";
            }
        }
    }
}
