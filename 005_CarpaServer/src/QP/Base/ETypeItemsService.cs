/*
 * Work-group list page: Initialize publishes a paged data source that lists groups through a
 * stored procedure. Its web methods delete a group together with its member rows, and test whether
 * an ID is free.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Base
{
    #region  Service代码
    [NeedLogin]
    public class ETypeItemsService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["ETypeItemsDataSource"] = new ETypeItemsDataSource(this.PageParams);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ID">班组ID</param>
        [WebMethod, NeedSyncProxy]
        public int Del(string ID)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Both deletes run in one transaction, so a group and its member rows are
                // committed together. The method returns 0 whenever no exception occurs.
                db.BeginTransaction();
                db.AddParameter("@id", ID);
                db.ExecuteNonQuerySQL("DELETE dbo.QP_WorkGroup WHERE ID=@id   DELETE dbo.QP_WorkGroup_Person WHERE WorkGroupID=@id");
                db.CommitTransaction();
            }
            return 0;
        }

        [WebMethod, NeedSyncProxy]
        public bool IfHave(string typeid)
        {
            // True when no QP_WorkGroup row has this id.
            return BaseUtils.IfHavedata(typeid, "id", "QP_WorkGroup");
        }

    }

    [Serializable]
    public class ETypeItemsDataSource : XWDbPagerDataSource
    {
        public ETypeItemsDataSource(IHashObject pageParams)
            :
            base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // The current session user is added under OperatorId before QP_QueryWorkGroupList
            // receives these parameters.
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("QP_QueryWorkGroupList", queryParams);
        }
    }
    #endregion
}
