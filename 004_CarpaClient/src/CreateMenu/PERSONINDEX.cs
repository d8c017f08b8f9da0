/*
 * Opens IndexPageAction as an MDI child only when no form in PageManager.MDIForms already hosts
 * one.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    public class PERSONINDEX:BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Returning on the first match stops a second copy from opening. If MDIForms is empty,
            // the loop falls through and a new page is created.
            foreach (Form form in PageManager.MDIForms)
            {
                if (form.Action is IndexPageAction)
                    return;
            }
            ObjectFactory.Create<PageAction>(typeof(IndexPageAction), new object[0]).ExecuteMDI();
        }
    }
}
