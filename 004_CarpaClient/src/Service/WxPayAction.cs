/*
 * List page for WeChat payment accounts. Initialize shows the sfullname column only for the "A8"
 * product and shows each of the add, modify and delete buttons only when the matching limit flag
 * is set. Add and modify open WxpayConfigAction modally, passing an operatetype taken from the
 * button's Tag, plus the row id for modify. They reload the current grid page when that form
 * closes. Delete asks for confirmation, calls the service and refreshes the form on success.
 * Double-click and the row hint only act for users with the edit right.
 */
using System;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.Windows;
using CarpaServer.Service.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Service
{
    public class WxPayAction : ReportBasePager<WxPayForm, WxPayServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.grid.FindColumn("sfullname").IsVisible = AppUtilsClient.produceName == "A8";

            Form.btnAddNew.Visibility = Limit.LIMIT_WECHATPAYMENTSETUP_ADD ? Visibility.Visible : Visibility.Collapsed;
            Form.btnModify.Visibility = Limit.LIMIT_WECHATPAYMENTSETUP_EDIT ? Visibility.Visible : Visibility.Collapsed;
            Form.btnDelete.Visibility = Limit.LIMIT_WECHATPAYMENTSETUP_DELETE ? Visibility.Visible : Visibility.Collapsed;
        }

        public void doAdd(object sender, EventArgs e)
        {
            PageAction page = ObjectFactory.Create<PageAction>(typeof(WxpayConfigAction));
            // The operation type comes from the button's Tag, so the layout file decides what
            // value the config page receives.
            page.PageParams["operatetype"] = Form.btnAddNew.Tag.ToString();
            page.ExecuteModal();
            // Reloads the page index the user was on instead of returning to the first page.
            page.Form.Closed += (sender1, e1) =>
            {
                int pageIndex = this.Form.grid.Pager.PageIndex;
                this.Form.grid.Pager.RefreshPage(pageIndex);
            };
        }

        public void doModify(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null)
            {
                UIUtils.CheckError(true, "未选中任何微信账号！");
                return;
            }
            PageAction page = ObjectFactory.Create<PageAction>(typeof(WxpayConfigAction));
            page.PageParams["operatetype"] = Form.btnModify.Tag.ToString();
            // A row without an id sends 0.
            page.PageParams["id"] = Form.grid.SelectedRowData.GetValue<int>("id", 0);
            page.ExecuteModal();
            page.Form.Closed += (sender1, e1) =>
            {
                int pageIndex = this.Form.grid.Pager.PageIndex;
                this.Form.grid.Pager.RefreshPage(pageIndex);
            };
        }

        public void doDelete(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null)
            {
                UIUtils.CheckError(true, "未选中任何微信账号！");
                return;
            }
            // The warning says deleting the account will make POS scan payments fail. The row
            // captured before the prompt decides which id is deleted, even if the selection
            // changes while the prompt is open.
            MessageBox.Confirm("此操作将删除所选中的微信结算信息，一旦删除将会造成对应POS端扫描收款失败！请谨慎操作！确认是否删除？", (result) =>
            {
                if (result)
                {
                    bool deleteResult = this.Service.DeleteWxpay(data.GetValue<int>("id", 0));
                    if (deleteResult)
                    {
                        MessageBox.Show("删除账号成功!");
                        // After a successful delete the whole form is refreshed, not just the
                        // current page as add and modify do.
                        this.Form.Refresh();
                    }
                    else
                    {
                        MessageBox.Show("删除账号失败!");
                    }
                }
            });
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;

            // Ignores double-clicks with no selected row or without edit rights, matching the
            // Modify button's visibility set in Initialize.
            if (null == row || !Limit.LIMIT_WECHATPAYMENTSETUP_EDIT) return;
            doModify(sender, e);
            
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if (Limit.LIMIT_WECHATPAYMENTSETUP_EDIT)
            {
                // The double-click hint appears only for users whose double-click actually opens
                // the editor.
                e.Hint = "鼠标双击可以编辑该信息";
            }
        }

        public WxPayAction(WxPayForm form)
            : base(form)
        {
        }

        public WxPayAction()
            : base()
        {
        }

        protected override WxPayForm CreateForm()
        {
            return GamlReader.LoadForm<WxPayForm>("Service/WxPay.gaml");
        }
    }
}
