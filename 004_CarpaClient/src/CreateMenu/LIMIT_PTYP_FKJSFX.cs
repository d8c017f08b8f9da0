/*
 * Opens PTypeJsCxInputAction modally with "ntype" = "1". LIMIT_PTYP_SKJSFX opens the same action
 * with "0".
 */
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 供应商往来统计
    /// </summary>
	public class LIMIT_PTYP_FKJSFX:BaseMenu
	{
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.PTypeJsCxInputAction));
            ac.PageParams["ntype"] = "1";
            ac.ExecuteModal();
        }
	}
}
