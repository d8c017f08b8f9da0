/*
 * Menu entry that opens the CRM call board form as an MDI child page when its page-creation hook
 * runs.
 */
using System.Windows.Controls;
using CarpaClient.Crm;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TCallBoardForm : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClient.Crm.CallBoardForm Frm_index = new CarpaClient.Crm.CallBoardForm();
            Frm_index.ExecuteMDI();

        }
    }
}
