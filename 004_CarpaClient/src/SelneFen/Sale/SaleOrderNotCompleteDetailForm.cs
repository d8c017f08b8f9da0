/*
 * Binds a detail screen built around a CarpaClient.Controls.RFGrid to
 * SaleOrderNotCompleteDetailAction. InitializeAction stores the grid, the date labels, the type
 * label and the hidden field. It then sends four grid events (AfterDataBind, RowDoubleClick,
 * RowMouseEnter and RowRendering) and four button clicks to that action.
 */
namespace SelneFen.Sale
{

    public class SaleOrderNotCompleteDetailForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField stypeid;
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.TextLabel stype;
        /// <summary>
        /// Unlike the other grids in these forms, this field is typed as
        /// CarpaClient.Controls.RFGrid, and the lookup below must use that same type.
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.Button orderToBillBtn;
        internal Galbenia.Windows.Controls.Button btnDraftData;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            stypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            startdate = GetControl<Galbenia.Windows.Controls.Label>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.Label>("enddate");
            stype = GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            grid = GetControl<CarpaClient.Controls.RFGrid>("grid");
            var 按钮1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var 按钮2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            orderToBillBtn = GetControl<Galbenia.Windows.Controls.Button>("orderToBillBtn");
            btnDraftData = GetControl<Galbenia.Windows.Controls.Button>("btnDraftData");
            var 动作=(SaleOrderNotCompleteDetailAction)this.Action;
            // AfterDataBind and RowRendering both hand control to the action while the grid is
            // displayed, so row appearance is decided in doAfterDataBind and doRending, not in
            // this form.
            grid.AfterDataBind += new System.EventHandler(动作.doAfterDataBind);
            grid.RowDoubleClick += new System.EventHandler(动作.doShowBill);
            grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(动作.doRowMouseEnter);
            grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(动作.doRending);
            // 按钮1 and 按钮2 are locals, so doQuery and doShowGoodsStock are their only links to the
            // action.
            按钮1.Click += new System.EventHandler(动作.doQuery);
            按钮2.Click += new System.EventHandler(动作.doShowGoodsStock);
            orderToBillBtn.Click += new System.EventHandler(动作.doOrderToBill);
            btnDraftData.Click += new System.EventHandler(动作.doShowDraftData);
		}
    }
}
