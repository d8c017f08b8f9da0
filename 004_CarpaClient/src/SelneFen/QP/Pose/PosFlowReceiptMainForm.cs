/*
 * Wires a grid screen to its PosFlowReceiptMainAction. InitializeAction looks up each named
 * control, keeps most of them in internal fields where the action can read or set them, and sends
 * grid and button events to handlers on that one action instance. 多行文本列1 and 按钮1 stay local, so
 * after this method they are reached only through the handlers attached to them.
 */
using CarpaClient.QP.Pose;
namespace SelneFen.QP.Pose
{

    public class PosFlowReceiptMainForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField stypeid;
        internal Galbenia.Windows.Controls.HiddenField etypeid;
        internal Galbenia.Windows.Controls.HiddenField stockid;
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.TextLabel stype;
        internal Galbenia.Windows.Controls.TextLabel posname;
        internal Galbenia.Windows.Controls.TextLabel QueryType;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button manualBalance;
        internal Galbenia.Windows.Controls.Button detailaccount;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this wiring. The lookups have to run
        /// before the subscriptions, because each += goes through a reference fetched in the lines
        /// above it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            stypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            etypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("etypeid");
            stockid = GetControl<Galbenia.Windows.Controls.HiddenField>("stockid");
            startdate = GetControl<Galbenia.Windows.Controls.Label>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.Label>("enddate");
            stype = GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            posname = GetControl<Galbenia.Windows.Controls.TextLabel>("posname");
            QueryType = GetControl<Galbenia.Windows.Controls.TextLabel>("QueryType");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            var 多行文本列1 = GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn1");
            var 按钮1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            manualBalance = GetControl<Galbenia.Windows.Controls.Button>("manualBalance");
            detailaccount = GetControl<Galbenia.Windows.Controls.Button>("detailaccount");
            // The cast throws InvalidCastException if the form carries an action of any other
            // type, so every handler below must be a method of PosFlowReceiptMainAction.
            var 动作=(PosFlowReceiptMainAction)this.Action;
            grid.NonNextLayerDoubleClick += new System.EventHandler(动作.doShowDetail);
            grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(动作.doRowMouseEnter);
            // GetDisplayText is routed to OnGetPosInfoText, so the action supplies the text shown
            // in the column that 多行文本列1 resolves to.
            多行文本列1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(动作.OnGetPosInfoText);
			按钮1.Click += new System.EventHandler(动作.doSearchRefresh);
            manualBalance.Click += new System.EventHandler(动作.doManualBalance);
            detailaccount.Click += new System.EventHandler(动作.doShowPosDetail);
		}
    }
}
