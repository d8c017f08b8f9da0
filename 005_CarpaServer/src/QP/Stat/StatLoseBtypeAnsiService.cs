/*
 * Lost-customer analysis page; Initialize only publishes a StatLoseBtypeAnsiDataSource built from
 * the page parameters.
 */
using System.Web;
using System.Web.Services;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Stat{
	/// <summary>
	/// StatLoseBtypeAnsiService 的摘要说明
	/// </summary>
	[NeedLogin]
	public class StatLoseBtypeAnsiService : PageService{

		public override void Initialize()
		{
			base.Initialize();
			Context["StatLoseBtypeAnsiDataSource"] = new StatLoseBtypeAnsiDataSource(PageParams);
		}

	}
}
