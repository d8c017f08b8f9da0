/*
 * A menu entry for the bill audit query, which opens the audit bill page from the menu command.
 */
using Carpa;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 单据审核查询
    /// </summary>
    public class LIMIT_AUDITING_QUERY : BaseMenu 
    {
        public override void ExecuteCreatPage()
        {
			// This page opens as an MDI child of the menu's host form (_Form), not as a modal
			// dialog.
			new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Auditing.AuditingBillPlateAction)), _Form);

        }
	}
}
