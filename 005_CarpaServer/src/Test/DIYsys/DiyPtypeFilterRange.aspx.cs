/*
 * A login-only DIY filter range page whose Initialize adds nothing beyond the base PageService
 * setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Test.DIYsys
{
	[ NeedLogin ]
	public class DiyPtypeFilterRangeService : PageService
	{
		public override void Initialize ( )
		{
			base.Initialize ( );
		}
	}
}
