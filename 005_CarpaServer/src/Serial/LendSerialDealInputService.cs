/*
 * Sets the counterparty type (3) and its label for the lend serial-number input page.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Serial 
{
    [NeedLogin]
	public class LendSerialDealInputService : PageService
	{
		public override void Initialize ()
		{
			base.Initialize ();

            Context["btypeall"]=3;//往来类型
            Context["btypename"] = "往来单位：";//往来类型：
		}
	}
}
