/*
 * Page service marked NoNeedLogin, unlike its neighbours, with only base initialization.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.QP.Vch
{
	/// <summary>
	/// brokerageInputService 的摘要说明
	/// </summary>
	[NoNeedLogin]
    public class brokerageInputService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
		}
    }
}
