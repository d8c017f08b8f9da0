using Galbenia.Web.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.QP.Stat
{
	/// <summary>
	/// 前台服务录单
	/// </summary>
	[NeedLogin]
	public class StatRecepationInputService : PageService
	{
		/// <summary>
		///前台服务录单初始化
		/// </summary>
		public override void Initialize()
		{
			// The page needs only the base initialization; there is no server state to prepare.
			base.Initialize();  
		}
	}
}
