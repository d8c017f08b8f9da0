/*
 * When the page initializes, it asks the service how many records match the btypeid, ctypeid,
 * StartDate and Enddate values in the server context. If the count is zero, it shows a message
 * that there are no partly invoiced or reconciliation-marked bills, and cancels the form once the
 * message is closed.
 */
using System.Windows.Browser;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaServer.BillCenter.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.BillCenter;

namespace CarpaClient.BillCenter
{
    public class UnInvoiceBillAction : PageAction<UnInvoiceBillForm, UnInvoiceBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            
            // The count arrives in a callback, so Initialize returns before it is known. The form
            // stays open unless the callback receives zero.
            Service.GetRecordsCount(((GamlContext)ServerContext)["btypeid"].ToString(), ((GamlContext)ServerContext)["ctypeid"].ToString(),
                ((GamlContext)ServerContext)["StartDate"].ToString(), ((GamlContext)ServerContext)["Enddate"].ToString(),

                delegate(int returnCount)
                {
                    if (returnCount == 0)
                    {
                        MessageBoxShowClosedHandler showHandler = null;
                        string strShowHandler = "没有未完全开票单据或没有标记了对帐标识的单据！";
                        if (showHandler == null) { showHandler = delegate { Form.DoCancel(); }; }
                        MessageBox.Show(strShowHandler,showHandler);
                    }
                });
           
        }

        #region  构造函数和CreateForm

        public UnInvoiceBillAction(UnInvoiceBillForm form) : base(form)
        {
        }

        public UnInvoiceBillAction()
        {
        }

        protected override UnInvoiceBillForm CreateForm()
        {
            return GamlReader.LoadForm<UnInvoiceBillForm>("BillCenter/UnInvoiceBill.gaml");
        }

        #endregion
    }
}
