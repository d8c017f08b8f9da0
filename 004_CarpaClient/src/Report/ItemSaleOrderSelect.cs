/*
 * Shows combination-kit sales orders in a paged report grid and runs order actions on the selected
 * row. InitPage builds the filter drop-downs and action buttons and wires the grid events.
 * AppendGridColumns defines the columns, adding audit columns only when the service reports order
 * auditing. Filters and query conditions are written into PageParams, and the current pager page
 * is then reloaded with the earlier row selection restored. Modify, delete, force-complete and
 * copy check operator rights through LimitUtils and order state through Service before asking for
 * confirmation, then refresh the grid. DisDJ is the shared path for opening a bill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClientScheme.Report;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.BillRunner;
using CarpaClient.Common;

using CarpaClientScheme.Input;
using CarpaServer.Common.Proxy;

using CarpaServer.Report.Proxy;
using Carpa.Net;
using GraspControls;
using CarpaClient.Report;
using InputMode = CarpaClientScheme.Input.InputMode;
using Label = Galbenia.Windows.Controls.Label;
using ListItem = Galbenia.Windows.Controls.ListItem;
namespace CarpaClient.Report
{
    /// <summary>
    /// Report page whose Service is an ItemSaleOrderSelectServiceProxy; PageParams is the shared
    /// state holding filter indices and query conditions, and every refresh below sends it.
    /// </summary>
    public class ItemSaleOrderSelect : ReportPage<ItemSaleOrderSelectServiceProxy>
    {
        /// <summary>
        /// Returns the fixed value 515 to the base report page.
        /// </summary>
        public override int Limit()
        {
            int vchType = 515;
            return vchType;
        }
        protected override IList<Column> AppendGridColumns()
        {
            // Sets the grid configuration identifier 1042 each time the column list is built,
            // before any column is added.
            this.MainForm.Grid.ConfigID = 1042;
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.VchTypeColumn("vfullname", string.Empty, "vchtype", true, true));
            columns.Add(HHColumn.DateColumn("日期", "date",true,true));
            columns.Add(HHColumn.DateTimeColumn("存盘时间", "savedate", true,true));
            columns.Add(HHColumn.TextColumn("订单编号", "number", true,true));
            // Base-info columns take a comma-separated list of display fields and the id field
            // they belong to; the employee column also gives a matching comma-separated caption
            // list.
            columns.Add(HHColumn.BtypeColumn("busercode,bfullname", string.Empty, "btypeid", true, true));
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人姓名", "etypeid", true, true));
            columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", string.Empty, "dtypeid", true, true));
            columns.Add(HHColumn.DateColumn("交货日期", "todate", true, true));
            columns.Add(HHColumn.IntColumn("打印次数", "printnum", true, true));
            columns.Add(HHColumn.TotalColumn("折前金额", "total", true,true));
            columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            columns.Add(HHColumn.TotalColumn("税后金额", "tax_total", true, true));
            // Shows orderover as 是/否; DoGridSelectionChanged reads the same field to enable or
            // disable force-complete.
            columns.Add(HHColumn.BoolColumn("是否完成", "orderover", "是", "否", true,true));
            columns.Add(HHColumn.TotalColumn("收订金", "djtotal", true, true));
            columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true));
            // CheckOrderAudit also decides whether the My Audit button is enabled. When it is
            // true, five columns are appended: the state name and the auditors for levels two to
            // five.
            if (Service.CheckOrderAudit())
            {
                TextColumn statecolumn = HHColumn.TextColumn("状态", "statename", true, true) as TextColumn;
                columns.Add(statecolumn);
                // Each auditor column reuses the employee column with only the full name and
                // expansion turned off. The four blocks differ only in caption and in the id
                // field, inputno2 through inputno5.
                XWBaseInfoColumn audiit2Column = HHColumn.EtypeColumn("efullname", "二级审核人", "inputno2", true, true) as XWBaseInfoColumn;
                audiit2Column.AllowExpand = false;
                columns.Add(audiit2Column);
                XWBaseInfoColumn audiit3Column = HHColumn.EtypeColumn("efullname", "三级审核人", "inputno3", true, true) as XWBaseInfoColumn;
                audiit3Column.AllowExpand = false;
                columns.Add(audiit3Column);
                XWBaseInfoColumn audiit4Column = HHColumn.EtypeColumn("efullname", "四级审核人", "inputno4", true, true) as XWBaseInfoColumn;
                audiit4Column.AllowExpand = false;
                columns.Add(audiit4Column);
                XWBaseInfoColumn audiit5Column = HHColumn.EtypeColumn("efullname", "五级审核人", "inputno5", true, true) as XWBaseInfoColumn;
                audiit5Column.AllowExpand = false;
                columns.Add(audiit5Column);
            }
            // Runs after the optional audit columns are appended, so it receives the complete
            // list.
            ReportCommon.ReportIniGridVsfData(columns, false);
            return columns;
        }
        protected override void InitPage()
        {
            
            // The page title and the header text share one string, so changing Form.Title here
            // changes both.
            this.Form.Title = "组合套件销售订单查询";
            this.MainForm.PageTitle.Text = this.Form.Title;
            // Five grid events are wired once here: selection enables force-complete,
            // BeforeDataBind masks amounts, double-click opens the bill, RowRendering colours
            // rows, and Loaded applies column visibility.
            this.MainForm.Grid.SelectionChanged += new EventHandler(DoGridSelectionChanged);
            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoGridRowDoubleClick);
            this.MainForm.Grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(DoGridRowRendering);
            this.MainForm.Grid.Loaded += new RoutedEventHandler(DoGridLoaded);

            // The legend label and the image are both inserted at index 0 of FirstRight, so the
            // image, inserted second, ends up in front of the label.
            Label labelcolorder = new Label();
            labelcolorder.Text = "上年收定金订单";
            this.MainForm.FirstRight.Items.Insert(0, labelcolorder);
            this.MainForm.Controls.Add(labelcolorder);

            ImageButton pathetic1 = new ImageButton();
            pathetic1.Image = "Images/common/blue.png";
            pathetic1.UrlKind = UrlKind.FormNested;
            this.MainForm.FirstRight.Items.Insert(0, pathetic1);
            this.MainForm.Controls.Add(pathetic1);
           

            // Visible only when GetVchTypeAuditState is true. SetFilterCoditon sends the selected
            // index, not the item Value, so item order defines what PageParams["Audit"] carries:
            // choosing the sixth item sends 5.
            DropDownEdit auditstatus = new DropDownEdit();
            auditstatus.Label = "状态过滤";
            auditstatus.Name = "AuditStatus";
            auditstatus.SelectedIndex = 0;
            auditstatus.IsVisible = Service.GetVchTypeAuditState();
            auditstatus.DropDownStyle = DropDownStyle.DropDownList;
            auditstatus.Change += new EventHandler(DoAuditStatusChange);
            ListItem state1 = new ListItem();
            state1.Text = "全部显示";
            state1.Value = 0;
            auditstatus.Items.Add(state1);
            ListItem state2 = new ListItem();
            state2.Text = "显示普通单据";
            state2.Value = 1;
            auditstatus.Items.Add(state2);
            ListItem state3 = new ListItem();
            state3.Text = "不显示普通单据";
            state3.Value = 2;
            auditstatus.Items.Add(state3);
            ListItem state4 = new ListItem();
            state4.Text = "显示未审核单据";
            state4.Value = 4;
            auditstatus.Items.Add(state4);
            ListItem state5 = new ListItem();
            state5.Text = "显示审核中单据";
            state5.Value = 4;
            auditstatus.Items.Add(state5);
            ListItem state6 = new ListItem();
            state6.Text = "显示审核完成单据";
            state6.Value = 5;
            auditstatus.Items.Add(state6);


            this.MainForm.Controls.Add(auditstatus);
            this.MainForm.ThirdRight.Items.Add(auditstatus);

            // PageParams["Filter"] also receives the index: 0 shows all, 1 unfinished and 2
            // finished orders. DoFilterChange treats index 2 specially.
            DropDownEdit filter = new DropDownEdit();
            filter.Label = "过滤";
            filter.Name = "Filter";
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.DropDownList;
            
            filter.Change += new EventHandler(DoFilterChange);
            ListItem item1 = new ListItem();
            item1.Text = "全部显示";
            item1.Value = 0;
            filter.Items.Add(item1);
            ListItem item2 = new ListItem();
            item2.Text = "未完成订单";
            item2.Value = 2;
            filter.Items.Add(item2);
            ListItem item3 = new ListItem();
            item3.Text = "已经完成订单";
            item3.Value = 1;
            filter.Items.Add(item3);

            this.MainForm.Controls.Add(filter);
            this.MainForm.ThirdRight.Items.Add(filter);

            // Each button is registered in MainForm.Controls and placed in BottomLeft in the order
            // added. The names are what FindControl looks up; DoGridSelectionChanged depends on
            // "Finish".
            GraspButton btncondition = new GraspButton();
            btncondition.Text = "查询条件";
            btncondition.Name = "ConditionQuery";
            btncondition.Click += new EventHandler(DoConditionQuery);
            this.MainForm.Controls.Add(btncondition);
            this.MainForm.BottomLeft.Items.Add(btncondition);

            GraspButton viewBtn = new GraspButton();
            viewBtn.Text = "查看单据";
            viewBtn.Name = "ViewBill";
            viewBtn.Click+=new EventHandler(DoViewBill);
            this.MainForm.Controls.Add(viewBtn);
            this.MainForm.BottomLeft.Items.Add(viewBtn);

            GraspButton addNewBtn = new GraspButton();
            addNewBtn.Text = "新增";
            addNewBtn.Name = "NewAdd";
            addNewBtn.Click += new EventHandler(DoNewAdd);
            this.MainForm.Controls.Add(addNewBtn);
            this.MainForm.BottomLeft.Items.Add(addNewBtn);
 
            GraspButton modifyBtn = new GraspButton();
            modifyBtn.Text = "修改";
            modifyBtn.Name = "Modify";
            modifyBtn.Click += new EventHandler(DoModify);
            this.MainForm.Controls.Add(modifyBtn);
            this.MainForm.BottomLeft.Items.Add(modifyBtn);

            GraspButton deleteBtn = new GraspButton();
            deleteBtn.Text = "删除";
            deleteBtn.Name = "Delete";
            deleteBtn.Click += new EventHandler(DoDelete);
            this.MainForm.Controls.Add(deleteBtn);
            this.MainForm.BottomLeft.Items.Add(deleteBtn);

            GraspButton finishBtn = new GraspButton();
            finishBtn.Text = "强制完成";
            finishBtn.Name = "Finish";
            finishBtn.Click += new EventHandler(DoFinish);
            this.MainForm.Controls.Add(finishBtn);
            this.MainForm.BottomLeft.Items.Add(finishBtn);

            GraspButton execBtn = new GraspButton();
            execBtn.Text = "执行情况";
            execBtn.Name = "Exectude";
            execBtn.Click += new EventHandler(DoExectude);
            this.MainForm.Controls.Add(execBtn);
            this.MainForm.BottomLeft.Items.Add(execBtn);

            GraspButton billCopy = new GraspButton();
            billCopy.Text = "订单复制";
            billCopy.Name = "BillCopy";
            billCopy.Click += new EventHandler(DoBillCopy);
            this.MainForm.Controls.Add(billCopy);
            this.MainForm.BottomLeft.Items.Add(billCopy);

            GraspButton myAudit = new GraspButton();
            myAudit.Text = "我的审核";
            myAudit.Name = "MyAudit";
            myAudit.Click += new EventHandler(DoMyAuditClick);
            this.MainForm.Controls.Add(myAudit);
            this.MainForm.BottomLeft.Items.Add(myAudit);
            // Uses the same check that adds the audit columns, so My Audit is only usable when
            // order auditing is on.
            myAudit.IsEnabled = Service.CheckOrderAudit();

        }

        /// <summary>
        /// Colours a row blue when its rebulidstate field is "0". A missing field defaults to "1"
        /// and keeps the normal colour, and row data that is not an IHashObject is left alone.
        /// </summary>
        void DoGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null)
            {
                return;
            }
            if (row.GetValue<string>("rebulidstate", "1") == "0")
            {
                e.TextColor = "#0000FF";
            }
        }


        void DoMyAuditClick(object sender, EventArgs e)
        {
            // Opens the audit list as an MDI window with OrderType 2.
            MyAuditAction action = new MyAuditAction();
            action.PageParams["OrderType"] = 2;
            action.ExecuteMDI();
        }

        void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            DisDJ(BillOpenState.Show);
        }

        /// <summary>
        /// Enables force-complete only when orderover is 0. A row without that field counts as 0,
        /// so the button is enabled; with no selection the button keeps its previous state.
        /// </summary>
        void DoGridSelectionChanged(object sender, EventArgs e)
        {
            if (this.MainForm.Grid.SelectedRowData == null) { return; }
            IHashObject row = this.MainForm.Grid.SelectedRowData;
            int orderover = 0;
            if (row.Keys.Contains("orderover"))
            {
                orderover = row.GetHashObject<int>("orderover", 0);
            }

            this.MainForm.FindControl<GraspButton>("Finish").IsEnabled = orderover == 0;
        }

        void DoFilterChange(object sender, EventArgs e)
        {
            // Choosing the finished-orders item resets the audit-status drop-down to its first
            // item before the reload.
            if (Form.FindControl<DropDownEdit>("Filter").SelectedIndex == 2)
            {
                Form.FindControl<DropDownEdit>("AuditStatus").SelectedIndex = 0;
            }

            SetFilterCoditon(true);
        }

        void DoAuditStatusChange(object sender, EventArgs e)
        {
            SetFilterCoditon(false);
        }

        /// <summary>
        /// Stores both drop-down indices in PageParams and remembers the selected row and page
        /// index before reloading that same page. In the callback it reselects the old row and
        /// returns focus to the drop-down named by IsFilter. The same remember, reload and reselect
        /// sequence is repeated after every action below.
        /// </summary>
        private void SetFilterCoditon(bool IsFilter)
        {
            this.PageParams["Filter"] = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            this.PageParams["Audit"] = this.MainForm.FindControl<DropDownEdit>("AuditStatus").SelectedIndex;
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int PageIndex = this.MainForm.Grid.Pager.PageIndex;
            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, PageIndex, () =>
            {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);

                if (IsFilter)
                    this.MainForm.FindControl<DropDownEdit>("Filter").Focus();
                else
                    this.MainForm.FindControl<DropDownEdit>("AuditStatus").Focus();
            });
        }


        internal void DoViewBill(object sender, EventArgs e)
        {
            DisDJ(BillOpenState.Show);
        }

        internal void DoNewAdd(object sender, EventArgs e)
        {

            DisDJ(BillOpenState.AddNew);
        }
        //修改
        internal void DoModify(object sender, EventArgs e)
        {
            // Order of checks: a grid row must be selected, then the deposit right, then the audit
            // state, then whether the order was executed; only then is the bill opened for
            // editing.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0)) { return; }
            IHashObject vch = this.MainForm.Grid.SelectedRowData;
            if (vch == null) { return; }

            // Reads the deposit amount, 0 when absent. A nonzero amount also requires modify right
            // under limit 408; for example, a deposit of 50 without that right ends the method
            // here.
            decimal djTotal = vch.GetHashObject<decimal>("djTotal", 0);
            if (djTotal != 0 && !LimitUtils.Limit(408, OperatorLimit.Mod, 1))
                return;

            int vchtype = vch.GetValue<int>("vchtype");
            int vchcode = vch.GetValue<int>("vchcode");

            // State 1 means auditing has started and 2 means it has finished; each CheckError
            // carries the condition under which editing is refused.
            int state = Service.GetAuditState(vchtype, vchcode);//判断是否审核
            UIUtils.CheckError(state == 1, "组合套件销售订单已经开始审核，不能修改！");
            UIUtils.CheckError(state == 2, "组合套件销售订单已经审核完成，不能修改！");

            // Any negative result refuses the edit and points the user to the view-bill button
            // instead.
            int canChangeOrder = Service.GetCanChangeOrder(vchcode, vchtype); //能否修改
            UIUtils.CheckError(canChangeOrder < 0, "组合套件销售订单已经被执行，请选择 [查看单据]！");


            DisDJ(BillOpenState.Modify);
            return;
        }

        //删除
        internal void DoDelete(object sender, EventArgs e)
        {
            // Delete checks, in order: a selected row, an active account via
            // CheckActiveThrowMessage, delete right under limit 160, then the deposit right as in
            // DoModify.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0)) { return; }
            AppUtilsClient.CheckActiveThrowMessage();
            if (!LimitUtils.Limit(160, OperatorLimit.Del, 1)) return;
            IHashObject vch = this.MainForm.Grid.SelectedRowData;
            if (vch == null) { return; }
            decimal djTotal = vch.GetHashObject<decimal>("djTotal", 0);
            if (djTotal!=0 && !LimitUtils.Limit(408, OperatorLimit.Mod, 1))
                return;

            int vchtype = vch.GetValue<int>("vchtype");
            // The code is read as text. An empty code skips the rest of the method with no
            // message, and a non-empty code must be numeric text, because int.Parse throws
            // otherwise.
            string vchcode = vch.GetValue<string>("vchcode", string.Empty);
            if (vchcode != string.Empty)
            {
                int code = int.Parse(vchcode);
                int state = Service.GetAuditState(vchtype, code);//判断是否审核
                UIUtils.CheckError(state == 1, "组合套件销售订单已经开始审核，不能删除！");
                UIUtils.CheckError(state == 2, "组合套件销售订单已经审核完成，不能删除！");

                // Unlike DoModify, the two refusal codes get separate messages: -1 for an executed
                // order and -2 for a finished one.
                int canChangeOrder = Service.GetCanChangeOrder(code, vchtype); //能否修改
                UIUtils.CheckError(canChangeOrder == -1, "组合套件销售订单已经被执行，不能删除！");
                UIUtils.CheckError(canChangeOrder == -2, "组合套件销售订单已经完成，不能删除！");

                GraspMessageBox.Confirm("组合套件销售订单删除后不能恢复，确认删除吗？", Ok =>
                {
                    if (!Ok)
                    {
                        return;
                    }

                    // A server check runs again inside the confirmation. A negative result is
                    // shown through ShowBillErrorMessage with a row of empty type ids, vchtype 160
                    // and cmode "D", and nothing is deleted.
                    int i = Service.CanModiOrderBill(code, vchtype);

                    if (i < 0)
                    {
                        IHashObject row = new HashObject();
                        row["ptypeid"] = string.Empty;
                        row["btypeid"] = string.Empty;
                        row["atypeid"] = string.Empty;
                        row["ktypeid"] = string.Empty;
                        row["vchtype"] = 160;
                        row["vchcode"] = code;
                        row["cmode"] = "D";
                        BusinessComm.ShowBillErrorMessage(i, row);
                        return;
                    }

                    // The date range and type ids come from PageParams, where DoConditionQuery
                    // copies the last query result; mode "D" goes with the operator id and order
                    // code.
                    IHashObject para = new HashObject();
                    para["begindate"] = this.PageParams["begindate"];
                    para["enddate"] = this.PageParams["enddate"];
                    para["btypeid"] = this.PageParams["btypeid"];
                    para["etypeid"] = this.PageParams["etypeid"];
                    para["ktypeid"] = this.PageParams["ktypeid"];
                    para["operator"] = UserInfo.UserID;
                    para["vchcode"] = code;
                    para["mode"] = "D";
                    // The grid is refreshed only in the success callback, after the server has
                    // finished the delete.
                    Service.DelItemSaleOrder(para, () =>
                    {
                        int rowindex = this.MainForm.Grid.SelectedRowIndex;
                        int PageIndex = this.MainForm.Grid.Pager.PageIndex;
                        this.MainForm.Grid.Pager.RefreshPage(this.PageParams, PageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                        });
                    });
                });
            }
        }

        //强制完成
        internal void DoFinish(object sender, EventArgs e)
        {
            // Force-complete needs a selected row and an active account but checks no operator
            // limit.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0)) { return; }
            IHashObject vch = this.MainForm.Grid.SelectedRowData;
            if (vch == null) { return; }

            AppUtilsClient.CheckActiveThrowMessage();

            string vchcode = vch.GetValue<string>("vchcode");

            GraspMessageBox.Confirm("组合套件销售订单完成后不能恢复，确认要强制完成吗？", Ok =>
            {
                if (!Ok)
                {
                    return;
                }

                IHashObject para = new HashObject();

                para["begindate"] = this.PageParams["begindate"];
                para["enddate"] = this.PageParams["enddate"];
                para["btypeid"] = this.PageParams["btypeid"];
                para["etypeid"] = this.PageParams["etypeid"];
                para["ktypeid"] = this.PageParams["ktypeid"];
                para["operator"] = UserInfo.UserID;
                para["vchcode"] = vchcode;
                // Mode "Q" is sent with the same date range, type ids and operator as the delete
                // request.
                para["mode"] = "Q";

                Service.DoItemSaleOrder(para, result =>
                {
                    // Results -1, -2 and -3 each go to CheckError with their own message. Only 0
                    // shows the success notice and refreshes the page after the user closes it;
                    // any other value does neither.
                    UIUtils.CheckError(result == -1, "强制完成失败！请稍后再试！");
                    UIUtils.CheckError(result == -2, "对不起，这张单据已经完成！");
                    UIUtils.CheckError(result == -3, "对不起，这张单据不存在或已经被删除！");

                    if (result == 0)
                    {
                        string info = "强制完成成功,按确认继续！";
                        GraspMessageBox.Show(info, () =>
                        {
                            int rowindex = this.MainForm.Grid.SelectedRowIndex;
                            int PageIndex = this.MainForm.Grid.Pager.PageIndex;
                            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, PageIndex, () =>
                            {
                                ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                            });

                        });
                    }
                });
            });
        }

        //执行情况
        internal void DoExectude(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0)) { return; }
            IHashObject vch = this.MainForm.Grid.SelectedRowData;
            if (vch == null) { return; }

            IHashObject pageparam = new HashObject();
            // The bill type is taken from PageParams while the order code comes from the selected
            // row; flag "i" is passed to ExecStatusQuery with them.
            pageparam["vchtype"] = this.PageParams.GetValue<int>("vchtype");
            pageparam["vchcode"] = vch.GetValue<int>("vchcode");
            pageparam["flag"] = "i";

            ExecStatusQuery action = new ExecStatusQuery();
            action.PageParams = pageparam;
            action.ExecuteMDI();
            return;
        }

        //订单复制
        internal void DoBillCopy(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0)) { return; }

            AppUtilsClient.CheckActiveThrowMessage();

            // The bill type is fixed at 160 and also used as the limit number for the permission
            // check below.
            int vchtype = 160;
            if (vchtype > 0)
            {
                IHashObject vch = this.MainForm.Grid.SelectedRowData;
                int vchcode = vch.GetValue<int>("vchcode");

                if (!LimitUtils.Limit(vchtype, OperatorLimit.Del, 1)) return;

                // The server copies the order and returns the new order code in result, with the
                // client MAC address sent along.
                Service.ISOrderCopy(vchtype, vchcode, AppUtilsClient.MacAddress, result =>
                {
                    GraspMessageBox.Confirm("您已经成功复制，是否需要进行修改？", Ok =>
                    {
                        // Only when the user accepts is the copy opened for editing, marked with
                        // iscopy. The filter reset and page reload run in both cases.
                        if (Ok)
                        {
                            IHashObject paras = new HashObject();
                            paras["vchtype"] = vchtype;
                            paras["vchcode"] = result;
                            paras["iscopy"] = true;
                            ShowBillHelper.ShowBill(paras,BillOpenState.Modify,null);
                        }
                        CancleFilter();
                        int rowindex = this.MainForm.Grid.SelectedRowIndex;
                        int PageIndex = this.MainForm.Grid.Pager.PageIndex;
                        this.MainForm.Grid.Pager.RefreshPage(this.PageParams, PageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                        });
                    });
                });
            }
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // Opens a modal condition page with a date range and business, employee, department
            // and warehouse pickers.
            InputBasePageAction action = new InputBasePageAction();
            InputMode inputmode = new InputMode();
            inputmode.DataMode = InputDataMode.DateRange;//按时间范围查找
            inputmode.Units.Add(InputUnit.BType);
            inputmode.Units.Add(InputUnit.EType);
            inputmode.Units.Add(InputUnit.DType);
            inputmode.Units.Add(InputUnit.KType);
            action.PageParams["mode"] = inputmode;
            action.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                // On Ok, the result entries are copied into PageParams, overwriting matching keys.
                // The filter is then cleared and the current page index is reloaded with the new
                // conditions.
                var dict = action.result;
                dict.CopyTo(this.PageParams);
                CancleFilter();
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int PageIndex = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, PageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Sets the finished flag in PageParams to 0 and returns the Filter drop-down to its first
        /// item, show all.
        /// </summary>
        private void CancleFilter()
        {
            this.PageParams["finished"] = 0;
            Form.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
        }


        /// <param name="state">0 表示 AddNew  1  Modify  2 Show</param>
        public void DisDJ(BillOpenState state,IHashObject billDate=null)
        {
            // The row comes from billDate when a caller passes one and from the grid selection
            // otherwise. Modify and Show still require a selected grid row and pass vchcode,
            // vchtype and number, with number defaulting to empty.
            IHashObject row = billDate ?? this.MainForm.Grid.SelectedRowData;
            if (state == BillOpenState.Modify || state == BillOpenState.Show)
            {
                if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0)) { return; }

                IHashObject param = new HashObject();
                param["vchcode"] = row.GetValue<int>("vchcode");
                param["vchtype"] = row.GetValue<int>("vchtype");
                param["number"] = row.GetValue<string>("number", string.Empty);

                ShowBillHelper.ShowBill(param, state, null);
                return;
            }
            // Every other state, AddNew included, opens a blank bill of type VchType.ItemSaleOrder
            // with no row data.
            IHashObject new_params = new HashObject();
            new_params["vchtype"] = VchType.ItemSaleOrder;

            ShowBillHelper.ShowBill(new_params, state, null);
        }

        internal void DoGridLoaded(object sender, EventArgs e)
        {
            // Applies column visibility once the grid has loaded, after AppendGridColumns has set
            // up the columns.
            ReportCommon.ReportVisbleVsfData(this.MainForm.Grid, true);
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Runs before every data bind, so the amount masking is applied on each refresh.
            CheckLimit();
        }

        private void CheckLimit()
        {
            // Without read right under limit 846, the three amount columns are masked. The field
            // names must match those in AppendGridColumns, so renaming a column there means
            // updating this list.
            if (!LimitUtils.Limit(846,OperatorLimit.Read, 0))
            {
                ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "total", "discounttotal", "tax_total" });
            }
        }
    }
}
