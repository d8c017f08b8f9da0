/*
 * Backs a page for adding and editing sale plan rows in the SalePlanConfig table. Initialize
 * copies the page parameters into the context and marks the page read-only once a plan is
 * referenced from SalePlanBill. CheckConfig reports a name clash for new plans; SaveConfig inserts
 * without checking, while EditConfig runs its own clash check before updating. Every query is
 * built with string.Format, with text values passed through EscapeSql and dates written as
 * yyyy-MM-dd literals.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;


namespace CarpaServer.SalePlan
{
    [NeedLogin]
    public class SalePlanEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["editData"] = PageParams;
            // readOnly is true when CheckEdit finds a bill that already uses this plan.
            Context["readOnly"] = CheckEdit(PageParams);
            // An empty parameter set means a new plan, so the add title is chosen; any parameters
            // mean an existing plan is being edited.
            Context["title"] = PageParams.Count == 0 ? "新增零售计划" : "修改零售计划";
        }
        [WebMethod]
        public int CheckConfig(IHashObject configData)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    string sql = "select SalePlanID from SalePlanConfig where SalePlanName='{0}'";
                    // EscapeSql doubles each single quote, so a name like O'Neil becomes O''Neil
                    // inside the quoted literal.
                    string name = EscapeSql(configData.GetValue<string>("saleplanname"));
                    sql = string.Format(sql, name);
                    int n=dbHelper.ExecuteIntSQL(sql);
                    // Any nonzero result is taken as an existing plan with that name, giving 1 for
                    // a clash and 0 when the name is free.
                    if (n!=0)
                    {
                        return 1;
                    }
                    return 0;
                }
                catch (Exception ex)
                {
                    // Rethrowing with only the message keeps the text but drops the original
                    // exception type and stack trace.
                    throw new Exception(ex.Message);
                }
            }
        }
        

        [WebMethod]
        public void SaveConfig(IHashObject configData)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                try
                {
                    string name = EscapeSql(configData.GetValue<string>("saleplanname"));
                    string start = configData.GetValue<DateTime>("startdate").ToString("yyyy-MM-dd");
                    string end = configData.GetValue<DateTime>("enddate").ToString("yyyy-MM-dd");
                    string c = EscapeSql(configData.GetValue<string>("comment"));
                    // The current user's ID is stored as EtypeID on the new row.
                    string etypeid = EscapeSql(AppUtils.UserInfo.UserID);
                    string sql = "insert into SalePlanConfig(SalePlanName,StartDate,EndDate,Comment,EtypeID)" +
                        "values('{0}','{1}','{2}','{3}','{4}')";
                    sql = string.Format(sql, name, start, end, c, etypeid);
                    int n=dbHelper.ExecuteNonQuerySQL(sql);
                    // Commits only if the insert affected at least one row; otherwise the
                    // transaction is rolled back.
                    if (n > 0)
                        dbHelper.CommitTransaction();
                    else
                        dbHelper.RollbackTransaction();
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    throw new Exception(ex.Message);
                }
            }
        }
        /// <summary>
        /// Returns true when the plan ID also appears in SalePlanBill, meaning bills already use
        /// the plan; Initialize stores this as the read-only flag.
        /// </summary>
        public bool CheckEdit(IHashObject configData)
        {
            int planid = configData.GetValue<int>("saleplanid");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    string sql = "select SalePlanID from SalePlanConfig where SalePlanID={0} and SalePlanID " +
                        " in (select SalePlanID from SalePlanBill)";
                    sql = string.Format(sql, planid);
                    int n = dbHelper.ExecuteIntSQL(sql);
                    if (n == 0)
                    {
                        return false;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }
        [WebMethod]
        public int EditConfig(IHashObject configData)
        {
            int planid = configData.GetValue<int>("saleplanid");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                try
                {
                    // Only the name is trimmed here, unlike in SaveConfig, so " A " is both
                    // checked and stored as "A".
                    string name = EscapeSql(configData.GetValue<string>("saleplanname").Trim());//去掉输入的空格
                    string start = configData.GetValue<DateTime>("startdate").ToString("yyyy-MM-dd");
                    string end = configData.GetValue<DateTime>("enddate").ToString("yyyy-MM-dd");
                    string c = EscapeSql(configData.GetValue<string>("comment"));
                    string sql = "update SalePlanConfig set SalePlanName='{0}',StartDate='{1}',EndDate='{2}'," +
                        "Comment='{3}' where SalePlanID={4}";
                    // Excludes the plan's own row, so keeping the same name on edit does not count
                    // as a clash.
                    string sql1= "select SalePlanID from SalePlanConfig where SalePlanName='{0}' and SalePlanID <> {1}";
                    sql = string.Format(sql, name, start, end, c, planid);
                    sql1 = string.Format(sql1, name,planid);
                    int n = dbHelper.ExecuteIntSQL(sql1);
                    // Returns 1 before the update runs when another plan already has this name.
                    if(n!=0)
                    {
                        return 1;
                    }
                    int m = dbHelper.ExecuteNonQuerySQL(sql);
                    // Return codes: 0 means the row was updated and committed, 2 means no row
                    // matched the ID and the transaction was rolled back.
                    if (m > 0)
                    {
                        dbHelper.CommitTransaction();
                        return 0;
                    }
                    else
                    {
                        dbHelper.RollbackTransaction();
                        return 2;
                    }
                    
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// Null passes through as null, and string.Format then inserts it as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
