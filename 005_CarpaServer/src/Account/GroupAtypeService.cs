/*
 * Backs a page for choosing account subjects into a group. The data source lists undeleted leaf
 * rows of atype in the user's branch whose Parid starts with '0000400003', each with a choose
 * column set to false. ChangGroupAtypeDetail saves the client's choices in one transaction. It
 * first calls FZInsertAtypeGroupDetail in Mode "D" for the current user, then calls it in Mode "A"
 * once for each submitted row. Any nonzero return value rolls the whole transaction back and is
 * returned to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Galbenia.Common;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    public class GroupAtypeService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // 多选会计科目页面
            this.Context["title"] = "会计科目分组选择";
            // ToString throws if the request has no mode parameter.
            this.Context["mode"] = this.PageParams["mode"].ToString();

            this.Context["GroupAtypeDataSource"] = new GroupAtypeDataSource(this.PageParams);
        }

        [Galbenia.Web.Ajax.WebMethod]
        public int ChangGroupAtypeDetail(IList data)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();

                    // The Mode "D" call runs before any row is sent, with an empty TypeID and a
                    // Check of 0, keyed by the current user id.
                    dbHelper.AddParameter("Mode", "D");
                    dbHelper.AddParameter("TypeID", "");
                    dbHelper.AddParameter("Check", 0);
                    dbHelper.AddParameter("Etypeid", AppUtils.UserInfo.UserID.ToString());
                    result = dbHelper.ExecuteReturnValueProcedure("FZInsertAtypeGroupDetail");

                    // A nonzero result here stops the save before any Mode "A" call is made.
                    if (result != 0)
                    {
                        dbHelper.RollbackTransaction();
                        return result;
                    }

                    // Each item must carry typeid and a bool choose; a missing or non-bool choose
                    // throws, and the catch block rolls back.
                    foreach (IHashObject groupAtypeHallDetail in data)
                    {
                        dbHelper.AddParameter("Mode", "A");
                        dbHelper.AddParameter("TypeID", groupAtypeHallDetail["typeid"].ToString());
                        // A choose of true is sent as Check 1 and false as Check 0.
                        dbHelper.AddParameter("Check", (bool)groupAtypeHallDetail["choose"] ? 1 : 0);
                        dbHelper.AddParameter("Etypeid", AppUtils.UserInfo.UserID.ToString());
                        result = dbHelper.ExecuteReturnValueProcedure("FZInsertAtypeGroupDetail");

                        if (result != 0)
                        {
                            dbHelper.RollbackTransaction();
                            return result;
                        }
                    }

                    // An empty data list still commits the Mode "D" call and returns 0.
                    dbHelper.CommitTransaction();
                    return result;
                }
                catch (Exception)
                {
                    dbHelper.RollbackTransaction();
                    throw;
                }
            }
        }
    }

    [Serializable]
    public class GroupAtypeDataSource : XWDbPagerDataSource
    {
        public GroupAtypeDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            GroupAtypeDataSourceHelper helper = new GroupAtypeDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
    }

    public class GroupAtypeDataSourceHelper
    {
        private DbHelper dbHelper;

        public GroupAtypeDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dt;
            string branchid;

            // Users with IsJmOperator see their own branch; everyone else sees the fixed branch
            // "0000100001".
            if (AppUtils.UserInfo.IsJmOperator)
            {
                branchid = AppUtils.UserInfo.BranchID;
            }
            else
            {
                branchid = "0000100001";
            }

            // The query keeps only leaf subjects (sonnum = 0) that are not deleted, belong to the
            // branch, and have '0000400003' as the first ten characters of Parid.
            dt = dbHelper.ExecuteSQL("select * from atype where deleted = 0 and sonnum = 0 "
                                    + " and branchid = '" + branchid + "' and left(Parid,10) = '0000400003'");

            // The column is added with the expression "False", so every row reports false until
            // the client sets its own value.
            dt.Columns.Add("choose", typeof(bool),"False");
            return dt;
        }
    }
}
