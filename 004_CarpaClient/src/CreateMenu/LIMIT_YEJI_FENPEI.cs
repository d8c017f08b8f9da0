/*
 * Opens PerformanceDistributionBillInputAction modally with "notre" = "0" in its PageParams.
 * ExecuteModal is called on the action directly, so neither ActionFormEvent nor the inherited
 * _Form is involved.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Sale;
using CarpaClient.Account;


namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 业绩分配
	/// </summary>
	public class LIMIT_YEJI_FENPEI : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(PerformanceDistributionBillInputAction));
            ac.PageParams["notre"] = "0";
            ac.ExecuteModal();
        }
    }
}
