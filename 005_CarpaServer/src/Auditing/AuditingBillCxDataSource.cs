/*
 * Paged bill-auditing query. The constructor sets the operator to the current user and overwrites
 * the employee, code, type, comment and unit filters with blanks and IfAudit with 0. DoQuery runs
 * Gp_BillAuditingQuery and adds a text column translated from each row's auditingtype, and the
 * summary reports a bill count.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Auditing
{
    [Serializable]
    public class AuditingBillCxDataSource : XWDbPagerDataSource
    {
        public AuditingBillCxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["ETypeID"] = "";
            queryParams["BillCode"] = "";
            queryParams["BillType"] = "";
            queryParams["Comment"] = "";
            queryParams["IfAudit"] = 0;
            queryParams["BTypeID"] = "";
            queryParams["KTypeID"] = "";

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable result = AppUtilsFunction.ExecuteProcedure("Gp_BillAuditingQuery", queryParams);
            result.Columns.Add("nauditingtype", typeof(String));
            foreach (DataRow row in result.Rows)
            {
                // A null auditingtype makes Convert.ToInt32 throw, because DBNull cannot be
                // converted.
                row["nauditingtype"] = AuditingUtils.CheckAuditType(Convert.ToInt32(row["auditingtype"]));
            }

            return result;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("billcount");      //合计单据数量
        }


    }
}
