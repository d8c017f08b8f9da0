// Written after AliPayAction (the pay account list) for the menu LIMIT_ALLINPAYSET; its edit page is AllInPayAction.
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    /// <summary>
    /// 通联支付设置: the list of the pay accounts. Add and modify open AllInPayAction (operatetype
    /// from the button's Tag, the row's id); delete removes the selected account. Adding and
    /// deleting need the edit right, as the edit page's saving does.
    /// </summary>
    public class AllInPayListAction : PageAction<AllInPayListForm, AllInPayListServiceProxy>
    {
        public AllInPayListAction(AllInPayListForm form)
            : base(form)
        {
        }

        public AllInPayListAction()
        {
        }

        protected override AllInPayListForm CreateForm()
        {
            return GamlReader.LoadForm<AllInPayListForm>("Service/AllInPayList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.grid.FindColumn("sfullname").IsVisible = AppUtilsClient.produceName == "A8";
            this.Form.btnAddNew.IsVisible = Limit.LIMIT_ALLINPAYSET_EDIT;
            this.Form.btnDelete.IsVisible = Limit.LIMIT_ALLINPAYSET_EDIT;
        }

        public void doAdd(object sender, EventArgs e)
        {
            OpenEdit(this.Form.btnAddNew.Tag.ToString(), null);
        }

        public void doModify(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            OpenEdit(this.Form.btnModify.Tag.ToString(), row.GetValue<int>("id", 0));
        }

        public void doDelete(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            if (Service.DeleteAllInPay(row.GetValue<int>("id", 0)))
            {
                this.Form.Refresh();
            }
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            doModify(sender, e);
        }

        /// <summary>The edit page; the list's current page is read again when it closes.</summary>
        private void OpenEdit(string operatetype, object id)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AllInPayAction));
            action.PageParams["operatetype"] = operatetype;
            if (id != null) action.PageParams["id"] = id;
            action.ExecuteModal();
            action.Form.Closed += (sender1, e1) =>
            {
                this.Form.grid.Pager.RefreshPage(this.Form.grid.Pager.PageIndex);
            };
        }
    }
}
