/*
 * A login-only cargo page whose Initialize adds nothing beyond the base PageService setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
	//货位管理
	[ NeedLogin ]
	public class CargoDistributeinputService : PageService
	{
		public override void Initialize ( )
		{
			base.Initialize ( );
		}
	}
}
