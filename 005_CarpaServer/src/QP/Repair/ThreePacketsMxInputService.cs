/*
 * Login-protected input page whose Initialize derives view flags from the required ntype parameter
 * and chooses type names from UserConfig.BtypeAll.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
	/// <summary>
	/// ThreePacketsMxInputService 的摘要说明
	/// </summary>
    [NeedLogin]
	public class ThreePacketsMxInputService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
            // Only ntype "items" selects the first title; every other value, including "ptype",
            // gets the second. A value that is neither leaves both flags below false.
            Context["title"]= (PageParams["ntype"].ToString()=="items" ? "项目" : "材料");
            Context["items"] = PageParams["ntype"].ToString() == "items";
            Context["ptype"] = PageParams["ntype"].ToString() == "ptype";
            Context["sbtypename"] = UserConfig.BtypeAll ? "rmbtype" : "rmgtype";
            Context["typename"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
		}
	}
}
