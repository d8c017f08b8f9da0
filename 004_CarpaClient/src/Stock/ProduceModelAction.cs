/*
 * Manages production templates in a paged grid, with handlers for filtering, adding, editing,
 * copying, deleting and opening drafts. Add and edit open DoProduceModelBillAction in an MDI
 * window through ActionFormEvent, and register the grid with doClosedRefreshPage for that page.
 * Copy and delete show a wait message, call the service asynchronously and handle the result in a
 * callback. The row-based handlers return early when no row is selected and take the template id
 * from producemodelid.
 */
using System;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Common;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaServer.Stock.Proxy;
namespace CarpaClient.Stock
{
    public class ProduceModelAction : ReportBasePager<ProduceModelForm, ProduceModelServiceProxy>
    {
        public ProduceModelAction() { }
        public ProduceModelAction(ProduceModelForm form) : base(form) { }

        protected override ProduceModelForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ProduceModelForm>("Stock/ProduceModel.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_PRODUCEMODEL_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_PRODUCEMODEL_PRINT;
        }

        public void doFilter(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(ProduceModelFilterAction));
            action.ExecuteModal();
            // The values saved from the filter dialog become the grid's new query.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject queryParams = action.Form.SaveData();
                this.Form.grid.Pager.Refresh(queryParams);
            };
        }

        public void doAdd(object sender, EventArgs e)
        {
            ProduceModelForm form = this.Form;
            ActionFormEvent action = new ActionFormEvent();
            var page_action = ObjectFactory.Create<PageAction>(typeof(DoProduceModelBillAction));
            action.doExecuteMDI(page_action, (Form)this.Form);
            action.doClosedRefreshPage(this.Form.grid, page_action);
        }

        public void doCopy(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            var action = ObjectFactory.Create<PageAction>(typeof(ProduceModelCopyAction));
            row.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                // The six result codes and six messages are kept in matching order. They are
                // passed together to ShowAlertMessage with the service result.
                string codes = "0,-1,-2,-3,-4,-5";
                string names = "复制模板成功,查询主索引表失败,写主索引表失败,查询明细表失败,写入明细表失败,模板名称不能相同";
                this.Service.ShowWaiting(this.Form, "请稍候...");
                // The service receives the copy dialog's mb value and the selected row's template
                // id. The callback passes the result and the grid to doShowMessageRefreshPage.
                this.Service.CopyModel(data["mb"].ToString(), row["producemodelid"].ToString(), (r) => { new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, this.Form.grid); });
            };
        }

        public void doMod(object sender, EventArgs e)
        {
            ProduceModelForm form = this.Form;
            XWGrid grid = form.grid;
            IHashObject row = grid.SelectedRowData;
            // Editing needs a row with a non-null producemodelid, which is passed to the bill page
            // as BillnumberId.
            if (row != null && row["producemodelid"] != null)
            {
                ActionFormEvent action = new ActionFormEvent();
                var page_action = ObjectFactory.Create<PageAction>(typeof(DoProduceModelBillAction));
                IHashObject pageParams = new HashObject();
                pageParams["BillnumberId"] = row["producemodelid"];
                action.doExecuteMDI(page_action,pageParams, (Form)this.Form);
                action.doClosedRefreshPage(form.grid, page_action);
            }
        }

        public void doDel(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            // The delete runs only after the user confirms. Once the result message is dismissed,
            // only the selected row is removed from the grid; the page is not reloaded.
            MessageBoxConfirm.ConfirmOk("请确认删除此生产模板？", delegate()
            {
                this.Service.ShowWaiting(this.Form, "请稍候...");
                this.Service.DelModel(row["producemodelid"].ToString(), (r) => { MessageBox.Show(r,()=>{ this.Form.grid.DeleteSelectedRow(); }); });
            });
        }

        public void doDraft(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            var action = ObjectFactory.Create<PageAction>(typeof(ProduceModelDraftAction));
            // The whole row is copied first, and then the template name, product full name and id
            // are added under the draft page's own key names.
            row.CopyTo(action.PageParams);
            action.PageParams["mbname"] = row["producemodelname"];
            action.PageParams["pfullname"] = row["fullname"];
            action.PageParams["nid"] = row["producemodelid"];
            action.ExecuteModal();
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipCustomerTraveler tip = new SetTipCustomerTraveler("鼠标双击即可修改当前模板");
            tip.SetTipCustomer(sender, e);
        }
    }
}
