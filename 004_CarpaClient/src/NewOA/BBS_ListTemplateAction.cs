/*
 * Runs one bulletin-board list block inside a parent form. The DataSource passed in decides
 * whether the More link shows and supplies the typeid that More hands to the parent's full list
 * page. Viewing a row opens the article detail dialog with that row's id, and the parent is
 * refreshed when the dialog closes. Rows whose emulate value is 1 are drawn in blue.
 */
using System;
using System.Windows;
using CarpaServer.NewOA;
using CarpaServer.NewOA.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.NewOA
{
    public class BBS_ListTemplateAction : PageAction<BBS_ListTemplateForm>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The DataSource must already be an IHashObject when the block initialises; a missing
            // morevisible converts to false and hides More.
            IHashObject data = (IHashObject)Form.DataSource;
            bool morevisible = Convert.ToBoolean(data["morevisible"]);

            Form.more.IsVisible = morevisible;

        }
        public void doMore(object sender, EventArgs e)
        {
            IHashObject data = (IHashObject)Form.DataSource;
            // Copies the type id under key C before the same data object is passed to the parent's
            // BBS_List page.
            data["C"] = data["typeid"];
            Form.ParentForm.Refresh("~/NewOA/BBS_List.gaml", data);
        }
        public void doView(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_ArticleDetailAction));
            if (data == null) return;

            // The article is identified only by the selected row's id.
            action.PageParams["id"] = data["id"];
            // Gives the detail dialog the full height of the application host.
            action.Form.Height = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Height;
            action.ExecuteModal();
            // The Closed handler refreshes the parent form, so the list reloads after the detail
            // dialog is closed.
            action.Form.Closed += Form_Closed;
        }

        void Form_Closed(object sender, EventArgs e)
        {
            Form.ParentForm.Refresh();
        }

        public void DoOnRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new CarpaClient.SetTipCustomerTraveler("鼠标双击查看文章详情").SetTipCustomer(sender, e);
        }
        //设置未读信息为蓝色
        public void DoCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject rowdata = (IHashObject)e.RowData;
            // Convert.ToInt32 gives 0 for null, so rows without emulate keep the default colour.
            int emulate = Convert.ToInt32(rowdata["emulate"]);
            if (emulate == 1)
            {
                e.TextColor = "Blue";
            }
        }
        public BBS_ListTemplateAction(BBS_ListTemplateForm form) : base(form) { }
        public BBS_ListTemplateAction() { }

        protected override BBS_ListTemplateForm CreateForm()
        {
            return (BBS_ListTemplateForm)GamlReader.LoadForm<BBS_ListTemplateForm>("NewOA/BBS_ListTemplate.gaml");
        }
    }
}
