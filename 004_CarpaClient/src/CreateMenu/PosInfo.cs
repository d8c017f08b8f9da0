/*
 * Menu entry that opens PosInfoAction as an MDI page in _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Base;


namespace CarpaClient.CreateMenu
{
    internal class PosInfo : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(new CarpaClient.Base.PosInfoAction(), _Form);

        }
    }
}
