using System;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    /// <summary>
    /// 凭证字管理 list (VoucherManageService): add and edit open VoucherManageEditAction, the edit
    /// page of its pair (its "edit" page parameter and the row's values); delete and the default
    /// button send the row to DeleteMethod and SetDefaultVoucher. Rights are LIMIT_VOUCHER_BASE's.
    /// </summary>
    public class VoucherManageAction : ReportBasePager<VoucherManageForm, VoucherManageServiceProxy>
    {
        public VoucherManageAction(VoucherManageForm form)
            : base(form)
        {
        }

        public VoucherManageAction()
        {
        }

        protected override VoucherManageForm CreateForm()
        {
            return GamlReader.LoadForm<VoucherManageForm>("Base/VoucherManage.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.btnAddNew.IsEnabled = Limit.LIMIT_VOUCHER_BASE_ADDNEW;
            Form.btnEdit.IsEnabled = Limit.LIMIT_VOUCHER_BASE_EDIT;
            Form.btnDelete.IsEnabled = Limit.LIMIT_VOUCHER_BASE_DELETE;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_VOUCHER_BASE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_VOUCHER_BASE_PRINT;
        }

        /// <summary>
        /// Opens the edit page (edit: an existing row) and queries the list again when it closes.
        /// </summary>
        private void OpenEdit(bool edit, IHashObject row)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VoucherManageEditAction));
            if (row != null) row.CopyTo(action.PageParams);
            action.PageParams["edit"] = edit;
            action.Form.Closed += delegate(object sender1, EventArgs e1) { Form.grid.Pager.Refresh(); };
            action.ExecuteModal();
        }

        internal void doAdd(object sender, EventArgs e)
        {
            OpenEdit(false, null);
        }

        internal void doEdit(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            OpenEdit(true, row);
        }

        /// <summary>
        /// A double click opens the row; the edit page itself locks it without the edit right.
        /// </summary>
        internal void doRowDbClick(object sender, EventArgs e)
        {
            doEdit(sender, e);
        }

        internal void doDelete(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            Service.DeleteMethod(row, delegate(int result) { Form.grid.Pager.Refresh(); });
        }

        /// <summary>
        /// Makes the selected voucher word the default one.
        /// </summary>
        internal void doDefault(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            Service.SetDefaultVoucher(row, delegate(int result) { Form.grid.Pager.Refresh(); });
        }

        /// <summary>
        /// Stopped rows (deleted 1) in the stop colour, as the base lists draw them.
        /// </summary>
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
