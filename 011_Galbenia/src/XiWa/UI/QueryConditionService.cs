/*
 * At initialization, loads the query config named by the configGuid page parameter through
 * XWDataService.GetQueryConfig and adds it to the context data under config.
 */
using System.Data.SqlClient;
using System.Data;

using Carpa.Expressions;
using Galbenia.Web.UI;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script ;

namespace Galbenia.XiWa.UI
{
	/// <summary>
	/// 查询条件编辑页面的后台服务。
	/// </summary>
	public class QueryConditionService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			this.Context.Data.Add( "config", new XWDataService().GetQueryConfig( this.PageParams.GetValue<string>( "configGuid" ) ) );
		}
	}

}
