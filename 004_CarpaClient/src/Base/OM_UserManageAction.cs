/*
 * Drives a user list page whose layout comes from a gaml file. Add and Edit open the edit page
 * modally, with PageParams "edit" set to false or true. For an edit, that page also gets the
 * selected row as its DataSource and the row's "id". Delete sends the selected row to the service.
 * All three paths refresh the grid pager afterwards, and a double-click takes the same path as
 * Edit.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaClient;
using CarpaServer.Base.Proxy;
using Carpa.Net;

namespace CarpaClient.Base
{
    public class OM_UserManageAction : PageAction<OM_UserManageForm, OM_UserManageServiceProxy>
    {

        public OM_UserManageAction(OM_UserManageForm form)
            : base(form)
        {

        }
        public OM_UserManageAction()
            : base()
        {

        }

        protected override OM_UserManageForm CreateForm()
        {
            return GamlReader.LoadForm<OM_UserManageForm>("Base/OM_UserManage.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 新增按钮
        /// </summary>
        public void btnAdd(object sender, System.EventArgs e)
        {

            var form = ObjectFactory.Create<PageAction>(typeof(OM_UserManageEditAction));
            // "edit" set to false tells the edit page that it is creating a record, so no "id" is
            // passed.
            form.PageParams["edit"] = false;
            form.ExecuteModal();
            // The grid pager reloads when the edit page closes, so a record that was just added
            // appears in the list.
            form.Form.Closed += (sender1, e1) =>
            {
                this.Form.grid.Pager.Refresh();
            };

        }
        /// <summary>
        /// 编辑按钮
        /// </summary>
        public void btnEdit(object sender, System.EventArgs e)
        {
            var crrent = this.Form.grid.SelectedRowData;
            // With no row selected the button does nothing and shows no message.
            if (crrent == null) return;
            var form = ObjectFactory.Create<PageAction>(typeof(OM_UserManageEditAction));
            // The edit page is bound directly to the selected row object.
            form.Form.DataSource = crrent;
            form.PageParams["edit"] = true;
            form.PageParams["id"] = crrent["id"];
            form.ExecuteModal();
            form.Form.Closed += (sender1, e1) =>
            {
                this.Form.grid.Pager.Refresh();
            };
        }
        /// <summary>
        /// 删除按钮
        /// </summary>
        public void btnDelete(object sender, System.EventArgs e)
        {
            var crrent = this.Form.grid.SelectedRowData;
            if (crrent == null) return;
            // The callback does not read its result. It refreshes the grid before reporting
            // success.
            this.Service.DeleteMethod(crrent, result =>
            {
                this.Form.grid.Pager.Refresh();
                // The success text is sent through CheckError with a constant true condition.
                UIUtils.CheckError(true, "删除成功!");
            });
        }

        public void DoDoubleClick(object sender, EventArgs e)
        {
            // A double-click goes through the same checks as Edit, so it is also a no-op when no
            // row is selected.
            btnEdit(sender, e);
        }

    }
}
