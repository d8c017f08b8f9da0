/*
 * Wires a layered summary grid with a customer pager, a print button, and previous and next layer
 * buttons. The grid reports summary loading and layer changes to the action, and the pager reports
 * page index changes. Three unnamed buttons call doGridPagerRefresh, doChangeGridStype and
 * doChangeGridStypeDetail.
 */
namespace CarpaClient.Sale
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    
    public class SaleHzFxForm : Form
    {
        /// <summary>
        /// btypeid is hidden, so it holds a value the user does not edit on this form.
        /// </summary>
        internal HiddenField btypeid;
        
        internal Label queryDate;
        
        internal XWGrid grid;
        
        internal DataPager pgCustomer;
        
        internal XWPrintButton btnPrint;
        
        internal HSpacer printPannel;
        
        /// <summary>
        /// btnPre and btnNext get no handler here; the action is told of layer changes by the
        /// grid's LayerChanging event.
        /// </summary>
        internal XWPrevLayerButton btnPre;
        
        internal XWNextLayerButton btnNext;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.btypeid = this.GetControl<HiddenField>("btypeid");
            this.queryDate = this.GetControl<Label>("queryDate");
            this.grid = this.GetControl<XWGrid>("grid");
            this.pgCustomer = this.GetControl<DataPager>("pgCustomer");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            Button _btnQuery = this.GetControl<Button>("__button1");
            // The list and detail buttons are separate locals so each one can get its own handler
            // below.
            Button _btnList = this.GetControl<Button>("__button2");
            Button _btnDetail = this.GetControl<Button>("__button3");
            SaleHzFxAction action = ((SaleHzFxAction)(this.Action));
            this.grid.SummaryLoaded += new System.EventHandler(action.doSummaryLoaded);
            this.grid.LayerChanging += new System.EventHandler<XWGridLayerChangingEventArgs>(action.doLayerChanging);
            // Paging is reported separately from the query button, so a page change calls
            // doCustomerPageIndexChanged, not doGridPagerRefresh.
            this.pgCustomer.PageIndexChanged += new System.EventHandler(action.doCustomerPageIndexChanged);
            _btnQuery.Click += new System.EventHandler(action.doGridPagerRefresh);
            _btnList.Click += new System.EventHandler(action.doChangeGridStype);
            _btnDetail.Click += new System.EventHandler(action.doChangeGridStypeDetail);
        }
    }
}
