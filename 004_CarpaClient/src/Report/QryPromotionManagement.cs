/*
 * Shows promotion bills in a paged report grid and runs their lifecycle from buttons on that grid:
 * open, modify, copy, delete, audit or un-audit, stop or restore, and extend. InitPage builds a
 * status filter and the buttons and hooks grid events. Every action handler reads the selected
 * row, checks a permission chosen from the row's npromotype, and calls the page's Service proxy or
 * opens a bill form for that promotion type. Before acting, each handler saves the current page
 * index and selected row index. After success, it refreshes that page and reselects the same row,
 * so the user's place in the grid is kept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClient.Report.ReportPage;
using CarpaClient.Bill.OtherBill;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaClient;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Net;
using GraspControls;
using CarpaServer.Bill.OtherBill.Proxy;
using InputMode = CarpaClientScheme.Input.InputMode;
using ListItem = Galbenia.Windows.Controls.ListItem;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report page for the promotion bill list. Its Service proxy does the audit, stop, delay and
    /// delete calls, and the BillPromoService property checks that a bill still exists.
    /// </summary>
    public class QryPromotionManagement : ReportPage<QryPromotionManagementServiceProxy>
    {
        /// <summary>
        /// Permission code for opening this page. It is paired with the access type returned by
        /// LimitType.
        /// </summary>
        public override int Limit()
        {
            return 701;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Open;
        }

        /// <summary>
        /// Builds the grid columns. The handlers read fields such as vchcode, npromotype,
        /// disstatus, promodate and billname from the selected row by these data field names, so
        /// renaming a field here breaks them. vchcode and npromotype are the only two columns added
        /// with the third argument false; the handlers still read both from row data.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // The same grid config id is set again in InitPage.
            MainForm.Grid.ConfigID = 954;

            List<Column> columns = new List<Column>();
            columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            columns.Add(HHColumn.DateColumn("录单日期", "billdate", true, true));
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            columns.Add(HHColumn.TextColumn("促销类型", "promotype", true, true));
            columns.Add(HHColumn.IntColumn("nPromoType", "npromotype", false, true));
            columns.Add(HHColumn.TextColumn("经手人", "ename", true, true));
            columns.Add(HHColumn.TextColumn("促销单名称", "billname", true, true));
            columns.Add(HHColumn.TextColumn("促销日期", "promodate", true, true));
            columns.Add(HHColumn.TextColumn("促销时间", "promotime", true, true));
            columns.Add(HHColumn.TextColumn("促销周期", "promocyc", true, true));
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "制单人编号,制单人名称", "etypeid", true, true));
            columns.Add(HHColumn.TextColumn("审核人", "auditname", true, true));
            columns.Add(HHColumn.TextColumn("审核时间", "audittime", true, true));
            columns.Add(HHColumn.TextColumn("反审核人", "unauditname", true, true));
            columns.Add(HHColumn.TextColumn("反审核时间", "unaudittime", true, true));
            columns.Add(HHColumn.TextColumn("终止人", "stopname", true, true));
            columns.Add(HHColumn.TextColumn("终止时间", "stoptime", true, true));
            columns.Add(HHColumn.TextColumn("恢复人", "unstopname", true, true));
            columns.Add(HHColumn.TextColumn("恢复时间", "unstoptime", true, true));
            columns.Add(HHColumn.TextColumn("摘要", "summary", true, true));

            // Maps the numeric disstatus to text: 0 not audited, 1 audited but not running, 2
            // running, 3 finished, 4 stopped. DoGridSelectionChanged, DoDelayClick, DoEndClick,
            // DoAuditClick and DoDelClick all branch on these same five values.
            DropDownColumn columnStatus = new DropDownColumn();
            columnStatus.DataField = "disstatus";
            columnStatus.Caption = "状态";
            columnStatus.Items.Add(new ListItem { Text = "未审核", Value = 0 });
            columnStatus.Items.Add(new ListItem { Text = "审核未执行", Value = 1 });
            columnStatus.Items.Add(new ListItem { Text = "执行中", Value = 2 });
            columnStatus.Items.Add(new ListItem { Text = "完成", Value = 3 });
            columnStatus.Items.Add(new ListItem { Text = "终止", Value = 4 });
            columns.Add(columnStatus);
            return columns;
        }

        /// <summary>
        /// Sets up the page once. It hides the base info tree and the grid footer, adds the status
        /// filter and the action buttons, and subscribes to grid selection and double-click events.
        /// Each control is added both to MainForm.Controls and to a toolbar. Being in
        /// MainForm.Controls is what lets the handlers look controls up by Name later.
        /// </summary>
        protected override void InitPage()
        {
            MainForm.Title = "促销单管理";
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.Grid.ConfigID = 954;
            MainForm.Grid.ShowFooter = false;


            // 状态
            DropDownEdit StatusType = new DropDownEdit();
            // This Name is how DoStatusTypeChange finds the control through FindControl.
            StatusType.Name = "StatusType";
            StatusType.Label = "状态";
            // The filter's index is one higher than the matching disstatus, because index 0 means
            // all. For example, index 3 is "running", which is disstatus 2.
            StatusType.SelectedIndex = 0;
            StatusType.Items.Add(new ListItem { Text = "全部", Value = 0 });
            StatusType.Items.Add(new ListItem { Text = "未审核", Value = 1 });
            StatusType.Items.Add(new ListItem { Text = "审核未执行", Value = 2 });
            StatusType.Items.Add(new ListItem { Text = "执行中", Value = 3 });
            StatusType.Items.Add(new ListItem { Text = "完成", Value = 4 });
            StatusType.Items.Add(new ListItem { Text = "终止", Value = 5 });
            // A change reloads the grid with the new filter, through DoStatusTypeChange.
            StatusType.Change += DoStatusTypeChange;
            StatusType.DropDownStyle = DropDownStyle.List;
            MainForm.Controls.Add(StatusType);
            // 放到状态栏
            MainForm.ThirdRight.Items.Add(StatusType);


            //查询条件
            GraspButton BtnSearch = new GraspButton();
            BtnSearch.Text = " 查询条件";
            BtnSearch.Click += DoSerachClick;
            MainForm.Controls.Add(BtnSearch);
            MainForm.BottomLeft.Items.Add(BtnSearch);

            //复制新增
            GraspButton BtnCopyAdd = new GraspButton();
            BtnCopyAdd.Text = "复制新增";
            BtnCopyAdd.Click += DoCopyAddClick;
            MainForm.Controls.Add(BtnCopyAdd);
            MainForm.BottomLeft.Items.Add(BtnCopyAdd);
            // 修改
            GraspButton BtnModify = new GraspButton();
            BtnModify.Text = "修改";
            BtnModify.Click += DoModifyClick;
            MainForm.Controls.Add(BtnModify);
            MainForm.BottomLeft.Items.Add(BtnModify);
            // 删除
            GraspButton BtnDelete = new GraspButton();
            BtnDelete.Text = "删除";
            BtnDelete.Click += DoDelClick;
            MainForm.Controls.Add(BtnDelete);
            MainForm.BottomLeft.Items.Add(BtnDelete);
            //审核
            GraspButton BtnAudit = new GraspButton();
            BtnAudit.Text = "审核";
            // DoGridSelectionChanged finds this button by the name "Audit" to switch its caption
            // between audit and un-audit. DoAuditClick reads that caption to build its error text.
            BtnAudit.Name = "Audit";
            BtnAudit.Click += DoAuditClick;
            MainForm.Controls.Add(BtnAudit);
            MainForm.BottomLeft.Items.Add(BtnAudit);

            //终止
            GraspButton BtnEnd = new GraspButton();
            BtnEnd.Text = "终止";
            // DoGridSelectionChanged finds this button by the name "End" and toggles its caption
            // between stop and restore.
            BtnEnd.Name = "End";
            BtnEnd.Click += DoEndClick;
            MainForm.Controls.Add(BtnEnd);
            MainForm.BottomLeft.Items.Add(BtnEnd);
            //延期
            GraspButton BtnDelay = new GraspButton();
            BtnDelay.Text = "延期";
            // DoGridSelectionChanged enables or disables this button by the name "Delay", based on
            // the row status.
            BtnDelay.Name = "Delay";
            BtnDelay.Click += DoDelayClick;
            MainForm.Controls.Add(BtnDelay);
            MainForm.BottomLeft.Items.Add(BtnDelay);

            //选择列表行事件
            MainForm.Grid.SelectionChanged += DoGridSelectionChanged;
            MainForm.Grid.RowDoubleClick += DoGridRowDoubleClick;
        }

        /// <summary>
        /// Each access creates a new proxy instance, so nothing is held between calls.
        /// </summary>
        protected BillPromoServiceProxy BillPromoService { get { return new BillPromoServiceProxy(); } }

        /// <summary>
        /// 双击列表行查看详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            //没有选中行
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            // 如果有活动则检查活动合法性
            AppUtilsClient.CheckActiveThrowMessage();

            // Row and page positions are saved before the bill form opens. The Closed handlers
            // below use them to come back to the same place after the refresh.
            int rowIndex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;

            // 选中的行
            IHashObject row = MainForm.Grid.SelectedRowData;
            // 促销单id
            int vchcode = row.GetValue("vchcode", 0);
            // 促销单id为空的时候，表示为本期促销,不明细
            if (vchcode == 0)
            {
                return;
            }
            // 促销单ID
            if (vchcode != 0)
            {
                // Asks the server for the bill header. A null result means the row no longer has a
                // bill behind it, so the user gets an error instead of an empty form.
                IHashObject billInfo = BillPromoService.LoadPromoNdx(vchcode);
                // 单据可能被删除
                if (billInfo == null)
                {
                    UIUtils.CheckError(true, "该单据可能已经被删除！");
                    return;
                }
            }
            // 促销类型
            int npromotype = row.GetValue("npromotype", 0);
            // 根据促销类型获取权限
            int limitCode = 0;
            // Picks the view permission code for the promotion type. An npromotype outside 1 to 4
            // leaves limitCode at 0, and the second switch then opens nothing.
            switch (npromotype)
            {
                case 1:
                    limitCode = 425;
                    break;
                case 2:
                    limitCode = 702;
                    break;
                case 3:
                    limitCode = 703;
                    break;
                case 4:
                    limitCode = 810;
                    break;
            }
            LimitUtils.Limit(limitCode, OperatorLimit.Query, 1);

            // Opens the form that matches the type, always in Modify state. The price promotion
            // form takes its state under the key "mode"; the three POS forms take it under
            // "bosstate". Price promotions also need permission code 420 with Modify rights. Each
            // Closed handler reloads the saved page and reselects the saved row index.
            switch (npromotype)
            {
                // 价格促销
                case 1:
                    LimitUtils.Limit(420, OperatorLimit.Modify, 1);
                    BillPromoAction action = new BillPromoAction();
                    action.PageParams["mode"] = BillOpenState.Modify;
                    action.PageParams["vchcode"] = vchcode;
                    action.ExecuteModal();

                    action.Form.Closed += (sender1, e1) =>
                        {
                            MainForm.Grid.Pager.RefreshPage(pageIndex, () =>
                            {
                                ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                            });

                        }; break;
                // pos赠送促销
                case 2: 
                    CarpaClient.Bill.OtherBill.BillPosGiftPromoAction giftAction = new CarpaClient.Bill.OtherBill.BillPosGiftPromoAction();
                    giftAction.PageParams["bosstate"] = BillOpenState.Modify;
                    giftAction.PageParams["vchcode"] = vchcode;
                    giftAction.ExecuteModal();

                    giftAction.Form.Closed += (sender1, e1) =>
                    {
                        MainForm.Grid.Pager.RefreshPage(pageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                        });
                    }; break;
                // pos组合促销
                case 3:
                    CarpaClient.Bill.OtherBill.BillPosCombPromoAction combAction = new BillPosCombPromoAction();
                    combAction.PageParams["bosstate"] = BillOpenState.Modify;
                    combAction.PageParams["vchcode"] = vchcode;
                    combAction.ExecuteModal();

                    combAction.Form.Closed += (sender1, e1) =>
                    {
                        MainForm.Grid.Pager.RefreshPage(pageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                        });
                    }; break;
                // pos满额促销
                case 4:
                    CarpaClient.Bill.OtherBill.BillPosFullPromoAction fullAction = new BillPosFullPromoAction();
                    fullAction.PageParams["bosstate"] = BillOpenState.Modify;
                    fullAction.PageParams["vchcode"] = vchcode;
                    fullAction.ExecuteModal();

                    fullAction.Form.Closed += (sender1, e1) =>
                    {
                        MainForm.Grid.Pager.RefreshPage(pageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                        });
                    }; break;
            }

        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoModifyClick(object sender, EventArgs e)
        {
            // Shares the whole flow with copy-add; only the open state passed to the form differs.
            ModifyOrCopyAdd(BillOpenState.Modify);
        }

        /// <summary>
        /// 复制新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoCopyAddClick(object sender, EventArgs e)
        {
            ModifyOrCopyAdd(BillOpenState.Copy);
        }
        /// <summary>
        /// 修改和复制新增
        /// </summary>
        private void ModifyOrCopyAdd(BillOpenState billOpenState)
        {
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            // 如果有活动则检查活动合法性
            AppUtilsClient.CheckActiveThrowMessage();

            // 选中行的序号
            int rowIndex = MainForm.Grid.SelectedRowIndex;
            // 当前页
            int pageIndex = MainForm.Grid.Pager.PageIndex;

            // 选中的行
            IHashObject row = MainForm.Grid.SelectedRowData;
            // 促销单id
            int vchCode = row.GetValue<int>("vchcode", 0);
            if (vchCode == 0)
            {
                return;
            }
            // 促销单ID
            if (vchCode != 0)
            {
                IHashObject billInfo = BillPromoService.LoadPromoNdx(vchCode);
                // 单据可能被删除
                if (billInfo == null)
                {
                    UIUtils.CheckError(true, "该单据可能已经被删除！");
                    return;
                }
            }
            // 促销类型
            int npromotype = row.GetValue<int>("npromotype", 0);
            // 根据促销类型获取权限
            int limitCode = 0;
            // Same type-to-permission table as DoGridRowDoubleClick. An unknown type gives code 0,
            // and the second switch then opens nothing.
            switch (npromotype)
            {
                case 1:
                    limitCode = 425;
                    break;
                case 2:
                    limitCode = 702;
                    break;
                case 3:
                    limitCode = 703;
                    break;
                case 4:
                    limitCode = 810;
                    break;
            }
            LimitUtils.Limit(limitCode, OperatorLimit.Query, 1);

            switch (npromotype)
            {
                    // 价格促销
                case 1:
                    // For price promotions, code 420 is checked with Modify rights when editing
                    // and with Add rights when copying. The POS types only need the view check
                    // above.
                    if (billOpenState == BillOpenState.Modify)
                    {
                        LimitUtils.Limit(420, OperatorLimit.Modify, 1);
                    }
                    else if (billOpenState == BillOpenState.Copy)
                    {
                        LimitUtils.Limit(420, OperatorLimit.Add, 1);
                    }

                    BillPromoAction action = new BillPromoAction();
                    // The state passed in here decides whether the form edits this bill or starts
                    // a new one from it.
                    action.PageParams["mode"] = billOpenState;
                    action.PageParams["vchcode"] = vchCode;
                    action.ExecuteModal();

                    // When the form closes, the page's dbenddate is moved forward to the form's
                    // end date if that date is later. An empty dbenddate counts as
                    // DateTime.MinValue, so any end date replaces it. This lets a bill whose end
                    // date was pushed past the current upper bound still appear after the refresh.
                    // An earlier end date leaves the bound unchanged.
                    action.Form.Closed += (sender1, e1) =>
                    {
                        IHashObject pageParams = MainForm.PageParams;
                        string strEndDate = pageParams.GetValue<string>("dbenddate", string.Empty);
                        DateTime? dbEndDate = string.IsNullOrEmpty(strEndDate) ? DateTime.MinValue : Convert.ToDateTime(strEndDate);
                        if (action.Form.EndDate.Date > dbEndDate)
                        {
                            pageParams["dbenddate"] = action.Form.EndDate.Text;
                        }

                        // 刷新本页，记录当前序号
                        MainForm.Grid.Pager.RefreshPage(pageParams, pageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                        });
                    };
                    break;
                    // pos赠送促销
                case 2: 
                    CarpaClient.Bill.OtherBill.BillPosGiftPromoAction giftAction = new CarpaClient.Bill.OtherBill.BillPosGiftPromoAction();
                    giftAction.PageParams["bosstate"] = billOpenState;
                    giftAction.PageParams["vchcode"] = vchCode;
                    giftAction.ExecuteModal();

                    giftAction.Form.Closed += (sender1, e1) =>
                    {
                        // Same end-date widening and refresh as the price promotion case, using
                        // the gift promotion form's EndDate.
                        IHashObject pageParams = MainForm.PageParams;
                        string strEndDate = pageParams.GetValue<string>("dbenddate", string.Empty);
                        DateTime? dbEndDate = string.IsNullOrEmpty(strEndDate) ? DateTime.MinValue : Convert.ToDateTime(strEndDate);
                        if (giftAction.Form.EndDate.Date > dbEndDate)
                        {
                            pageParams["dbenddate"] = giftAction.Form.EndDate.Text;
                        }

                        // 刷新本页，记录当前序号
                        MainForm.Grid.Pager.RefreshPage(pageParams, pageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                        });
                    };
                    break;
                    // pos组合促销
                case 3:
                    CarpaClient.Bill.OtherBill.BillPosCombPromoAction combAction = new CarpaClient.Bill.OtherBill.BillPosCombPromoAction();
                    combAction.PageParams["bosstate"] = billOpenState;
                    combAction.PageParams["vchcode"] = vchCode;
                    combAction.ExecuteModal();

                    combAction.Form.Closed += (sender1, e1) =>
                    {
                        // Same end-date widening and refresh, using the combination promotion
                        // form's EndDate.
                        IHashObject pageParams = MainForm.PageParams;
                        string strEndDate = pageParams.GetValue<string>("dbenddate", string.Empty);
                        DateTime? dbEndDate = string.IsNullOrEmpty(strEndDate) ? DateTime.MinValue : Convert.ToDateTime(strEndDate);
                        if (combAction.Form.EndDate.Date > dbEndDate)
                        {
                            pageParams["dbenddate"] = combAction.Form.EndDate.Text;
                        }

                        // 刷新本页，记录当前序号
                        MainForm.Grid.Pager.RefreshPage(pageParams, pageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                        });
                    };
                    break;
                    // pos满额促销
                case 4:
                    CarpaClient.Bill.OtherBill.BillPosFullPromoAction fullAction = new BillPosFullPromoAction();
                    fullAction.PageParams["bosstate"] = billOpenState;
                    fullAction.PageParams["vchcode"] = vchCode;
                    fullAction.ExecuteModal();

                    fullAction.Form.Closed += (sender1, e1) =>
                    {
                        // Same end-date widening and refresh, using the full-amount promotion
                        // form's EndDate.
                        IHashObject pageParams = MainForm.PageParams;
                        string strEndDate = pageParams.GetValue<string>("dbenddate", string.Empty);
                        DateTime? dbEndDate = string.IsNullOrEmpty(strEndDate) ? DateTime.MinValue : Convert.ToDateTime(strEndDate);
                        if (fullAction.Form.EndDate.Date > dbEndDate)
                        {
                            pageParams["dbenddate"] = fullAction.Form.EndDate.Text;
                        }

                        // 刷新本页，记录当前序号
                        MainForm.Grid.Pager.RefreshPage(pageParams, pageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);
                        });
                    };
                    break;
            }
        }

        /// <summary>
        /// 查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoSerachClick(object sender, EventArgs e)
        {

            // Opens the shared condition dialog and sets it to date input with kind, type and
            // product selectors. The labels are renamed for this page, and billprom is set to
            // true.
            TBrCondSaleAnalyAction action = new TBrCondSaleAnalyAction();
            InputMode i = new InputMode();
            i.DataMode = InputDataMode.Date;
            i.Units.Add(InputUnit.Kind);
            i.Units.Add(InputUnit.Type);
            i.Units.Add(InputUnit.Product);
            i.Lable.Add(InputUnit.None);
            i.Lable.Add(InputUnit.Kind);
            i.Lable.Add(InputUnit.Type);
            i.Lable.Add(InputUnit.Product);

            //主程序传递参数
            action.PageParams["mode"] = i;
            action.PageParams["btypelable"] = "适用客户";
            action.PageParams["ktypelable"] = "适用仓库";
            action.PageParams["ptypelable"] = "商    品";
            action.PageParams["billprom"] = true;

            // 设置标题和相关的描述
            action.Form.Title = "条件选择";
            action.Form.Lable.Text = "条件选择";
            action.Form.BaseTypePanel.Caption = "查询条件";   // 客户,商品，仓库
            action.Form.DataPanel.Caption = "录单日期选择";    // 日期
            action.Form.DataPanel2.Caption = "促销日期";    // 日期

            // This handler is attached before ExecuteModal. When the dialog confirms, its result
            // is merged into this page's PageParams. That means the other refreshes that pass
            // PageParams reuse these filters. The current page is then reloaded with the row
            // reselected, and the label is updated to show the chosen conditions.
            action.Form.Ok += (sender1, e1) =>
            {
                // 获取条件选择的结果
                IHashObject hos = action.result;
                hos.CopyTo(PageParams);

                // 选中的序号
                int curPageIndex = MainForm.Grid.SelectedRowIndex;
                // 当前页
                int dwNum = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, dwNum, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, curPageIndex);
                });
                MainAction.UpdateLable(hos);

            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 选择列表行后状态栏更改，审核还是终止按钮状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoGridSelectionChanged(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject row = MainForm.Grid.SelectedRowData;

            int disStatus = row.GetValue<int>("disstatus");

            GraspButton End = MainForm.FindControl<GraspButton>("End");
            GraspButton Audit = MainForm.FindControl<GraspButton>("Audit");

            // 本期促销或者未审核
            if (string.IsNullOrEmpty(row.GetValue<string>("vchcode", string.Empty)) || disStatus == 0)
            {
                Audit.Text = "审核";
                End.Text = "终止";
            }
            else if (disStatus == 4)
            {
                Audit.Text = "反审核";
                End.Text = "恢复";
            }
            else
            {
                Audit.Text = "反审核";
                End.Text = "终止";
            }
           // 如果是未审核，延期按钮不能使用
            GraspButton Delay = MainForm.FindControl<GraspButton>("Delay");
            // Delay is enabled only for disstatus 1, 2 or 3. For example, disstatus 0 (not
            // audited) and disstatus 4 (stopped) both disable it.
            Delay.IsEnabled = row.GetValue<int>("disstatus", 0) >= 1 && row.GetValue<int>("disstatus",0) < 4;
        }

        /// <summary>
        /// 终止和恢复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoEndClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            IHashObject row = MainForm.Grid.SelectedRowData;
            int promotype = row.GetValue<int>("npromotype", 0);
            OperatorLimit operatorLimit = GetUserLimitByPromoType(promotype, 2);
            LimitUtils.Limit((int)operatorLimit, OperatorLimit.Query, 1);
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            int index = MainForm.Grid.SelectedRowIndex;
            string vchcode = row.GetValue<string>("vchcode", string.Empty);
            // Rows without a vchcode end here, after the permission check has already run.
            if (string.IsNullOrEmpty(vchcode))
            {
                return;
            }

            int disStatus = row.GetValue<int>("disstatus", 0);
            IHashObject pageParam = new HashObject();
            pageParam["vchcode"] = vchcode;
            pageParam["promotype"] = promotype;
            // The flow code picks the direction: 4 for a stopped row (disstatus 4), which restores
            // it; 3 for every other status, which stops it.
            pageParam["flow"] = disStatus == 4 ? 4 : 3;
            pageParam["Operater"] = UserInfo.UserID;
            pageParam["string"] = string.Empty;
            Service.AuditQryPromotionManagement(pageParam, result =>
            {
                // A non-zero value means the server refused. Only code -11 carries a text, taken
                // from @szstring. In that text the word "保存" (save) is replaced with "恢复"
                // (restore) so it fits this action. Other codes are shown with no extra text.
                if (result.GetValue<int>("value") != 0)
                {
                    string message = result.GetValue<int>("value") == -11 ? result.GetValue<string>("@szstring", string.Empty) : string.Empty;
                    message = message.Replace("保存", "恢复");
                    AppUtilsClient.ShowFlowMessage(result.GetValue<int>("value"), message);
                    return;
                }

                MainForm.Grid.Pager.RefreshPage(pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, index);
                });
            });
        }

        /// <summary>
        /// 延期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoDelayClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            // 权限
            LimitUtils.Limit(840, OperatorLimit.Query, 1);

            IHashObject row = MainForm.Grid.SelectedRowData;
            int promotype = row.GetValue<int>("npromotype", 0);
            OperatorLimit operatorLimit = GetUserLimitByPromoType(promotype, 0);
            LimitUtils.Limit((int)operatorLimit, OperatorLimit.Modify, 1);

            string vchcode = row.GetValue<string>("vchcode", string.Empty);
            if (string.IsNullOrEmpty(vchcode))
            {
                return;
            }
            // promodate holds the start and end dates joined by the character '到'. Part [0] is the
            // start date and part [1] is the current end date; both are parsed with
            // DateTime.Parse.
            string strdrp = row.GetValue<string>("promodate", "").Split('到')[0];
            DateTime strdate = DateTime.Parse(strdrp);
            string olddate = row.GetValue<string>("promodate", "").Split('到')[1];
            DelayDateAction action = new DelayDateAction();
            // The dialog starts with the current end date filled in.
            action.Delay = DateTime.Parse(olddate);
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                int index = MainForm.Grid.SelectedRowIndex;
                DateTime? delay = action.Delay;
                // 延期的日期和促销设置的日期之差<=365天
                UIUtils.CheckError((delay.Value.Date - strdate).Days > 365, "促销单的结束日期和开始日期之差不能超过365天");

                DateTime oldEndDate = DateTime.Parse(olddate);
                // Picking the same end date again is rejected, so every delay request changes the
                // date.
                UIUtils.CheckError(oldEndDate.Date == delay.Value.Date, "延期后的结束日期不能与当前的促销单结束日期相同");

                IHashObject pageParam = new HashObject();
                pageParam["vchcode"] = vchcode;
                // The new end date is sent as yyyy-MM-dd text, with no time part.
                pageParam["enddate"] = delay.Value.ToString("yyyy-MM-dd");
                pageParam["type"] = promotype;

                Service.PromoDelay(pageParam, result =>
                {
                    // A non-zero result means that after the delay another promotion of the same
                    // kind would overlap in time. In that case no log is written and the grid is
                    // not refreshed.
                    int flag = result.GetValue<int>("result", 0);
                    if (flag != 0)
                    {
                        UIUtils.CheckError(true, "延期后同时段存在相同促销单，延期失败!");
                        return;
                    }

                    //记录业务日志
                    BusinessComm.WriteLog(MainForm.Title, "延期", "");
                    MainForm.Grid.Pager.RefreshPage(pageIndex, () =>
                    {
                        ReportCommon.SelectOldIndex(MainForm.Grid, index);
                    });
                });
            };
        }

        /// <summary>
        /// 审核，反审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoAuditClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            // 如果有活动则检查活动合法性
            AppUtilsClient.CheckActiveThrowMessage();
            IHashObject row = MainForm.Grid.SelectedRowData;
            int promotype = row.GetValue<int>("npromotype", 0);
            OperatorLimit operatorLimit = GetUserLimitByPromoType(promotype, 1);
            LimitUtils.Limit((int)operatorLimit, OperatorLimit.Query,1);
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            int index = MainForm.Grid.SelectedRowIndex;
            string vchcode = row.GetValue<string>("vchcode", string.Empty);
            if (string.IsNullOrEmpty(vchcode))
            {
                return;
            }
            // 促销商品生成的促销单被删除后，不能反审核
            UIUtils.CheckError((promotype == 2 || promotype == 3) && Service.IsExistPromoPtypeInBill(vchcode), "促销商品已被使用，不能进行" + ((GraspButton)MainForm.FindControl<GraspButton>("Audit")).Text + "！");
            int disStatus = row.GetValue<int>("disstatus", 0);
            IHashObject pageParam = new HashObject();
            pageParam["vchcode"] = vchcode;
            pageParam["promotype"] = promotype;
            // disStatus 0 sends flow 1, which audits. Any other status sends flow 2, which
            // un-audits.
            pageParam["flow"] = disStatus == 0 ? 1 : 2;
            pageParam["Operater"] = UserInfo.UserID;
            pageParam["string"] = string.Empty;
            Service.DelQryPromotionManagement(pageParam, result =>
            {
                // This callback gets a plain int. Zero means success; any other value goes to
                // ShowFlowMessage with no extra text.
                if (result != 0)
                {
                    AppUtilsClient.ShowFlowMessage(result, string.Empty);
                    return;
                }

                MainForm.Grid.Pager.RefreshPage(pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, index);
                });
            });
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoDelClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();


            IHashObject row = MainForm.Grid.SelectedRowData;
            int promotype = row.GetValue<int>("npromotype", 0);
            OperatorLimit operatorLimit = GetUserLimitByPromoType(promotype, 0);
            LimitUtils.Limit((int)operatorLimit, OperatorLimit.Modify, 1);


            int pageIndex = MainForm.Grid.Pager.PageIndex;
            int index = MainForm.Grid.SelectedRowIndex;
            string vchcode = row.GetValue<string>("vchcode", string.Empty);
            if (string.IsNullOrEmpty(vchcode))
            {
                return;
            }
            int disStatus = row.GetValue<int>("disstatus", 0);
            // Only disstatus 0 can be deleted. Statuses 1 to 4 all stop here, before the
            // confirmation box appears.
            UIUtils.CheckError(disStatus != 0, "已经审核的单据不能删除！");

            GraspMessageBox.ConfirmOk(string.Format("确定要删除促销单【{0}】？", row.GetValue<string>("billname", string.Empty)), () =>
                {
                    IHashObject pageParams = new HashObject();
                    pageParams["vchcode"] = vchcode;
                    // Flow 5 tells the shared DelQryPromotionManagement call to delete, where the
                    // audit handler sends flow 1 or 2.
                    pageParams["flow"] = 5;
                    pageParams["promotype"] = promotype;
                    pageParams["Operater"] = string.Empty;
                    pageParams["string"] = string.Empty;

                    Service.DelQryPromotionManagement(pageParams, result =>
                        {
                            // The server can still refuse, for example if the bill was audited
                            // after the grid was loaded. In that case this check fires before the
                            // refresh and the log.
                            UIUtils.CheckError(result != 0, "单据已经审核不能再删除!");

                            // This refresh passes the page's PageParams, so filters set through
                            // the condition dialog or the status filter are kept.
                            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                            {
                                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, index);
                            });
                            BusinessComm.WriteLog(MainForm.Title, "删除", string.Empty);
                        });
                });
        }

        /// <summary>
        /// 状态变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoStatusTypeChange(object sender, EventArgs e)
        {
            // The filter's SelectedIndex is stored directly as statustype, where 0 means all and 1
            // to 5 stand for disstatus 0 to 4. The current page is then reloaded with it.
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            IHashObject pageParam = PageParams;
            pageParam["statustype"] = MainForm.FindControl<DropDownEdit>("StatusType").SelectedIndex;
            MainForm.Grid.Pager.RefreshPage(pageParam, pageIndex);

        }

        /// <summary>
        /// 获取权限
        /// </summary>
        /// <param name="flag">0添加，1修改，2删除，3查看</param>
        private OperatorLimit GetUserLimitByPromoType(int promoType, int flag)
        {
            OperatorLimit operatorLimit = OperatorLimit.NotLimit;

            // For flag 0, types 2, 3 and 4 share one limit, and price promotions (type 1) have
            // their own.
            if (0 == flag)  // 添加
            {
                switch (promoType)
                {
                    // 价格促销
                    case 1:
                        return OperatorLimit.ReceiptPrice;
                    // 赠送促销
                    case 2:
                        return OperatorLimit.ParticipatePromotion;
                    // 组合促销
                    case 3:
                        return OperatorLimit.ParticipatePromotion;
                    // pos端满额促销
                    case 4:
                        return OperatorLimit.ParticipatePromotion;
                    default:
                        break;
                }
            }
            else if (1 == flag) // 修改
            {
                switch (promoType)
                {
                    // 价格促销
                    case 1:
                        return OperatorLimit.SaleReceipt;
                    // 赠送促销
                    case 2:
                        return OperatorLimit.ModifyPsAnalyze;
                    // 组合促销
                    case 3:
                        return OperatorLimit.ModifyProm;
                    // pos端满额促销
                    case 4:
                        return OperatorLimit.ModifyActFull;
                    default:
                        break;
                }
            }
            else if (2 == flag) // 删除
            {
                switch (promoType)
                {
                    // 价格促销
                    case 1:
                        return OperatorLimit.PriceNoteDel;
                    // 赠送促销
                    case 2:
                        return OperatorLimit.FillOrderPromDel;
                    // 组合促销
                    case 3:
                        return OperatorLimit.PromDel;
                    // pos端满额促销
                    case 4:
                        return OperatorLimit.ActFullDel;
                    default:
                        break;
                }
            }
            else if (3 == flag) // 查看
            {
                switch (promoType)
                {
                    // 价格促销
                    case 1:
                        return OperatorLimit.ReceiptPrice;
                    default:
                        break;
                }
            }
            // Reached only when no case above returned a value.
            return operatorLimit;
        }
    }
}
