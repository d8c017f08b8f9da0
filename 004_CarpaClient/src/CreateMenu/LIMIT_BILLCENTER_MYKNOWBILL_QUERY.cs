/*
 * Opens the bills-I-was-notified-of list when the menu item runs. It creates an
 * AuditingBillMeKnowAction through ObjectFactory and opens it as an MDI page, passing this menu's
 * _Form.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Auditing;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 【我知会的单据】按钮事件类
    /// </summary>
    public class LIMIT_BILLCENTER_MYKNOWBILL_QUERY : BaseMenu
    {
        #region BaseMenu成员
        /// <summary>
        /// 创建页面
        /// </summary>
        public override void ExecuteCreatPage()
        {
            ActionFormEvent doExecutor = new ActionFormEvent();
            doExecutor.doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(AuditingBillMeKnowAction)), this._Form);
        }
        #endregion
    }
}
