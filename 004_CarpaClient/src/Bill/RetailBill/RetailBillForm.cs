/*
 * Binds the retail bill form's named controls to fields and sends form, hotkey, grid and input-box
 * events to the form's RetailBillAction, where the handling happens. InitializeAction fetches the
 * ten hotkeys into locals, then every field by its own name, then casts Action and subscribes; the
 * subscriptions rely on the fields being filled first. The other method passes a product merge
 * straight to the action's retailHelper, so it works only once Action is a RetailBillAction. Its
 * arguments go to MargeRow with weight placed before tmpPrice, the reverse of the method's own
 * parameter order.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Bill.RetailBill
{
    public class RetailBillForm : Form
    {
        /// <summary>
        /// Like every field below, this one is assigned once in InitializeAction from the control
        /// whose name matches the field, and it is null until then. The fields are internal, so
        /// other code in the assembly can reach them.
        /// </summary>
        internal PosPrint Pos;
        /// <summary>
        /// No handlers are attached to these hidden fields in this class.
        /// </summary>
        internal HiddenField VipCardID;
        internal HiddenField SaveCardID;
        internal HiddenField MenID;
        internal HiddenField lblAutoUpdate;
        internal HiddenField WxOutTradeNo;
        internal HiddenField AliOutTradeNo;
        internal HiddenField WxMchID;
        internal HiddenField GetHangHotKey;
        internal MediaPlayer msgPlayer;
        /// <summary>
        /// The labels are only looked up; none of their events are wired in this class.
        /// </summary>
        internal Label MenLbl;
        internal Label MenName;
        internal Label lblDate;
        internal Label lblTime;
        internal Label PosName;
        internal Label OrderLbl;
        internal Label lblOrder;
        /// <summary>
        /// The only grid on the form. It is the source of the five grid subscriptions near the end
        /// of InitializeAction.
        /// </summary>
        internal GraspGrid Grid;
        internal VPanel FuncPanel;
        /// <summary>
        /// None of these buttons, RePrint included, gets a Click handler in this class.
        /// </summary>
        internal GraspButton VIPKEY;
        internal GraspButton QTYKEY;
        internal GraspButton PRICEKEY;
        internal GraspButton DEFDISCOUNTKEY;
        internal GraspButton DELPTYPEKEY;
        internal GraspButton BACKKEY;
        internal GraspButton DELVCHKEY;
        internal GraspButton GETKEY;
        internal GraspButton GAINKEY;
        internal GraspButton LEAVEKEY;
        internal GraspButton RePrint;
        internal Label lblState;
        internal Label lblUserName;
        internal Label lblBtype;
        internal Label lblKtype;
        internal Label lblEtype;
        internal Label lblVipCardID;
        internal Label lblCardUser;
        internal Label lblVipDiscount;
        internal Label lblGather;
        internal Label lblVipSaveTotal;
        internal Label lblDiscount;
        internal Label HjQty;
        internal Label HjTotal;
        internal Label DiscoutTotal;
        internal Label MaWipeMoney;
        internal Label ShTotalName;
        internal Label ShTotal;
        internal Label ZlTotal;
        internal Label lblQueryStaus;
        /// <summary>
        /// Its KeyDown goes to InputCodeKeyDown with WPF KeyEventArgs, so that handler can read the
        /// pressed key and set Handled.
        /// </summary>
        internal TextEdit InputCode;
        internal GraspXWPrintButton XWPrint;
        /// <summary>
        /// Looked up under the name PrintReport; none of its events are wired here.
        /// </summary>
        internal ReportAction PrintReport;

        /// <summary>
        /// The attribute makes a debugger using Just My Code treat this method as non-user code and
        /// step over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // The ten hotkeys exist only as these locals. Their handlers stay attached through
            // each control's Execute event after the method returns.
            Galbenia.Windows.Controls.Hotkey _hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey _hotkey2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey _hotkey3 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            Galbenia.Windows.Controls.Hotkey _hotkey4 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
            Galbenia.Windows.Controls.Hotkey _hotkey5 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
            Galbenia.Windows.Controls.Hotkey _hotkey6 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey6");
            Galbenia.Windows.Controls.Hotkey _hotkey7 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey7");
            Galbenia.Windows.Controls.Hotkey _hotkey8 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey8");
            Galbenia.Windows.Controls.Hotkey _hotkey9 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey9");
            Galbenia.Windows.Controls.Hotkey _hotkey10 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey10");
            Pos = base.GetControl<Galbenia.Windows.Controls.PosPrint>("Pos");
            VipCardID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardID");
            SaveCardID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("SaveCardID");
            MenID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("MenID");
            lblAutoUpdate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("lblAutoUpdate");
            WxOutTradeNo = base.GetControl<Galbenia.Windows.Controls.HiddenField>("WxOutTradeNo");
            AliOutTradeNo = base.GetControl<Galbenia.Windows.Controls.HiddenField>("AliOutTradeNo");
            WxMchID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("WxMchID");
            GetHangHotKey = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GetHangHotKey");
            msgPlayer = base.GetControl<Galbenia.Windows.Controls.MediaPlayer>("msgPlayer");
            MenLbl = base.GetControl<Galbenia.Windows.Controls.Label>("MenLbl");
            MenName = base.GetControl<Galbenia.Windows.Controls.Label>("MenName");
            lblDate = base.GetControl<Galbenia.Windows.Controls.Label>("lblDate");
            lblTime = base.GetControl<Galbenia.Windows.Controls.Label>("lblTime");
            PosName = base.GetControl<Galbenia.Windows.Controls.Label>("PosName");
            OrderLbl = base.GetControl<Galbenia.Windows.Controls.Label>("OrderLbl");
            lblOrder = base.GetControl<Galbenia.Windows.Controls.Label>("lblOrder");
            Grid = base.GetControl<GraspControls.GraspGrid>("Grid");
            FuncPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("FuncPanel");
            VIPKEY = base.GetControl<GraspControls.GraspButton>("VIPKEY");
            QTYKEY = base.GetControl<GraspControls.GraspButton>("QTYKEY");
            PRICEKEY = base.GetControl<GraspControls.GraspButton>("PRICEKEY");
            DEFDISCOUNTKEY = base.GetControl<GraspControls.GraspButton>("DEFDISCOUNTKEY");
            DELPTYPEKEY = base.GetControl<GraspControls.GraspButton>("DELPTYPEKEY");
            BACKKEY = base.GetControl<GraspControls.GraspButton>("BACKKEY");
            DELVCHKEY = base.GetControl<GraspControls.GraspButton>("DELVCHKEY");
            GETKEY = base.GetControl<GraspControls.GraspButton>("GETKEY");
            GAINKEY = base.GetControl<GraspControls.GraspButton>("GAINKEY");
            LEAVEKEY = base.GetControl<GraspControls.GraspButton>("LEAVEKEY");
            RePrint = base.GetControl<GraspControls.GraspButton>("RePrint");
            lblState = base.GetControl<Galbenia.Windows.Controls.Label>("lblState");
            lblUserName = base.GetControl<Galbenia.Windows.Controls.Label>("lblUserName");
            lblBtype = base.GetControl<Galbenia.Windows.Controls.Label>("lblBtype");
            lblKtype = base.GetControl<Galbenia.Windows.Controls.Label>("lblKtype");
            lblEtype = base.GetControl<Galbenia.Windows.Controls.Label>("lblEtype");
            lblVipCardID = base.GetControl<Galbenia.Windows.Controls.Label>("lblVipCardID");
            lblCardUser = base.GetControl<Galbenia.Windows.Controls.Label>("lblCardUser");
            lblVipDiscount = base.GetControl<Galbenia.Windows.Controls.Label>("lblVipDiscount");
            lblGather = base.GetControl<Galbenia.Windows.Controls.Label>("lblGather");
            lblVipSaveTotal = base.GetControl<Galbenia.Windows.Controls.Label>("lblVipSaveTotal");
            lblDiscount = base.GetControl<Galbenia.Windows.Controls.Label>("lblDiscount");
            HjQty = base.GetControl<Galbenia.Windows.Controls.Label>("HjQty");
            HjTotal = base.GetControl<Galbenia.Windows.Controls.Label>("HjTotal");
            DiscoutTotal = base.GetControl<Galbenia.Windows.Controls.Label>("DiscoutTotal");
            MaWipeMoney = base.GetControl<Galbenia.Windows.Controls.Label>("MaWipeMoney");
            ShTotalName = base.GetControl<Galbenia.Windows.Controls.Label>("ShTotalName");
            ShTotal = base.GetControl<Galbenia.Windows.Controls.Label>("ShTotal");
            ZlTotal = base.GetControl<Galbenia.Windows.Controls.Label>("ZlTotal");
            lblQueryStaus = base.GetControl<Galbenia.Windows.Controls.Label>("lblQueryStaus");
            InputCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("InputCode");
            XWPrint = base.GetControl<GraspControls.GraspXWPrintButton>("XWPrint");
            PrintReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            // A direct cast, so an Action of another type throws InvalidCastException here,
            // leaving the fields filled but no events wired.
            RetailBillAction actionCasted = ((RetailBillAction)(this.Action));
            // Both Loading and Loaded are hooked. Which one fires first depends on the form
            // raising them, not on the order of these two lines.
            this.Loading += new System.EventHandler(actionCasted.FormLoading);
            this.Loaded += new System.EventHandler(actionCasted.FormLoaded);
            // Closing carries CancelEventArgs, so FormClosing can set Cancel to keep the form
            // open.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(actionCasted.FormClosing);
            // Hotkey numbers do not follow the handler names: __hotkey1 goes to HotKeyF5,
            // __hotkey2 to HotKeyF4 and __hotkey3 to HotKeyF2. Renumbering a hotkey control
            // changes which handler it reaches.
            _hotkey1.Execute += new System.EventHandler(actionCasted.HotKeyF5);
            _hotkey2.Execute += new System.EventHandler(actionCasted.HotKeyF4);
            _hotkey3.Execute += new System.EventHandler(actionCasted.HotKeyF2);
            _hotkey4.Execute += new System.EventHandler(actionCasted.HotKeyF3);
            _hotkey5.Execute += new System.EventHandler(actionCasted.HotKeyF6);
            _hotkey6.Execute += new System.EventHandler(actionCasted.HotKeyF7);
            _hotkey7.Execute += new System.EventHandler(actionCasted.HotKeyF8);
            _hotkey8.Execute += new System.EventHandler(actionCasted.HotKeyF10);
            _hotkey9.Execute += new System.EventHandler(actionCasted.HotKeyF11);
            _hotkey10.Execute += new System.EventHandler(actionCasted.HotKeyF12);
            Grid.SummaryChanged += new System.EventHandler(actionCasted.GridSummaryChanged);
            Grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(actionCasted.GridCellRendering);
            Grid.SelectionChanged += new System.EventHandler(actionCasted.DoSelectionChanged);
            // Both CellClick and RowDoubleClick reach DoCellClick. The double-click subscription
            // is a plain EventHandler, so a double click arrives without
            // DataGridCellClickEventArgs data.
            Grid.CellClick += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellClickEventArgs>(actionCasted.DoCellClick);
            Grid.RowDoubleClick += new System.EventHandler(actionCasted.DoCellClick);
            InputCode.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(actionCasted.InputCodeKeyDown);
        }

        /// <summary>
        /// Merges a scanned product (row) into its existing line (newRowData, the grid's duplicate
        /// of it) through the action's RetailHelper.MargeRow; the scan brings no serial details
        /// here, so the merge takes the plain path (vflag 0).
        /// </summary>
        internal void RetailPtypeColmun_Modified(Carpa.Collections.IHashObject newRowData, Carpa.Collections.IHashObject row, decimal tmpPrice, decimal weight, decimal total)
        {
            ((RetailBillAction)this.Action).retailHelper.MargeRow(newRowData, row, 0, weight, tmpPrice, total);
        }
    }
}
