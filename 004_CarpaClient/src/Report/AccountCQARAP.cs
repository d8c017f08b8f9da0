/*
 * Builds a paged report of overdue bills, showing receivables when the page parameter "flag" is 0
 * and payables otherwise. That one flag chooses the title, the grid columns, the configuration ids
 * and the warning type sent to the service. InitPage adds a unit selector and a cutoff-date editor
 * whose change handlers write "btypeid" and "date" into PageParams and call LoadBrGridData.
 * LoadBrGridData refreshes the current pager page and reselects the row that was selected before.
 * Bottom-bar buttons open the selected bill, cancel its warning through the service, or open modal
 * child pages to restore or delay warnings, and each warning path reloads the grid when it
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient.Report.ReportPage;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using SelneFen.Report;
using SelneFen.Report.ReportPage;

namespace CarpaClient.Report
{
    public class AccountCQARAP : ReportPage<AccountCQARAPServiceProxy>
    {
        /// <summary>
        /// True for the receivable variant, when the "flag" page parameter read as int equals 0;
        /// any other value selects payables. It is read on every access.
        /// </summary>
        public bool IsGet
        {
            get { return this.PageParams.GetValue<int>("flag") == 0; }
        }

        #region ReportPage 成员

        /// <summary>
        /// Returns a fixed id chosen by IsGet: 275 for receivables, 334 for payables.
        /// </summary>
        public override int Limit()
        {
            int limit = IsGet ? 275 : 334;
            return limit;
        }

        /// <summary>
        /// Turns off tree mode and picks grid configuration 277 or 278 by variant. The last column
        /// binds artotal for receivables or aptotal for payables, and the headers of the paid and
        /// outstanding amount columns also switch wording with IsGet.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            this.MainAction.isTree = false;
            this.MainForm.Grid.ConfigID = IsGet ? 277 : 278;

            IList<Column> cols = new List<Column>();
            cols.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            cols.Add(HHColumn.VchTypeColumn("", "", "vchtype", false, true));
            cols.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left, 0));
            cols.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            cols.Add(HHColumn.TotalColumn("价税合计", "total", true, true));
            cols.Add(HHColumn.TotalColumn(IsGet ? "已收金额" : "已付金额", "ptotal", true, true));
            cols.Add(HHColumn.DateColumn("期限日期", "gatheringdate", true, true));
            cols.Add(HHColumn.TotalColumn(IsGet ? "欠款金额" : "未结金额", IsGet ? "artotal" : "aptotal", true, true));
            return cols;
        }

        /// <summary>
        /// Reloads the grid's current page with PageParams, then reselects the row index captured
        /// before the call in the refresh callback. Passing true skips the reload and clears
        /// isFirstChange. Only the date editor passes that field, so its first TextChanged runs no
        /// query and later calls reload.
        /// </summary>
        public void LoadBrGridData(bool isFirstChange = false)
        {
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int pageIndex = this.MainForm.Grid.Pager.PageIndex;
            if (!isFirstChange)
            {
                this.MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
                return;
            }

            this.isFirstChange = false;
        }

        /// <summary>
        /// Starts true and is cleared by the first LoadBrGridData(true); nothing shown sets it
        /// back.
        /// </summary>
        private bool isFirstChange = true;

        #endregion ReportPage 成员

        #region 查看单据

        /// <summary>
        ///     查看单据
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        internal void DoShowBill(object sender, EventArgs e)
        {
            // With no row selected there is no bill to open; otherwise the selected row's data is
            // opened read-only.
            if (this.MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, BillOpenState.Read, null);
        }

        #endregion

        #region 取消报警

        /// <summary>
        ///     取消报警
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        internal void DoCancelWarn(object sender, EventArgs e)
        {
            // Stops unless the grid check passes and a row is selected. CheckActiveThrowMessage
            // runs before the confirmation is shown.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid))
            {
                return;
            }

            if (this.MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            AppUtilsClient.CheckActiveThrowMessage();
            GraspMessageBox.Confirm("当前操作将影响所选条目,您确信要继续吗?", ((onOk) =>
            {
                if (onOk)
                {
                    // The request names the selected bill by its vchcode in "typeid" and uses type
                    // 4 for receivables or 3 for payables, with mode 1 and an empty "todate".
                    IHashObject pageParams = new HashObject();
                    pageParams["method"] = 0;
                    pageParams["id"] = 0;
                    pageParams["type"] = IsGet ? 4 : 3;
                    pageParams["typeid"] = this.MainForm.Grid.SelectedRowData.GetValue<string>("vchcode");
                    pageParams["mode"] = 1;
                    pageParams["todate"] = "";
                    this.Service.ModifyUnWarnList(pageParams, (result) =>
                    {
                        // A nonzero result shows a database error message and reloads from that
                        // message's callback; zero reloads at once.
                        if (result != 0)
                        {
                            string str = "数据库操作错误";
                            GraspMessageBox.Show(str, () => this.LoadBrGridData());
                        }
                        else
                        {
                            this.LoadBrGridData();
                        }
                    });
                }
            }));
        }

        #endregion

        #region 恢复报警

        internal void DoRestoreWarn(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // The child receives PageParams.Clone() and sets "btype" to "00000", "method" to 1 and
            // "date" to the login date on that object.
            ACcountCQARAPQX Child = new ACcountCQARAPQX();
            Child.PageParams = this.PageParams.Clone();
            Child.PageParams["btype"] = "00000";
            Child.PageParams["method"] = 1;
            Child.PageParams["date"] = UserInfo.LoginDate;
            // Only the child's Ok event reloads this grid.
            Child.Form.Ok += (serder1, e1) =>
            {
                this.LoadBrGridData();
            };

            Child.ExecuteModal();
        }

        #endregion

        #region 延期报警

        internal void DoDelayWarn(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid))
            {
                return;
            }

            AppUtilsClient.CheckActiveThrowMessage();
            // The child gets a new parameter set built from the selected row: vchcode as "typeid",
            // gatheringdate as "stmpdate" and number. This page's "flag" is added to it as well.
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            IHashObject pageParams = new HashObject();
            pageParams["method"] = 0;
            pageParams["id"] = 0;
            pageParams["typeid"] = data.GetValue<string>("vchcode");
            pageParams["stmpdate"] = data.GetValue<string>("gatheringdate");
            pageParams["number"] = data.GetValue<string>("number");
            pageParams["flag"] = this.PageParams.GetValue<int>("flag");

            ACcountCQARAPYQSetAction Child = new ACcountCQARAPYQSetAction();
            Child.PageParams = pageParams;
            Child.Form.Ok += (sender1, e1) =>
            {
                this.LoadBrGridData();
            };

            Child.ExecuteModal();
        }

        #endregion

        #region

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // For payables only, the total, artotal and aptotal fields are passed to
            // ReportCommon.ReplaceToHide before each data bind.
            if (!IsGet)
            {
                CarpaClient.Common.ReportCommon.ReplaceToHide(this.MainForm.Grid, new string[] { "total", "artotal", "aptotal" });
            }
        }

        #endregion

        #region

        internal void DoLoaded(object sender, EventArgs e)
        {
            // Sets the unit selector to "00000" and its cached full name once the grid has loaded.
            // Both are written to the control and to the form's data controller, so the shown and
            // bound values match.
            GraspXWSelectorEdit Btype = this.MainForm.FindControl<GraspXWSelectorEdit>("Btype");
            Btype.Value = "00000";
            Btype.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", "00000", "bfullname").ToString();
            Btype.Form.DataController.SetValue(Btype.DisplayField, AppUtilsClient.GetBaseInfoCacheKeyValue("btype", "00000", "bfullname").ToString());
            Btype.Form.DataController.SetValue(Btype.DataField, "00000");
            this.MainForm.Grid.AllowDistributing = true;
        }

        #endregion

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row does the same as the 查看单据 button.
            this.DoShowBill(sender, e);
        }

        protected override void InitPage()
        {
            // The title and page heading switch between overdue receivables and overdue payables
            // by IsGet, and the base-info tree is hidden.
            this.Form.Title = IsGet ? "超期应收款" : "超期应付款";
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.BaseInfoTreeSpacer.IsVisible = false;
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            #region 往工具栏上添加基本信息选择控件

            GraspXWSelectorEdit btype = new GraspXWSelectorEdit()
            {
                Name = "Btype",
                Width = 170,
                Label = "单位全名",
                ModeName = "balltypemode",
                TypeName = "btype",
                DataField = "btypeid",
                DisplayField = "bfullname",
                LabelAlignLength = 4,
            };

            btype.Change += (sender, e) =>
            {
                // An emptied selector falls back to "00000" and its cached full name, so this
                // handler never stores an empty "btypeid".
                if (btype.Value.ToString() == "")
                {
                    btype.Value = "00000";
                    btype.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", "00000", "bfullname").ToString();
                }

                this.PageParams["btypeid"] = btype.Value;
                this.LoadBrGridData();
            };
            this.MainForm.Controls.Add(btype);
            this.MainForm.SecongRight.Items.Add(btype);

            GraspDateEdit date = new GraspDateEdit()
            {
                Label = "截止日期",
                ValueType = Galbenia.Windows.Controls.ValueType.Date,
                Width = 170,
                Name = "EndDate",
                DataField = "enddate"

            };

            date.TextChanged += (serder, e) =>
            {
                // A null or empty date falls back to the login date before it is stored as "date".
                if (date.Value == null || date.Value.ToString() == string.Empty)
                {
                    date.Value = UserInfo.LoginDate;
                    date.Text = UserInfo.LoginDate;
                }
                this.PageParams["date"] = date.Value;
                // Passes the isFirstChange field, so the first date change only clears the flag
                // instead of querying.
                this.LoadBrGridData(isFirstChange);
            };

            this.MainForm.Controls.Add(date);
            this.MainForm.SecongRight.Items.Add(date);
            // Set after the handler is attached. If this assignment raises TextChanged, it counts
            // as the first change and is consumed without a reload.
            date.Value = UserInfo.LoginDate;
            #endregion
            #region 往完成按钮条上添加查看单据按钮

            GraspButton showbill = new GraspButton()
            {
                Text = "查看单据",
                Name = "ShowBill"
            };

            showbill.Click += this.DoShowBill;
            this.MainForm.Controls.Add(showbill);
            this.MainForm.BottomLeft.Items.Add(showbill);

            #endregion

            #region 往完成按钮条上添加取消报警按钮

            GraspButton cancelbutton = new GraspButton()
            {
                Text = "取消报警",
                Name = "CancelWarn"
            };

            cancelbutton.Click += this.DoCancelWarn;
            this.MainForm.Controls.Add(cancelbutton);
            this.MainForm.BottomLeft.Items.Add(cancelbutton);

            #endregion

            #region 往完成按钮条上添加恢复按钮

            GraspButton restore = new GraspButton()
            {
                Text = "恢复报警",
                Name = "RestoreWarn"
            };

            restore.Click += this.DoRestoreWarn;
            this.MainForm.Controls.Add(restore);
            this.MainForm.BottomLeft.Items.Add(restore);

            #endregion

            #region 往完成按钮条上添加延期按钮

            GraspButton yqbutton = new GraspButton()
            {
                Text = "延期报警",
                Name = "DelayWarn"
            };

            yqbutton.Click += this.DoDelayWarn;
            this.MainForm.Controls.Add(yqbutton);
            this.MainForm.BottomLeft.Items.Add(yqbutton);

            #endregion
            // Payable amount columns are hidden before binding, the unit selector is reset on
            // load, and a double-click opens the bill.
            this.MainForm.Grid.BeforeDataBind += this.DoBeforeBind;
            this.MainForm.Grid.Loaded += this.DoLoaded;
            this.MainForm.Grid.RowDoubleClick += this.DoRowDoubleClick;
            // Expression editing in the grid is allowed only when LimitUtils.Limit(403) returns
            // true.
            this.MainForm.Grid.AllowExpression = CarpaClient.Common.LimitUtils.Limit(403) ? true : false;//编辑表格权限
        }
    }
}
