/*
 * Opens PTypeJsCxInputAction modally with "ntype" = "0". LIMIT_PTYP_FKJSFX uses the same action
 * with "1".
 */
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 零售商往来统计
    /// </summary>
	public class LIMIT_PTYP_SKJSFX:BaseMenu
	{
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(PTypeJsCxInputAction));
            ac.PageParams["ntype"] = "0";
            ac.ExecuteModal();
        }
	}
}
