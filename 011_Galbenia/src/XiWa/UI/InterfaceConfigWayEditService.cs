/*
 * Runs only the base PageService initialization and adds no context data or web methods of its
 * own.
 */
using System.Data.SqlClient;

using Carpa.Expressions;
using Galbenia.Web.UI;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script ;
namespace Galbenia.XiWa.UI
{
	/// <summary>
	/// 查询模板编辑界面的后台服务。
	/// </summary>
	public class InterfaceConfigWayEditService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
        }
	}
}
