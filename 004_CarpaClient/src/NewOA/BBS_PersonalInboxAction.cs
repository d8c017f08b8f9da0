/*
 * Drives an inbox grid page. It sizes the grid to the host, opens a selected mail in a modal
 * detail page, opens a compose page, and deletes one or several mails through the service proxy
 * after a confirmation prompt. Whenever a child page closes or a server delete succeeds, the grid
 * pager is refreshed, so the list always reflects server state rather than local edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.NewOA.Proxy;
using CarpaClient.QP;
using CarpaClient;
using Carpa.Net;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using CarpaServer.NewOA; using Iml = CarpaServer.NewOA;

namespace CarpaClient.NewOA
{
    /// <summary>
    /// 收件箱Action
    /// </summary>
    public class BBS_PersonalInboxAction : PageAction<BBS_PersonalInboxForm, BBS_PersonalInboxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The grid takes the host height minus 230, leaving that space for the rest of the
            // page.
            Form.grid.Height = UIUtils.ApplicationHostSize.Height - 230;
        }

        /// <summary>
        /// 查看邮件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public void doCheck(object sender, EventArgs e)
        {
            IHashObject selectedRowData = Form.grid.SelectedRowData;
            // Nothing happens when no row is selected.
            if (selectedRowData == null)
            {
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_PersonalMailDetailAction));
            // The detail page receives the mail id and an "inbox" marker describing where it was
            // opened from.
            action.PageParams["id"] = selectedRowData["id"];
            action.PageParams["return"] = "inbox";
            //代理完成后的返回处理
            action.Form.Closed += delegate
            {
                Form.grid.Pager.Refresh();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 写邮件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public void doAddMail(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_PersonalAddMailAction));
            action.PageParams["mailtype"] = "send";
            //代理关闭后的返回处理
            action.Form.Closed += delegate
            {
                // Unlike the detail page's handler, this refresh passes the page's own parameters
                // to the pager.
                Form.grid.Pager.Refresh(PageParams);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public void doSearch(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public void doDel(object sender, RowDeleteColumnClickEventArgs e)
        {            
            IHashObject data = (IHashObject)e.RowData;
            // Cancelling stops the grid from removing the row itself. The row disappears only when
            // a successful server delete triggers a pager refresh.
            e.Cancel = true;
            MessageBox.Confirm("您确定删除吗？", delegate(bool result)
            {
                if (result == true)
                {
                    // The callback's bool reports whether the server deleted the mail; false shows
                    // a failure message and leaves the list unchanged.
                    Service.Del(data, delegate(bool result1)
                    {
                        if (result1 == true)
                        {
                            MessageBox.Show("删除成功！", delegate
                            {
                                Form.grid.Pager.Refresh();
                            });
                        }
                        else
                        {
                            MessageBox.Show("删除失败！");
                        }
                    });
                }
            });
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public void doBatchDel(object sender, EventArgs e)
        {
            MessageBox.Confirm("您确定删除选中邮件吗？", delegate(bool result)
            {
                if (result == true)
                {
                    // The selection is read only after the user has confirmed.
                    IList selectedItems = Form.grid.SelectedItems;
                    UIUtils.CheckError(selectedItems.Count < 1, "未选择邮件！");
                    foreach (IHashObject item in selectedItems)
                    {
                        // One Del call is issued per selected mail, and each success refreshes the
                        // pager, so deleting three mails can refresh the list up to three times.
                        Service.Del(item, delegate(bool result1)
                        {
                            if (result1 == true)
                            {
                                Form.grid.Pager.Refresh();
                            }
                            else
                            {
                                MessageBox.Show("删除失败！");
                            }
                        });
                    }
                    // This message is shown once the loop has issued every call, independently of
                    // the per-item results that the callbacks report.
                    MessageBox.Show("批量删除完成！");
                }
            });
        }
        #region 行数据提示信息
        /// <summary>
        /// 行数据提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Each row entered by the mouse gets a tooltip pointing to double-click for the mail
            // details.
            new SetTipCustomerTraveler("鼠标双击查看邮件详情").SetTipCustomer(sender, e);
        }
        #endregion

        public BBS_PersonalInboxAction(BBS_PersonalInboxForm form)
            : base(form)
        {
        }

        public BBS_PersonalInboxAction()
        {
        }

        protected override BBS_PersonalInboxForm CreateForm()
        {
            // The form layout comes from the gaml file at this path.
            return GamlReader.LoadForm<BBS_PersonalInboxForm>("NewOA/BBS_PersonalInbox.gaml");
        }
    }
}
