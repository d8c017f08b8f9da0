/*
 * Supplies bill auditing detail rows and labels each one for display. The constructor sets fixed
 * filter and sort keys on the page parameter hash. DoQuery runs the detail procedure, adds four
 * text columns, and fills them for each row with the bill state, audit type text, the current
 * operator's check state and a colour.
 */
namespace CarpaServer.Auditing
{
    using System;
    using System.Data;
    using Galbenia.Web.Script;
    using Galbenia.XiWa;
    using Galbenia.XiWa.Script;

    [Serializable]
    public class AuditingBillCxDetailDataSource : XWDbPagerDataSource
    {
        public AuditingBillCxDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            // The employee, code and comment filters are emptied and IfAudit is set to "0",
            // overwriting any values the page supplied.
            queryParams["etypeid"] = "";
            queryParams["billcode"] = "";
            queryParams["comment"] = "";
            queryParams["IfAudit"] = "0";
            queryParams["sortfield"] = "billdate";
            queryParams["sorttype"] = "1";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Gp_BillAuditingQueryDetail", queryParams);
            int check = 3;//不通过0,通过1,待审核2,无权限3
            String ifaudit = "";
            dt.Columns.Add("billstate", typeof(string));
            dt.Columns.Add("nauditingtype", typeof(string));
            dt.Columns.Add("usercheckstate", typeof(string));
            dt.Columns.Add("bgColor", typeof(string));
            foreach(DataRow dr in dt.Rows)
            {
                // An ifaudit of "0" means pending and "1" means passed; any other value, including
                // "-1", is shown as failed.
                if(dr["ifaudit"].ToString().Trim() == "0")
                    dr["billstate"] = "待审核";
                else if(dr["ifaudit"].ToString().Trim() == "1")
                    dr["billstate"] = "审核通过";
                else
                    dr["billstate"] = "审核不通过";

                dr["nauditingtype"] = AuditingUtils.CheckAuditType(Convert.ToInt32(dr["auditingtype"]));

                // For special-auditor bill types, the operator's state mirrors the bill's ifaudit:
                // "1" passes, "-1" fails, and anything else is pending. The colour is green only
                // when the bill has passed and is never red.
                if(AuditingUtils.IsSpecialAuditer(Convert.ToInt32(dr["billtype"].ToString())))
                {
                    ifaudit = dr["ifaudit"].ToString().Trim();
                    if(ifaudit == "1")
                        check = 1;
                    else if(ifaudit == "-1")
                        check = 0;
                    else
                        check = 2;
                    if(dr["ifaudit"].ToString().Trim() == "1")
                        dr["bgColor"] = "green";
                    else
                        dr["bgColor"] = "black";
                }
                else
                {
                    // For other bills, the operator's own result is looked up for each bill; 0
                    // shows red, 1 green and any other value black.
                    check = AuditingUtils.CheckBillIsCheckedForOperatorCx(Convert.ToInt32(dr["billnumberid"].ToString()), Convert.ToInt32(dr["billtype"].ToString()));
                    if(check == 0)
                        dr["bgColor"] = "red";
                    else if(check == 1)
                        dr["bgColor"] = "green";
                    else
                        dr["bgColor"] = "black";
                }

                switch(check)
                {
                    case 0:
                        dr["usercheckstate"] = "审核不通过";
                        break;
                    case 1:
                        dr["usercheckstate"] = "审核通过";
                        break;
                    case 2:
                        dr["usercheckstate"] = "待审核";
                        break;
                    case 3:
                        dr["usercheckstate"] = "无审核权限";
                        break;
                    // An unexpected code, for example 5, is labelled as no auditing permission,
                    // the same as 3.
                    default:
                        dr["usercheckstate"] = "无审核权限";
                        break;
                }
            }
            return dt;
        }
    }
}
