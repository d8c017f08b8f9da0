/*
 * Manages the roles an operator oversees, using two grids. Roles to add are selected in grid, and
 * roles to remove are selected in grid1, for the operator given by the etypeid page parameter.
 * doAdd and doDel join the selected ugid values into one string, call the service and show a
 * message. They then reload both grids in sequence: grid with flag 1, then grid1 with flag 2 from
 * inside grid's refresh callback. The private helpers repeat parts of that reload chain as
 * message-box callbacks.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaServer.Service.Proxy;
using Carpa.Silverlight;

namespace CarpaClient.Service
{
    /// <summary>
    /// 操作员管辖角色管理
    /// </summary>
    public class UserGroupManageAction : PageAction<UserGroupManageForm, UserGroupManageServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 增加角色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAdd(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;

            UIUtils.CheckError(list.Count == 0, "请选择需要增加的角色！");

            String itemid = string.Empty;
            // Each selected ugid gets a comma in front, so ugids 3 and 7 give ",3,7". The leading
            // comma is part of the string the service receives.
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject item = (IHashObject)list[i];
                itemid += "," + item["ugid"];
            }

            // The message and the grid reloads run only in the service's completion callback,
            // after the add has finished.
            Service.addUserGroup(itemid,PageParams["etypeid"].ToString(), () =>
                {
                    MessageBox.Show("新增管辖角色信息成功！", () =>
                        {
                            // Each grid's current query is cloned and only flag is set, so its
                            // other query values carry over to the reload.
                            IHashObject queryString = Form.grid.Pager.QueryParams.Clone();
                            queryString["flag"] = "1";
                            // grid1 is refreshed only from grid's refresh callback, so the two
                            // reloads run one after the other.
                            Form.grid.Pager.Refresh(queryString, () =>
                                {
                                    IHashObject queryString2 = Form.grid1.Pager.QueryParams.Clone();
                                    queryString2["flag"] = "2";
                                    Form.grid1.Pager.RefreshPage(queryString2);
                                });
                        });
                });
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDel(object sender, EventArgs e)
        {
            IList data = Form.grid1.SelectedItems;

            UIUtils.CheckError(data.Count == 0, "请选择需要删除的角色！");

            // The id string is built and sent only inside the confirmation callback, so declining
            // the prompt sends nothing.
            MessageBoxConfirm.ConfirmOk("您确定要删除该操作员管辖的角色信息？", delegate() 
            {
                String itemid = string.Empty;
                for (int i = 0; i < data.Count; i++)
                {
                    IHashObject item = (IHashObject)data[i];
                    itemid += "," + item["ugid"];
                }
                // The ids use the same comma-prefixed format as doAdd, for example ",5" for one
                // selected role.
                Service.delUserGroup(itemid, PageParams["etypeid"].ToString(), () =>
                    {
                        MessageBox.Show("删除管辖角色信息成功！", () =>
                            {
                                IHashObject queryString = Form.grid.Pager.QueryParams.Clone();
                                queryString["flag"] = "1";
                                Form.grid.Pager.Refresh(queryString, () =>
                                    {
                                        IHashObject queryString2 = Form.grid1.Pager.QueryParams.Clone();
                                        queryString2["flag"] = "2";
                                        Form.grid1.Pager.RefreshPage(queryString2);
                                    });
                            });
                    });
            });
        }
        /// <summary>
        /// 初始化 CarpaClient.Service.UserGroupManageAction 类的新实例。
        /// </summary>
        /// <param name="form">窗体</param>
        public UserGroupManageAction(UserGroupManageForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 初始化 CarpaClient.Service.UserGroupManageAction 类的新实例。
        /// </summary>
        public UserGroupManageAction()
            : base()
        {
        }

        /// <summary>
        /// 创建窗体的抽象方法。
        /// </summary>
        /// <returns>创建好的窗体实例</returns>
        protected override UserGroupManageForm CreateForm()
        {
            return GamlReader.LoadForm<UserGroupManageForm>("Service/UserGroupManage.gaml");
        }
        /// <summary>
        /// 信息提示框
        /// </summary>
        private void ShowInformation()
        {
            // Shows the add-success message and, once the message is closed, runs InformationForm
            // to reload both grids.
            MessageBox.Show("新增管辖角色信息成功！", new MessageBoxShowClosedHandler(InformationForm));
        }
        /// <summary>
        /// 处理信息框委托
        /// </summary>
        private void InformationForm()
        {
            // Uses the same two-step reload as doAdd: grid with flag 1, then grid1 with flag 2
            // from inside grid's refresh callback.
            IHashObject queryString = Form.grid.Pager.QueryParams.Clone();
            queryString["flag"] = "1";
            Form.grid.Pager.Refresh(queryString, new Action(delegate()
            {
                IHashObject queryString2 = Form.grid1.Pager.QueryParams.Clone();
                queryString2["flag"] = "2";
                Form.grid1.Pager.RefreshPage(queryString2);
            }));
        }
        /// <summary>
        /// 处理信息框委托
        /// </summary>
        private void InformationForm2()
        {
            // Reloads only grid1, with flag 2, reusing its other current query values.
            IHashObject queryString2 = Form.grid1.Pager.QueryParams.Clone();
            queryString2["flag"] = "2";
            Form.grid1.Pager.RefreshPage(queryString2);

        }

    }
}
