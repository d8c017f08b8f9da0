/*
 * This internal menu class creates OMBillQueryInputAction with ObjFty.New and opens it modally
 * through ActionFormEvent with the inherited _Form.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Sale;

namespace CarpaClient.CreateMenu
{
    class LIMIT_OMBILL_QUERY:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjFty.New<OMBillQueryInputAction>(),_Form);
        }
    }
}
