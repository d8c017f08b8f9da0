/*
 * Fills the page context with two values: a copy of the shared base-info config entries under
 * "TypeName", and the number configuration from UserColumnEditService under "NumberType".
 */
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace Galbenia.XiWa.UI
{
	public class CustomReportFieldsConfigService : PageService
	{
		/// 初始化配置
		public override void Initialize()
		{
			base.Initialize();
			IHashObject hashTypeName = new HashObject();
			if(XWSettings.BaseInfoConfigs!=null){
				// Holding the dictionary's lock while copying keeps other code that locks it from
				// changing it mid-enumeration; if the configs are null, TypeName stays empty.
				lock (XWSettings.BaseInfoConfigs)
				foreach (var key in XWSettings.BaseInfoConfigs.Keys)
					hashTypeName.Add(key, XWSettings.BaseInfoConfigs[key]);
			}
			
			
			var userService = new UserColumnEditService();
			Context["NumberType"] = userService.GetNumberConfig();
			Context["TypeName"] = hashTypeName;
		}
	}
}
