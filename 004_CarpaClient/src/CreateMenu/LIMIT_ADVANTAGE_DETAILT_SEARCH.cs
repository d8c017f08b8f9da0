/*
 * Opens RebatesDetailInputAction modally using the generic ObjFty helpers instead of
 * ObjectFactory. NewT yields the ActionFormEvent and New yields the page action, which
 * doExecuteModal shows with the inherited _Form.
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
	/// 扣率明细统计
	/// </summary>
	public class LIMIT_ADVANTAGE_DETAILT_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjFty.NewT<ActionFormEvent>().
                doExecuteModal(ObjFty.New<RebatesDetailInputAction>(), _Form);

        }
    }
}
