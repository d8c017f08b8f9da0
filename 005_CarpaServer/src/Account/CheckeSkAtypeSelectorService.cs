/*
 * Serves a logged-in page with the accounts the current user may see. Initialize runs the query
 * once and stores the list in the page context under strStockList, with an extra first entry for
 * all accounts.
 */
using Carpa;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Account
{
	/// <summary>
	/// 查询账户列表
	/// </summary>
	[NeedLogin]
	public class CheckeSkAtypeSelectorService : PageService
	{

		public override void Initialize()
		{
			base.Initialize ();

			Context["strStockList"] = GetAtypeList();
		}

		public IHashObjectList GetAtypeList()
		{
			string strSql = @"SELECT nid AS typeid,FullName FROM ac_items WHERE  (nid IN (SELECT nid FROM F_GetManDetailAType(@UserID)))";
			strSql += "order by usercode ";

			using( DbHelper dbHelper = AppUtils.CreateDbHelper() )
			{
				dbHelper.AddParameter("@UserID", UserInfo.UserID);
				IHashObjectList tb = dbHelper.Select(strSql);
				IHashObject row = new HashObject();
				row["typeid"] = "";
				row["fullname"] = "全部账户";
				// The blank-id row is inserted at index 0, so it comes ahead of the query rows,
				// which are sorted by usercode.
				tb.Insert(0, row );

				return tb;
			}
			
		}
	}
}
