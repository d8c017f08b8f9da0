/*
 * Creates DepYsCxInputAction through ObjectFactory and shows it modally via
 * ActionFormEvent.doExecuteModal with the inherited _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 批量应收
    /// </summary>
	public class LIMIT_BATCH_GETQUERY:BaseMenu
	{
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(DepYsCxInputAction)), _Form);
        }
	}
}
