/*
 * Shows ProfitDetailInputAction modally. The generic ObjFty helpers build both the ActionFormEvent
 * (through NewT) and the page action (through New), and doExecuteModal then displays the page
 * against the _Form inherited from BaseMenu.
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
	/// 内购返利明细统计
	/// </summary>
	public class LIMIT_ADVANTAGE_GET_DETAILT_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjFty.NewT<ActionFormEvent>().
                doExecuteModal(ObjFty.New<ProfitDetailInputAction>(), _Form);

        }
    }
}
