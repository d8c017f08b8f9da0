/*
 * Menu entry that opens VipAddMoneyBillAction as a modal page over _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Base;

namespace CarpaClient.CreateMenu
{
    internal class LIMIT_QP_VIPCZ_BILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(new CarpaClient.QP.Nvip.VipAddMoneyBillAction(), _Form);
        }
    }
}
