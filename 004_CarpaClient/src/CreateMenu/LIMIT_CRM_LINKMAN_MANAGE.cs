/*
 * Menu entry whose ExecuteCreatPage creates a ContactManagementAction through ObjectFactory and
 * opens it as an MDI child of _Form.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using CarpaClient.Crm;
using CarpaClient.Plug;


namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 联系人管理
    /// </summary>
    public class LIMIT_CRM_LINKMAN_MANAGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(ContactManagementAction)), _Form);            
        }
    }
}
