/*
 * Binds the cash-flow voucher condition form's controls by name, then routes their events to the
 * Ac_VoucherCashFlowConditionAction attached as base.Action. The form holds no logic of its own.
 * Each field is filled once in InitializeAction, and the action can then read and change those
 * controls while it handles events. Every control that gets a handler must be looked up before its
 * event is subscribed. If GetControl returned null for one of them, the += would throw a
 * NullReferenceException.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.AC
{
    public class Ac_VoucherCashFlowConditionForm : Form
    {
        /// <summary>
        /// This field is bound here, but no handler in this form uses it.
        /// </summary>
        internal HiddenField stypeisvisible;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit stypeid;
        internal DropDownEdit Fyear;
        internal RadioButton rdoTime;
        internal DropDownEdit dropFrom;
        internal DropDownEdit dropTo;
        internal RadioButton rdoDate;
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal XWSelectorEdit cid;
        internal RadioButton rdoAlreadyAppoint;
        internal RadioButton rdoNoAppoint;
        internal RadioButton rdoAll;
        internal CheckBox ckShowNotPost;
        internal Button defaultScheme;
        internal Button btnOk;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this wiring method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.stypeisvisible = base.GetControl<HiddenField>("stypeisvisible");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.stypeid = base.GetControl<XWSelectorEdit>("stypeid");
            this.Fyear = base.GetControl<DropDownEdit>("Fyear");
            this.rdoTime = base.GetControl<RadioButton>("rdoTime");
            this.dropFrom = base.GetControl<DropDownEdit>("dropFrom");
            this.dropTo = base.GetControl<DropDownEdit>("dropTo");
            this.rdoDate = base.GetControl<RadioButton>("rdoDate");
            this.startDate = base.GetControl<DateEdit>("startDate");
            this.endDate = base.GetControl<DateEdit>("endDate");
            this.cid = base.GetControl<XWSelectorEdit>("cid");
            this.rdoAlreadyAppoint = base.GetControl<RadioButton>("rdoAlreadyAppoint");
            this.rdoNoAppoint = base.GetControl<RadioButton>("rdoNoAppoint");
            this.rdoAll = base.GetControl<RadioButton>("rdoAll");
            this.ckShowNotPost = base.GetControl<CheckBox>("ckShowNotPost");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");
            // The cast throws InvalidCastException if the form was given any action other than
            // Ac_VoucherCashFlowConditionAction.
            Ac_VoucherCashFlowConditionAction action = (Ac_VoucherCashFlowConditionAction)base.Action;
            this.stypeid.Change += new System.EventHandler(action.doStypeChange);
            this.Fyear.Change += new System.EventHandler(action.doFyearChange);
            // rdoTime and rdoDate report Click rather than Change, each to its own handler. The
            // start and end drop-downs next to rdoTime also have separate handlers.
            this.rdoTime.Click += new System.EventHandler(action.rdoQCheck);
            this.dropFrom.Change += new System.EventHandler(action.doQStarChange);
            this.dropTo.Change += new System.EventHandler(action.doQEndChange);
            this.rdoDate.Click += new System.EventHandler(action.rdoDCheck);
            // Both date editors share doDateChange, so the handler receives the changed DateEdit
            // only through its sender argument.
            this.startDate.Change += new System.EventHandler(action.doDateChange);
            this.endDate.Change += new System.EventHandler(action.doDateChange);
            // The scheme buttons, cid, the appoint radios and ckShowNotPost get no handler here.
            // Only btnOk submits the form.
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
