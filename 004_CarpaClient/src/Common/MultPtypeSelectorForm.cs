/*
 * Binds a multi-select Ptype selector form to a MultPtypeSelectorAction. Its ten text and selector
 * edits get no handlers. The action is reached from the query and tree-path buttons, the
 * isshowzero check box, the grid's row, rendering and selection events, and the OK button. Loading
 * goes to onLoading and Loaded goes to DoLoaded.
 */
namespace CarpaClient.Common
{
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class MultPtypeSelectorForm : Form
    {
        internal TextEdit usercode;
        internal TextEdit pfullname;
        internal TextEdit entrycode;
        internal TextEdit dwgno;
        internal TextEdit area;
        internal TextEdit type;
        internal TextEdit standard;
        internal XWSelectorEdit selectptypecategory;
        internal TextEdit generaltype;
        internal TextEdit generaldwgno;
        internal CheckBox isshowzero;
        internal CheckBox isall;
        internal FXGrid grid;
        internal Label RedTip;
        internal TextLabel TreePath;

        protected override void InitializeAction()
        {
            this.usercode = base.GetControl<TextEdit>("usercode");
            this.pfullname = base.GetControl<TextEdit>("pfullname");
            this.entrycode = base.GetControl<TextEdit>("entrycode");
            this.dwgno = base.GetControl<TextEdit>("dwgno");
            this.area = base.GetControl<TextEdit>("area");
            this.type = base.GetControl<TextEdit>("type");
            this.standard = base.GetControl<TextEdit>("standard");
            this.selectptypecategory = base.GetControl<XWSelectorEdit>("selectptypecategory");
            this.generaltype = base.GetControl<TextEdit>("generaltype");
            this.generaldwgno = base.GetControl<TextEdit>("generaldwgno");
            // The query, tree-path and OK buttons keep generated names and live only as locals of
            // this method.
            Button btnQuery = base.GetControl<Button>("__button1");
            this.isshowzero = base.GetControl<CheckBox>("isshowzero");
            this.isall = base.GetControl<CheckBox>("isall");
            Button btnQueryPath = base.GetControl<Button>("__button2");
            this.TreePath = base.GetControl<TextLabel>("TreePath");
            this.grid = base.GetControl<FXGrid>("grid");
            // The multi-select column is fetched by its own name string, apart from the grid,
            // because its Change event is subscribed directly. It is kept only as a local.
            MultiSelectColumn multiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.RedTip = base.GetControl<Label>("RedTip");
            Button btnOk = base.GetControl<Button>("__button3");
            MultPtypeSelectorAction action = (MultPtypeSelectorAction) base.Action;
            base.Loading += new EventHandler(action.onLoading);
            base.Loaded += new EventHandler(action.DoLoaded);
            btnQuery.Click += new EventHandler(action.doQuery);
            // isshowzero forwards Click, not Change, to doQuery, so toggling it reruns the same
            // query as the button. isall gets no handler.
            this.isshowzero.Click += new EventHandler(action.doQuery);
            btnQueryPath.Click += new EventHandler(action.doQueryTreePath);
            // Enter on a row and a double-click on a row both go to doRowEnterPress.
            this.grid.RowEnterPress += new EventHandler<CancelEventArgs>(action.doRowEnterPress);
            // CellRendering hands the cells being drawn to doCellRendering, which is the only
            // rendering hook wired here.
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doCellRendering);
            this.grid.RowDoubleClick += new EventHandler(action.doRowEnterPress);
            multiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckSelect);
            btnOk.Click += new EventHandler(action.doBtnOkClick);
        }
    }
}
