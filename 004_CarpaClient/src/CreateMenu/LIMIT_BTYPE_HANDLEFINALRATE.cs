/*
 * Shows ExchangeDealAction modally. The generic ObjFty helpers build both the ActionFormEvent and
 * the page action, and doExecuteModal displays the page with the _Form inherited from BaseMenu.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Account;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.CreateMenu;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 往来单位折扣率处理
	/// </summary>
	public class LIMIT_BTYPE_HANDLEFINALRATE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjFty.NewT<ActionFormEvent>().
                doExecuteModal(ObjFty.New<ExchangeDealAction>(), _Form); 
        }
    }
}
