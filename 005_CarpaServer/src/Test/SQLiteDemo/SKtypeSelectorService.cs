/*
 * A login-only type selector page whose Initialize adds nothing beyond the base PageService setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Test.SQLiteDemo
{
	[ NeedLogin ]
	public class SKtypeSelectorService : PageService
	{
		public override void Initialize ( )
		{
			base.Initialize ( );
			
		}
	}
}
