/*
 * Requires login and hands the page the current user as an etypeInfo object, with the user ID as
 * etypeid and the user name as efullname.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Runtime.Remoting.Messaging;

namespace CarpaServer.Stock
{
	[NeedLogin]
	public class StockStatusDetailConditionService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

            IHashObject etypeInfo = new HashObject();
            etypeInfo["etypeid"] = UserInfo.UserID;
            etypeInfo["efullname"] = UserInfo.UserName;

            Context["etypeInfo"] = etypeInfo;
		}
	}
}
