/*
 * Shows retail vouchers in a grid and lets the user merge pending ones into sales documents, pause
 * or resume settlement for one voucher, and open the underlying bill. InitPage builds the status
 * filter and the bottom buttons and wires the grid events. Filter changes, condition queries,
 * pauses and resumes all end in LoadBrGridData, which writes the ordering and include-old settings
 * into the shared PageParams and reloads the current pager page. The condition dialog copies its
 * result into that same PageParams, and DoBalance later reads the partner, warehouse, handler,
 * cashier and date range from it to build the merge request. DoSelectionChanged enables the pause,
 * resume and view buttons from the selected row's status text.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Report.ReportPage;
using CarpaClientScheme.Input;
using CarpaClient;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using InputMode = CarpaClientScheme.Input.InputMode;
using ListItem = Galbenia.Windows.Controls.ListItem;

namespace CarpaClient.Report
{
    public class QryRetail : ReportPage<CarpaServer.Report.Proxy.QryRetailServiceProxy>
    {
        /// <summary>
        /// Sent as ordertag on every reload; nothing in this class assigns it again, so it stays 1.
        /// </summary>
        private int OrderTag = 1; //按销售日期排序
        /// <summary>
        /// Turned into isbalance 1 or 0 in LoadBrGridData; nothing in this class changes it, so
        /// isbalance is sent as 1.
        /// </summary>
        private bool IncludeOld = true; //包含以前所有单据
        /// <summary>
        /// Fixed limit number handed to the ReportPage base; LimitType below pairs it with the
        /// retail settlement operator limit.
        /// </summary>
        public override int Limit()
        {
            return 401;
        }

        public override CarpaServer.Common.Proxy.OperatorLimit LimitType()
        {
            return OperatorLimit.零售结存;
        }

        /// <summary>
        /// Tree mode is switched off and the grid's ConfigID is set before the columns are built.
        /// </summary>
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            this.MainAction.isTree = false;
            (MainForm.Grid as DataGrid).ConfigID = 511;
            var cols = new List<Galbenia.Windows.Controls.Column>();
            cols.Add(CarpaClient.Common.HHColumn.TextColumn("单据编号", "number", true, true));
            cols.Add(CarpaClient.Common.HHColumn.DateColumn("日期", "date", true, true));
            cols.Add(CarpaClient.Common.HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            cols.Add(CarpaClient.Common.HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            cols.Add(CarpaClient.Common.HHColumn.TextColumn("制单人", "inputname", true, true));
            cols.Add(CarpaClient.Common.HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            // Whether the store name column is shown depends on SysData.Product_Trade being 0,
            // unlike the other columns, which pass true.
            cols.Add(CarpaClient.Common.HHColumn.TextColumn("门店名称", "menname", SysData.Product_Trade == 0, true));
            cols.Add(CarpaClient.Common.HHColumn.TotalColumn("零售金额", "total", true, true));
            cols.Add(CarpaClient.Common.HHColumn.TotalColumn("实收金额", "sstotal", true, true));
            cols.Add(CarpaClient.Common.HHColumn.TextColumn("摘要", "summary", true, true));
            cols.Add(CarpaClient.Common.HHColumn.TextColumn("单据状态", "statusname", true, true));
            // Status, vchcode and yearperiod pass false as the third argument, but DoPauseBalance
            // and DoReBalance still read these fields from the selected row, so the columns must
            // stay in the list.
            cols.Add(CarpaClient.Common.HHColumn.TextColumn("Status", "status", false, true));
            cols.Add(CarpaClient.Common.HHColumn.IntColumn("vchcode", "vchcode", false, true));
            cols.Add(CarpaClient.Common.HHColumn.QtyColumn("YearPeriod", "yearperiod", false, true));
            return cols;
        }

        /// <summary>
        /// Re-sends ordertag and isbalance on every call, so any reload uses the current settings
        /// even after the dialog has replaced PageParams entries.
        /// </summary>
        public void LoadBrGridData()
        {
            PageParams["ordertag"] = this.OrderTag;
            PageParams["isbalance"] = this.IncludeOld ? 1 : 0;
            // Row and page index are captured before the refresh, so the callback can reselect the
            // same row. For example, with page 3 and row 5 selected, page 3 is reloaded and row 5
            // is selected again.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int PageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, PageIndex, () =>
            { ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); });
        }

        /// <summary>
        /// Opens a modal condition dialog whose first person field is labelled as the handler and
        /// whose second is labelled as the cashier.
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
            action.Form.Etype.Label = "经手人";
            action.Form.Etype2.Label = "收银员";
            

            InputMode inputmode = new InputMode();
            inputmode.DataMode = InputDataMode.决策;
            // Year period, second person, partner and warehouse are the input units; voucher type
            // is only added as a label.
            inputmode.Units.Add(InputUnit.YearPeriod);
            inputmode.Units.Add(InputUnit.Etype2);
            inputmode.Units.Add(InputUnit.Btype);
            inputmode.Units.Add(InputUnit.Ktype);
            inputmode.Lable.Add(InputUnit.VchType);
            inputmode.NoChooseReturnEnpty = true;          
            action.PageParams["mode"] = inputmode;
            action.PageParams["type"] = 1;
            action.Form.Ok += (sender1, e1) =>
            {
                // The dialog result must be copied into PageParams before LoadBrGridData runs, or
                // the reload would use the old conditions. The copied etypeid2 is later sent by
                // DoBalance as inputid.
                action.result.CopyTo(this.PageParams);
                QryRetail Page1 = new QryRetail();
                this.LoadBrGridData();
                this.MainAction.UpdateLable(PageParams);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Merge flow: check the grid and the active state, ask the server whether anything can be
        /// merged, show the configuration dialog, ask for confirmation, then call MergeRetail and
        /// open the merge browser.
        /// </summary>
        internal void DoBalance(object sender, EventArgs e)
        {
            int nFlag=0;

            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 1)) return;
            AppUtilsClient.CheckActiveThrowMessage();
            // Uses the same PageParams as the grid query, so the check covers the conditions
            // currently chosen.
            bool Canbalance = Service.IsHasBalance(this.PageParams);
            UIUtils.CheckError(!Canbalance, "没有单据可以结存，不能执行结存操作。");

            // 进入结存界面
            FrmRetailCFGAction action = new FrmRetailCFGAction();
            action.Form.Ok += (sender1, e1) =>
                {
                    // The confirmation text warns that voucher dates and numbers are ignored, that
                    // only one merge may run at a time, and that backups are blocked until it
                    // ends.
                    GraspMessageBox.Confirm("将当前的零售单合并成销售单或销售退货单，并将忽略\r\n零售单的日期,编号等信息,在同一时刻系统只允许一个\r\n做结存，在结存未结束前不允许进行数据备份操作，您\r\n确认要继续吗?", (bool Ok) =>
                    {
                        if (!Ok) return;
                        try
                        {
                            // Environment.TickCount is milliseconds since system start. The value
                            // is sent as flag to MergeRetail and passed as ltag to BrowsMergeVch,
                            // so both receive the same number.
                            nFlag = Environment.TickCount;
                            IHashObject SParams = new HashObject();
                            SParams["btypeid"] = PageParams.GetValue<string>("btypeid");
                            SParams["ktypeid"] = PageParams.GetValue<string>("ktypeid");
                            SParams["etypeid"] = PageParams.GetValue<string>("etypeid");
                            // inputid takes etypeid2, which the condition dialog fills from the
                            // field labelled as the cashier.
                            SParams["inputid"] = PageParams.GetValue<string>("etypeid2");
                            SParams["begindate"] = PageParams.GetValue<string>("begindate");
                            SParams["enddate"] = PageParams.GetValue<string>("enddate");
                            SParams["flag"] = nFlag;
                            SParams["operator"] = UserInfo.UserID;
                            SParams["ptypeid"] = "";
                            SParams["snostr"] = "";
                            IHashObject ret = Service.MergeRetail(SParams);
                            // A negative erronum means the merge did not succeed. Zero or a
                            // positive value falls through to the merge browser.
                            int n = ret.GetValue<int>("erronum");
                            if (n < 0)
                            {
                                // Only -2 gets its own error window, fed with the warehouse id
                                // (empty string when absent). It then returns without opening the
                                // merge browser.
                                if(n == -2)
                                {
                                    var form1 = new ShowErrorAction();
                                    form1.PageParams["tmpId"] = 0;
                                    form1.PageParams["erroNum"] = n;
                                    form1.PageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);//仓库id                                    
                                    form1.ExecuteModal();
                                    return;
                                }
                                // Any other negative result reports a save failure.
                                UIUtils.CheckError(true, "保存数据失败，请稍候重试！");
                            }
                            // The browser gets the same tick-count tag, the date range, the
                            // machine's MAC address and a reference to this page.
                            BrowsMergeVch action2 = new BrowsMergeVch();
                            action2.PageParams["ltag"] = nFlag;
                            action2.PageParams["begindate"] = PageParams.GetValue<string>("begindate");
                            action2.PageParams["enddate"] = PageParams.GetValue<string>("enddate");
                            action2.PageParams["MacAddress"] = AppUtilsClient.MacAddress;
                            action2.retail = this;
                            action2.ExecuteMDI();
                        }
                        catch(Exception ex)
                        {
                            // Any exception raised in the try block, including from the server
                            // calls, is reported with the same database connection message.
                            UIUtils.CheckError(true, "连接数据库失败，请稍候重试！");
                        }
                    });
                };
            action.ExecuteModal();
        }

        /// <summary>
        /// Pauses settlement of the selected voucher, then reloads the grid at the same page and
        /// row.
        /// </summary>
        internal void DoPauseBalance(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) return;
            AppUtilsClient.CheckActiveThrowMessage();
            IHashObject row = (MainForm.Grid as DataGrid).SelectedRowData;
            // Acts only on rows whose numeric status is 0 and silently ignores all others. The
            // buttons are enabled from the status text instead, so the two must agree for the
            // button to do anything.
            if (row.GetValue<int>("status") != 0) return;

            // 检查当前记录是否使用了"会员储值"科目结算,如果使用则不允许暂停停止结存
            if (Service.IsSuspendBalance(row.GetValue<string>("vchcode"), "0000200006")) UIUtils.CheckError(true,"此单据使用了\"会员储值\"科目结算，不能暂停结存！");

            // A non-empty list from the server means the voucher is being settled right now, and
            // pausing is refused.
            System.Collections.IList brtag = Service.IsCancelBalance(row.GetValue<string>("vchcode"));
            UIUtils.CheckError(brtag.Count>0, "当前记录正在结存中，不能暂停结存！");
            Service.SuspendBalance(row.GetValue<string>("vchcode"));
            LoadBrGridData();

        }

        /// <summary>
        /// Resumes settlement of a paused voucher, then reloads at the same position.
        /// </summary>
        internal void DoReBalance(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) return;
            AppUtilsClient.CheckActiveThrowMessage();
            IHashObject row = (MainForm.Grid as DataGrid).SelectedRowData;
            // Acts only on rows with status -1 and silently ignores any other status.
            if (row.GetValue<int>("status") != -1) return;
            // Rejects vouchers from an earlier year period. For example, if SysData.YearPeriod is
            // 5 and the row's yearperiod is 4, the error is raised.
            UIUtils.CheckError(row.GetValue<int>("yearperiod")< SysData.YearPeriod, "本单为本年以前的单据不能恢复结存！");
            Service.ResumeBalance(row.GetValue<string>("vchcode"));
            LoadBrGridData();
        }

        /// <summary>
        /// Opens the selected row's data as a bill in edit state. Double-clicking a row also ends
        /// up here.
        /// </summary>
        internal void DoShowBill(object sender, EventArgs e)
        {
            IHashObject Data = (MainForm.Grid as DataGrid).SelectedRowData;
            CarpaClient.BillRunner.ShowBillHelper.ShowBill(Data, CarpaServer.Common.Proxy.BillOpenState.edit);
        }

        /// <summary>
        /// Looks up the buttons by the names set in InitPage, so renaming a button there breaks
        /// this lookup.
        /// </summary>
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            GraspControls.GraspButton btnPauseBalance = this.MainForm.FindControl<GraspControls.GraspButton>("PauseBalance");    //暂停结存 
            GraspControls.GraspButton btnReBalance = this.MainForm.FindControl<GraspControls.GraspButton>("ReBalance");           //恢复结存
            GraspControls.GraspButton btnShowBill = this.MainForm.FindControl<GraspControls.GraspButton>("ShowBill");             //查看单据
            // View is enabled first and turned off again only for an empty status, so an early
            // return leaves it enabled.
            btnShowBill.IsEnabled = true;
            IHashObject Data = new HashObject();
            try
            {
                Data = (MainForm.Grid as DataGrid).SelectedRowData;
            }
            catch
            {
                // If reading the selection throws, or returns null just below, the pause and
                // resume buttons keep their previous state.
                return;
            }
            if (Data == null) return;
            string status = Data.GetValue<string>("statusname");      //单据状态

            // A settled voucher or an empty status disables both pause and resume. An empty status
            // also means there is no bill to open.
            if ((status == "已结存") || (status == "") )
            {
                //已结存
                btnPauseBalance.IsEnabled = false;
                btnReBalance.IsEnabled = false;
                if(status == "")
                {
                    btnShowBill.IsEnabled = false; //无单据可以查看
                }

            }
            else if (status == "未结存")
            {
                btnPauseBalance.IsEnabled = true;
                btnReBalance.IsEnabled = false;
            }
            else if (status == "暂停结存")
            {
                btnPauseBalance.IsEnabled = false;
                btnReBalance.IsEnabled = true;
            }
            

        }

        /// <summary>
        /// Double-click reuses the view button's handler.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            DoShowBill(sender, e);
        }


        /// <summary>
        /// Runs when the grid is loaded and turns on user layout changes, grouping and collapsing.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // 设置属性
            MainForm.Grid.AllowDistributing = true;                                                     //允许改变用户栏的顺序、大小、列加、减、数据分布
            MainForm.Grid.AllowGrouping = true;                                                         //允许用户通过拖动栏标题到前面的空间中进行分组
            MainForm.Grid.AllowCollapse = true;
        }

        /// <summary>
        /// Sets the title, hides the left tree view, adds the status filter and five buttons, and
        /// then binds the grid events.
        /// </summary>
        protected override void InitPage()
        {
            Form.Title = "零售结存";
            //标题名称
            MainForm.PageTitle.Text = Form.Title;
            //隐藏左边视图
            this.MainForm.BaseInfoTreeSpacer.IsVisible = false;
            this.MainForm.BaseInfoTreeView.IsVisible = false;

            DropDownEdit Filter = new DropDownEdit();
            Filter.Label = "选择单据状态";
            Filter.Name = "Filter";
            Filter.SelectedIndex = 0;
            Filter.DropDownStyle = DropDownStyle.DropDownList;
            // Each change stores the filter in PageParams, reloads the grid and gives focus back
            // to the dropdown.
            Filter.Change += (object sender, EventArgs e) => 
            {
                // Sends SelectedIndex, not the item's Value. The items are added so that each
                // index equals its Value, so choosing the paused item sends 3. Reordering the
                // items would change what is sent.
                PageParams["filter"] = Filter.SelectedIndex;
                this.LoadBrGridData();
                Filter.Focus();
            };

            ListItem itemall = new ListItem();
            itemall.Text = "全部显示";
            itemall.Value = 0;
            Filter.Items.Add(itemall);

            ListItem itemnotbalance = new ListItem();
            itemnotbalance.Text = "未结存";
            itemnotbalance.Value = 1;
            Filter.Items.Add(itemnotbalance);

            ListItem itembalance = new ListItem();
            itembalance.Text = "已结存";
            itembalance.Value = 2;
            Filter.Items.Add(itembalance);

            ListItem itempauseBalance = new ListItem();
            itempauseBalance.Text = "暂停结存";
            itempauseBalance.Value = 3;
            Filter.Items.Add(itempauseBalance);

            ListItem itemWithouAndPause = new ListItem();
            itemWithouAndPause.Text = "未结存和暂停结存";
            itemWithouAndPause.Value = 4;
            Filter.Items.Add(itemWithouAndPause);

            // The filter is added both to the form's Controls and to the toolbar area on the
            // right; the buttons below follow the same pattern in the bottom-left area.
            this.MainForm.Controls.Add(Filter);
            this.MainForm.SecongRight.Items.Add(Filter);

            //定制查询条件
            GraspControls.GraspButton btnSetConditionQuery = new GraspControls.GraspButton();
            btnSetConditionQuery.Text = "查询条件";
            // The Name values given to the buttons here are the keys DoSelectionChanged passes to
            // FindControl.
            btnSetConditionQuery.Name = "ConditionQuery";
            btnSetConditionQuery.Click += new EventHandler(DoConditionQuery);
            this.MainForm.Controls.Add(btnSetConditionQuery);
            this.MainForm.BottomLeft.Items.Add(btnSetConditionQuery);

            //结存
            GraspControls.GraspButton btnBalance = new GraspControls.GraspButton();
            btnBalance.Text = "结存";
            btnBalance.Name = "Balance";
            btnBalance.Click +=new EventHandler(DoBalance);
            this.MainForm.Controls.Add(btnBalance);
            this.MainForm.BottomLeft.Items.Add(btnBalance);

            //暂停结存
            GraspControls.GraspButton btnPauseBalance = new GraspControls.GraspButton();
            btnPauseBalance.Text = "暂停结存";
            btnPauseBalance.Name = "PauseBalance";
            btnPauseBalance.Click += new EventHandler(DoPauseBalance);
            this.MainForm.Controls.Add(btnPauseBalance);
            this.MainForm.BottomLeft.Items.Add(btnPauseBalance);

            //恢复结存
            GraspControls.GraspButton btnReBalance = new GraspControls.GraspButton();
            btnReBalance.Text = "恢复结存";
            btnReBalance.Name = "ReBalance";
            btnReBalance.Click +=new EventHandler(DoReBalance);
            this.MainForm.Controls.Add(btnReBalance);
            this.MainForm.BottomLeft.Items.Add(btnReBalance);

            //查看单据
            GraspControls.GraspButton btnShowBill = new GraspControls.GraspButton();
            btnShowBill.Text = "查看单据";
            btnShowBill.Name = "ShowBill";
            btnShowBill.Click += new EventHandler(DoShowBill);
            this.MainForm.Controls.Add(btnShowBill);
            this.MainForm.BottomLeft.Items.Add(btnShowBill);

            // 事件绑定
            (MainForm.Grid as DataGrid).SelectionChanged += new EventHandler(DoSelectionChanged);
            (MainForm.Grid as DataGrid).RowDoubleClick += DoRowDoubleClick;    
            // Grid options are set in the Loaded handler rather than here in InitPage.
            this.MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);//控件加载时触发
        }
    }
}
