/*
 * Backs a list page of employee rule bills. Initialize puts the date range, permission flags and
 * an EmpLiftRuleDataSource into Context, and Del deletes one bill through a stored procedure. The
 * data source fetches rows through EmpLiftRuleHelper, which calls Web_EmployeeRule with the
 * current user and the filters from the page parameters. It then relabels rows whose type ids are
 * "00000".
 */
using System;
using System.Data;
using System.Collections.Generic;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer;
using CarpaServer.Common;
using CarpaServer.Service;
using Galbenia.Common;
using System.Data.SqlClient;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class EmployeeLiftRuleBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // obj is an empty HashObject handed to the page as Context["obj"].
            HashObject obj = new HashObject();
            Context["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            Context["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            Context["EmpLiftRuleDataSource"] = new EmpLiftRuleDataSource(PageParams);
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            // The three Limit flags decide whether adding, editing and deleting are offered; Del
            // checks the delete flag again on the server.
            Context["newEnabled"] = Limit.LIMIT_EMPLOYEE_LIFT_RULE_ADD;
            Context["editEnabled"] = Limit.LIMIT_EMPLOYEE_LIFT_RULE_EDIT;
            Context["delEnabled"] = Limit.LIMIT_EMPLOYEE_LIFT_RULE_DEL;
            Context["obj"] = obj;
        }

        /// <summary>
        /// 删除按钮技术
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public HashObject Del(HashObject obj)
        {
            HashObject result = new HashObject();
            result["re"] = 0;
            result["msg"] = "单据删除成功";
            // Without delete permission, the reply is re -1 and the database is not touched.
            if (!Limit.LIMIT_EMPLOYEE_LIFT_RULE_DEL)
            {
                result["re"] = -1;
                result["msg"] = "没有删除单据的权限 ！";
                return result;
            }
            int iRe = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The return value of Gp_DeleteRuleBill decides the reply. 0 keeps the success
                // message, -2 means the bill is already audited or executed, and any other
                // non-zero value is a general failure; re carries the value in every non-zero
                // case.
                iRe = dbHelper.ExecuteReturnValueProcedure("Gp_DeleteRuleBill", obj["billnumberid"].ToString());

                if (iRe != 0)
                {
                    result["re"] = iRe;
                    if (iRe == -2)
                    {
                        result["msg"] = "该单据已审核或执行，不允许删除 ！";                        
                    }
                    else
                    {
                        result["msg"] = "单据删除失败 ！";
                    }                 
                }
            }

            return result;
        }
    }
    [Serializable]
    public class EmpLiftRuleDataSource : XWDbPagerDataSource
    {
        public EmpLiftRuleDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // ifhidebill is forced to "0" whatever the page sent; it is the last argument the
            // helper passes to the procedure.
            queryParams["ifhidebill"] = "0";
        }

        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
            // For a typeid of "00000", the row gets usercode "0" and the all-goods name; for an
            // etypeid of "00000", it gets the all-handlers name. The comparison ignores case.
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row["typeid"].ToString().ToLower() == "00000")
                    {
                        row["typeid_usercode"] = "0";
                        row["typeid_fullname"] = "全部商品";
                    }
                    if (row["etypeid"].ToString().ToLower() == "00000")
                    {                        
                        row["etypeid_fullname"] = "全部经手人";
                    }                   
                }
            }
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The long timeout is set on the same dbHelper that the helper below runs the
            // procedure on.
            dbHelper.CommandTimeout = 2000;// 设置超时
            EmpLiftRuleHelper bh = new EmpLiftRuleHelper(dbHelper);
            return bh.DoQuery(queryParams);
        }
        
        /// <summary>
        /// Left empty, so the list gets no summary items.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
        }
    }

    public class EmpLiftRuleHelper
    {
        private DbHelper dbHelper;
        public EmpLiftRuleHelper(DbHelper dbHelper) 
        {
            // Keeps the DbHelper it is given and runs its query on it.
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            DataTable dt = new DataTable();

            // Arguments are positional: the user id comes first, then the filters in the order
            // shown, so moving an entry changes which procedure parameter it fills.
            dt = dbHelper.ExecuteProcedure("Web_EmployeeRule",
            new object[] { UserInfo.UserID,
                queryParams["startdate"],//0
                queryParams["enddate"],//1
                queryParams["billStatus"],//2
                queryParams["billCode"],//3
                queryParams["ptypeid"],//4
                queryParams["etypeid"],//5
                queryParams["etypeid1"],//6
                queryParams["comment"],//7
                queryParams["ifhidebill"],//8
                });
            return dt;
        }

    }
}
