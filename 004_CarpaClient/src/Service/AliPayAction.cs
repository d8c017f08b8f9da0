/*
 * Manages the list of Alipay settlement accounts. Initialize shows the name column only for the
 * "A8" product and shows add, modify and delete only when their permission flags are set. Add and
 * modify open the same config page modally, passing the operation type from the clicked button's
 * Tag (plus the row id for modify). When that page closes, the grid reloads the page it was on.
 * Delete asks for confirmation, calls the service and reports the outcome. Double-clicking a row
 * routes to modify.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using SelneFen.Service;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Service
{
    public class AliPayAction : PageAction<AliPayForm, AliPayServiceProxy>
    {
        public AliPayAction(AliPayForm form)
            : base(form)
        {
        }

        public AliPayAction()
        {
        }

        protected override AliPayForm CreateForm()
        {
            return GamlReader.LoadForm<AliPayForm>("Service/AliPay.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // C# string == is ordinal and case-sensitive, so only the exact value "A8" shows the
            // column.
            this.Form.grid.FindColumn("sfullname").IsVisible = AppUtilsClient.produceName == "A8";
            this.Form.btnAddNew.IsVisible = Limit.LIMIT_ALIPAYSET_ADD;
            this.Form.btnModify.IsVisible = Limit.LIMIT_ALIPAYSET_EDIT;
            this.Form.btnDelete.IsVisible = Limit.LIMIT_ALIPAYSET_DELETE;
        }

        public void doAdd(object sender, EventArgs e)
        {
            PageAction actPayConfig = ObjectFactory.Create<PageAction>(typeof(ApliyPayConfigAction));
            // The button's Tag carries the operation type, which lets one config page serve both
            // add and modify.
            actPayConfig.PageParams["operatetype"] = this.Form.btnAddNew.Tag.ToString();
            actPayConfig.ExecuteModal();
            // Refreshes on Closed rather than Ok, so the grid reloads even when the config page is
            // cancelled.
            actPayConfig.Form.Closed += (sender1, e1) =>
            {
                // Reloads the current page index instead of jumping back to the first page.
                int index = this.Form.grid.Pager.PageIndex;
                this.Form.grid.Pager.RefreshPage(index);

            };
        }

        public void doModify(object sender, EventArgs e)
        {
            IHashObject aliData = this.Form.grid.SelectedRowData;
            if (aliData == null)
            {
                UIUtils.CheckError(true, "未选中任何支付宝账号！");
                return;
            }
            PageAction actPayConfig = ObjectFactory.Create<PageAction>(typeof(ApliyPayConfigAction));
            actPayConfig.PageParams["operatetype"] = this.Form.btnModify.Tag.ToString();
            // The id falls back to 0 when the row has no id value.
            actPayConfig.PageParams["id"] = this.Form.grid.SelectedRowData.GetValue<int>("id", 0);
            actPayConfig.ExecuteModal();
            actPayConfig.Form.Closed += (sender1, e1) =>
            {
                int index = this.Form.grid.Pager.PageIndex;
                this.Form.grid.Pager.RefreshPage(index);
            };
        }
        public void doDelete(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null)
            {
                UIUtils.CheckError(true, "未选中任何支付宝账号！");
                return;
            }
            // The service call runs only inside the callback and only when the user confirms.
            MessageBox.Confirm("此操作将删除所选中的支付宝结算信息，一旦删除将会造成对应POS端扫描收款失败！请谨慎操作！确认是否删除？", result =>
            {
                if (result)
                {
                    if (Service.DeleteAlipay(data.GetValue<int>("id", 0)))
                    {
                        MessageBox.Show("删除账号成功!");
                        // After a successful delete the whole form refreshes. A failed delete
                        // shows a message and leaves the grid as it was.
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
            IHashObject row=this.Form.grid.SelectedRowData;
            // Checking for a row here keeps a double-click on no row silent, instead of letting
            // doModify show its error.
            if (row == null) return;
            doModify(sender, e);
        }

        public void doRowMouseEnter(object sender,DataGridRowMouseEnterEventArgs e)
        {
            // The double-click hint appears only when the edit permission flag is set.
            if (Limit.LIMIT_ALIPAYSET_EDIT)
            {
                e.Hint = "鼠标双击可以编辑该信息";
            }
        }
    }
}
