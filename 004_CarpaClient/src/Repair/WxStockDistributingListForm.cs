/*
 * Looks up the parts-issue list's grid, pager, print button, previous and next layer buttons and
 * two unnamed buttons, then wires grid summary loading, pager page changes, the print click and
 * the two buttons to the cast WxStockDistributingListAction. The previous and next layer buttons
 * are stored in fields but get no handler here.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{
    
    
    /// <summary>
    /// 维修配件领用
    /// </summary>
    public class WxStockDistributingListForm : Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.DataPager pgCustomer;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        protected override void InitializeAction()
        {
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.pgCustomer = base.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
			// The print button is held only as a local; its Click runs doFullReportBeforeExecute
			// on the action rather than a plain print handler.
			Galbenia.Windows.Controls.XWPrintButton __xWPrintButton1 = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("__xWPrintButton1");
			this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            WxStockDistributingListAction action = ((WxStockDistributingListAction)(this.Action));
            this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            // Every page change of the pager goes to doCustomerPageIndexChanged, and __button2
            // runs doQuery, so a query can start from either control.
            this.pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
            __xWPrintButton1.Click += new System.EventHandler(action.doFullReportBeforeExecute);
            __button1.Click += new System.EventHandler(action.doShowLine);
            __button2.Click += new System.EventHandler(action.doQuery);
        }
    }
}
