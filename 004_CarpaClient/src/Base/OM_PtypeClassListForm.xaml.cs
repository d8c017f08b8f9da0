/*
 * Connects a list form to OM_PtypeClassListAction. It looks up hidden parid and enableEdit values,
 * the grid, a print button, a report action and three buttons. It then routes row double-click and
 * the add, edit and delete clicks to the action. The print button and report action get no
 * handlers in this method.
 */
using System;

using System.Windows;

using System.Windows.Controls;


using Galbenia.Windows.Controls;



namespace CarpaClient.Base

{
    public class OM_PtypeClassListForm : Form

    {

        internal Galbenia.Windows.Controls.HiddenField parid;
        internal Galbenia.Windows.Controls.HiddenField enableEdit;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.Button btnAddNew;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnDelete;



        protected override void InitializeAction()

        {

            /// 通过GetControl方法获取窗体元素

            parid = GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            // enableEdit and parid are only fetched here; nothing in this file reads their values.
            enableEdit = GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            acReport = GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            btnAddNew = GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
            btnEdit = GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            btnDelete = GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            // The cast throws InvalidCastException if the form's Action is any type other than
            // OM_PtypeClassListAction.
            OM_PtypeClassListAction action = (OM_PtypeClassListAction)this.Action;
            // Row double-click goes to doRowDbClick, a separate handler from the doEdit attached
            // to btnEdit below.
            this.grid.RowDoubleClick += new EventHandler(action.doRowDbClick);
            this.btnAddNew.Click += new EventHandler(action.doAdd);
            this.btnEdit.Click += new EventHandler(action.doEdit);
            this.btnDelete.Click += new EventHandler(action.doDelete);
        }



        public OM_PtypeClassListForm()

        {

        }



    }



}
