/*
 * A pager data processor whose after-join hook is overridden with an empty body, leaving the
 * joined table untouched.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stat
{
	[Serializable()]
	public class BtypeBuyBackListXWDbPagerDataProcessor : XWDbPagerDataProcessor
	{
		protected override void DoAfterJoin( Galbenia.Web.Script.DbHelper dbHelper, System.Data.DataTable table )
		{
			
		}
	}
}
