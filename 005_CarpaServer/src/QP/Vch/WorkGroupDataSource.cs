/*
 * Paged data source for the work group list. DoQuery hands its query to WorkGroupDataSourceHelper,
 * which calls QP_QueryWorkGroupList with the current user id as its only argument and returns the
 * table unchanged.
 */
using System;
using System.Collections.Generic;
using System.Web;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.QP.Vch {
	/// <summary>
	/// 工作组列表
	/// </summary>
	[Serializable]
	public class WorkGroupDataSource : XWDbPagerDataSource {
		public WorkGroupDataSource(IHashObject pageParams)
			:base(UserInfo.ConnectionString) {
			queryParams = pageParams;
		}

		protected override System.Data.DataTable DoQuery(DbHelper dbHelper) {            
            WorkGroupDataSourceHelper helper = new WorkGroupDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
		}
	}

    public class WorkGroupDataSourceHelper 
    {
        private Galbenia.Web.Script.DbHelper dbHelper;

        public WorkGroupDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// The queryParams argument is not read; the procedure receives only UserInfo.UserID,
        /// matching the single OperatorId parameter in the trailing comment block.
        /// </summary>
        public System.Data.DataTable DoQuery(System.Collections.Generic.IDictionary<string, object> queryParams)
        {
            return GetResultTable(dbHelper.ExecuteProcedure("QP_QueryWorkGroupList",
                new Object[]{UserInfo.UserID}));
        }

        /// <summary>
        /// Returns the table it is given.
        /// </summary>
        public System.Data.DataTable GetResultTable(System.Data.DataTable dt)
        {
            return dt;
        }
    }
}
/*
Function.SP.BaseCall="QP_QueryWorkGroupList"
Function.SP.Params=["OperatorId"]
Function.SP.ParamFields=["OperatorId"]
*/

/*CarpaServer.QP.Vch.WorkGroupDataSourceHelper*/
