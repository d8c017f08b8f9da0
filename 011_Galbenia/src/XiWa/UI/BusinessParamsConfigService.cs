/*
 * Web service that looks up a named provider in XWSettings.BusinessDataProviders and returns its
 * GetParams result unchanged.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace Galbenia.XiWa.UI
{
	public class BusinessParamsConfigService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		[WebMethod, NeedSyncProxy]
		public object GetBusinessDataParams(string businessDataName)
		{
			IXWBusinessDataProvider businessData = XWSettings.BusinessDataProviders[businessDataName];
			object dataParams = businessData.GetParams();
			return dataParams;
		}
	}
}
