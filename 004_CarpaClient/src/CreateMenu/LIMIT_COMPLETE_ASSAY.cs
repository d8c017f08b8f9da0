/*
 * Shows BillJsInputAction modally by calling ExecuteModal on the action from ObjectFactory,
 * without using ActionFormEvent or _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 往来统计(原-收付款结算)
    /// </summary>
	public class LIMIT_COMPLETE_ASSAY :BaseMenu
	{
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(BillJsInputAction)).ExecuteModal();
        }
	}
}
