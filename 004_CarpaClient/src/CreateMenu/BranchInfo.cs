/*
 * Menu entry that opens BranchInfoAction as an MDI page in the menu's _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using Galbenia.Windows.Common;

namespace CarpaClient.CreateMenu
{
   internal class BranchInfo : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(new CarpaClient.Base.BranchInfoAction(), _Form);
        }
    }
}
