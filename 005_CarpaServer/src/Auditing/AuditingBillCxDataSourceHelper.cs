/*
 * Runs the bill-auditing procedure with the user, the start and end dates and fixed blank filters.
 * It then adds a nauditingtype text column derived from each row's auditingtype through
 * AuditingUtils.CheckAuditType.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Auditing
{
    public class AuditingBillCxDataSourceHelper
    {
        private DbHelper dbHelper;

        public AuditingBillCxDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // Arguments are positional, so their order must match the procedure's parameter list.
            // The seven trailing values are fixed blanks plus one zero.
            DataTable result = dbHelper.ExecuteProcedure("Gp_BillAuditingQuery",
                new object[]{
                    UserInfo.UserID,
                    queryParams["startdate"],
                    queryParams["enddate"],
                    "","","","",0,"",""
                });
            return GetResultDataTable(result);
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            dt.Columns.Add("nauditingtype", typeof(String));
            foreach (DataRow row in dt.Rows)
            {
                row["nauditingtype"] = AuditingUtils.CheckAuditType(Convert.ToInt32(row["auditingtype"]));
            }

            return dt;
        }
    }
}
