/*
 * Binds an input form to PosStoreSaleDetailsInputAction. The form has a saved-scheme panel, a date
 * and time range, seven selector editors and four check boxes. InitializeAction resolves each
 * named control into an internal field, takes the OK button as a local, casts Action and
 * subscribes just two handlers: the click on TimeEnable and the click on the OK button. The scheme
 * grid and its save, delete, show and default buttons are fetched here with no handler attached in
 * this method.
 */
using System.Windows;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using System;
using System.Windows.Browser;
using System.Windows.Controls;

namespace CarpaClient.QP.Pose
{
    public class PosStoreSaleDetailsInputForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The scheme panel, grid and buttons have the same names and types as the fields in
        /// SaleQtySetForm, so both forms expose matching scheme members to their actions.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        /// <summary>
        /// StartDate and EndDate are DateEdit controls and StartTime and EndTime are TimeEdit
        /// controls. TimeEnable is the only control here with its own handler, doTimeEnableClick,
        /// which is subscribed on Click rather than Change.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit StartDate;
        internal Galbenia.Windows.Controls.DateEdit EndDate;
        internal Galbenia.Windows.Controls.TimeEdit StartTime;
        internal Galbenia.Windows.Controls.TimeEdit EndTime;
        internal Galbenia.Windows.Controls.CheckBox TimeEnable;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        /// <summary>
        /// Seven XWSelectorEdit fields follow the panel stypePanel; none of them is subscribed to
        /// any event in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit posFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit EFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit vipFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        /// <summary>
        /// The four check boxes are fetched into fields but get no handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox CheckRetail;
        internal Galbenia.Windows.Controls.CheckBox CheckRetailBack;
        internal Galbenia.Windows.Controls.CheckBox CheckPosBill;
        internal Galbenia.Windows.Controls.CheckBox CheckPreMoney;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.StartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
            this.EndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
            this.StartTime = base.GetControl<Galbenia.Windows.Controls.TimeEdit>("StartTime");
            this.EndTime = base.GetControl<Galbenia.Windows.Controls.TimeEdit>("EndTime");
            this.TimeEnable = base.GetControl<Galbenia.Windows.Controls.CheckBox>("TimeEnable");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.ktypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            this.posFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("posFullName");
            this.EFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("EFullName");
            this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.vipFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("vipFullName");
            this.btypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            this.CheckRetail = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CheckRetail");
            this.CheckRetailBack = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CheckRetailBack");
            this.CheckPosBill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CheckPosBill");
            this.CheckPreMoney = base.GetControl<Galbenia.Windows.Controls.CheckBox>("CheckPreMoney");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The OK button uses the layout name __button1, the same string used in
            // ShowSortConditionForm and SaleQtySetForm; each form looks it up through its own
            // GetControl call.
            Galbenia.Windows.Controls.Button btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The explicit cast throws InvalidCastException if Action is of another type; this
            // happens before either handler is attached.
            PosStoreSaleDetailsInputAction action = ((PosStoreSaleDetailsInputAction)(this.Action));
            // 
            // TimeEnable
            // 
            this.TimeEnable.Click += new System.EventHandler(action.doTimeEnableClick);
            // 
            // btnOk
            // 
            btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
