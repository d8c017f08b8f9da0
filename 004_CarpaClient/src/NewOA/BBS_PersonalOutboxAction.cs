/*
 * Shows the user's outbox as a paged grid and opens the related dialogs. Compose and detail pages
 * open as modal actions. Their Closed handlers refresh the grid so it reflects what changed.
 * Single and batch deletes go through a confirmation and then the service, and the grid is
 * refreshed after each successful delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.NewOA;
using CarpaServer.NewOA.Proxy;

//搜索代码2013-05-09
namespace CarpaClient.NewOA
{
    public class BBS_PersonalOutboxAction : PageAction<BBS_PersonalOutboxForm, BBS_PersonalOutboxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The grid fills the host height minus 230 pixels, e.g. a 900-pixel host gives a
            // 670-pixel grid.
            Form.grid.Height = UIUtils.ApplicationHostSize.Height - 230;
        }

        public void doAddMail(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_PersonalAddMailAction));
            // "send" opens the shared mail editor in send mode; RefreshPage is hooked before
            // ExecuteModal so the list reloads when the editor closes.
            action.PageParams["mailtype"] = "send";
            action.Form.Closed += RefreshPage;
            action.ExecuteModal();
        }
        public void doSearch(object sender, EventArgs e)
        {

        }
        public void doCheck(object sender, EventArgs e)
        {
            IHashObject datarow = Form.grid.SelectedRowData;
            // With no selected row, double-click does nothing.
            if (datarow == null)
                return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_PersonalMailDetailAction));
            // "return" tells the detail page it was opened from the outbox; the row's id picks the
            // mail.
            action.PageParams["return"] = "outbox";
            action.PageParams["id"] = datarow["id"];
            action.Form.Closed += (sender1, e1) =>
            {
                Form.grid.Pager.Refresh();
            };
            action.ExecuteModal();
        }

        public void doDel(object sender, RowDeleteColumnClickEventArgs e)
        {
            IHashObject data = (IHashObject)e.RowData;
            // Cancelling stops the grid from removing the row itself; the row disappears only when
            // the pager refreshes after the server confirms the delete.
            e.Cancel = true;
            MessageBox.Confirm("您确定删除吗？", (result) =>
            {
                if (result)
                {
                    Service.Del(data,
                        (result1) =>
                        {
                            if (result1)
                            {
                                MessageBox.Show("删除成功！", () =>
                                    {
                                        Form.grid.Pager.Refresh();
                                    });
                            }
                            else
                                MessageBox.Show("删除失败！");
                        }); 
                }
            });
        }
        public void doBatchDel(object sender, EventArgs e)
        {
            MessageBox.Confirm("您确定删除吗？", (result) =>
            {
                if (result)
                {
                    System.Collections.IList list = Form.grid.SelectedItems;
                    UIUtils.CheckError((list.Count < 1), "未选择邮件！");
                    // One delete request is sent per selected mail, and each success refreshes the
                    // grid separately. With three rows selected, up to three refreshes may run.
                    foreach (IHashObject item in list)
                        Service.Del(item, (result1) =>
                            {
                                if (result1)
                                {
                                    Form.grid.Pager.Refresh();
                                }
                                else
                                    MessageBox.Show("删除失败！");
                            });
                    // Shown once the loop has sent the requests, whatever their results.
                    MessageBox.Show("批量删除完成！");
                }
            });
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipCustomerTraveler("鼠标双击查看邮件详情").SetTipCustomer(sender, e);
        }
        public BBS_PersonalOutboxAction(BBS_PersonalOutboxForm form) : base(form) { }
        public BBS_PersonalOutboxAction() { }

        protected override BBS_PersonalOutboxForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_PersonalOutboxForm>("NewOA/BBS_PersonalOutbox.gaml");
        }

        #region Event CallBack
        /// <summary>
        /// Reloads the grid with this page's PageParams rather than the pager's current query
        /// parameters.
        /// </summary>
        private void RefreshPage(Object sender1, EventArgs e1)
        {
            Form.grid.Pager.Refresh(PageParams);
        }
        #endregion
    }
}
