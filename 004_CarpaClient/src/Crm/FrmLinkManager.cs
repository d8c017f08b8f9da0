/*
 * Runs a contact management report page. It builds an editable grid of contact rows, adds add,
 * delete, modify and query buttons to the bottom-left bar, and hooks grid events that switch the
 * modify and delete buttons on and off. A row can be changed only when the current user created it
 * (its fullname equals UserInfo.UserName) or a LimitUtils check on 412 passes. Add, modify and
 * view all go through ManagerData, which opens LinkManagerInputAction and refreshes the grid when
 * that form closes. Delete calls the service directly, and each refresh reloads the current pager
 * page and then restores the old selected row index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using CarpaServer.Crm.Proxy;
using Carpa;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using System.ComponentModel;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Crm
{
    public class FrmLinkManager : CarpaClientScheme.Report.ReportPage<FrmLinkManagerServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            InitPage();
        }

        public override string HelpFileName()
        {
            return base.Form.Title;
        }

        public override int Limit()
        {
            return -1;
        }

        public override OperatorLimit LimitType()
        {
            return base.LimitType();
        }

        protected override IList<Column> AppendGridColumns()
        {
            this.MainForm.Grid.IsReadOnly = false;
            this.MainForm.Grid.IsModifyOnly = true;
            this.MainForm.Grid.SummaryText = "";
            IList<Column> columns = new List<Column>();
            // linkid is the key the handlers read back: zero leads to an add, non-zero to a
            // modify, view or delete of that contact.
            columns.Add(HHColumn.TextColumn("LinkID", "linkid", false, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("编号", "usercode", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("姓名", "name", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("性别", "sex", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.DateColumn("出生日期", "birthday", true, true));
            columns.Add(HHColumn.TextColumn("职务", "duty", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("学历", "diploma", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("客户", "unitname", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("联系电话", "tel", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("移动电话", "mo", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("创建人", "fullname", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.DateColumn("创建日期", "createdate", true, true));
            return columns;
        }

        protected override void InitPage()
        {
            base.Form.Title = "联系人管理";
            this.MainForm.PageTitle.Text = "联系人管理";
            this.MainForm.PrintReport.ReportName = "联系人管理";
            //新增按钮
            Button addBtn = new Button();
            addBtn.Text = "新增";
            addBtn.Name = "AddBtn";
            addBtn.Click += new EventHandler(DoAddClick);
            // Each button is added both to Controls and to the bar, and its Name here is the key
            // the grid handlers pass to FindControl<Button> when they enable or disable it.
            MainForm.Controls.Add(addBtn);
            MainForm.BottomLeft.Items.Add(addBtn);

            //删除按钮
            Button delBtn = new Button();
            delBtn.Text = "删除";
            delBtn.Name = "DeleteBtn";
            delBtn.Click += new EventHandler(DoDelClick);
            MainForm.Controls.Add(delBtn);
            MainForm.BottomLeft.Items.Add(delBtn);

            //修改按钮
            Button modBtn = new Button();
            modBtn.Text = "修改";
            modBtn.Name = "ModifyBtn";
            modBtn.Click += new EventHandler(DoModClick);
            MainForm.Controls.Add(modBtn);
            MainForm.BottomLeft.Items.Add(modBtn);

            Button qryBtn = new Button();
            qryBtn.Text = "查询";
            qryBtn.Name = "QueryBtn";
            qryBtn.Click += new EventHandler(DoQryClick);
            MainForm.Controls.Add(qryBtn);
            MainForm.BottomLeft.Items.Add(qryBtn);

            MainForm.Grid.BeforeDataBind += new EventHandler(DoGridBeforeDataBind);
            MainForm.Grid.SelectionChanged += new EventHandler(DoGridSelectionChanged);
            MainForm.Grid.RowDoubleClick += new EventHandler(DoMainGridBDClick);
            MainForm.Grid.RowEnterPress += new EventHandler<CancelEventArgs>(DoRowEnterPress);
        }

        internal void DoRowEnterPress(object sender, CancelEventArgs e)
        {
            // Cancelling the event suppresses the grid's own Enter handling on a row, so only
            // double-click opens a contact.
            e.Cancel = true;
        }

        bool CheckLimit(string Operator)
        {
            // An empty operator, which includes a row whose fullname is missing because GetValue
            // falls back to an empty string, never grants edit rights.
            if (Operator.Equals(""))
            {
                return false;
            }
            // The permission call here passes 0 as its last argument, while the guards in the
            // click handlers pass 1, so the two checks can give different answers.
            if (LimitUtils.Limit(412, OperatorLimit.Edit, 0) || Operator == UserInfo.UserName)
            {
                return true;
            }
            return false;
        }

        internal void DoMainGridBDClick(object sender, EventArgs e)
        {
            int rowindex = MainForm.Grid.SelectedRowIndex;
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowindex < 0 || rowData == null)
                return;

            //如果记录不是自已创建，且无管理员权限，则禁止操作
            if (!rowData.GetValue<string>("fullname", string.Empty).Equals(UserInfo.UserName) &&
                !LimitUtils.Limit(412, OperatorLimit.Edit, 1))
                return;

            int linkid = rowData.GetValue<int>("linkid", 0);
            string Operator = rowData.GetValue<string>("fullname", string.Empty);
            //如果有权限操作，则显示编辑界面，否则显示查看界面
            if (rowindex >= 0 && CheckLimit(Operator))
            {
                // A row with linkid 0 has no stored contact, so it opens the add form instead of
                // modifying the row.
                if (linkid == 0)
                {
                    DoAddClick(sender, e);
                }
                else
                {
                    DoModClick(sender, e);
                }
            }
            else
            {
                if (rowindex >= 0)
                {
                    ManagerData("View", linkid, 1);
                }
            }
        }

        internal void DoGridSelectionChanged(object sender, EventArgs e)
        {
            int rowindex = MainForm.Grid.SelectedRowIndex;
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowindex < 0 || rowData == null)
                return;
            // Runs on every selection change, so the two buttons always follow the rights on the
            // selected row.
            if (CheckLimit(rowData.GetValue<string>("fullname", string.Empty)))
            {
                MainForm.FindControl<Button>("ModifyBtn").IsEnabled = true;
                MainForm.FindControl<Button>("DeleteBtn").IsEnabled = true;
            }
            else
            {
                MainForm.FindControl<Button>("ModifyBtn").IsEnabled = false;
                MainForm.FindControl<Button>("DeleteBtn").IsEnabled = false;
            }
        }

        internal void DoGridBeforeDataBind(object sender, EventArgs e)
        {
            // The buttons are set only by whether SaveData returns any rows before the bind. A
            // later selection change narrows this to the rights on the chosen row.
            IList rowSet = MainForm.Grid.SaveData();
            if (rowSet.Count > 0)
            {
                MainForm.FindControl<Button>("ModifyBtn").IsEnabled = true;
                MainForm.FindControl<Button>("DeleteBtn").IsEnabled = true;
            }
            else
            {
                MainForm.FindControl<Button>("ModifyBtn").IsEnabled = false;
                MainForm.FindControl<Button>("DeleteBtn").IsEnabled = false;
            }
        }

        internal void DoAddClick(object sender, EventArgs e)
        {
            ManagerData("Add");
        }

        internal void DoDelClick(object sender, EventArgs e)
        {
            //检查是否超时
            AppUtilsClient.CheckActiveThrowMessage();
            int rowindex = MainForm.Grid.SelectedRowIndex;
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowindex < 0 || rowData == null)
                return;

            //如果记录不是自已创建，且无管理员权限，则禁止操作
            if (!rowData.GetValue<string>("fullname", string.Empty).Equals(UserInfo.UserName) &&
                !LimitUtils.Limit(412, OperatorLimit.Edit, 1))
                return;
            // The delete runs inside the confirm callback, and only when the user accepts. rowData
            // is the row captured when the button was clicked.
            GraspMessageBox.Confirm("联系人为【" + rowData.GetValue<string>("name", string.Empty) + "】将被删除,是否继续?", (ok) =>
            {
                if (!ok)
                {
                    return;
                }
                IHashObject param = new HashObject();
                // linkid is sent as a string here, although the other handlers read it as an int.
                param["linkid"] = rowData.GetValue<string>("linkid", string.Empty);
                Service.DeleteLinkManager(param, (int result) =>
                {
                    // A result of -2 is reported with the message that the contact is already in
                    // use. After that, the page is still refreshed with flag 3.
                    UIUtils.CheckError(result == -2, "该联系人已经被使用");
                    PageParams["flag"] = 3;
                    RefreshPage(PageParams);
                });
            });
        }

        internal void DoModClick(object sender, EventArgs e)
        {
            //检查是否超时
            AppUtilsClient.CheckActiveThrowMessage();
            int rowindex = MainForm.Grid.SelectedRowIndex;
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowindex < 0 || rowData == null)
                return;

            //如果记录不是自已创建，且无管理员权限，则禁止操作
            if (!rowData.GetValue<string>("fullname", string.Empty).Equals(UserInfo.UserName) &&
                !LimitUtils.Limit(412, OperatorLimit.Edit, 1))
                return;

            int linkid = rowData.GetValue<int>("linkid", 0);
            // A row with linkid 0 has nothing to modify, so the click does nothing.
            if (linkid != 0)
            {
                ManagerData("Mod", linkid);
            }
        }

        internal void DoQryClick(object sender, EventArgs e)
        {
            FrmLinkManagerQryAction action = new FrmLinkManagerQryAction();
            action.Form.Ok += (sender1, e1) =>
            {
                // The query form's own parameter object gets flag 4 and drives this refresh. Later
                // refreshes after add, modify or delete use PageParams with flag 3, not these
                // query values.
                IHashObject param = action.objparam;
                param["flag"] = 4;
                RefreshPage(param);
            };
            action.ExecuteModal();
        }

        private void ManagerData(string mode, int linkid = 0, int red = 0)
        {
            //检查是否超时
            AppUtilsClient.CheckActiveThrowMessage();
            LinkManagerInputAction action = new LinkManagerInputAction();
            IHashObject param = new HashObject();
            param["linkid"] = linkid;//ID加在param里，用为统一接口参数
            // red is 1 only on the double-click view path; add and modify leave it at 0.
            param["red"] = red;
            // The input action receives flag 3, the id, the mode string ("Add", "Mod" or "View")
            // and the param object under "managerinput".
            action.PageParams["flag"] = 3;
            action.PageParams["linkid"] = linkid;
            action.PageParams["mode"] = mode;
            action.PageParams["managerinput"] = param;
            action.ExecuteModal();
            // Every close, including one from view mode, reloads the grid with flag 3 so the list
            // shows any saved change.
            action.Form.Closed += (sender1, e1) =>
            {
                PageParams["flag"] = 3;
                RefreshPage(PageParams);
            };
        }

        private void RefreshPage(IHashObject param)
        {
            // The selected row and page are captured before the reload so the callback can select
            // the same index again. For example, row 5 on page 2 reloads page 2 and reselects
            // index 5, even if different data now sits at that position.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(param, pageindex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }
    }
}
