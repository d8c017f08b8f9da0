/*
 * Opens PosInfoAction as an MDI page. ObjectFactory creates it, and ActionFormEvent.doExecuteMDI
 * displays it with the _Form inherited from BaseMenu.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// POS终端管理
	/// </summary>
	public class LIMIT_NPOS_TERMINALMANAGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PosInfoAction)), _Form);
        }
    }
}
