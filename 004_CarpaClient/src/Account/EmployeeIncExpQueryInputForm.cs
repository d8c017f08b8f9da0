/*
 * Wires a query-input form to its EmployeeIncExpQueryInputAction; the form has a date range,
 * selector fields and saved-scheme controls. InitializeAction looks up every named control into a
 * field, casts Action to the action type, then attaches just two handlers: one for the form's
 * Loading event and one for the btnOk click. The scheme buttons, selectors and panels are fetched
 * but not subscribed in this method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using SelneFen.Account;

namespace CarpaClient.Account
{
    /// <summary>
    /// CarpaClient.Account.EmployeeIncExpQueryInputForm 重要提示：此代码在XwService重新生成窗体时
    /// 可能被覆盖， 建议统一使用Action 类处理事件处理代码. 
    /// </summary>
    public class EmployeeIncExpQueryInputForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Each field below is filled by name in InitializeAction, and the string passed to
        /// GetControl must match the control's name for the lookup to find it. Renaming only one
        /// side breaks that match.
        /// </summary>
        internal Galbenia.Windows.Controls.Label QueryTitle;
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit StartDate;
        internal Galbenia.Windows.Controls.DateEdit EndDate;
        internal Galbenia.Windows.Controls.HPanel stype;
        internal Galbenia.Windows.Controls.XWSelectorEdit AtypeSelector;
        internal Galbenia.Windows.Controls.HPanel employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit EtypeSelector;
        internal Galbenia.Windows.Controls.HPanel btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit BtypeSelector;
        internal Galbenia.Windows.Controls.HPanel department;
        internal Galbenia.Windows.Controls.HPanel area;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;
        
        /// <summary>
        /// The order is fixed: all lookups first, then the cast, then the subscriptions. This means
        /// the action object exists before any of its methods is attached.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.QueryTitle = base.GetControl<Galbenia.Windows.Controls.Label>("QueryTitle");
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.StartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("StartDate");
            this.EndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("EndDate");
            this.stype = base.GetControl<Galbenia.Windows.Controls.HPanel>("stype");
            this.AtypeSelector = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("AtypeSelector");
            this.employee = base.GetControl<Galbenia.Windows.Controls.HPanel>("employee");
            this.EtypeSelector = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("EtypeSelector");
            this.btype = base.GetControl<Galbenia.Windows.Controls.HPanel>("btype");
            this.BtypeSelector = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BtypeSelector");
            this.department = base.GetControl<Galbenia.Windows.Controls.HPanel>("department");
            this.area = base.GetControl<Galbenia.Windows.Controls.HPanel>("area");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            EmployeeIncExpQueryInputAction action = ((EmployeeIncExpQueryInputAction)(this.Action));
            // Both handlers use the plain EventHandler signature, so they receive a sender and
            // EventArgs with no control-specific data.
            this.Loading += new System.EventHandler(action.FormOnLoading);
            // btnOk is the only button given a handler in this method; saveAsScheme, delectScheme,
            // showScheme and defaultScheme are not.
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
