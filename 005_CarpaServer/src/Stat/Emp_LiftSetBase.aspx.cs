/*
 * Lists every row of the Expression table in a paged grid and deletes single rows by id through an
 * Ajax call. Initialize registers an EmpLiftSetDataSource built from the page parameters. When the
 * pager needs rows, that data source hands its DbHelper to EmpLiftSetHelper, which runs a fixed
 * query. The query does not read the page parameters. Del reports its outcome in a HashObject,
 * with re set to 0 or -1 and a message in msg.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;

namespace CarpaServer.Stat
{
	/// <summary>
	/// Emp_LiftSetBase 的摘要说明
	/// </summary>
	[NeedLogin]
	public class EmployeeLiftSetBaseService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			HashObject hs = new HashObject();

            Context["EmpLiftSetDataSource"] = new EmpLiftSetDataSource(PageParams);
		}

		#region 函数

        /// <summary>
        /// 删除方法,
        /// </summary>
        /// <param name="obj">用来传递公式属性</param>
        /// <returns></returns>
		[WebMethod]
		public HashObject Del(HashObject obj)
		{
			HashObject retObj = new HashObject();
			retObj["re"] = 0;
			retObj["msg"] = "";
			int Re = 0;
			// Re is the affected-row count. Zero means no row had that id, so the result becomes
			// re = -1 with the failure message.
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				// The id is passed as a SQL parameter rather than joined into the statement text.
				dbHelper.AddParameter("@id", obj["id"].ToString());
				Re = dbHelper.ExecuteNonQuerySQL("Delete from expression where [id] = @id");
                if (Re != 0)
                {
                    retObj["re"] = 0;
                    retObj["msg"] = "公式删除成功！";
                }
                else
                {
                    retObj["re"] = -1;
                    retObj["msg"] = "公式删除不成功！";
                }
			}
			return retObj;
		}
		#endregion
	}

    #region 数据源

    /// <summary>
    /// EmpLiftSetDataSource 的摘要说明
    /// </summary>
    [Serializable]
    public class EmpLiftSetDataSource : XWDbPagerDataSource
    {
        public EmpLiftSetDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            EmpLiftSetHelper helper = new EmpLiftSetHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
        }

    }
    #endregion

    #region 数据源处理

    public class EmpLiftSetHelper
    {
        private DbHelper dbHelper;
        public EmpLiftSetHelper(DbHelper dbHelper){
            this.dbHelper = dbHelper;
            // This sets the timeout on the caller's DbHelper instance, so it stays in force for
            // any later command run through that same helper.
            this.dbHelper.CommandTimeout = 2000;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            DataTable dt = new DataTable(); 
            
            // ISNULL turns a null Comment into an empty string, so that column never holds DBNull.
            dt = dbHelper.ExecuteSQL("SELECT ID,EtypeID,Sub,SubName,ISNULL(Comment,'') as Comment FROM  Expression " +
                                    "ORDER BY SubName,Sub");
            
            return dt;
        }
    }

    #endregion
}
