/*
 * Page service whose one web method returns the number configuration by delegating to a new
 * UserColumnEditService created on every call.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace Galbenia.XiWa.UI
{
	/// <summary>
	/// 自定义项页面服务
	/// </summary>
    public class CustomFieldService : PageService
	{
		#region 自定义项页面数据

		public override void Initialize()
		{
			base.Initialize();
		}
        [WebMethod]
        public IHashObject GetNumberConfig()
        {
            UserColumnEditService editservice = new UserColumnEditService();
            return editservice.GetNumberConfig();
        }

		#endregion
	}
}
