/*
 * Shows a fixed asset's impairment provision history as a report grid and lets the user view,
 * edit, add and delete entries from it. Each row carries a datatype of -1 (opening), 0 (change) or
 * 1 (current); only change rows can be deleted, and they open in the impairment editor, while
 * opening and current rows open read-only in the fixed-asset editor. Grid selection events relabel
 * and enable the bottom buttons, which are found again by the names given in InitPage. After a
 * successful edit, add or delete, the current pager page is reloaded and the previously selected
 * row index is selected again.
 */
using System;
using System.Collections.Generic;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using Galbenia.Windows.Common;
using GraspControls;
using CarpaClient.Common;
using CarpaClient.Common;


namespace CarpaClient.Report
{
    public class FixedImpairmentList : ReportPage<FixedImpairmentListServiceProxy>
    {
        /// <summary>
        /// Read from the page parameters, falling back to 0 when the key is absent; it is passed on
        /// when an opening or current row is opened.
        /// </summary>
        public int FixedAssetsID
        {
            get { return CarpaClient.FormatData.GetHashObject<int>(this.PageParams, "FixedAssetsID", 0); }
        }

        /// <summary>
        /// Permission item 744 guards viewing this page; the delete handler checks the same item
        /// for the Remove right.
        /// </summary>
        public override int Limit()
        {
            return 744;
        }

        public override CarpaServer.Common.Proxy.OperatorLimit LimitType()
        {
            return CarpaServer.Common.Proxy.OperatorLimit.View;
        }

        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> appendColumns = new List<Column>();
            // The list items map the stored datatype values -1, 0 and 1 to the labels shown in the
            // grid, so these three values are the ones the rest of the page branches on.
            appendColumns.Add(
                new DropDownColumn
                {
                    Caption = "类型",
                    DataField = "datatype",
                    ListItems = "-1=期初,0=变更,1=当前"
                });
            appendColumns.Add(HHColumn.TextColumn("固定资产编号", "fixedassetscode", true, true, System.Windows.HorizontalAlignment.Left, 0));
            appendColumns.Add(HHColumn.TextColumn("固定资产名称", "fixedassetsname", true, true, System.Windows.HorizontalAlignment.Left, 0));
            appendColumns.Add(HHColumn.TextColumn("操作人", "efullname", true, true, System.Windows.HorizontalAlignment.Left, 0));
            appendColumns.Add(HHColumn.DateColumn("操作日期", "date", true, true));
            appendColumns.Add(HHColumn.TotalColumn("减值准备", "impairment", true, true));

            // The voucher number column is only added when the finance flag is set.
            if (SysData.FINANCE)
            {
                appendColumns.Add(HHColumn.TextColumn("凭证号", "voucher", true, true, System.Windows.HorizontalAlignment.Left, 0));
            }

            appendColumns.Add(HHColumn.TextColumn("备注", "comment", true, true, System.Windows.HorizontalAlignment.Left, 0));

            return appendColumns;
        }

        protected override void InitPage()
        {
            // Clearing SummaryText leaves the grid without its summary caption.
            this.MainForm.Title = this.MainForm.PageTitle.Text = "固定资产减值准备明细";
            this.MainForm.Grid.SummaryText = "";

            //注册相关操作
            this.MainForm.Grid.SelectionChanged += DoGridSelectionChanged;
            // Two SelectionChanged handlers are attached in this method; both set the Modify
            // button text from the selected row's datatype, and only DoSelectionChanged also
            // enables or disables Del.
            this.MainForm.Grid.RowDoubleClick += DoGridRowDoubleClick;
            this.MainForm.Grid.RowRendering += DoGridRowRendering;

            // The Name values "Add", "Modify" and "Del" are the keys later passed to FindControl,
            // so renaming a button here breaks those lookups.
            GraspButton btnAdd = new GraspButton() { Text = "新增", Name = "Add" };
            btnAdd.Click += DoAddClick;
            this.MainForm.Controls.Add(btnAdd);
            btnAdd.IsVisible = false;
            this.MainForm.BottomLeft.Items.Add(btnAdd);

            GraspButton btnModify = new GraspButton() { Text = "修改", Name = "Modify" };
            btnModify.Click += DoModifyClick;
            this.MainForm.Controls.Add(btnModify);
            btnModify.IsVisible = false;
            this.MainForm.BottomLeft.Items.Add(btnModify);

            GraspButton btnDel = new GraspButton() { Text = "删除", Name = "Del" };
            this.MainForm.Controls.Add(btnDel);
            btnDel.Click += DoDelClick;
            this.MainForm.BottomLeft.Items.Add(btnDel);

            btnAdd.IsVisible = false;
            this.MainForm.Grid.SelectionChanged += this.DoSelectionChanged;
        }

        private void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            // Double-click always asks for view mode; OpenRecord never refreshes the grid in that
            // mode.
            OpenRecord("V");
        }

        private void DoSelectionChanged(object sender, EventArgs e)
        {
            var rd = this.MainForm.Grid.SelectedRowData;
            if (rd != null)
            {
                // A missing datatype reads as 0, so such a row is treated as a deletable change
                // row.
                var datatype = rd.GetValue<int>("datatype", 0);
                if (datatype == -1 || datatype == 1)
                {
                    this.MainForm.FindControl<GraspButton>("Del").IsEnabled = false;
                    this.MainForm.FindControl<GraspButton>("Modify").Text = "查看";
                }
                else
                {
                    this.MainForm.FindControl<GraspButton>("Del").IsEnabled = true;
                    this.MainForm.FindControl<GraspButton>("Modify").Text = "修改";
                }
            }
        }

        private void DoModifyClick(object sender, EventArgs e)
        {
            OpenRecord("M");
        }

        private void DoDelClick(object sender, EventArgs e)
        {
            // Stops before anything else when the operator lacks the Remove right on item 744.
            if (!LimitUtils.Limit(744, CarpaServer.Common.Proxy.OperatorLimit.Remove, 1)) return;

            var rd = this.MainForm.Grid.SelectedRowData;
            if (rd == null) return;

            var FixedImpairmentID = rd.GetValue<string>("fixedimpairmentid", string.Empty);
            if (string.IsNullOrEmpty(FixedImpairmentID)) return;

            // A record dated outside the current accounting period is reported as not deletable.
            if (!CarpaClient.Common.ReportCommon.IsCurrPeriod(rd.GetValue<string>("date", string.Empty), true))
            {
                UIUtils.CheckError(true, "不是当前期间的记录，不能删除！");
            }

            // Asks the service whether the record still exists, so a row removed elsewhere yields
            // a message instead of a failed delete.
            UIUtils.CheckError(this.Service.CheckFixedFixedImpairment(FixedImpairmentID), "该固定资产减值准备信息不存在，可能已经被删除");

            GraspMessageBox.ConfirmOk("数据删除后不能恢复，请确认删除！",
                () =>
                {
                    var param = new Carpa.Collections.HashObject();
                    param["FixedImpairmentID"] = FixedImpairmentID;
                    // RetMsg is sent empty; the reply's message is read back under "@retmsg".
                    param["RetMsg"] = string.Empty;

                    this.Service.DelFixedImpairment(param,
                        DelResult =>
                        {
                            var result = DelResult.GetValue<int>("result");
                            // A negative result is treated as a failure and its returned message
                            // is shown; zero or positive continues to the success path.
                            UIUtils.CheckError(result < 0, DelResult.GetValue<string>("@retmsg", string.Empty));

                            // Row index and page number are captured before the reload so
                            // SelectOldIndex can put the selection back on the same position once
                            // the page has been fetched again.
                            var i = this.MainForm.Grid.SelectedRowIndex;
                            var pageindex = this.MainForm.Grid.Pager.PageIndex;
                            GraspMessageBox.Show("固定资产减值准备删除成功！");
                            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex,
                              () =>
                              {
                                  CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, i);
                              }
                            );
                        }
                    );
                }
            );
        }

        private void DoAddClick(object sender, EventArgs e)
        {
            FixedImpairmentAction act = new FixedImpairmentAction();
            // Mode "A" with an ID of "0" opens the impairment editor for a new entry.
            act.PageParams = new Carpa.Collections.HashObject { { "Mode", "A" }, { "FixedImpairmentID", "0" } };
            act.ExecuteModal();
            act.Form.Ok +=
                (sender1, e1) =>
                {
                    var i = this.MainForm.Grid.SelectedRowIndex;
                    var pageindex = this.MainForm.Grid.Pager.PageIndex;
                    this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex,
                        () =>
                        {
                            CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, i);
                        }
                    );
                };
        }

        /// <summary>
        /// Opens the selected row's editor; tmpMode is "V" for view or "M" for modify, but only
        /// change rows keep the requested mode.
        /// </summary>
        private void OpenRecord(string tmpMode)
        {
            var rd = this.MainForm.Grid.SelectedRowData;
            if (rd == null) return;

            var FixedImpairmentID = rd.GetValue<string>("fixedimpairmentid", string.Empty);
            if (string.IsNullOrEmpty(FixedImpairmentID)) return;

            int datatype = rd.GetValue<int>("datatype");
            // Opening and current rows are always read-only: for example, pressing the Modify
            // button (shown as "查看") on a datatype 1 row turns "M" into "V".
            if (datatype != 0) tmpMode = "V";
            Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
            param["Mode"] = tmpMode;

            switch (datatype)
            {
                case 0:     //查看、修改减值准备
                    // Only change rows are rechecked against the service before opening, since
                    // they are the only ones the impairment editor can edit.
                    UIUtils.CheckError(this.Service.CheckFixedFixedImpairment(FixedImpairmentID), "该固定资产减值准备信息不存在，可能已经被删除");
                    param["FixedImpairmentID"] = FixedImpairmentID;
                    FixedImpairmentAction act = new FixedImpairmentAction();
                    act.PageParams = param;
                    act.ExecuteModal();
                    act.Form.Ok +=
                        (sender1, e1) =>
                        {
                            // The grid is reloaded only for modify mode, so closing a view-mode
                            // dialog leaves the current page untouched.
                            if (tmpMode == "M")
                            {
                                var i = this.MainForm.Grid.SelectedRowIndex;
                                var pageindex = this.MainForm.Grid.Pager.PageIndex;
                                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex,
                                    () =>
                                    {
                                        CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, i);
                                    }
                                );
                            }
                        };

                    break;

                case -1:    //查看期初减值准备
                case 1:     //查看当前减值准备
                    // The fixed-asset editor mode is picked from the row type: -1 gives 3 and 1
                    // gives 2.
                    param["cMode"] = (datatype == -1) ? 3 : 2;
                    // These rows are opened through the page's fixed asset ID rather than the
                    // row's impairment ID.
                    param["FixedAssetsID"] = this.FixedAssetsID;
                    // NoViewVoucher is 1 for the current row and 0 for the opening row.
                    param["NoViewVoucher"] = (datatype == 1) ? 1 : 0;
                    FixedAssetsAction act1 = new FixedAssetsAction();
                    act1.PageParams = param;
                    act1.ExecuteModal();
                    act1.Form.Ok +=
                        (sender1, e1) =>
                        {
                            // tmpMode was forced to "V" above for every row that reaches this
                            // case, so this reload never runs.
                            if (tmpMode == "M")
                            {
                                var i = this.MainForm.Grid.SelectedRowIndex;
                                var pageindex = this.MainForm.Grid.Pager.PageIndex;
                                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex,
                                    () =>
                                    {
                                        CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, i);
                                    }
                                );
                            }
                        };

                    break;
            }
        }

        private void DoGridSelectionChanged(object sender, EventArgs e)
        {
            SetBtnState();
        }

        private void SetBtnState()
        {
            IHashObject selectedRowObj = MainForm.Grid.SelectedRowData;
            // With no selected row the button text is left as it was.
            if (selectedRowObj == null) return;

            int datatype = selectedRowObj.GetValue<int>("datatype");
            switch (datatype)
            {
                case -1:     //查看期初减值准备
                case 1:     //查看当前减值准备
                    // Looked up through Form here, while DoSelectionChanged goes through MainForm;
                    // both use the "Modify" name.
                    this.Form.FindControl<GraspButton>("Modify").Text = "查看";
                    break;
                case 0:     //查看、修改减值准备
                    this.Form.FindControl<GraspButton>("Modify").Text = "修改";
                    break;
            }
        }


        private void DoGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null) return;
            // datatype is read as text here, so a numeric 0 arrives as "0" and matches; rows with
            // no value read as an empty string and are not tinted.
            string Category = rowData.GetValue<string>("datatype", string.Empty);
            if (Category == "0")
            {
                // Only change rows are tinted, marking the entries that can be edited and deleted.
                e.BackColor = "#FFFFE1";
            }
        }
    }
}
