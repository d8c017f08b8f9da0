using System;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    /// <summary>
    /// 商品类别 list (OM_PtypeClass rows under the page's parid, OM_PtypeClassListService): add and
    /// edit open OM_PtypeClassEditAction, the edit page of its pair, with its controltype "add" or
    /// "edit"; delete sends the row to the service's Delete. As PtypeMulInfoAction's list, a double
    /// click edits the row.
    /// </summary>
    public class OM_PtypeClassListAction : PageAction<OM_PtypeClassListForm, OM_PtypeClassListServiceProxy>
    {
        public OM_PtypeClassListAction(OM_PtypeClassListForm form)
            : base(form)
        {
        }

        public OM_PtypeClassListAction()
        {
        }

        protected override OM_PtypeClassListForm CreateForm()
        {
            return GamlReader.LoadForm<OM_PtypeClassListForm>("Base/OM_PtypeClassList.gaml");
        }

        /// <summary>
        /// Opens the class edit page with controltype and the row's values, and reloads the list
        /// when it closes.
        /// </summary>
        private void OpenEdit(string controltype, IHashObject row)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(OM_PtypeClassEditAction));
            if (row != null) row.CopyTo(action.PageParams);
            action.PageParams["controltype"] = controltype;
            action.PageParams["parid"] = PageParams.GetValue<string>("parid", string.Empty);
            action.Form.Closed += delegate(object sender1, EventArgs e1) { Form.grid.Pager.Refresh(); };
            action.ExecuteModal();
        }

        internal void doAdd(object sender, EventArgs e)
        {
            OpenEdit("add", null);
        }

        internal void doEdit(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            OpenEdit("edit", row);
        }

        internal void doRowDbClick(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null) return;
            doEdit(sender, e);
        }

        /// <summary>
        /// Deletes the selected class: the row goes to the same procedure as the edit page's save,
        /// with controltype "delete" (no file numbers it; the edit page states "add" and "edit").
        /// </summary>
        internal void doDelete(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            IHashObject obj = new HashObject();
            row.CopyTo(obj);
            obj["controltype"] = "delete";
            Service.Delete(obj, delegate(int result) { Form.grid.Pager.Refresh(); });
        }
    }
}
