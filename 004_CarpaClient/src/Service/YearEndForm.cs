/*
 * Wires the year-end form's controls to YearEndAction. InitializeAction first fetches each control
 * by name into a field or a local, then casts the form's Action to YearEndAction, and then
 * attaches that action's methods as Click, Change or grid event handlers. User input reaches those
 * methods from the mode radio buttons, two check boxes, the year spinner, the grid and its date
 * column, and the step and year-end buttons. Every control must be fetched before its handler is
 * attached, and the cast works only when the form is paired with a YearEndAction.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class YearEndForm : Form
    {
        /// <summary>
        /// The six hidden fields have no visible control and get no handler in this method; they
        /// are only stored.
        /// </summary>
        internal HiddenField IfAverageCostPrice;
        internal HiddenField resultoldname;
        internal HiddenField ischeck;
        internal HiddenField isnature;
        internal HiddenField database;
        internal HiddenField isdynamic;
        /// <summary>
        /// The three tab pages are stored as fields, but no handler is attached to them here.
        /// </summary>
        internal TabPage tb1;
        internal RadioButton dobill;
        internal RadioButton dobalance;
        internal TabPage tb2;
        /// <summary>
        /// Of the nine check boxes on this form, only clearOrder, clearCompleteOrder and
        /// isnaturecheckbox get handlers below; the rest are stored without one.
        /// </summary>
        internal CheckBox clearDraft;
        internal CheckBox clearOrder;
        internal CheckBox clearCompleteOrder;
        internal CheckBox chkRecPrice;
        internal CheckBox chkPriceTrack;
        internal CheckBox chkEventLog;
        internal CheckBox ClearMessage;
        internal CheckBox unfinishedinvoice;
        /// <summary>
        /// These two radio buttons get no handler here, unlike dobill, dobalance, SE, SS and ZD.
        /// </summary>
        internal RadioButton chkcompleterequestbill;
        internal RadioButton chkallrequestbill;
        internal TabPage tb3;
        /// <summary>
        /// Only fyear gets a Change handler (ChangeData); fmonth is stored without one.
        /// </summary>
        internal SpinEdit fyear;
        internal SpinEdit fmonth;
        internal CheckBox isnaturecheckbox;
        internal RadioButton SE;
        internal RadioButton SS;
        internal RadioButton ZD;
        internal XWGrid grid;
        internal Button btnDownStep;
        internal Button btnUpStep1;
        internal Button btnDownStep1;
        internal Button btnUpStep2;
        internal Button btnYearEnd;
        /// <summary>
        /// A CloseButton with no handler attached in this method, unlike every other button on this
        /// form.
        /// </summary>
        internal CloseButton btnClose;

        /// <summary>
        /// DebuggerNonUserCode lets a debugger running with Just My Code step over this method
        /// instead of into it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
#region CarpaGenCode
#pragma warning disable 219
            {
                // Create the initialization variables
                this.IfAverageCostPrice = base.GetControl<HiddenField>("IfAverageCostPrice");
                this.resultoldname = base.GetControl<HiddenField>("resultoldname");
                this.ischeck = base.GetControl<HiddenField>("ischeck");
                this.isnature = base.GetControl<HiddenField>("isnature");
                this.database = base.GetControl<HiddenField>("database");
                this.isdynamic = base.GetControl<HiddenField>("isdynamic");
                this.tb1 = base.GetControl<TabPage>("tb1");
                this.dobill = base.GetControl<RadioButton>("dobill");
                this.dobalance = base.GetControl<RadioButton>("dobalance");
                this.tb2 = base.GetControl<TabPage>("tb2");
                this.clearDraft = base.GetControl<CheckBox>("clearDraft");
                this.clearOrder = base.GetControl<CheckBox>("clearOrder");
                this.clearCompleteOrder = base.GetControl<CheckBox>("clearCompleteOrder");
                this.chkRecPrice = base.GetControl<CheckBox>("chkRecPrice");
                this.chkPriceTrack = base.GetControl<CheckBox>("chkPriceTrack");
                this.chkEventLog = base.GetControl<CheckBox>("chkEventLog");
                this.ClearMessage = base.GetControl<CheckBox>("ClearMessage");
                this.unfinishedinvoice = base.GetControl<CheckBox>("unfinishedinvoice");
                this.chkcompleterequestbill = base.GetControl<RadioButton>("chkcompleterequestbill");
                this.chkallrequestbill = base.GetControl<RadioButton>("chkallrequestbill");
                this.tb3 = base.GetControl<TabPage>("tb3");
                this.fyear = base.GetControl<SpinEdit>("fyear");
                this.fmonth = base.GetControl<SpinEdit>("fmonth");
                this.isnaturecheckbox = base.GetControl<CheckBox>("isnaturecheckbox");
                this.SE = base.GetControl<RadioButton>("SE");
                this.SS = base.GetControl<RadioButton>("SS");
                this.ZD = base.GetControl<RadioButton>("ZD");
                this.grid = base.GetControl<XWGrid>("grid");
                // The cast is to the field's own type, so __XWGrid_1 and this.grid are the same
                // object, and CellBeginEdit and RowDeleted below are both subscribed on one grid.
                XWGrid __XWGrid_1 = (XWGrid)grid;
                // The date column is looked up through the form by its full control name, not
                // through the grid, and it is kept only in this local, whose one use is the Change
                // subscription below.
                DateColumn __卍grid卍dateColumn1 = base.GetControl<DateColumn>("__卍grid卍dateColumn1");
                this.btnDownStep = base.GetControl<Button>("btnDownStep");
                this.btnUpStep1 = base.GetControl<Button>("btnUpStep1");
                this.btnDownStep1 = base.GetControl<Button>("btnDownStep1");
                this.btnUpStep2 = base.GetControl<Button>("btnUpStep2");
                this.btnYearEnd = base.GetControl<Button>("btnYearEnd");
                this.btnClose = base.GetControl<CloseButton>("btnClose");

                // Typecast the action to its type.
                YearEndAction action = (YearEndAction)this.Action;

                // Add Event Handler code.
                this.dobill.Click += new EventHandler(action.DoModeChange);
                // dobill and dobalance share DoModeChange, so the handler runs for either radio
                // button, and any behaviour that depends on the mode has to come from its
                // arguments or the controls' state.
                this.dobalance.Click += new EventHandler(action.DoModeChange);
                // These two check boxes react through Change, not Click, and each one has its own
                // handler.
                this.clearOrder.Change += new EventHandler(action.doOrder);
                this.clearCompleteOrder.Change += new EventHandler(action.doCompleteOrder);
                this.fyear.Change += new EventHandler(action.ChangeData);
                // isnaturecheckbox is the only check box here that is wired through Click instead
                // of Change.
                this.isnaturecheckbox.Click += new EventHandler(action.onclick);
                // SE, SS and ZD each get a separate handler, unlike the mode pair above that
                // shares one.
                this.SE.Click += new EventHandler(action.SEclick);
                this.SS.Click += new EventHandler(action.SSclick);
                this.ZD.Click += new EventHandler(action.ZDclick);
                // Grid cell editing uses the generic EventHandler with
                // DataGridCellBeginEditEventArgs, so OnCellBeignEdit must accept that argument
                // type or this line won't compile.
                __XWGrid_1.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.OnCellBeignEdit);
                this.grid.RowDeleted += new EventHandler(action.doDeleted);
                // The date column's Change passes ColumnChangeEventArgs, so doChangeBegin's
                // signature must match that type.
                __卍grid卍dateColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doChangeBegin);
                // Each of the four step buttons has its own handler in YearEndAction; none of them
                // shares a method.
                this.btnDownStep.Click += new EventHandler(action.DoDownStep);
                this.btnUpStep1.Click += new EventHandler(action.DoUpStep1);
                this.btnDownStep1.Click += new EventHandler(action.DoDownStep1);
                this.btnUpStep2.Click += new EventHandler(action.DoUpStep2);
                // btnYearEnd is the only control this method wires to doStart.
                this.btnYearEnd.Click += new EventHandler(action.doStart);
            }
#pragma warning restore 219
#endregion

        }
        
    }
}
