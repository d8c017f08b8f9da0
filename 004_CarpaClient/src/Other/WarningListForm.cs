#pragma warning disable 108

namespace CarpaClient.Other
{
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using Galbenia.Windows.Controls;

    /// <summary>
    /// 报警日志.
    /// </summary>
    public class WarningListForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// limit and limittype are hidden fields with no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField limit;
        internal Galbenia.Windows.Controls.HiddenField limittype;
        /// <summary>
        /// FirstRight and Caption are looked up and stored only.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel FirstRight;
        /// <summary>
        /// ImageButton exposes Click directly; it goes to DoScreening.
        /// </summary>
        internal Galbenia.Windows.Controls.ImageButton Screening;
        internal Galbenia.Windows.Controls.Label Caption;
        /// <summary>
        /// Cast to ToggleButton so that Click, not Change, goes to DoAutoWarnClick.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox AutoWarn;
        /// <summary>
        /// Both TreeNodeRendering, which carries TreeNodeRenderingEventArgs, and SelectionChanged
        /// are subscribed on the TreeView without a cast.
        /// </summary>
        internal Galbenia.Windows.Controls.TreeView Tree;
        /// <summary>
        /// A GraspGrid cast to DataGrid to reach RowDoubleClick, which goes to DoRowDoubleClick.
        /// </summary>
        internal GraspControls.GraspGrid Grid;
        /// <summary>
        /// Its Change goes to DoStockChange, and Days below has its own DoDaysChange.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit ktype;
        internal Galbenia.Windows.Controls.NumberEdit Days;
        /// <summary>
        /// DelayAlarm, CancleAlarm, RegainAlarm and ShowBill each route their Click to a separate
        /// handler.
        /// </summary>
        internal GraspControls.GraspButton DelayAlarm;
        internal GraspControls.GraspButton CancleAlarm;
        internal GraspControls.GraspButton RegainAlarm;
        internal GraspControls.GraspButton ShowBill;
        /// <summary>
        /// DateTypePanel is stored only.
        /// </summary>
        internal Galbenia.Windows.Controls.HBlock DateTypePanel;
        /// <summary>
        /// RBDay, RBMonth and RBDate all send Change to one handler, DoRBChange.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton RBDay;
        /// <summary>
        /// BaoZhiQiDays, BaoZhiQiMonth and BaoZhiQiDate get no handler of their own.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit BaoZhiQiDays;
        internal Galbenia.Windows.Controls.RadioButton RBMonth;
        internal Galbenia.Windows.Controls.NumberEdit BaoZhiQiMonth;
        internal Galbenia.Windows.Controls.RadioButton RBDate;
        internal GraspControls.GraspDateEdit BaoZhiQiDate;
        /// <summary>
        /// Its Click goes to DoBaoZhiQiChange, even though that name reads like a change handler.
        /// </summary>
        internal GraspControls.GraspButton QryBaoZhiQi;
        /// <summary>
        /// Print and PrintReport are looked up but not wired here.
        /// </summary>
        internal GraspControls.GraspXWPrintButton Print;
        internal Galbenia.Windows.Controls.ReportAction PrintReport;
        /// <summary>
        /// StatuInfo, GridInfo and BarWidth are text labels that are stored only.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel StatuInfo;
        internal Galbenia.Windows.Controls.TextLabel GridInfo;
        internal Galbenia.Windows.Controls.TextLabel BarWidth;

        #region InitializeAction
        /// <summary>
        /// InitializeAction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // limit
            limit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limit");
            // limittype
            limittype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("limittype");
            // FirstRight
            FirstRight = this.GetControl<Galbenia.Windows.Controls.HPanel>("FirstRight");
            // Screening
            Screening = this.GetControl<Galbenia.Windows.Controls.ImageButton>("Screening");
            // Caption
            Caption = this.GetControl<Galbenia.Windows.Controls.Label>("Caption");
            // AutoWarn
            AutoWarn = this.GetControl<Galbenia.Windows.Controls.CheckBox>("AutoWarn");
            // Tree
            Tree = this.GetControl<Galbenia.Windows.Controls.TreeView>("Tree");
            // Grid
            Grid = this.GetControl<GraspControls.GraspGrid>("Grid");
            // ktype
            ktype = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ktype");
            // Days
            Days = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("Days");
            // DelayAlarm
            DelayAlarm = this.GetControl<GraspControls.GraspButton>("DelayAlarm");
            // CancleAlarm
            CancleAlarm = this.GetControl<GraspControls.GraspButton>("CancleAlarm");
            // RegainAlarm
            RegainAlarm = this.GetControl<GraspControls.GraspButton>("RegainAlarm");
            // ShowBill
            ShowBill = this.GetControl<GraspControls.GraspButton>("ShowBill");
            // DateTypePanel
            DateTypePanel = this.GetControl<Galbenia.Windows.Controls.HBlock>("DateTypePanel");
            // RBDay
            RBDay = this.GetControl<Galbenia.Windows.Controls.RadioButton>("RBDay");
            // BaoZhiQiDays
            BaoZhiQiDays = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("BaoZhiQiDays");
            // RBMonth
            RBMonth = this.GetControl<Galbenia.Windows.Controls.RadioButton>("RBMonth");
            // BaoZhiQiMonth
            BaoZhiQiMonth = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("BaoZhiQiMonth");
            // RBDate
            RBDate = this.GetControl<Galbenia.Windows.Controls.RadioButton>("RBDate");
            // BaoZhiQiDate
            BaoZhiQiDate = this.GetControl<GraspControls.GraspDateEdit>("BaoZhiQiDate");
            // QryBaoZhiQi
            QryBaoZhiQi = this.GetControl<GraspControls.GraspButton>("QryBaoZhiQi");
            // __graspButton1
            GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            // Print
            Print = this.GetControl<GraspControls.GraspXWPrintButton>("Print");
            // PrintReport
            this.PrintReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintReport");
            // StatuInfo
            StatuInfo = this.GetControl<Galbenia.Windows.Controls.TextLabel>("StatuInfo");
            // GridInfo
            GridInfo = this.GetControl<Galbenia.Windows.Controls.TextLabel>("GridInfo");
            // BarWidth
            BarWidth = this.GetControl<Galbenia.Windows.Controls.TextLabel>("BarWidth");

            // Action must already be a WarningListAction; any other type makes this cast throw,
            // and then no handler below is attached.
            WarningListAction action = (WarningListAction)this.Action;
            // Loading, Closing and Loaded are subscribed here, so their handlers run only for
            // events the form raises after InitializeAction.
            this.Loading += new EventHandler(action.DoLoading);
            // Closing carries CancelEventArgs, so DoFormClosing can set Cancel to keep the form
            // open.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.DoFormClosing);
            this.Loaded += new EventHandler(action.OnLoaded);
            this.Screening.Click += new EventHandler(action.DoScreening);
            ((Galbenia.Windows.Controls.Primitives.ToggleButton)this.AutoWarn).Click += new EventHandler(action.DoAutoWarnClick);
            // The local help button __graspButton1 is wired last, to DoHelp.
            this.Tree.TreeNodeRendering += new EventHandler<TreeNodeRenderingEventArgs>(action.DoTreeNodeRendering);
            this.Tree.SelectionChanged += new EventHandler(action.DoSelectionChanged);
            ((Galbenia.Windows.Controls.DataGrid)this.Grid).RowDoubleClick += new EventHandler(action.DoRowDoubleClick);
            ((Galbenia.Windows.Controls.EditBase)this.ktype).Change += new EventHandler(action.DoStockChange);
            ((Galbenia.Windows.Controls.EditBase)this.Days).Change += new EventHandler(action.DoDaysChange);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.DelayAlarm).Click += new EventHandler(action.DoDelayAlarmClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.CancleAlarm).Click += new EventHandler(action.DoCancleAlarmClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.RegainAlarm).Click += new EventHandler(action.DoRegainAlarmClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.ShowBill).Click += new EventHandler(action.DoShowBill);
            ((Galbenia.Windows.Controls.EditBase)this.RBDay).Change += new EventHandler(action.DoRBChange);
            ((Galbenia.Windows.Controls.EditBase)this.RBMonth).Change += new EventHandler(action.DoRBChange);
            ((Galbenia.Windows.Controls.EditBase)this.RBDate).Change += new EventHandler(action.DoRBChange);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)this.QryBaoZhiQi).Click += new EventHandler(action.DoBaoZhiQiChange);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)__graspButton1).Click += new EventHandler(action.DoHelp);
        }
        #endregion
    }
}
