/*
 * Backs a page that lists rule groups for setting or selecting them, deletes a group, and returns
 * a group's detail rows. Initialize uses the Mode page parameter to choose the title and button
 * visibility, and puts a paged data source in the context. GroupDataSource passes its stored page
 * parameters to GroupDataSourceHelper for each query, but the helper does not read them and lists
 * every PHGroupMain row.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;



namespace CarpaServer.PH
{
	public class BCTypePHRuleSetService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			// Only Mode "Set" selects the setting title; any other Mode value selects the
			// selection title.
			Context[ "title" ] = PageParams.GetValue<string>("Mode") == "Set" ? "配货规则组设置" : "配货规则组选择";
			Context["ButtonVisible"] = (PageParams.GetValue<string>("Mode") == "Set"? true : false);
			Context[ "GroupDataSource" ] = new GroupDataSource(this.PageParams);
		}

		
		[WebMethodAttribute]
		public int DeleteData(string groupid)
		{
			using(DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				try
				{
					// Both deletes share one transaction, so the main row and its detail rows are
					// removed together or not at all.
					dbHelper.BeginTransaction();
					dbHelper.AddParameter("@groupid", groupid);
					dbHelper.ExecuteNonQuerySQL("DELETE FROM PHGroupMain WHERE PHGroupId = @groupid" 
						+ " DELETE FROM PHGroupDetail WHERE PHGroupId = @groupid");
					dbHelper.CommitTransaction();
					// Returns 0 on success; any exception rolls back and returns 1.
					return 0;
				}
				catch (Exception)
				{
					dbHelper.RollbackTransaction();
					return 1;
				}
			}
		}

		[WebMethodAttribute]
		public IList GetDetailData(string PHGroupID)
		{
			using (DbHelper helper = AppUtils.CreateDbHelper())
			{
				helper.AddParameter("@PHGroupID", PHGroupID);
				// The join with FN_GetPowerRangeBCList, keyed by the current user's ID, keeps only
				// detail rows whose branch that function returns for this user.
				return AppUtils.ConvertDataTableToList(
					helper.ExecuteSQL(
					@"SELECT a.PHGroupId,a.BranchId,a.proportion,b.UserCode,b.FullName "
					+ @"FROM PHGroupDetail a INNER JOIN FN_GetPowerRangeBCList('" + AppUtils.UserInfo.UserID + "','') b ON b.BranchID = a.BranchId WHERE PHGroupId = @PHGroupID ORDER BY a.branchid"));
			}
		}
	}

	[Serializable]
	public class GroupDataSource : DbPagerDataSource
	{
		public GroupDataSource(IHashObject pageParams)
			: base(AppUtils.UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			GroupDataSourceHelper helper = new GroupDataSourceHelper(dbHelper);
			return helper.DoQuery(queryParams);
		}
	}

	public class GroupDataSourceHelper
	{
		private DbHelper dbHelper;
		public GroupDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}
		public DataTable DoQuery(IHashObject queryParams)
		{
			return GetResultDataTable( dbHelper.ExecuteSQL(
				@"SELECT PHGroupId,UserCode,Name,Comment "
				+ @"FROM PHGroupMain ORDER BY PHGroupId"));
		}

		public DataTable GetResultDataTable(DataTable dt)
		{
			// Returns the query result unchanged.
			return dt;
		}
	}
}
