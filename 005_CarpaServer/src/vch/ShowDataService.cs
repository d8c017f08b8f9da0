/*
 * Declares a login-only page service whose initialization only runs the base page setup.
 */
using Carpa;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;

namespace CarpaServer.Vch
{
	/// <summary>
	/// 查询列表
	/// </summary>
	[NeedLogin]
	public class ShowDataService : PageService
	{
		public override void Initialize()
		{
			base.Initialize ();
		}
	}
}
