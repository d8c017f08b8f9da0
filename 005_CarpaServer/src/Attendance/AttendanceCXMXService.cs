/*
 * Configures the attendance detail query page: it names the pager source, the procedure and the
 * summed fields, adds the operator id, and gives the page two permission limits. The attached
 * processor overrides the after-join step with an empty body.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Attendance
{
	/// <summary>
	/// 考勤查询明细
	/// </summary>
    [NeedLogin]
	public class AttendanceCXMXService : XWDbQueryPageService
	{
		public override void Initialize()
		{
			base.Initialize();
			PagerDataSourceName = "AttendanceCXMXDataSource";
			ProcedureName = "Web_QueryAttendanceCXMX";
			QueryParams["OperatorId"] = UserInfo.UserID;
			QueryParams["stypeid"] = QueryParams.GetValue<string>("stypeid");
			SummaryFields = "leavetime,worktime";
			Context["qingjia"] = Limit.LIMIT_TIMEWORK_ADDHOLODAY;
			Context["buka"] = Limit.LIMIT_TIMEWORK_NEWCARD;
			PagerDataProcessor = new AttendanceCXMXXWDbPagerDataProcessor();
		}

	}

	/// <summary>
	/// 考勤查询明细
	/// </summary>
	[Serializable()]
	public class AttendanceCXMXXWDbPagerDataProcessor : XWDbPagerDataProcessor
	{
		/// <summary>
		/// Empty body, so no extra step runs here after the join.
		/// </summary>
		protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
		{
		}
	}
}
