/*
 * Sets up a paged query view over customer and supplier advance receipts and payments. It holds
 * date labels, a grid, a pager, print buttons and layer navigation buttons. InitializeAction
 * stores the named controls in fields. It then keeps one more print button and three plain buttons
 * as locals and subscribes grid, pager and button events on YsYfCxListAction. Detail display can
 * start either from the grid or from a button.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows.Controls;

namespace CarpaClient.Account
{
    /// <summary>
    /// 客户供应商预收预付查询-表单视图
    /// </summary>
    public class YsYfCxListForm : Form
    {
    	internal Galbenia.Windows.Controls.Label startdate;
    	internal Galbenia.Windows.Controls.Label enddate;
    	internal Galbenia.Windows.Controls.TextLabel repLabel;
    	internal Galbenia.Windows.Controls.XWGrid grid;
    	/// <summary>
    	/// Page changes on this pager go to doCustomerPageIndexChanged.
    	/// </summary>
    	internal Galbenia.Windows.Controls.DataPager pgCustomer;
    	internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
    	internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
    	internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
    	
    	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction()
    	{
            startdate = base.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            enddate = base.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            repLabel = base.GetControl<Galbenia.Windows.Controls.TextLabel>("repLabel");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            pgCustomer = base.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
            btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            
            // This second XWPrintButton is separate from btnPrint, and it is the only print button
            // with a Click handler here. The local names are offset from the layout names:
            // ____button2 holds __button1, ____button3 holds __button2, and ____button4 holds
            // __button3.
            Galbenia.Windows.Controls.XWPrintButton ____button1 = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("__xWPrintButton1");
            Galbenia.Windows.Controls.Button ____button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button ____button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button ____button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            YsYfCxListAction action = ((YsYfCxListAction)(this.Action));
            // doShowDetail is reached from two places: a double-click on a grid row that has no
            // next layer, and a click on __button3.
            grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            // Hovering over a row sends DataGridRowMouseEnterEventArgs to doRowMouseEnter. The
            // grid's SummaryLoaded event goes to doSummaryLoaded.
            grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
            ____button1.Click += new System.EventHandler(action.doFullReportBeforeExecute);
            ____button2.Click += new System.EventHandler(action.doInput);
            ____button3.Click += new System.EventHandler(action.doShowLine);
            ____button4.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
