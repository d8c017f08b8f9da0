/*
 * Work group page; Initialize publishes a WorkGroupDataSource under the context key
 * ETypeItemsDataSource.
 */
using System.Web;
using System.Web.Services;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Vch{
	/// <summary>
	/// WorkGroupService 的摘要说明
	/// </summary>
	[NeedLogin]
	public class WorkGroupService : PageService{

		public override void Initialize()
		{
			base.Initialize();
			Context["ETypeItemsDataSource"] = new WorkGroupDataSource(PageParams);
		}


	}
}
