/*
 * Shows the operation log in a report grid and lets the user toggle row selection, delete the
 * selected entries or clear the whole log. It also remembers a "keep days" choice. InitPage builds
 * the toolbar controls and wires every handler; AppendGridColumns defines the grid, including the
 * multi-select column and the "id" field that DoDelete reads. Delete and clear both ask for
 * confirmation, call the service, refresh the pager in the completion callback and then record the
 * action through BusinessComm.WriteLog. On closing, the keep-days dropdown's text is saved under
 * WORKLOGDAYS, and InitPage matches that text again on the next open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Button = Galbenia.Windows.Controls.Button;
using ListItem = Galbenia.Windows.Controls.ListItem;

namespace CarpaClient.Report
{
    public class OperateLog : ReportPage<OperateLogServiceProxy>
    {
        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> columns = new List<Column>();
            // The multi-select column comes first so the grid's SelectedItems has rows to offer
            // DoDelete.
            columns.Add(HHColumn.MultSelectColumn());
            columns.Add(HHColumn.TextColumn("操作模块", "funname", true, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.TextColumn("业务动作", "actname", true, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.DateColumn("日期时间", "actdate", true, true));
            columns.Add(HHColumn.TextColumn("备注信息", "comment", true, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.TextColumn("IP", "actorip", true, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.TextColumn("操作员", "actoper", true, true, HorizontalAlignment.Left));
            // This is the only column built with false as its third argument. DoDelete reads "id"
            // from each selected row, so the field must stay in the column set.
            columns.Add(HHColumn.TextColumn("ID", "id", false, true, HorizontalAlignment.Left));
            return columns;
        }

        protected override void InitPage()
        {
            string title = string.Empty;
            HSpacer spacert = new HSpacer();
            // Inserting at index 0 places the spacer ahead of anything already in FirstLeft.
            this.MainForm.FirstLeft.Items.Insert(0, spacert);

            title = "操作日志";
            this.Form.Title = title;
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.PageTitle.Text = title;
            this.MainForm.Grid.SummaryText = string.Empty;

            // Each item's Text is the day count shown to the user, and its Value is just its
            // position, 0 to 3. Both the initial selection below and DoClose work with Text, not
            // Value.
            DropDownEdit keepDays = new DropDownEdit();
            keepDays.DropDownStyle = DropDownStyle.DropDownList;
            keepDays.Label = "保留天数";
            keepDays.Name = "KeepDays";
            ListItem ListItem = new ListItem();
            ListItem.Text = "全部";
            ListItem.Value = 0;
            keepDays.Items.Add(ListItem);
            ListItem = new ListItem();
            ListItem.Text = "30";
            ListItem.Value = 1;
            keepDays.Items.Add(ListItem);
            ListItem = new ListItem();
            ListItem.Text = "90";
            ListItem.Value = 2;
            keepDays.Items.Add(ListItem);
            ListItem = new ListItem();
            ListItem.Text = "180";
            ListItem.Value = 3;
            keepDays.Items.Add(ListItem);
            // The dropdown is registered in Controls as well as in a toolbar. DoClose looks it up
            // by the name "KeepDays", so renaming it breaks saving.
            this.MainForm.Controls.Add(keepDays);
            this.MainForm.SecongRight.Items.Add(keepDays);

            Button queryButton = new Button();
            queryButton.Text = "查 询";
            queryButton.Name = "Query";
            queryButton.Click += new EventHandler(DoQuery);
            this.MainForm.Controls.Add(queryButton);
            this.MainForm.BottomLeft.Items.Add(queryButton);

            Button deleteButton = new Button();
            deleteButton.Text = "删 除";
            deleteButton.Name = "Deleted";
            deleteButton.Click += new EventHandler(DoDelete);
            this.MainForm.Controls.Add(deleteButton);
            this.MainForm.BottomLeft.Items.Add(deleteButton);

            Button clearButton = new Button();
            clearButton.Text = "清 空";
            clearButton.Name = "ClearGrid";
            clearButton.Click += new EventHandler(DoCleargGrid);
            this.MainForm.Controls.Add(clearButton);
            this.MainForm.BottomLeft.Items.Add(clearButton);

            this.MainForm.Grid.IsReadOnly = false;              //DataGrid可编辑
            // A double-click toggles the row's "selected" flag, giving a second way to select rows
            // besides the checkbox column.
            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoGridRowDoubleClick);
            this.MainForm.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(DoClose);

            //保留天数
            for (int i = 0; i < keepDays.ItemCount; i++)
            {
                // Matching is by text: if SysData.WorkLogDays is "90", index 2 is selected. With
                // no match the dropdown keeps its default selection.
                if (keepDays.Items[i].Text == SysData.WorkLogDays)
                {
                    keepDays.SelectedIndex = i;
                    break;
                }
            }
        }

        void DoQuery(object sender, EventArgs e)
        {
            OperateLogQueryAction queryAction = new OperateLogQueryAction();
            queryAction.ExecuteModal();
            queryAction.Form.Ok += delegate(object querysender, System.ComponentModel.CancelEventArgs query)
            {
                // The grid reloads with the paging parameters the query dialog produced, and only
                // when that dialog's Ok fires.
                this.MainForm.Grid.Pager.Refresh(queryAction.PageParams);
            };
        }

        void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            if (this.MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            int index = this.MainForm.Grid.SelectedRowIndex;
            // The stored flag is inverted, so true becomes false and the reverse. ModifyRowData
            // then writes the changed row back at the same index.
            data["selected"] = !data.GetValue<bool>("selected");
            this.MainForm.Grid.ModifyRowData(index, data, true);
        }

        void DoDelete(object sender, EventArgs e)
        {
            string logID = string.Empty;
            string deleteCond = string.Empty;

            // An empty grid returns silently. With rows present but none selected, CheckError
            // reports the message instead.
            if (this.MainForm.Grid.DataSource.Count == 0)
                return;

            UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count == 0, "请先选择需要删除的日志信息！");

            GraspMessageBox.Confirm("请确定是否删除所选日志信息？", delegate(bool OnOK)
            {
                if (OnOK)
                {
                    //循环删除选择的行
                    IList selectItems = this.MainForm.Grid.SelectedItems;
                    foreach (IHashObject data in selectItems)
                    {
                        logID = data.GetValue<string>("id");
                        // Ids are joined with a trailing comma. Rows with ids 5 and 9 give "5,9,",
                        // the next step trims it to "5,9" and the step after that wraps it as "
                        // (5,9) ". The check above guarantees at least one id, so the trim never
                        // runs on an empty string.
                        deleteCond += logID + ",";
                    }
                    deleteCond = deleteCond.Substring(0, deleteCond.Length - 1); 
                    deleteCond = " (" + deleteCond + ") ";
                    this.Service.DeleteLog(deleteCond, delegate
                        {
                            // The refresh and the log entry run only after the service reports
                            // that the deletion finished.
                            this.MainForm.Grid.Pager.Refresh();
                            BusinessComm.WriteLog(this.MainForm.Title, "删除日志", "");
                        });
                }
            });
        }

        void DoCleargGrid(object sender, EventArgs e)
        {
            // Clearing needs no row selection, only a non-empty grid. It removes the whole log
            // through ClearOperateLog, not just the visible rows.
            if (this.MainForm.Grid.DataSource.Count == 0)
                return;

            GraspMessageBox.Confirm("请确定是否清空日志信息？", delegate(bool OnOK)
            {
                if (OnOK)
                {
                    this.Service.ClearOperateLog(delegate
                    {
                        this.MainForm.Grid.Pager.Refresh();
                        BusinessComm.WriteLog(this.MainForm.Title, "清空", "");
                    });
                }
            });
        }

        void DoClose(object sender, EventArgs e)
        {
            // This saves the dropdown's text, such as "30" or "全部", in the same form InitPage
            // compares against SysData.WorkLogDays. The completion callback does nothing.
            this.Service.SaveSysData("WORKLOGDAYS", this.MainForm.FindControl<DropDownEdit>("KeepDays").Text, delegate { });
        }
    }
}
