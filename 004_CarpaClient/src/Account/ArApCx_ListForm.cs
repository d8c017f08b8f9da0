/*
 * Looks up the controls of a list screen by name, keeps most of them in fields, and routes their
 * events to ArApCx_ListAction. InitializeAction first resolves every control with GetControl. It
 * then casts the form's Action and attaches grid, button and form-loading events to methods of
 * that action. The form has no logic of its own, and every event wired here ends in an action
 * method.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.Account
{
    public class ArApCx_ListForm : Form
    {
        /// <summary>
        /// Controls held in internal fields stay reachable from other code in the same assembly
        /// after InitializeAction returns; __button1 to __button6 live only in locals.
        /// </summary>
        internal Label lblTitle;
        internal TextLabel cidfullname;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction report;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnHis;
        internal Button btnStypeDis;

        public ArApCx_ListForm()
        {
        }

        protected override void InitializeAction()
        {
            this.lblTitle = this.GetControl<Label>("lblTitle");
            this.cidfullname = this.GetControl<TextLabel>("cidfullname");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.report = this.GetControl<ReportAction>("report");
            // Each string has to match a control name in the form's layout, and all lookups finish
            // before any subscription, so the fields are set when handlers are attached.
            Button __button1 = this.GetControl<Button>("__button1");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            Button __button4 = this.GetControl<Button>("__button4");
            this.btnHis = this.GetControl<Button>("btnHis");
            Button __button5 = this.GetControl<Button>("__button5");
            Button __button6 = this.GetControl<Button>("__button6");
            this.btnStypeDis = this.GetControl<Button>("btnStypeDis");

            // An explicit reference cast: if Action is not an ArApCx_ListAction it throws
            // InvalidCastException before any handler is attached.
            ArApCx_ListAction action = (ArApCx_ListAction)this.Action;
            // doFormLoading runs whenever the form raises Loading, not at this point.
            this.Loading += new EventHandler(action.doFormLoading);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new EventHandler(action.doRowDoubleClick);
            __button1.Click += new EventHandler(action.doGridPagerRefresh);
            __button2.Click += new EventHandler(action.doQuery);
            __button3.Click += new EventHandler(action.doShowFcDetail);
            __button4.Click += new EventHandler(action.doShowDetail);
            // btnHis and btnStypeDis are both stored in fields and wired, unlike the numbered
            // buttons.
            this.btnHis.Click += new EventHandler(action.doShowHistory);
            __button5.Click += new EventHandler(action.doShowLine);
            __button6.Click += new EventHandler(action.doShowBtypeDetail);
            this.btnStypeDis.Click += new EventHandler(action.doStypeDis);
        }
    }
}
