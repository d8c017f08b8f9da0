/*
 * Role management page with two linked grids: the role grid drives the operator grid, which
 * reloads with the selected role's row whenever the role selection changes. Button availability is
 * set once in Initialize from permission flags in Limit. Each handler reads the selected role row
 * and either returns early or prompts when there is none. It then opens a modal page (role edit,
 * permission setup, operator search, range settings) or calls the service proxy asynchronously and
 * refreshes the affected pager in the result callback. Deletions are confirmed first and report
 * success or failure from the service's result.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.QP.Service;
using CarpaClient.Service;
using CarpaServer.Base.Proxy;
using DisplayUserLimitBaseAction = CarpaClient.QP.Service.DisplayUserLimitBaseAction;

namespace CarpaClient.Base
{
    public class UserGroupListAction : ReportBasePager<UserGroupListForm, UserGroupListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Adding roles and adding operators to a role share one add permission, and the two
            // delete buttons likewise share the delete permission.
            Form.btnAddGroup.IsEnabled = Limit.LIMIT_EMPLOYEE_GROUP_MANAGE_ADD;
            Form.btnAddUser.IsEnabled = Limit.LIMIT_EMPLOYEE_GROUP_MANAGE_ADD;
            Form.btnEditGroup.IsEnabled = Limit.LIMIT_EMPLOYEE_GROUP_MANAGE_EDIT;
            Form.btnDeleteGroup.IsEnabled = Limit.LIMIT_EMPLOYEE_GROUP_MANAGE_DEL;
            Form.btnDeleteUser.IsEnabled = Limit.LIMIT_EMPLOYEE_GROUP_MANAGE_DEL;
            Form.btnRangeSetLimit.IsEnabled = Limit.LIMIT_USERCONFIG_MULLEVERLIMTSET; //范围赋权
            // Account-set authorization is enabled only when UserInfo.UserID equals the exact
            // string "00001", not through a Limit flag.
            Form.btnSetLimit.IsEnabled = UserInfo.UserID == "00001"; ///账套授权
            // Hooking SelectionChanged here keeps the operator grid matched to the chosen role for
            // the life of the page.
            Form.gridGroup.SelectionChanged += ShowOpeartor;
        }

        public void doDoubleSource(object sender, EventArgs e)
        {
            // Double-clicking opens a role for editing only when the edit permission is held and a
            // row is selected.
            if (!Limit.LIMIT_EMPLOYEE_GROUP_MANAGE_EDIT) return;
            var data = Form.gridGroup.SelectedRowData;
            if (data == null) return;
            doEditGroup(sender, e);
        }

        public void doAddGroup(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(UserGroupEditAction));
            // The edit page gets this page's own PageParams object, whereas doEditGroup fills in
            // edit and gid entries.
            action.PageParams = PageParams;
            action.Form.ShowCloseButton = false;
            action.ExecuteModal();
            // When the edit page closes, the role list reloads at its current page and the form is
            // refreshed.
            action.Form.Closed += (sender1, e1) =>
            {
                Form.gridGroup.Pager.RefreshPage();
                Form.Refresh();
            };
        }

        public void doEditGroup(object sender, EventArgs e)
        {
            var data = Form.gridGroup.SelectedRowData;
            if (data == null) return;
            var action = ObjectFactory.Create<PageAction>(typeof(UserGroupEditAction));
            action.PageParams["edit"] = true;
            action.PageParams["gid"] = data.GetValue<string>("ugid");
            action.Form.ShowCloseButton = false;
            action.ExecuteModal();
            action.Form.Closed += (sender1, e1) =>
            {
                Form.gridGroup.Pager.RefreshPage();
                Form.Refresh();
            };
        }

        public void doDeleteGroup(object sender, EventArgs e)
        {
            var data = Form.gridGroup.SelectedRowData;
            // The row index is read before the confirmation, so the asynchronous callback removes
            // that same row from the grid.
            var index = Form.gridGroup.SelectedRowIndex;
            if (data == null) return;
            string msg = "您是否要删除选中的角色信息，角色信息删除后，所对应的操作员也会从角色中删除，是否继续？";
            MessageBoxConfirm.ConfirmOk(msg,
                                        () =>
                                        {
                                            Service.deleteGroup(data.GetValue<string>("ugid"), result =>
                                            {
                                                // A result of 0 means success; any other value shows
                                                // the failure message and leaves the grid unchanged.
                                                if (result == 0)
                                                    MessageBox.Show("角色已删除！",
                                                                    () => Form.gridGroup.DeleteRow(index,
                                                                                                   () =>
                                                                                                   {
                                                                                                       Form.gridGroup.Pager
                                                                                                           .RefreshPage();
                                                                                                       // After the row is removed, the operator grid
                                                                                                       // reloads with whichever role is selected at that
                                                                                                       // moment, not the deleted one.
                                                                                                       Form.gridUser.
                                                                                                           Pager.
                                                                                                           RefreshPage(Form
                                                                                                                           .
                                                                                                                           gridGroup
                                                                                                                           .
                                                                                                                           SelectedRowData);
                                                                                                   }));
                                                else MessageBox.Show("角色删除失败！");
                                            });
                                        });

        }

        public void doSetLimited(object sender, EventArgs e)
        {
            var data = Form.gridGroup.SelectedRowData;
            if (data == null)
            {
                MessageBox.Show("请选择要设置权限的角色！");
                return;
            }
            // Permissions are edited in the shared limit page, opened in role mode with the role's
            // ugid and ugname and with allerp set to true.
            var action = ObjectFactory.Create<PageAction>(typeof(DisplayUserLimitBaseAction));
            action.PageParams["setGroupLimit"] = true;
            action.PageParams["ugid"] = data.GetValue<string>("ugid");
            action.PageParams["ugname"] = data.GetValue<string>("ugname");
            action.PageParams["allerp"] = true;
            action.ExecuteModal();
        }

        public void doAddUser(object sender, EventArgs e)
        {
            var row = Form.gridGroup.SelectedRowData;
            // With no role selected, UIUtils.CheckError gets a prompt asking the user to add a
            // role.
            UIUtils.CheckError(row == null, "请添加角色");
            var action = ObjectFactory.Create<SearchMoreOperatorAction>(typeof(SearchMoreOperatorAction));
            action.PageParams["flag"] = "1";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // returnList is read only after the search page is confirmed, and its operators
                // are sent with the ugid of the role row captured before the search opened.
                var list = action.returnList;
                Service.addOperator(row.GetValue<string>("ugid"), list, result =>
                {
                    // The service returns -1 when no operator was chosen, 1 on success and
                    // anything else on failure; only success reloads the operator grid.
                    if (result == -1) MessageBox.Show("没有选择操作员！");
                    else if (result == 1) MessageBox.Show("新增操作员成功！",
                         () => Form.gridUser.Pager.RefreshPage());
                    else MessageBox.Show("新增操作员失败！");
                });
            };
        }

        public void doDeleteUser(object sender, EventArgs e)
        {
            // Operators come from the operator grid's SequenceSelectedItems, and only that list of
            // rows is passed to deleteOperator.
            var list = Form.gridUser.SequenceSelectedItems;
            var index = Form.gridGroup.SelectedRowIndex;
            if (list.Count == 0)
            {
                MessageBox.Show("请选择操作员！");
                return;
            }
            string msg = "您确定要将选中的操作员从角色中删除？";
            MessageBoxConfirm.ConfirmOk(msg,
                                        () =>
                                        {
                                            Service.deleteOperator(list, result =>
                                            {
                                                if (result)
                                                    MessageBox.Show("操作员已从该组中删除！",
                                                                    () => Form.gridUser.Pager.RefreshPage());
                                                else MessageBox.Show("操作员删除失败！");
                                            });
                                        });
        }


        public void doAddSelectionChanged(object sender, EventArgs e)
        {
        }

        public void ShowOpeartor(object sender, EventArgs e)
        {
            var data = Form.gridGroup.SelectedRowData;
            if (data == null) return;
            // Focus returns to the role grid after the operator grid has loaded, so keyboard
            // navigation keeps moving through roles.
            Form.gridUser.Pager.Refresh(data, () =>
            {
                Form.gridGroup.Focus();
            });
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // enableEdit must hold a bool, and its value is passed to SetTipBaseTraveler along
            // with the hover event.
            var enableEdit = (bool)Form.enableEdit.Value;
            new SetTipBaseTraveler(enableEdit).SetTipBase(sender, e);
        }

        internal void doRangeSetLimited(object sender, EventArgs e)
        {
            var data = Form.gridGroup.SelectedRowData;
            if (data == null) return;
            // The multi-level range page is opened for a role by passing its ugid under the key
            // etypeid and setting isusergrouplimit.
            var action = ObjectFactory.Create<PageAction>(typeof (MultiLevelRangeSettingsAction));
            action.PageParams["etypeid"] = data["ugid"];
            action.PageParams["isusergrouplimit"] = true;
            action.ExecuteModal();

        }

        public UserGroupListAction(UserGroupListForm form)
            : base(form)
        {
        }

        public UserGroupListAction()
        {
        }

        protected override UserGroupListForm CreateForm()
        {
            return GamlReader.LoadForm<UserGroupListForm>("Base/UserGroupList.gaml");
        }
    }
}
