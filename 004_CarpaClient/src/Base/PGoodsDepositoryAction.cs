using System;
using System.Collections;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    /// <summary>
    /// 货位 list (Web_GetCargoTypeInfo through PGoodsDepositoryService): add, copy and edit open
    /// PGoodsDepositoryEditAction, the edit page of its pair (flag and the selected row as
    /// selectData, as its service reads them); start, stop and delete go to EditRow with the
    /// operation; the display button shows the stopped rows (GetStopInformation). Rights, row
    /// colours and hints are those of the base lists beside it (AreaListAction).
    /// </summary>
    public class PGoodsDepositoryAction : ReportBasePager<PGoodsDepositoryForm, PGoodsDepositoryServiceProxy>
    {
        /// <summary>
        /// Whether the stopped rows are shown.
        /// </summary>
        private bool showStopped = false;

        public PGoodsDepositoryAction(PGoodsDepositoryForm form)
            : base(form)
        {
        }

        public PGoodsDepositoryAction()
        {
        }

        protected override PGoodsDepositoryForm CreateForm()
        {
            return GamlReader.LoadForm<PGoodsDepositoryForm>("Base/PGoodsDepository.gaml");
        }

        private XWGrid Grid
        {
            get { return Form.GetControl<XWGrid>("grid"); }
        }

        private Button GetButton(string name)
        {
            return Form.GetControl<Button>(name);
        }

        public override void Initialize()
        {
            base.Initialize();
            GetButton("btnAddNew").IsEnabled = Limit.LIMIT_DEPOSITORY_BASE_ADDNEW;
            // Copy creates a new record, so it uses the add-new right.
            GetButton("btnCopy").IsEnabled = Limit.LIMIT_DEPOSITORY_BASE_ADDNEW;
            GetButton("btnEdit").IsEnabled = Limit.LIMIT_DEPOSITORY_BASE_EDIT;
            GetButton("btnStop").IsEnabled = Limit.LIMIT_DEPOSITORY_BASE_STOP;
            GetButton("btnStart").IsEnabled = Limit.LIMIT_DEPOSITORY_BASE_STOP;
            GetButton("btnDelete").IsEnabled = Limit.LIMIT_DEPOSITORY_BASE_DELETE;
            GetButton("btnImport").IsVisible = Limit.LIMIT_DEPOSITORY_BASE_EXPORTIN;
            GetButton("btnImport").IsEnabled = Limit.LIMIT_DEPOSITORY_BASE_EXPORTIN;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_DEPOSITORY_BASE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_DEPOSITORY_BASE_PRINT;
        }

        /// <summary>
        /// Opens the edit page with flag (add, copy, mod) and the selected row, and reloads the
        /// list when it closes.
        /// </summary>
        private void OpenEdit(string flag, IHashObject row)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PGoodsDepositoryEditAction));
            action.PageParams["flag"] = flag;
            if (row != null) action.PageParams["selectData"] = row;
            action.Form.Closed += delegate(object sender1, EventArgs e1) { RefreshGrid(); };
            action.ExecuteModal();
        }

        private void RefreshGrid()
        {
            if (showStopped)
                ShowStopped();
            else
                Grid.Pager.Refresh();
        }

        internal void doAdd(object sender, EventArgs e)
        {
            OpenEdit("add", null);
        }

        internal void doReplicate(object sender, EventArgs e)
        {
            IHashObject row = Grid.SelectedRowData;
            if (row == null) return;
            OpenEdit("copy", row);
        }

        internal void doEdit(object sender, EventArgs e)
        {
            IHashObject row = Grid.SelectedRowData;
            if (row == null) return;
            OpenEdit("mod", row);
        }

        internal void doRowDbClick(object sender, EventArgs e)
        {
            if (!Limit.LIMIT_DEPOSITORY_BASE_EDIT) return;
            doEdit(sender, e);
        }

        /// <summary>
        /// Queries the list again.
        /// </summary>
        internal void doSearch(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        /// <summary>
        /// Runs operation (START, STOP, DELETE) on the selected row and reloads the list.
        /// </summary>
        private void EditRow(string operation)
        {
            IHashObject row = Grid.SelectedRowData;
            if (row == null) return;
            Service.EditRow(row, operation, delegate(bool result) { RefreshGrid(); });
        }

        internal void doStart(object sender, EventArgs e)
        {
            EditRow("START");
        }

        internal void doStop(object sender, EventArgs e)
        {
            EditRow("STOP");
        }

        internal void doDelete(object sender, EventArgs e)
        {
            EditRow("DELETE");
        }

        /// <summary>
        /// 显示停用: toggles between the list and the list with the stopped rows.
        /// </summary>
        internal void doDisplay(object sender, EventArgs e)
        {
            showStopped = !showStopped;
            GetButton("btnDisplay").Text = showStopped ? "不显示停用" : "显示停用";
            RefreshGrid();
        }

        private void ShowStopped()
        {
            IHashObject data = new HashObject();
            data["usercode"] = string.Empty;
            data["fullname"] = string.Empty;
            data["ifDeleted"] = 1;
            Service.GetStopInformation(data, delegate(IList list) { Grid.DataSource = list; });
        }

        /// <summary>
        /// 导入: sends the import template to the import component, as the base lists beside it do
        /// (ImportUtils.SendConfigData), and queries the list again. No file names this list's
        /// template; it is named as theirs are, after the service's data (商品仓库).
        /// </summary>
        internal void doImport(object sender, EventArgs e)
        {
            CarpaClient.ImportOCX.ImportUtils.SendConfigData("商品仓库导入模板.xml", null);
            RefreshGrid();
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipBaseTraveler(Limit.LIMIT_DEPOSITORY_BASE_EDIT).SetTipBase(sender, e);
        }

        internal void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row != null && row.GetValue<int>("deleted") == 1)
            {
                e.TextColor = "#0850f5";
            }
        }
    }
}
