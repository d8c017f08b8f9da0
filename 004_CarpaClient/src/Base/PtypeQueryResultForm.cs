/*
 * Binds a query-result form's grid, buttons and menu items to typed fields and routes their events
 * to PtypeQueryResultAction. InitializeAction fetches every control by its string key, then casts
 * Action and subscribes five grid events plus one Click per wired button or menu item. The seven
 * HiddenField fields, both PopupMenu fields and FreeItem are only looked up. Unlike the list form,
 * no Loaded or Closing handler is attached here. Fields stay null until this method runs.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class PtypeQueryResultForm : Form
    {
        /// <summary>
        /// None of these seven HiddenField fields gets a handler in this class; they are only
        /// looked up by key.
        /// </summary>
        internal HiddenField enableEdit;

        internal HiddenField parid;

        internal HiddenField usercode;

        internal HiddenField fullname;

        internal HiddenField Barcode;

        internal HiddenField Custom;

        internal HiddenField DelParams;

        internal XWGrid grid;

        internal Button btnView;

        internal Button btnTrans;

        internal Button btnEdit;

        internal Button StopBuyBtn;

        internal Button btnStart;

        internal Button btnStop;

        internal Button btnDelete;

        internal Button btnAllDelete;

        /// <summary>
        /// Both PopupMenu fields and FreeItem are fetched without handlers. Only the MenuItem
        /// entries get Click handlers.
        /// </summary>
        internal PopupMenu PtypeDropDown;

        internal MenuItem btnWjXx;

        /// <summary>
        /// This btnShowStopped is a MenuItem, not a Button as in the list form, so any code that
        /// treats it as a Button needs changing if the type changes.
        /// </summary>
        internal MenuItem btnShowStopped;

        internal MenuItem btnImport;

        internal XWMenuButton FreeItem;

        internal PopupMenu CtypeDropDown;

        internal MenuItem btnBaseItem;

        internal MenuItem btnPlusItem;

        internal Button btnBatchRevise;

        /// <summary>
        /// The debugger attribute makes stepping skip this method. The lookups precede the
        /// subscriptions because each += uses the field or local that a lookup filled.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.enableEdit = base.GetControl<HiddenField>("enableEdit");
            this.parid = base.GetControl<HiddenField>("parid");
            this.usercode = base.GetControl<HiddenField>("usercode");
            this.fullname = base.GetControl<HiddenField>("fullname");
            this.Barcode = base.GetControl<HiddenField>("Barcode");
            this.Custom = base.GetControl<HiddenField>("Custom");
            this.DelParams = base.GetControl<HiddenField>("DelParams");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnView = base.GetControl<Button>("btnView");
            // The query button under the generated key "__button1" lives only in a local and is
            // reached only through its doQueryCond handler.
            Button btnQuery = base.GetControl<Button>("__button1");
            this.btnTrans = base.GetControl<Button>("btnTrans");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            this.StopBuyBtn = base.GetControl<Button>("StopBuyBtn");
            this.btnStart = base.GetControl<Button>("btnStart");
            this.btnStop = base.GetControl<Button>("btnStop");
            this.btnDelete = base.GetControl<Button>("btnDelete");
            this.btnAllDelete = base.GetControl<Button>("btnAllDelete");
            this.PtypeDropDown = base.GetControl<PopupMenu>("PtypeDropDown");
            this.btnWjXx = base.GetControl<MenuItem>("btnWjXx");
            this.btnShowStopped = base.GetControl<MenuItem>("btnShowStopped");
            this.btnImport = base.GetControl<MenuItem>("btnImport");
            // The menu item under "__menuItem1" is also local-only; its Click runs doCustom.
            MenuItem btnCustom = base.GetControl<MenuItem>("__menuItem1");
            this.FreeItem = base.GetControl<XWMenuButton>("FreeItem");
            this.CtypeDropDown = base.GetControl<PopupMenu>("CtypeDropDown");
            this.btnBaseItem = base.GetControl<MenuItem>("btnBaseItem");
            this.btnPlusItem = base.GetControl<MenuItem>("btnPlusItem");
            this.btnBatchRevise = base.GetControl<Button>("btnBatchRevise");
            // If Action is not a PtypeQueryResultAction, this cast throws InvalidCastException
            // before any event is wired.
            PtypeQueryResultAction action = ((PtypeQueryResultAction)(this.Action));
            // GetRowNo carries a DataGridGetRowNoEventArgs and is routed to doGetNoRows, a handler
            // name that differs from the event name.
            this.grid.GetRowNo += new EventHandler<DataGridGetRowNoEventArgs>(action.doGetNoRows);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new EventHandler(action.doRowDbClick);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
            // SelectionChanged on the grid is routed to DoSelectionChanged, so any change of
            // selection runs it.
            this.grid.SelectionChanged += new EventHandler(action.DoSelectionChanged);
            this.btnView.Click += new EventHandler(action.doView);
            btnQuery.Click += new EventHandler(action.doQueryCond);
            // btnTrans is wired to diTrans as named, not to a do-prefixed method.
            this.btnTrans.Click += new EventHandler(action.diTrans);
            this.btnEdit.Click += new EventHandler(action.doEdit);
            // StopBuyBtn is a separate button from btnStop, with its own handler, DoStopBuyClick.
            this.StopBuyBtn.Click += new EventHandler(action.DoStopBuyClick);
            this.btnStart.Click += new EventHandler(action.doStart);
            this.btnStop.Click += new EventHandler(action.doStop);
            this.btnDelete.Click += new EventHandler(action.doDelete);
            this.btnAllDelete.Click += new EventHandler(action.doAllDelete);
            this.btnWjXx.Click += new EventHandler(action.doWJXX);
            this.btnShowStopped.Click += new EventHandler(action.doShowStopped);
            this.btnImport.Click += new EventHandler(action.doImport);
            btnCustom.Click += new EventHandler(action.doCustom);
            this.btnBaseItem.Click += new EventHandler(action.BaseClick);
            this.btnPlusItem.Click += new EventHandler(action.PlusClick);
            this.btnBatchRevise.Click += new EventHandler(action.doPtypeBatchRevise);
        }
    }
}
