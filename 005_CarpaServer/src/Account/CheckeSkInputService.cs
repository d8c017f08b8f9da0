/*
 * Prepares the receipt-entry window with each currency's cid, name (as cfullname) and rate in
 * accurrency and the SysData.IsForeignCurrency flag. The class is marked NoNeedLogin.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
	/// <summary>
	/// 描述：收款录入窗口
	/// </summary>
	[Galbenia.Web.Script.NoNeedLogin()]
	public class CheckeSkInputService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["accurrency"] = GetAC_CURRENCY();
			Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }
		private IHashObjectList GetAC_CURRENCY()
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				IHashObjectList list = dbHelper.Select("SELECT cid,fullname as cfullname,rate FROM AC_CURRENCY");
				return list;
			}
		}
	}
}
