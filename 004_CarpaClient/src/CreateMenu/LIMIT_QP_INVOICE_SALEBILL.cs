/*
 * Opens WxSaleInvoiceBillAction as an MDI page. ObjectFactory creates it as a Galbenia PageAction,
 * and ActionFormEvent.doExecuteMDI hosts it with the _Form inherited from BaseMenu.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Vch;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 窝心单(言一)
	/// </summary>
	public class LIMIT_QP_INVOICE_SALEBILL : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(WxSaleInvoiceBillAction)), _Form);

        }
    }
}
