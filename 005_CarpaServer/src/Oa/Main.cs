/*
 * Sends logged-in users to portal.asp with a tick-count query value, their URL-encoded name and
 * id, and the session connection string extended with an OLE DB provider.
 */
using System;
using Galbenia.Web.Script;

namespace CarpaServer.Oa 
{	
	[NeedLogin]
	public class Main : Page 
	{
		public override void Initialize(){
			string conn=AppUtils.UserInfo.ConnectionString+";Provider=SQLOLEDB.1";
			Redirect(string.Format("portal.asp?TimeCheckPoint={0}&userName={1}&userID={2}&conn={3}",DateTime.Now.Ticks,HttpContext.Server.UrlEncode(AppUtils.UserInfo.UserName),HttpContext.Server.UrlEncode(AppUtils.UserInfo.UserID),conn));
			base.Initialize();
		}
	}
}
