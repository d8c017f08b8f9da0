/*
 * Resolves a history grid, a report action, a print panel and a view button by name, and hooks
 * them to a BranchInfoQueryHistoryAction. Rows get handlers for hover, double-click and row-level
 * rendering. The view button calls doView, which is separate from the double-click handler
 * doRowDbClick.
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
    /// 查看店铺历史记录-Form
    /// 预设内容：表、检索、排序、查询方案
    /// </summary>
    public class BranchInfoQueryHistoryForm : Form
    {
        internal XWGrid grid;
        internal ReportAction branchReport;
        internal HSpacer printPannel;
        internal Button btnView;

        #region Component Initialization

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = GetControl<XWGrid>("grid");
            this.branchReport = GetControl<ReportAction>("branchReport");
            this.printPannel = GetControl<HSpacer>("printPannel");
            this.btnView = GetControl<Button>("btnView");
            BranchInfoQueryHistoryAction action = (BranchInfoQueryHistoryAction)this.Action;

            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new EventHandler(action.doRowDbClick);
            // Rendering is hooked per row here, unlike the CellRendering in Ac_ItemsListForm, so
            // doRending takes row arguments.
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            this.btnView.Click += new EventHandler(action.doView);
        }
        #endregion
    }
}
