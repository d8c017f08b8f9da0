/*
 * Page service for reach-day VIP alerts; besides the paged source it returns the rows of a pager's
 * table, reduced to phone and name, for sending short messages.
 */
namespace CarpaServer.QP.Nvip
{
	using System.Data;

	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;


	
	[NeedLogin]
	public class VipMReachdayALertService : DbPageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["MReachdayALertDataSource"] = new RALertBaseSource(PageParams);
		}

		/// <summary>
		/// 获取全部数据集以供发送短信息
		/// </summary>
		/// <returns></returns>
		[WebMethod]
		public IHashObjectList getAllDataTable(string PagerId)
		{
			IHashObjectList dataRow = new HashObjectList();
			// Each row of the pager's table must have btel and bname columns.
			foreach (DataRow row in GetDbPagerDataTable(PagerId).Rows)
			{
				var rows = new HashObject();
				rows["btel"] = row["btel"];
				rows["bname"] = row["bname"];
				dataRow.Add(rows);
			}
			return dataRow;
		}
	}
}
