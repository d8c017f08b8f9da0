/*
 * Looks up the branch list's grid, path label, report, print area, layer button and ten buttons by
 * name, then subscribes their events to BranchInfoAction. Grid hover, double-click, row rendering
 * and selection go to the action, as does each button: add, copy, edit, query, show stopped,
 * start, stop, delete, import and query history. This form subscribes no Loaded handler, so any
 * initial data load must start from somewhere other than this method.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Base
{
    public class BranchInfoForm : Form
    {

        #region 自动生成
        Label typePath;
        /// <summary>
        /// The grid and the start and stop buttons are internal, so other types in the assembly can
        /// reach them; the other controls stay private to this form.
        /// </summary>
        internal XWGrid grid;
        ReportAction branchReport;
        HSpacer printPannel;
        XWNextLayerButton layername;
        Button btnAddNew;
        Button btnCopy;
        Button btnEdit;
        Button btnQuery;
        Button btnShowStopped;
        internal Button btnStart;
        internal Button btnStop;
        Button btnDelete;
        Button btnImport;
        Button btnQueryHistory;
        #endregion

        #region 自动生成
        /// <summary>
        /// 初始化变量
        /// 使用时先删除下列自动生成样例标志
        /// 以后重新修改Action时要删除有关字段
        /// </summary>
        protected override void InitializeAction()
        {
            typePath = GetControl<Label>("typePath");
            grid = GetControl<XWGrid>("grid");
            // The label, report, print area and layer button are looked up but given no handlers
            // in this method.
            branchReport = GetControl<ReportAction>("branchReport");
            printPannel = GetControl<HSpacer>("printPannel");
            layername = GetControl<XWNextLayerButton>("layername");
            btnAddNew = GetControl<Button>("btnAddNew");
            btnCopy = GetControl<Button>("btnCopy");
            btnEdit = GetControl<Button>("btnEdit");
            btnQuery = GetControl<Button>("btnQuery");
            btnShowStopped = GetControl<Button>("btnShowStopped");
            btnStart = GetControl<Button>("btnStart");
            btnStop = GetControl<Button>("btnStop");
            btnDelete = GetControl<Button>("btnDelete");
            btnImport = GetControl<Button>("btnImport");
            btnQueryHistory = GetControl<Button>("btnQueryHistory");
           
            //下为自动生成
            BranchInfoAction act = (BranchInfoAction)Action;
            //注册事件
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            // Rendering is subscribed per row (RowRendering), not per cell as on the account-item
            // list.
            grid.RowDoubleClick += new EventHandler(act.doRowDbClick);
            grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(act.doRending);
            grid.SelectionChanged += new EventHandler(act.DoSelectionChanged);
            btnAddNew.Click += new EventHandler(act.doAdd);
            // The copy button calls doReplicate, not a handler named after copy.
            btnCopy.Click += new EventHandler(act.doReplicate);
            btnEdit.Click += new EventHandler(act.doEdit);
            btnQuery.Click += new EventHandler(act.doQueryCond);
            btnShowStopped.Click += new EventHandler(act.doShowStopped);
            // Start and stop have separate handlers, in addition to the button that shows stopped
            // entries.
            btnStart.Click += new EventHandler(act.doStart);
            btnStop.Click += new EventHandler(act.doStop);
            btnDelete.Click += new EventHandler(act.doDelete);
            btnImport.Click += new EventHandler(act.doImport);
            btnQueryHistory.Click += new EventHandler(act.doQueryHistory);
        }
        #endregion

    }
}
