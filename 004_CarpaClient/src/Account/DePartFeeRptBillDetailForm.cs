/*
 * Connects a bill-detail form to its action. InitializeAction fetches the date range, a checkbox,
 * the grid and two buttons by their layout names, then casts the form's Action to
 * DePartFeeRptBillDetailAction and subscribes its handlers. The first button runs doStat and the
 * grid's row rendering goes to doRowRendering. A row double-click and btnBill both open
 * doShowBill.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
	public class DePartFeeRptBillDetailForm : Form
{

    internal DateEdit startdate;
    internal DateEdit enddate;
    /// <summary>
    /// 是否显示负数单据
    /// </summary>
    internal CheckBox ifshowred;
    internal XWGrid grid;
    internal Button btnBill;

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeAction()
    {
        this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
        this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
        this.ifshowred = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ifshowred");
        // This button is not stored in a field; its only use in this class is the click
        // subscription below.
        Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
        this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
        this.btnBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnBill");
        CarpaClient.Account.DePartFeeRptBillDetailAction __intern__action = ((CarpaClient.Account.DePartFeeRptBillDetailAction)(this.Action));
        ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__intern__action.doStat);
        ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(__intern__action.doRowRendering);
        ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowDoubleClick += new System.EventHandler(__intern__action.doShowBill);
        ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnBill)).Click += new System.EventHandler(__intern__action.doShowBill);
    }
    }
}
