/*
 * Binds a store query result grid, a report action and eight command buttons to a
 * PosInfoQueryResultAction. Every control is stored in a field, then the form's Action is cast and
 * each event gets one handler. The grid receives hover, double-click and row rendering handlers,
 * and each button gets its own distinct method. Viewing is split between double-click, which calls
 * doRowDbClick, and the view button, which calls doView, so a change to one does not reach the
 * other.
 */
using System;
using System.Windows;
using System.ComponentModel;

using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Base
{
    /// <summary>
    /// 店铺查询-Form
    /// 预设内容：表、检索、排序、查询方案
    /// </summary>
    public class PosInfoQueryResultForm : Form
    {
        internal XWGrid grid;
        internal ReportAction posReport;
        internal HSpacer printPannel;
        internal Button btnView;
        internal Button btnEdit;
        internal Button btnQuery;
        internal Button btnStart;
        internal Button btnStop;
        internal Button btnShowStopped;
        internal Button btnDelete;
        internal Button btnBankCardItems;

        #region Component Initialization

        /// <summary>
        /// The lookups must finish before subscribing, and the cast throws if the form is paired
        /// with any other action type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = GetControl<XWGrid>("grid");
            this.posReport = GetControl<ReportAction>("posReport");
            this.printPannel = GetControl<HSpacer>("printPannel");
            this.btnView = GetControl<Button>("btnView");
            this.btnEdit = GetControl<Button>("btnEdit");
            this.btnQuery = GetControl<Button>("btnQuery");
            this.btnStart = GetControl<Button>("btnStart");
            this.btnStop = GetControl<Button>("btnStop");
            this.btnShowStopped = GetControl<Button>("btnShowStopped");
            this.btnDelete = GetControl<Button>("btnDelete");
            this.btnBankCardItems = GetControl<Button>("btnBankCardItems");
            PosInfoQueryResultAction action = (PosInfoQueryResultAction)this.Action;

            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new EventHandler(action.doRowDbClick);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            this.btnView.Click += new EventHandler(action.doView);
            this.btnEdit.Click += new EventHandler(action.doEdit);
            this.btnQuery.Click += new EventHandler(action.doQueryCond);
            // Start and stop map to doBtnStart and doBtnStop, while show-stopped has its own
            // handler, doShowStopped.
            this.btnStart.Click += new EventHandler(action.doBtnStart);
            this.btnStop.Click += new EventHandler(action.doBtnStop);
            this.btnShowStopped.Click += new EventHandler(action.doShowStopped);
            this.btnDelete.Click += new EventHandler(action.doDelete);
            // This is the last subscription. Adding a button means adding a field, a lookup and a
            // subscription in this method.
            this.btnBankCardItems.Click += new EventHandler(action.doSetBankCardItems);
        }
        #endregion
    }
}
