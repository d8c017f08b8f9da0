/*
 * Opens BrandYsyfCXInputAction modally. ObjectFactory produces it as a PageAction, and a freshly
 * constructed ActionFormEvent displays it through doExecuteModal together with the _Form inherited
 * from BaseMenu.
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
	/// 品牌预收预付款查询及修改
	/// </summary>
	public class LIMIT_BTYPELANVATO_ANTICIPATED_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().
                doExecuteModal(ObjectFactory.Create<PageAction>(typeof(BrandYsyfCXInputAction)),_Form);
        }
    }
}
