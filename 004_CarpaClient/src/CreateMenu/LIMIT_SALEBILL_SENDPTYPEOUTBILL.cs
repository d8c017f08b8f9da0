/*
 * This internal menu class builds SendPtypeBillAction with ObjFty.New and opens it as an MDI page
 * through ActionFormEvent with _Form.
 */
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Common;
using CarpaClient.Vch;
using System.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    class LIMIT_SALEBILL_SENDPTYPEOUTBILL:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjFty.New<SendPtypeBillAction>(), _Form);
            
        }
    }
}
