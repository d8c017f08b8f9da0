using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
namespace CarpaClient.LendBorrow
{
    // <summary>
    // 商品借用单明细
    // </summary>
    public class BorrowLendProductDetailedForm : Form
    {
        #region AUTO GENERATED CODE. DO NOT EDIT OR REMOVE THIS COMMENT!
    
        // field declaration
        internal Galbenia.Windows.Controls.Label lblDate2;
        internal Galbenia.Windows.Controls.TextLabel stype;
        internal CarpaClient.Controls.RFGrid grid;

        // initialize UI
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
        
            this.lblDate2 = GetControl<Galbenia.Windows.Controls.Label>("lblDate2");
            this.stype = GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
            Galbenia.Windows.Controls.Button __brefresh = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button btnedit = GetControl<Galbenia.Windows.Controls.Button>("__button2");
    
            // cast action
            BorrowLendProductDetailedAction realAction = (BorrowLendProductDetailedAction) this.Action;
            
            // attach events
            this.grid.RowDoubleClick += new System.EventHandler(realAction.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(realAction.doRowMouseEnter);
            this.grid.AfterDataBind += new System.EventHandler(realAction.doAfterDataBind);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(realAction.doRowRendering);
            __brefresh.Click += new System.EventHandler(realAction.doGridPagerRefresh);
            btnedit.Click += new System.EventHandler(realAction.doShowBill);
        }
        #endregion
    }

}
