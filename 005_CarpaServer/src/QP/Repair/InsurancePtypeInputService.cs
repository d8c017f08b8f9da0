/*
 * Insurance parts input page; Initialize sets typename to rmbtype when UserConfig.BtypeAll is on,
 * otherwise to rmjtype.
 */
using System.Web;
using System.Web.Services;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Repair{
	/// <summary>
	/// 保险配件平台配件往来录入
	/// </summary>
	[NeedLogin]
	public class InsurancePtypeInputService : PageService{

		public override void Initialize()
		{
			base.Initialize();
            Context["typename"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
		}

	}
}
