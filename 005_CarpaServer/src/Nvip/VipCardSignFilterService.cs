/*
 * Page service for the VIP card sign filter page; it requires login and adds nothing to the base
 * setup.
 */
using System.Web;

using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using CarpaServer;
using Galbenia.Web.Script;

namespace CarpaServer.Nvip
{
	///<summary>
	///VipCardSignFilter.aspx对应的ScriptService。
	///</summary>
	[NeedLogin]
	public class VipCardSignFilterService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
		}
	}
}
