/*
 * Shows a voucher list for either cashier signing (page parameter mode "s") or voucher audit (mode
 * "a"), and lets the user sign, audit or reverse one voucher or all matching vouchers in the grid.
 * AppendGridColumns and InitPage build the grid and buttons. Each selection change runs
 * SetBtnState, which relabels the buttons from the mode and from the selected row's auditid or
 * cashid. Single and batch actions send operatetype A, NA, S or NS to
 * VoucherBillServiceProxy.OperateDocument, then reload the current page from PageParams and
 * reselect the previous row index. The query dialog's result replaces PageParams, so later reloads
 * use the new conditions.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using GraspControls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient.Utils;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using CarpaClient;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.AC.Proxy;
using CarpaServer.Report.finance.Proxy;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Report.finance
{
    /// <summary>
    /// 凭证查询
    /// </summary>
    public class DocumentCheck : ReportPage<DocumentCheckServiceProxy>
    {
        //页面初始化
        private string mode
        {
            // Read from PageParams on every access with exact, case-sensitive comparisons; "s"
            // selects signing, while Limit and the title treat every other value as audit.
            get { return PageParams.GetValue<string>("mode"); }
        }

        public override int Limit()
        {
            // 1410 is the signing right and 1411 the audit right; BatchOperate and OperateDocument
            // check the same numbers for Edit access.
            int Limit = mode == "s" ? 1410 : 1411;
            return Limit;
        }
        /// <summary>
        /// 窗体初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 列定义
        /// </summary>
        /// <returns>列定义</returns>
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            MainForm.Grid.AllowSort = false;
            MainForm.Grid.PagerShowAll = true;
            // The grid configuration id depends on the mode: 1004 for signing and 1003 otherwise.
            MainForm.Grid.ConfigID = mode == "s" ? 1004 : 1003;
            IList<Galbenia.Windows.Controls.Column> columns = new List<Galbenia.Windows.Controls.Column>();
            columns.Add(HHColumn.DateColumn("凭证日期", "date", true, true));
            columns.Add(HHColumn.TextColumn("凭证字号", "voucher", true, true));
            columns.Add(HHColumn.FtypeColumn("fusercode,ffullname", string.Empty, "ftypeid", true, true));
            // The column is cast to XWNumberColumn so that NumberGetDisplayText can be attached to
            // GetDisplayText; the credit column below gets the same handler.
            Galbenia.Windows.Controls.XWNumberColumn debitColumn = HHColumn.AcTotalColumn("借方金额", "debit", true, true) as Galbenia.Windows.Controls.XWNumberColumn;
            debitColumn.GetDisplayText += NumberGetDisplayText;
            columns.Add(debitColumn);

            Galbenia.Windows.Controls.XWNumberColumn creditColumn = HHColumn.AcTotalColumn("贷方金额", "credit", true, true) as Galbenia.Windows.Controls.XWNumberColumn;
            creditColumn.GetDisplayText += NumberGetDisplayText;
            columns.Add(creditColumn);

            columns.Add(HHColumn.TextColumn("凭证摘要", "summary", true, true));
            columns.Add(HHColumn.TextColumn("辅助核算", "voucherassist", true, true));
            columns.Add(HHColumn.TextColumn("制单人", "etypename", true, true));
            Column sign = HHColumn.BoolColumn("签字", "iscash", "√", "", true, true);
            sign.Width = new DataGridLength(40);
            columns.Add(sign);
            // The audit flag column appears only in audit mode, while the signing flag column is
            // always shown.
            if (mode == "a")
            {
                Column isauditColumn = HHColumn.BoolColumn("审核", "isaudit", "√", "", true, true);
                isauditColumn.Width = new DataGridLength(40);
                columns.Add(isauditColumn);
            }
            Column isChargeColumn = HHColumn.BoolColumn("记账", "ischarged", "√", "", true, true);
            isChargeColumn.Width = new DataGridLength(40);
            columns.Add(isChargeColumn);

            Column isErrorColumn = HHColumn.BoolColumn("标错", "iserror", "√", "", true, true);
            isErrorColumn.Width = new DataGridLength(40);
            columns.Add(isErrorColumn);

            Column attachcount = HHColumn.IntColumn("附件数", "attachcount", true, true);
            attachcount.Width = new DataGridLength(60);
            columns.Add(attachcount);

            return columns;
        }

        /// <summary>
        /// 窗体界面功能及样式的初始化
        /// </summary>
        protected override void InitPage()
        {
            MainForm.Screening.IsVisible = false;
            // The chained assignment gives the page heading and the window title the same
            // mode-dependent text.
            MainForm.PageTitle.Text = MainForm.Title = mode == "s" ? "出纳签字" : "凭证审核";
            MainForm.Grid.SelectionChanged += DoGridSelectionChanged;
            MainForm.Grid.RowDoubleClick += DoGridRowDoubleClick;
            MainForm.Grid.SummaryText = string.Empty;
            MainForm.Grid.AllowBaseInfoFilter = false;//基础物料多级过滤
            MainForm.Grid.AllowCollapse = false;//分组折叠
            MainForm.Grid.AllowDisplayNumberFormat = false;//数字格式显示
            MainForm.Grid.AllowDistributing = false;//本量家分布
            MainForm.Grid.AllowExpression = false;//自定义栏位
            MainForm.Grid.AllowFilter = false;//快速过滤
            MainForm.Grid.AllowFrozen = false;//冻结栏位
            MainForm.Grid.AllowGrouping = false;//列分组
            MainForm.Grid.AllowHideColumn = false;//隐藏栏位
            MainForm.Grid.AllowAddColumn = false;//添加栏位
            MainForm.Grid.AllowShowStyle = false;//整体样式
            
            //显示查询时间
            GraspLabel lab = new GraspLabel { Label = "查询期间:", Name = "Period" };
            // When QueryType is "P", StartDate and EndDate are shown with a 月 suffix; for example
            // StartDate "3" and EndDate "5" become "3月 至 5月". Other query types show the stored
            // strings as they are. DoQueryClick repeats this logic when the conditions change.
            string sStart = PageParams.GetValue<string>("QueryType") == "P" ? string.Format("{0}月", PageParams.GetValue<string>("StartDate", string.Empty)) : PageParams.GetValue<string>("StartDate", string.Empty);
            string sEnd = PageParams.GetValue<string>("QueryType") == "P" ? string.Format("{0}月", PageParams.GetValue<string>("EndDate", string.Empty)) : PageParams.GetValue<string>("EndDate", string.Empty);
            lab.Text = string.Format("{0} 至 {1}", sStart, sEnd);
            MainForm.SecondLeft.Items.Add(lab);
            // The label is also added to Controls under the Name "Period", the name DoQueryClick
            // uses with FindControl to update the text.
            MainForm.Controls.Add(lab);

            GraspButton btnQuery = new GraspButton { Text = "查询条件", Name = "Query" };
            btnQuery.Click += new EventHandler(DoQueryClick);
            MainForm.Controls.Add(btnQuery);
            MainForm.BottomLeft.Items.Add(btnQuery);

            // The text set here is only the starting label; SetBtnState replaces it.
            // OperateDocument reads the current text to decide whether to perform or reverse the
            // action.
            GraspButton btnCheck = new GraspButton { Text = "审核", Name = "Check" };
            btnCheck.Click += new EventHandler(DobtCheck);
            MainForm.Controls.Add(btnCheck);
            MainForm.BottomLeft.Items.Add(btnCheck);


            GraspButton btnBatchCheck = new GraspButton { Text = "批量审核", Name = "BatchCheck" };
            btnBatchCheck.Click += new EventHandler(DobtBatchCheck);
            MainForm.Controls.Add(btnBatchCheck);
            MainForm.BottomLeft.Items.Add(btnBatchCheck);

            GraspButton btnUnBatchCheck = new GraspButton { Text = "批量反审核", Name = "UnBatchCheck" };
            btnUnBatchCheck.Click += new EventHandler(DobtUnBatchCheck);
            MainForm.Controls.Add(btnUnBatchCheck);
            MainForm.BottomLeft.Items.Add(btnUnBatchCheck);

            GraspButton btnViewDocument = new GraspButton { Text = "调阅凭证", Name = "ViewDocument" };
            btnViewDocument.Click += new EventHandler(DobtViewDocument);
            MainForm.Controls.Add(btnViewDocument);
            MainForm.BottomLeft.Items.Add(btnViewDocument);
            // Repeats the AllowDisplayNumberFormat setting made earlier in this method.
            MainForm.Grid.AllowDisplayNumberFormat = false;
        }

        private void DoGridSelectionChanged(object sender, EventArgs e)
        {
            // Button labels depend on the selected row, so they are recomputed on every selection
            // change.
            SetBtnState();
        }

        private void NumberGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Rows that are not IHashObject keep the column's default display text.
            IHashObject row = e.RowData as IHashObject;
            if (row == null)
            {
                return;
            }

            //查询借方的负数时要显示为负数
            if (row.GetValue<string>("rowfontcolor", string.Empty) == "T")
            {
                Column column = e.Column;
                // Rows flagged "T" in rowfontcolor have their stored amount shown with the
                // opposite sign, so a stored 150 is displayed as the formatted text of -150. A
                // zero amount shows a single space instead of a number. Rows without the flag keep
                // the default text.
                double amount = FormatData.GetHashObject<double>(row, column.DataField, 0);
                if (amount != 0)
                {
                    e.Text = Galbenia.Common.NumberUtils.Format((amount * -1).ToString(), 2, 2, true, false);
                }
                else
                {
                    e.Text = " ";
                }
            }
        }

        /// <summary>
        /// 设置按钮状态
        /// </summary>
        private void SetBtnState()
        {
            ((GraspButton)MainForm.FindControl<GraspButton>("Check")).Text = mode == "a" ? "审核" : "签字";
            ((GraspButton)MainForm.FindControl<GraspButton>("BatchCheck")).Text = mode == "a" ? "批量审核" : "批量签字";
            ((GraspButton)MainForm.FindControl<GraspButton>("UnBatchCheck")).Text = mode == "a" ? "批量反审核" : "批量反签字";
            // The three generic labels above are set first. When the grid is empty or has no
            // selected row, the method returns here with those mode-specific labels still in
            // place.
            var GridData = MainForm.Grid.SaveData();
            if (GridData == null || GridData.Count == 0)
            {
                return;
            }

            var row = MainForm.Grid.SelectedRowData;
            if (row == null)
            {
                return;
            }

            // A row counts as audited when auditid is non-empty and as signed when cashid is
            // non-empty. Missing keys default to empty, which means not done.
            bool bAudit = !string.IsNullOrEmpty(row.GetValue<string>("auditid", string.Empty));
            bool bCash = !string.IsNullOrEmpty(row.GetValue<string>("cashid", string.Empty));

            // Only the single-voucher button changes with the row state; the batch buttons keep
            // the generic labels.
            if (mode == "a")
            {
                //获取审核人,已经审核的设置为反审核
                ((GraspButton)MainForm.FindControl<GraspButton>("Check")).Text = bAudit ? "反审核" : "审核";
            }
            else
            {
                ((GraspButton)MainForm.FindControl<GraspButton>("Check")).Text = bCash ? "取消签字" : "签字";
            }
        }

        private void DoQueryClick(object sender, EventArgs e)
        {
            // The mode is passed to the condition dialog; the Ok handler below runs only when the
            // user confirms it.
            DocumentCheckTypeAction check = new DocumentCheckTypeAction();
            check.PageParams["mode"] = mode;
            check.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // The selected row and page index are captured before the reload so that
                // SelectOldIndex can restore the selection afterwards.
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int pageindex = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(check.result, pageindex, () => { ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); });
                // The result is copied into PageParams after the reload that used it directly.
                // Later refreshes after check operations read PageParams and so keep these
                // conditions.
                check.result.CopyTo(this.PageParams);
                string sStart = check.result.GetValue<string>("QueryType") == "P" ? string.Format("{0}月", check.result.GetValue<string>("StartDate", string.Empty)) : check.result.GetValue<string>("StartDate", string.Empty);
                string sEnd = check.result.GetValue<string>("QueryType") == "P" ? string.Format("{0}月", check.result.GetValue<string>("EndDate", string.Empty)) : check.result.GetValue<string>("EndDate", string.Empty);
                ((GraspLabel)this.MainForm.FindControl<GraspLabel>("Period")).Text = string.Format("{0} 至 {1}", sStart, sEnd);
            };
            check.ExecuteModal();
        }

        /// <summary>
        /// 表格双击事件
        /// </summary>
        private void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row follows the same path as the view button, including its 1409
            // permission check.
            DobtViewDocument(sender, e);
        }

        public void DobtCheck(object sender, EventArgs e)
        {
            // Upper-casing maps mode "a" to "A" and "s" to "S", the codes OperateDocument and
            // BatchOperate compare against.
            OperateDocument(mode.ToUpper());
        }

        public void DobtBatchCheck(object sender, EventArgs e)
        {
            // "PA" means process the vouchers not yet done; the empty string used by
            // DobtUnBatchCheck means reverse the ones already done.
            BatchOperate(mode.ToUpper(), "PA");
        }

        public void DobtUnBatchCheck(object sender, EventArgs e)
        {
            BatchOperate(mode.ToUpper(), "");
        }

        public void DobtViewDocument(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            // Viewing needs Query access on 1409; if the check returns false, nothing opens.
            if (!LimitUtils.Limit(1409, OperatorLimit.Query)) return;
            //凭证调阅
            int vchcode = MainForm.Grid.SelectedRowData.GetValue<int>("vchcode", 0);
            // The voucher is opened by the row's vchcode, which is 0 when the row has none, in
            // BillOpenState.REV.
            VoucherHelp.CallFormVoucher(vchcode, BillOpenState.REV, 0, true);
        }

        public void BatchOperate(string cmode, string smode)
        {
            // Edit access is checked on 1411 for audit and on 1410 for signing, matching Limit().
            if (cmode == "A")
            {
                if (!LimitUtils.Limit(1411, OperatorLimit.Edit)) return;
            }
            else
            {
                if (!LimitUtils.Limit(1410, OperatorLimit.Edit)) return;
            }
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            // The condition is true when the current user id is not among the logged-in users, and
            // it carries the "operator does not exist" message.
            UIUtils.CheckError(!UserInfo.GetAllLoginUser().Contains(UserInfo.UserID), "操作员不存在，不能使用此功能！");
            int count = 0;
            int allCount = 0;
            int vchcode = 0;
            string szinfo = cmode == "A" ? "审核" : "签字";
            string sMessage = "";
            if (smode == "PA")
            {
                sMessage = "确定批量处理所有未" + szinfo + "的凭证？";
            }
            else
            {
                // For a reverse batch, the code gains an "N" prefix, so "A" becomes "NA" and "S"
                // becomes "NS", which selects the reverse branch of the row filter and is sent as
                // operatetype.
                cmode = "N" + cmode;
                sMessage = "确定批量处理所有已" + szinfo + "的凭证？";
            }
            var service = new VoucherBillServiceProxy();
            GraspMessageBox.Confirm(sMessage, ok =>
            {
                if (!ok)
                {
                    return;
                }

                // The batch walks every row in the grid's DataSource, not only the selected row.
                var GridData = this.MainForm.Grid.DataSource;
                for (int i = 0; i < GridData.Count; i++)
                {
                    var data = (IHashObject)GridData[i];
                    // Rows are chosen by state: S takes unsigned rows (empty cashid), A takes
                    // unaudited rows (empty auditid), NS takes signed rows and NA takes audited
                    // rows.
                    if ((cmode == "S" && data.GetValue<string>("cashid", "") == "")
                        || (cmode == "A" && data.GetValue<string>("auditid", "") == "")
                        || (cmode == "NS" && data.GetValue<string>("cashid", "") != "")
                        || (cmode == "NA" && data.GetValue<string>("auditid", "") != ""))
                    {
                        //进入签字处理
                        int iVchCode = data.GetValue<int>("vchcode", 0);
                        // vchcode holds the last voucher sent, so several consecutive rows with
                        // the same vchcode produce one request and one count.
                        if (vchcode != iVchCode)
                        {
                            // allCount counts the vouchers sent and count counts the ones whose
                            // result is 0. Any other result, including -999, is not reported
                            // individually here.
                            allCount++;
                            vchcode = iVchCode;
                            var req = new HashObject();
                            req["operatetype"] = cmode; //审核
                            req["vchcode"] = vchcode;
                            req["operatorid"] = UserInfo.UserID;
                            // LoginDate is parsed and sent as yyyy-MM-dd; a LoginDate that
                            // DateTime.Parse cannot read makes Parse throw.
                            req["logintoday"] = DateTime.Parse(UserInfo.LoginDate).ToString("yyyy-MM-dd");
                            req["retmsg"] = string.Empty;
                            // One request is made per voucher, in row order, inside the
                            // confirmation callback.
                            var result = service.OperateDocument(req);
                            var iRet = result.GetValue<int>("result", 0);
                            if (iRet == 0)
                            {
                                count++;
                            }
                        }
                    }
                }

                string szMessage = "本次共{0}{1}{2}张凭证，成功操作{3}张！";
                // The summary adds "反" for reverse batches; for example, auditing 3 vouchers with
                // one failure reads "本次共审核3张凭证，成功操作2张！".
                GraspMessageBox.Show(string.Format(szMessage, smode == "PA" ? "" : "反", szinfo, allCount, count), () =>
                {
                    var rowindex = this.MainForm.Grid.SelectedRowIndex;
                    var pageindex = this.MainForm.Grid.Pager.PageIndex;
                    // The summary is shown before the reload; after the user closes it, the
                    // current page is reloaded with PageParams, the old row index is reselected,
                    // and the button labels are recomputed.
                    this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () => { ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); SetBtnState(); });//凭证导致数据改变，所以刷新
                });
            });
        }

        public void OperateDocument(string cmode)
        {
            // The operation direction comes from the Check button's current label: "审核" gives A
            // and any other label gives NA; in signing mode "签字" gives S and any other label gives
            // NS.
            string szinfo = ((GraspButton)MainForm.FindControl<GraspButton>("Check")).Text;
            string operateType = "";
            if (cmode == "A")
            {
                if (!LimitUtils.Limit(1411, OperatorLimit.Edit)) return;
                operateType = szinfo == "审核" ? "A" : "NA";
            }
            else
            {
                if (!LimitUtils.Limit(1410, OperatorLimit.Edit)) return;
                operateType = szinfo == "签字" ? "S" : "NS";
            }
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            //检查操作员是否存在
            UIUtils.CheckError(!UserInfo.GetAllLoginUser().Contains(UserInfo.UserID), "操作员不存在，不能使用此功能！");
            //凭证签字
            var service = new VoucherBillServiceProxy();
            // The confirmation text reuses the button label, so it names the exact action about to
            // be sent.
            GraspMessageBox.Confirm("确定要对这张凭证进行" + szinfo + "吗？", ok =>
            {
                if (!ok)
                {
                    return;
                }

                // The request is built from the row selected when the user confirms, not when the
                // button was clicked.
                var data = this.MainForm.Grid.SelectedRowData;
                int vchcode = data.GetValue<int>("vchcode", 0);
                var req = new HashObject();
                req["operatetype"] = operateType; //审核
                req["vchcode"] = vchcode;
                req["operatorid"] = UserInfo.UserID;
                req["logintoday"] = DateTime.Parse(UserInfo.LoginDate).ToString("yyyy-MM-dd");
                req["retmsg"] = string.Empty;//信息串
                var result = service.OperateDocument(req);
                var iRet = result.GetValue<int>("result", 0);
                // A result of 0 shows a completion message built from the label, and -999 shows
                // the server text under "@retmsg". Both reload the page only after the message is
                // closed.
                if (iRet == 0 || iRet == -999)
                {
                    string szMessage = iRet == 0 ? string.Format("{0}完毕，按确认继续！", szinfo) : result.GetValue<string>("@retmsg", "");
                    GraspMessageBox.Show(szMessage, () =>
                    {
                        var rowindex = this.MainForm.Grid.SelectedRowIndex;
                        var pageindex = this.MainForm.Grid.Pager.PageIndex;
                        this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () => { ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); SetBtnState(); });
                    });
                    return;
                }

                // Any other result value reloads the page at once, with no message, so the grid
                // and the button labels reflect the server state.
                var rowindex1 = this.MainForm.Grid.SelectedRowIndex;
                var pageindex1 = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex1, () => { ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex1); SetBtnState(); });
            });
        }
    }
}
