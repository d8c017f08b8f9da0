using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Stat.Proxy;

namespace CarpaClient.SA
{
    /// <summary>
    /// Query scheme list of the cross-account reports (SA/QuerySchemaSet.gaml, menu
    /// LIMIT_CROSSACCOUNT_QUERYSET_QUERY): add, edit and view open QuerySchemaSetOperateAction with
    /// the row's id, schemename, schemeexplain and ruletype; delete and default go to the scheme
    /// service. Add, edit and delete follow the QUERYSET rights.
    /// </summary>
    public class QuerySchemaSetAction : PageAction<QuerySchemaSetForm, QuerySchemaSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.btnAdd.IsEnabled = Limit.LIMIT_CROSSACCOUNT_QUERYSET_ADD;
            Form.btnEdit.IsEnabled = Limit.LIMIT_CROSSACCOUNT_QUERYSET_EDIT;
            Form.btnDelete.IsEnabled = Limit.LIMIT_CROSSACCOUNT_QUERYSET_DEL;
        }

        public void doAdd(object sender, EventArgs e)
        {
            OpenOperate("Add", null);
        }

        public void doEdit(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            OpenOperate("Edit", row);
        }

        public void doView(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            OpenOperate("View", row);
        }

        private void OpenOperate(string actionType, IHashObject row)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QuerySchemaSetOperateAction));
            if (row != null)
            {
                action.PageParams["id"] = row["id"];
                action.PageParams["schemename"] = row["schemename"];
                action.PageParams["schemeexplain"] = row["schemeexplain"];
                action.PageParams["ruletype"] = row["ruletype"];
            }
            action.PageParams["actionType"] = actionType;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                Form.grid.Pager.RefreshPage();
            };
        }

        public void doDelete(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            Service.DeleteScheme(row.GetValue<string>("id"), delegate
            {
                Form.grid.Pager.RefreshPage();
            });
        }

        public void doDefault(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            Service.SetDefault(row.GetValue<string>("id"), delegate
            {
                Form.grid.Pager.RefreshPage();
            });
        }

        public QuerySchemaSetAction(QuerySchemaSetForm form) : base(form) { }

        public QuerySchemaSetAction() { }

        protected override QuerySchemaSetForm CreateForm()
        {
            return GamlReader.LoadForm<QuerySchemaSetForm>("SA/QuerySchemaSet.gaml");
        }
    }
}
