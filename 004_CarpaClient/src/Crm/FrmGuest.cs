/*
 * Shows a customer list page whose grid rows are opened, added, deleted and filtered through modal
 * dialogs, and reloads the grid after each change. InitPage builds the buttons and hooks the grid
 * events. The edit and delete handlers share one gate, which lets through the row's creator or a
 * user passing the LimitUtils check, before they call GuestInputAction or the DeleteGuest service.
 * Every change or query ends in RefreshPage, which reloads the current pager page with a parameter
 * object and then reselects the row that was selected before. The Modify and Delete buttons are
 * found again by name, so their Name values must stay in step with DoGridBeforeDataBind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System.Windows;
using CarpaClientScheme.Report;
using CarpaServer.Crm.Proxy;
using CarpaClientScheme;


namespace CarpaClient.Crm
{
    public class FrmGuest
        :ReportPage<FrmGuestServiceProxy>
    {
        public override int Limit()
        {
            return -1;
        }

        public override string HelpFileName()
        {
            // Returns the title that InitPage assigns, so the help name follows the page title.
            return this.Form.Title;
        }

        public override OperatorLimit LimitType()
        {
            return base.LimitType();
        }

        protected override IList<Column> AppendGridColumns()
        {
            // The grid is made writable but limited to modifying rows, and its summary text is
            // cleared.
            this.MainForm.Grid.IsReadOnly = false;
            this.MainForm.Grid.IsModifyOnly = true;
            this.MainForm.Grid.SummaryText = "";
            IList<Column> cols = new List<Column>();
            // clientid is the key that every handler reads from the selected row, and it is the
            // only column that passes false as the third argument.
            cols.Add(
                HHColumn.TextColumn("ClientID", "clientid",
                                          false,
                                          true,
                                          HorizontalAlignment.Left));
            cols.Add(
                HHColumn.TextColumn("单位编号", "usercode",
                                          true,
                                          true,
                                          HorizontalAlignment.Left));
            cols.Add(
                HHColumn.TextColumn("单位全名", "unitname",
                                          true,
                                          true,
                                          HorizontalAlignment.Left));
            cols.Add(
                HHColumn.TextColumn("拼音码", "namepy",
                                          true,
                                          true,
                                          HorizontalAlignment.Left));

            cols.Add(
                HHColumn.TextColumn("地区", "areaid",
                                          true,
                                          true,
                                          HorizontalAlignment.Left));

            cols.Add(
                HHColumn.TextColumn("行业类型", "tradetype",
                                          true,
                                          true,
                                          HorizontalAlignment.Left));

            cols.Add(
                HHColumn.TextColumn("客户类别", "typeid",
                                          true,
                                          true,
                                          HorizontalAlignment.Left));

            cols.Add(
                HHColumn.TextColumn("联系人", "linkname",
                                          true,
                                          true,
                                          HorizontalAlignment.Left));
            // fullname holds the creator's name, which the permission gate in the row handlers
            // compares with UserInfo.UserName.
            cols.Add(
                HHColumn.TextColumn("创建人", "fullname",
                                          true,
                                          true,
                                          HorizontalAlignment.Left));
            cols.Add(
                HHColumn.DateColumn("创建日期", "createdate",
                                          true,
                                          true));

            return cols;
        }

        protected override void InitPage()
        {
            Form.Title = "客户管理";
            MainForm.PageTitle.Text = "客户管理";
            MainForm.PrintReport.ReportName = "客户管理";
            
            //新增
            Button btnAdd = new Button();
            btnAdd.Text = "新增";
            btnAdd.Name = "AddBtn";
            btnAdd.Click += DoAddClick;
            // Each button goes into both the form's control collection and the bottom-left bar.
            MainForm.Controls.Add(btnAdd);
            MainForm.BottomLeft.Items.Add(btnAdd);
            //删除
            Button btnDel = new Button();
            btnDel.Text = "删除";
            btnDel.Name = "DeleteBtn";
            btnDel.Click += DoDelClick;
            MainForm.Controls.Add(btnDel);
            MainForm.BottomLeft.Items.Add(btnDel);
            //修改 
            Button btnMod = new Button();
            btnMod.Text = "修改";
            // The names ModifyBtn and DeleteBtn are the keys DoGridBeforeDataBind passes to
            // FindControl, so renaming either one breaks the enable toggle.
            btnMod.Name = "ModifyBtn";

            btnMod.Click += DoModClick;
            MainForm.Controls.Add(btnMod);
            MainForm.BottomLeft.Items.Add(btnMod);
            //查询    
            Button btnQry = new Button();
            btnQry.Text = "查询";
            btnQry.Name = "QueryBtn";
            btnQry.Click += DoQryClick;
            MainForm.Controls.Add(btnQry);
            MainForm.BottomLeft.Items.Add(btnQry);

            // Runs before each bind so that Modify and Delete follow whether the grid holds any
            // rows.
            this.MainForm.Grid.BeforeDataBind += DoGridBeforeDataBind;

            MainForm.Grid.RowDoubleClick += DoMainGridBDClick;
            MainForm.Grid.RowEnterPress += DoRowEnterPress;

        }

        /// <summary>
        /// 检查操作权限
        /// </summary>
        /// <param name="Operator"></param>
        /// <returns></returns>
        public bool CheckLimit(string Operator)
        {
            // This check passes 0 as its last argument, while the row handlers' gate passes 1, so
            // a user can pass one check and fail the other.
            bool flag = false;
            if (CarpaClient.Common.LimitUtils.Limit(411, OperatorLimit.Print, 0) || Operator == UserInfo.UserName)//	老板或者操作员本人
            {
                flag = true;
            }
            return flag;
        }

        internal void DoGridBeforeDataBind(object sender, EventArgs e)
        {
            // SaveData returns the grid's current rows; an empty list, for example after a query
            // that matches nothing, disables both buttons.
            IList list = this.MainForm.Grid.SaveData();
            if (list.Count > 0)
            {
                this.MainForm.FindControl<Button>("ModifyBtn").IsEnabled = true;
                this.MainForm.FindControl<Button>("DeleteBtn").IsEnabled = true;
            }
            else
            {
                this.MainForm.FindControl<Button>("ModifyBtn").IsEnabled = false;
                this.MainForm.FindControl<Button>("DeleteBtn").IsEnabled = false;
            }
        }

        internal void DoRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the grid's default Enter handling on a row.
            e.Cancel = true;
        }

        internal void DoMainGridBDClick(object sender, EventArgs e)
        {
            int rowindex = MainForm.Grid.SelectedRowIndex;
            IHashObject row = MainForm.Grid.SelectedRowData;
            if (rowindex < 0 || row == null)
                return;
            //添加权限
            if (!row.GetValue<string>("fullname", string.Empty).Equals(UserInfo.UserName) && !CarpaClient.Common.LimitUtils.Limit(411, OperatorLimit.Print, 1))
            {
                return;
            }
            // A missing clientid reads as 0, which routes the double-click to the Add dialog
            // instead of Modify.
            int linkid = row.GetValue<int>("clientid", 0);
            string Fullname = row.GetValue<string>("fullname");
            // rowindex is already known to be non-negative here, so only CheckLimit decides: the
            // creator, or a user passing the check with argument 0, gets Modify or Add, and
            // everyone else who got past the gate goes to ManagerData.
            if (rowindex >= 0 && CheckLimit(Fullname))
            {
                if (linkid != 0)
                {
                    // DoModClick repeats the selection and gate checks itself before it opens the
                    // row.
                    DoModClick(sender, e);
                }
                else
                {
                    DoAddClick(sender, e);
                }
            }
            else
            {
                if (rowindex >= 0)
                {
                    // Reached by a user who passed the gate through the check with argument 1 but
                    // neither created the row nor passes CheckLimit; the dialog opens with red set
                    // to 1.
                    ManagerData(linkid, 1);
                }
            }
        }

        internal void DoAddClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            GuestInputAction action = new GuestInputAction();

            IHashObject param = new HashObject();
            // clientid 0 and red 0 are the same values ManagerData would receive for a row without
            // an id.
            param["clientid"] = 0;
            param["red"] = 0;
            action.PageParams["managerinput"] = param;
            action.ExecuteModal();
            // The refresh is tied to the dialog's Closed event, so the grid reloads however the
            // dialog is closed.
            action.Form.Closed += (sender1, e1) =>
            {
                // Every refresh after an edit or delete sends flag 3, while a query sends 4.
                PageParams["flag"] = 3;
                RefreshPage(PageParams);

            };
        }

        internal void DoModClick(object sender, EventArgs e)
        {
            //执行修改
            AppUtilsClient.CheckActiveThrowMessage();
            int rowindex = MainForm.Grid.SelectedRowIndex;
            IHashObject row = MainForm.Grid.SelectedRowData;
            if (rowindex < 0 || row == null)
                return;
            //添加权限
            if (!row.GetValue<string>("fullname", string.Empty).Equals(UserInfo.UserName) && !CarpaClient.Common.LimitUtils.Limit(411, OperatorLimit.Print, 1))
            {
                return;
            }
            ManagerData(row.GetValue<int>("clientid"), 0);

        }

        internal void DoQryClick(object sender, EventArgs e)
        {
            FrmGuestQryAction action = new FrmGuestQryAction();
            // The Ok handler reads the query dialog's objparam once the user confirms, and sets
            // flag 4 on it before the reload.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject dataparam = action.objparam;
                dataparam["flag"] = 4;
                RefreshPage(dataparam);
            };
            action.ExecuteModal();
        }

        internal void DoDelClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            int rowindex = MainForm.Grid.SelectedRowIndex;
            IHashObject row = MainForm.Grid.SelectedRowData;
            if (rowindex < 0 || row == null)
                return;
            //添加权限
            if (!row.GetValue<string>("fullname", string.Empty).Equals(UserInfo.UserName) && !CarpaClient.Common.LimitUtils.Limit(411, OperatorLimit.Print, 1))
            {
                return;
            }
            // The prompt names the customer by unitname, and a declined answer returns before
            // anything is sent.
            GraspMessageBox.Confirm("客户为【" + row.GetValue<string>("unitname", string.Empty) + "】将被删除,是否继续?", delegate(bool ok)
            {

                if (!ok)
                {
                    return;
                }
                IHashObject data = new HashObject();
                // clientid is sent as a string, with empty text when the row has none.
                data["clientid"] = row.GetValue<string>("clientid", string.Empty);

                // The grid reloads only inside the service's result callback, so the refresh comes
                // after the delete call returns.
                Service.DeleteGuest(data, (result) =>
                {
                    PageParams["flag"] = 3;
                    RefreshPage(PageParams);
                });
          
            });
        }

        /// <summary>
        /// Opens GuestInputAction for the given client: linkid becomes clientid and red is passed
        /// through unchanged.
        /// </summary>
        private void ManagerData(int linkid = 0, int red = 0)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            GuestInputAction action = new GuestInputAction();

            IHashObject param = new HashObject();
            param["clientid"] = linkid;
            param["red"] = red;
            action.PageParams["managerinput"] = param;
            action.ExecuteModal();
            action.Form.Closed += (sender1, e1) =>
            {
                // The same param object is reused as the refresh parameters, with clientid reset
                // to 0 and red left as it was passed.
                param["flag"] = 3;
                param["clientid"] = 0;
                RefreshPage(param);

            };
        }

        public void RefreshPage(IHashObject param)
        {
            // The selection and page index are captured before the reload replaces the grid data;
            // for example, row 5 on page 2 reloads page 2, and SelectOldIndex then reselects row
            // 5.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;

            MainForm.Grid.Pager.RefreshPage(param, pageindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
        }

    }

}
