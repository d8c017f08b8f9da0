/*
 * This internal menu class builds OMBackBillQueryInputAction with ObjFty.New and shows it modally
 * through ActionFormEvent with _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Sale;

namespace CarpaClient.CreateMenu
{
    class LIMIT_OMBACKBILL_QUERY:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjFty.New<OMBackBillQueryInputAction>(),_Form);
        }
    }
}
