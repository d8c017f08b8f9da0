/*
 * Builds the retail bill query page. InitPage sets the title, adds the query-condition and
 * view-bill buttons, and wires the grid events. AppendGridColumns lays out fixed columns plus two
 * grouped columns whose children come from account lists fetched from the service.
 * DoConditionQuery opens a modal input dialog and, on OK, merges its result into PageParams, which
 * the grid pager sends when it refreshes the current page. Double-clicking a row or pressing the
 * view button opens the selected bill read-only, and the focus handlers lock column collapsing,
 * distributing and grouping while the savedate column has focus.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using GraspControls;
using System.Collections;

using Galbenia.Windows.Common;
namespace CarpaClient.Report
{
    public class GetRetail : ReportPage<GetRetailServiceProxy>
    {
        public override int Limit()
        {
            // Returns the fixed function id 332 regardless of page parameters.
            int funid;
            funid = 332;
            return funid;
        }
        protected override IList<Column> AppendGridColumns()
        {
            this.MainAction.isTree = false;
            //设定此表格的配置ID
            this.MainForm.Grid.ConfigID = 246;

            IList<Column> columns = new List<Column>();

            columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            columns.Add(HHColumn.TextColumn("零售流水号", "number", true, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            columns.Add(HHColumn.TextColumn("存盘时间", "savedate", true, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid"));
            columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid"));
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid"));
            columns.Add(HHColumn.TextColumn("收银员", "ifullName", true, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.QtyColumn("零售数量", "qty", true, true));
            columns.Add(HHColumn.TotalColumn("零售金额", "retailtotal", true, true));
            // The third argument ties this column to SysData.TraDevVersion being exactly 1.
            columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
                   columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
                    columns.Add(HHColumn.TotalColumn("优惠", "yhyhtotal", true, true));
                    columns.Add(HHColumn.TotalColumn("现金统计", "xjtotal", true, true));
                    IList lstAtypes ;
                        lstAtypes = Service.GetAtype();

                        // A plain Column serves as a group header over one child per cash account.
                        // When the service returns none, a TextColumn is used instead, so the
                        // header still shows as an ordinary column with no children.
                        Column xjhj = lstAtypes.Count > 0 ? new Column { Caption = "现金合计", DataField = "xjhj" }
                                                           : new TextColumn { Caption = "现金合计", DataField = "xjhj" };
                        foreach (IHashObject item in lstAtypes)
                        {
                            string id = item.GetValue<string>("atypeid");
                            // Assumes every atypeid is at least ten characters long and keeps only
                            // the part after those ten, prefixed with x; for example,
                            // ABCDEFGHIJ012 becomes the field x012.
                            id = "x" + id.Substring(10, id.Length - 10);
                            string fullName = item.GetValue<string>("afullname");
                            xjhj.Children.Add(HHColumn.TotalColumn(fullName, id, true, true));
                        }
                        columns.Add(xjhj);
                        columns.Add(HHColumn.TotalColumn("会员储值", "cztotal", true, true));
                        // These two payment columns appear only when SysData.HadPosData() returns
                        // true.
                        if (SysData.HadPosData())
                        {
                            columns.Add(HHColumn.TotalColumn("现金券", "xjqtotal", true, true));
                            columns.Add(HHColumn.TotalColumn("积分付款", "jftotal", true, true));
                        }
                        columns.Add(HHColumn.TotalColumn("银行存款", "yhtotal", true, true));

                        // The bank group uses the same id trimming but with a v prefix, so a bank
                        // child never shares a data field with a cash child built from the same
                        // suffix.
                        lstAtypes = Service.GetAtypeTop150();

                        Column bank = lstAtypes.Count > 0 ? new Column { Caption = "银行", DataField = "bank" }
                                                               : new TextColumn { Caption = "银行", DataField = "bank" };
                        foreach (IHashObject item in lstAtypes)
                        {
                            string id = item.GetValue<string>("atypeid");
                            id = "v" + id.Substring(10, id.Length - 10);
                            string fullName = item.GetValue<string>("afullname");
                            bank.Children.Add(HHColumn.TotalColumn(fullName, id, true, true));
                        }
                            columns.Add(bank);
           columns.Add(HHColumn.TextColumn("单据状态", "draft",true,true, HorizontalAlignment.Left));
            return columns;
        }
        /// <summary>
        /// 按条件查询
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            CarpaClient.Common.InputSpecialPageAction action = new CarpaClient.Common.InputSpecialPageAction();
            action.Form.Etype.Label = "经手人";
            action.Form.Etype2.Label = "收银员";
            // The mode lists the units the condition dialog offers: begin and end, the common
            // button and Ktype, plus the input label.
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Forever;
            mode.Units.Add(InputUnit.Begin);
            mode.Units.Add(InputUnit.End);
            mode.Units.Add(InputUnit.BtnCommon);
            mode.Units.Add(InputUnit.Ktype);
            mode.Lable.Add(InputUnit.InputLable);

            action.PageParams["mode"] = mode;
            action.PageParams["type"] = 1;
            // The OK handler is attached before ExecuteModal, so it is already in place when the
            // dialog is confirmed.
            action.Form.Ok += (sender1, e1) =>
            {
                //把输入窗口的结果传过来
                IHashObject obj = action.result;
                // The dialog's second employee selector, labelled as the cashier above, is
                // forwarded under inputid.
                obj["inputid"] = obj.GetValue<string>("etypeid2");
                // The dialog result is merged into PageParams, which the pager sends when
                // refreshing, and operator is then set to the current user's id.
                obj.CopyTo(this.PageParams);
                this.PageParams["operator"] = UserInfo.UserID;
                // 判断下银行科目是否超过150
                GetRetailServiceProxy proxy = new GetRetailServiceProxy();
                // When more than 150 bank accounts exist, topmode is set to 0 and the refresh
                // waits inside the message box close handler, so the grid reloads only after the
                // notice is dismissed.
                if (proxy.GetAtypeCount() > 150)
                {
                    // 标记 下 总帐只显示前150个
                    this.PageParams["topmode"] = 0;
                    String message = "银行科目超过最大限制150个，报表只显示前150个银行科目！";
                    MessageBoxShowClosedHandler handler = () =>
                    {
                        // The selected row and page are read before refreshing, so the same page
                        // is reloaded and the old row index can be reselected once its data
                        // arrives.
                        int selectIndex = this.MainForm.Grid.SelectedRowIndex;
                        int position = this.MainForm.Grid.Pager.PageIndex;
                        this.MainForm.Grid.Pager.RefreshPage(this.PageParams, position, () =>
                        {
                            ReportCommon.SelectOldIndex(this.MainForm.Grid, selectIndex);
                        });

                        MainAction.UpdateLable(obj);
                    };
                    GraspMessageBox.Show(message, handler);
                }
                else
                {
                    int selectIndex = this.MainForm.Grid.SelectedRowIndex;
                    int position = this.MainForm.Grid.Pager.PageIndex;
                    this.MainForm.Grid.Pager.RefreshPage(this.PageParams, position, () =>
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, selectIndex);
                    });
                    MainAction.UpdateLable(obj);
                }
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// 查看单据
        /// </summary>
        internal void DoViewBill(object sender, EventArgs e)
        {
            // Does nothing when no row is selected, which the grid reports as index -1; otherwise
            // it opens the row's bill in view state.
            if (this.MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            CarpaClient.BillRunner.ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData,
                                   CarpaServer.Common.Proxy.BillOpenState.View, null);
        }
        /// <summary>
        /// Behaves the same as DoViewBill but is reached by double-clicking a row.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (this.MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            CarpaClient.BillRunner.ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData,
                                   CarpaServer.Common.Proxy.BillOpenState.View, null);
        }
        internal void DoLoaded(object sender, System.EventArgs e)
        {
            // Starts with collapsing, distributing, grouping and export all disabled; the focus
            // handlers later toggle the first three but never export.
            this.MainForm.Grid.AllowCollapse = false;
            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowGrouping = false;
            this.MainForm.Grid.AllowExport = false;
        }
        internal void DoGotFocus(object sender, System.EventArgs e)
        {
            // A null focused column leaves the options unchanged.
            if (this.MainForm.Grid.FocusedColumn == null)
                return;
            //如果选中了保存时间这一列，则不允许列收起和列拖动，因为这两个操作会改变行的对应关系，查看单据会出错
            if (this.MainForm.Grid.FocusedColumn.DataField == "savedate")
            {
                this.MainForm.Grid.AllowCollapse = false;
                this.MainForm.Grid.AllowDistributing = false;
                this.MainForm.Grid.AllowGrouping = false;
            }
        }
        internal void DoLostFocus(object sender, System.EventArgs e)
        {
            if (this.MainForm.Grid.FocusedColumn == null)
                return;
            // Leaving the savedate column turns collapsing, distributing and grouping on; export
            // stays as DoLoaded set it.
            if (this.MainForm.Grid.FocusedColumn.DataField == "savedate")
            {
                this.MainForm.Grid.AllowCollapse = true;
                this.MainForm.Grid.AllowDistributing = true;
                this.MainForm.Grid.AllowGrouping = true;
            }
        }
        protected override void InitPage()
        {
            this.Form.Title = "零售单查询";
            this.MainForm.PageTitle.Text = this.Form.Title;

            //查询条件按钮
            GraspButton queryBtn = new GraspButton();
            queryBtn.Text = "查询条件";
            queryBtn.Name = "ConditionQuery";
            queryBtn.Click += DoConditionQuery;
            // Each button is registered in MainForm.Controls and also placed in the BottomLeft
            // bar.
            this.MainForm.Controls.Add(queryBtn);
            this.MainForm.BottomLeft.Items.Add(queryBtn);
            //查询单据
            GraspButton searchBtn = new GraspButton();
            searchBtn.Text = "查看单据";
            searchBtn.Name = "ViewBill";
            searchBtn.Click += DoViewBill;
            this.MainForm.Controls.Add(searchBtn);
            this.MainForm.BottomLeft.Items.Add(searchBtn);

            this.MainForm.Grid.Loaded += DoLoaded;
            this.MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
            this.MainForm.Grid.GotFocus += DoGotFocus;
            this.MainForm.Grid.LostFocus += DoLostFocus;
        }
    }
}
