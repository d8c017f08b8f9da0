/*
 * Pager data processor for the card type change query that overrides the after-join step with an
 * empty body.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Nvip
{
	/// <summary>
	/// 会员卡种修改查询
	/// </summary>
	[Serializable]
	public class QpVipCardTypeChangeQueryXWDbPagerDataProcessor : XWDbPagerDataProcessor
	{
		protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
		{

		}
	}
}
