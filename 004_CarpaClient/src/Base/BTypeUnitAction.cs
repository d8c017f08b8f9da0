/*
 * Drives a paged list of unit tracking records, filtered by the ptypeid, BillType, btypeid and
 * unitid page parameters. Add, modify and input open dialogs created through ObjectFactory,
 * passing them either this page's parameters or the selected row. The grid is refreshed when those
 * dialogs finish. A single delete goes to the service by row id and then removes the grid row. A
 * batch delete sends the current filter values so that every matching record is removed on the
 * server.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
	public class BTypeUnitAction : ReportBasePager<BTypeUnitForm, BTypeUnitServiceProxy>
	{
        public override void Initialize()
        {
            base.Initialize();
            // These four controls hold the filter that doBatchDelete reads back later, so a batch
            // delete uses whatever values they hold at that moment.
            this.Form.ptypeid.Value = this.PageParams["ptypeid"];
            this.Form.billid.Value = this.PageParams["BillType"];
            this.Form.btypeid.Value = this.PageParams["btypeid"];
            this.Form.unitid.Value = this.PageParams["unitid"];
       }
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            // The saved form data, tagged with flag 1, becomes the parameter set for the input
            // dialog.
            data["flag"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BTypeUnitInputAction));
            action.PageParams = data;
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal is called. When it fires, the dialog's
            // data is copied into this page's parameters, and those parameters are then copied
            // back into the dialog data. The grid is reloaded using that combined set.
            action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject parentData = action.Form.SaveData();
                    parentData.CopyTo(this.PageParams);
                    this.PageParams.CopyTo(parentData);
                    GridPagerRefresh.doGridPagerRefresh(parentData, null, null, this.Form.grid);
                };
        }
        public void doAdd(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BTypeUnitEditAction));
            // The same PageParams object is handed to the edit dialog with optype "a". The key is
            // never removed, so it stays on this page's parameters afterwards.
            PageParams["optype"] = "a";
            action.PageParams = this.PageParams;
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }
        public void doModify(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BTypeUnitEditAction));
            // This writes optype "m" straight into the selected row's data object.
            data["optype"] = "m";
            action.PageParams = data;
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }

        public void doDelete(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            // The index is captured before the confirmation prompt, so the grid row removed after
            // the server delete is the row that was selected when the delete started.
            int index = this.Form.grid.SelectedRowIndex;
            string str = "确定删除该条单位跟踪信息";
            MessageBoxConfirm.ConfirmOk(str, delegate()
            {
                // The server deletes by the row's id column, and the grid row is dropped only in
                // the success callback.
                Service.Delete(data.GetValue<int>("id"), delegate()
                {
                    this.Form.grid.DeleteRow(index, () =>
                    {
                        MessageBox.Show("该记录已成功删除！");
                    });
                });
            });
        }

        public void doBatchDelete(object sender, EventArgs e)
        {
            string str = "注意：本操作会删除当前查询结果的所有单位跟踪信息，请确认是否继续？";
            IHashObject data = new HashObject();
            data["ptypeid"] = this.Form.ptypeid.Value; ;
            data["billid"] = this.Form.billid.Value; ;
            data["btypeid"] = this.Form.btypeid.Value; ;
            data["unitid"] = this.Form.unitid.Value; ;

            MessageBoxConfirm.ConfirmOk(str, delegate()
            {
                Service.BatchDelete(data, delegate()
                {
                    // The grid is reloaded with the current query after the server-side batch
                    // delete.
                    this.Form.grid.Pager.Refresh();
                    MessageBox.Show("该记录已成功删除！");
                });
            });
        }

        public void doDataInput(object sender, EventArgs e)
        { }

        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            doModify(sender, e);
        }

        internal void doRefreshGrid(object sender, EventArgs e)
        { }

        public void doRowMouseEnter(object sender, EventArgs e)
        { }

        public BTypeUnitAction(BTypeUnitForm form) : base(form)
        { }

        public BTypeUnitAction()
        { }

        protected override BTypeUnitForm CreateForm()
        {
            return GamlReader.LoadForm<BTypeUnitForm>("Base/BTypeUnit.gaml");
        }
	}
}
