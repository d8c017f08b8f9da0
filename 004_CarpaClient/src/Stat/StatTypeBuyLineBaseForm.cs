/*
 * Links this form's controls to a StatTypeBuyLineBaseAction. InitializeAction fetches twelve named
 * fields plus one unnamed button and casts the Action. It then hooks the form's Loading event, the
 * unit drop-down's Change, three grid events and six button clicks to the action's methods.
 * doShowDetail serves both a grid row double-click and the btnMx click, so a change to it affects
 * both entry points.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Stat;

namespace CarpaClient.Stat
{
    public class StatTypeBuyLineBaseForm:Form
    {
        #region [InitializeAction]

        /// <summary>
        /// billType, inputType and DisplayZero are HiddenField controls; none gets a handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField billType;
        internal Galbenia.Windows.Controls.HiddenField inputType;
        internal Galbenia.Windows.Controls.HiddenField DisplayZero;
        internal Galbenia.Windows.Controls.HPanel HPanel;
        internal Galbenia.Windows.Controls.DropDownEdit unit;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button btnBillType;
        internal Galbenia.Windows.Controls.Button btnMonth;
        internal Galbenia.Windows.Controls.Button btnMx;
        internal Galbenia.Windows.Controls.Button btnSaleTotalDetail;
        internal Galbenia.Windows.Controls.Button btnShowZero;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.billType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billType");
            this.inputType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("inputType");
            this.DisplayZero = this.GetControl<Galbenia.Windows.Controls.HiddenField>("DisplayZero");
            this.HPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("HPanel");
            this.unit = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unit");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btnBillType = this.GetControl<Galbenia.Windows.Controls.Button>("btnBillType");
            // __button1 is looked up between btnBillType and btnMonth and kept only in a local, so
            // the form holds no reference to it after this method.
            Galbenia.Windows.Controls.Button statForm114button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnMonth = this.GetControl<Galbenia.Windows.Controls.Button>("btnMonth");
            this.btnMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnMx");
            this.btnSaleTotalDetail = this.GetControl<Galbenia.Windows.Controls.Button>("btnSaleTotalDetail");
            this.btnShowZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
            // If Action is another type the cast throws, and none of the handlers below are
            // attached.
            StatTypeBuyLineBaseAction action = ((StatTypeBuyLineBaseAction)(this.Action));
            this.Loading += new System.EventHandler(action.doLoading);
            // Change uses plain EventHandler, so onChangeSelected receives EventArgs, not a typed
            // argument.
            this.unit.Change += new System.EventHandler(action.onChangeSelected);
            // RowRendering uses DataGridRowRenderingEventArgs, so doRending must accept that
            // argument type.
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.btnBillType.Click += new System.EventHandler(action.doBillType);
            // This is the only subscription for __button1; its click goes to doQueryCond.
            statForm114button1.Click += new System.EventHandler(action.doQueryCond);
            this.btnMonth.Click += new System.EventHandler(action.doMonth);
            this.btnMx.Click += new System.EventHandler(action.doShowDetail);
            this.btnSaleTotalDetail.Click += new System.EventHandler(action.doSaleTotalDetail);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZero);
        }

        #endregion
    }
}
