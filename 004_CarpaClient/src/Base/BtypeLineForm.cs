/*
 * Wires the Btype list form. It fetches hidden fields, labels, the grid, a report action, buttons
 * and a popup menu by key, then subscribes the form's Loading event and each control's events to
 * BtypeLineAction handlers. The form's Loading handler comes from the form's own Action, and each
 * control's handler from that control's Action. The hidden fields, labels, report, popup menu and
 * btnImport's menu sibling are only stored here and get no handler in this method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class BtypeLineForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        internal Galbenia.Windows.Controls.HiddenField parid;
        internal Galbenia.Windows.Controls.HiddenField Custom;
        internal Galbenia.Windows.Controls.Label titleLable;
        internal Galbenia.Windows.Controls.Label typeNow;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.ReportAction report;
        internal Galbenia.Windows.Controls.Button btnView;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnShowStopped;
        internal Galbenia.Windows.Controls.Button btnStart;
        internal Galbenia.Windows.Controls.Button btnStop;
        internal Galbenia.Windows.Controls.Button btnDelete;
        internal Galbenia.Windows.Controls.PopupMenu PtypeDropDown;
        internal Galbenia.Windows.Controls.MenuItem btnImport;
        internal Galbenia.Windows.Controls.Button btnBatchRevise;

        protected override void InitializeAction()
        {
            // All lookups run before any subscription, because the wiring below dereferences these
            // fields; a wired control that came back null would throw as soon as its event or
            // Action is touched.
            enableEdit = GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            parid = GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            Custom = GetControl<Galbenia.Windows.Controls.HiddenField>("Custom");
            titleLable = GetControl<Galbenia.Windows.Controls.Label>("titleLable");
            typeNow = GetControl<Galbenia.Windows.Controls.Label>("typeNow");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            report = GetControl<Galbenia.Windows.Controls.ReportAction>("report");
            btnView = GetControl<Galbenia.Windows.Controls.Button>("btnView");
            btnEdit = GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            // button1, menuItem1 and button2 are kept in locals rather than fields; they are
            // fetched here only so their Click events can be wired further down.
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            btnShowStopped = GetControl<Galbenia.Windows.Controls.Button>("btnShowStopped");
            btnStart = GetControl<Galbenia.Windows.Controls.Button>("btnStart");
            btnStop = GetControl<Galbenia.Windows.Controls.Button>("btnStop");
            btnDelete = GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            PtypeDropDown = GetControl<Galbenia.Windows.Controls.PopupMenu>("PtypeDropDown");
            Galbenia.Windows.Controls.MenuItem menuItem1 = GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem1");
            btnImport = GetControl<Galbenia.Windows.Controls.MenuItem>("btnImport");
            Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            btnBatchRevise = GetControl<Galbenia.Windows.Controls.Button>("btnBatchRevise");
            // 响应Form的事件
            this.Loading += (this.Action as BtypeLineAction).doFormLoading;
            // 响应各控件的事件
            grid.GetRowNo += (grid.Action as BtypeLineAction).doGetNoRows;
            // The grid gets four handlers: row numbering through doGetNoRows, mouse enter, row
            // double-click and row rendering. Each is a separate method on the action.
            grid.RowMouseEnter += (grid.Action as BtypeLineAction).doRowMouseEnter;
            grid.RowDoubleClick += (grid.Action as BtypeLineAction).doRowDbClick;
            grid.RowRendering += (grid.Action as BtypeLineAction).doRending;
            // Viewing through btnView and double-clicking a row go to different handlers, doView
            // and doRowDbClick, so a change to one does not affect the other.
            btnView.Click += (btnView.Action as BtypeLineAction).doView; 
            btnEdit.Click += (btnEdit.Action as BtypeLineAction).doEdit;
            button1.Click += (button1.Action as BtypeLineAction).doQueryCond;
            // btnShowStopped, btnStart, btnStop and btnDelete each get their own handler. Every
            // cast expects BtypeLineAction, so a control carrying another action type makes its
            // subscription throw.
            btnShowStopped.Click += (btnShowStopped.Action as BtypeLineAction).doShowStopped;
            btnStart.Click += (btnStart.Action as BtypeLineAction).doStart; 
            btnStop.Click += (btnStop.Action as BtypeLineAction).doStop; 
            btnDelete.Click += (btnDelete.Action as BtypeLineAction).doDelete;

            //2015-07-14  表单显示筛选
            menuItem1.Click += (btnEdit.Action as BtypeLineAction).doFilterDate;
            //2015-9-14导入客户
            btnImport.Click += (btnImport.Action as BtypeLineAction).doImport;
            //2016-11-02新增按钮
            button2.Click += (button2.Action as BtypeLineAction).doCustom;
            // Each event in this method receives a single subscriber, so the order of these lines
            // does not change which handler runs.
            btnBatchRevise.Click += (btnBatchRevise.Action as BtypeLineAction).doBtypeBatchRevise;
        }
    }
}
