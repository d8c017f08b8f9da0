/*
 * Shows a tree report of per-subject (ftype) debit and credit totals, with voucher-count labels
 * and query/ledger buttons built on a `TreeReportPage` bound to `FtypeCollectServiceProxy`.
 * `PageParams` is the state all the methods share. `InitPage` builds the header labels from it.
 * `DoGridBeforeDataBind` uses it to fetch the voucher counts before each bind. `DoQueryClick`
 * overwrites it from the query dialog and then refreshes the grid and the labels. `ShowDetailed`
 * turns it plus the selected row into the parameters for a `SubsidiaryLedger` page.
 */
using CarpaServer.Report.finance.Proxy;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report.finance;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Browser;
using Galbenia.Windows.Common;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace SelneFen.Report.finance
{
    using CarpaClientScheme.Report;
    using SelneFen;
    using SelneFen.Common;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using Galbenia.Windows.Controls.Primitives;


    public class FtypeCollect : TreeReportPage<FtypeCollectServiceProxy>
    {
        /// <summary>
        /// 输出数据列
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // Sorting is turned off and the grid gets a fixed `ConfigID`. The column order built
            // below is subject, debit total, credit total.
            Grid.AllowSort = false;
            Grid.ConfigID = 991;
            IList<Column> columns = new List<Column>();
            // The subject column displays `fusercode` and `ffullname` for each `ftypeid`.
            // `RowExpandField` puts the tree expand control on the full-name cell.
            XWBaseInfoColumn column = HHColumn.FtypeColumn("fusercode,ffullname", "", "ftypeid", true, true) as XWBaseInfoColumn;
            column.RowExpandField = "ffullname";
            columns.Add(column);
            columns.Add(HHColumn.AcTotalColumn("借方金额", "debit"));
            columns.Add(HHColumn.AcTotalColumn("贷方金额", "credit"));
            return columns;
        }
        public override int Limit()
        {
            return 1417;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.clf;
        }
        protected override void InitPage()
        {
            // One chained assignment gives the window title and the visible page title the same
            // text.
            this.MainForm.Title = this.MainForm.PageTitle.Text = "科目汇总表";

            // These grid features are switched off one by one, leaving a fixed read-only layout.
            // `SummaryText` is emptied below so no summary caption shows.
            this.MainForm.Grid.AllowBaseInfoFilter = false;
            this.MainForm.Grid.AllowCollapse = false;
            this.MainForm.Grid.AllowDisplayNumberFormat = false;
            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowExpression = false;
            this.MainForm.Grid.AllowFilter = false;
            this.MainForm.Grid.AllowFrozen = false;
            this.MainForm.Grid.AllowGrouping = false;
            this.MainForm.Grid.AllowHideColumn = false;
            this.MainForm.Grid.AllowAddColumn = false;
            this.MainForm.Grid.SummaryText = string.Empty;
            ((DataGrid)this.MainForm.Grid).BeforeDataBind += new EventHandler(DoGridBeforeDataBind);
            //界面上查询期间
            GraspLabel QueryLable = new GraspLabel();
            // The `Name` values given to these labels are the keys later passed to `FindControl`
            // in `DoGridBeforeDataBind` and `DoQueryClick`. Renaming one here without renaming the
            // lookup breaks the refresh.
            QueryLable.Name = "QueryLable";
            QueryLable.Label = "查询期间:";
            // Example: `PeriodStart` "1" and `PeriodEnd` "3" give "1月 至 3月". Missing parameters
            // fall back to empty strings, giving "月 至 月".
            QueryLable.Text = string.Format("{0}月 至 {1}月", this.PageParams.GetValue<string>("PeriodStart", string.Empty), this.PageParams.GetValue<string>("PeriodEnd", string.Empty));
            this.MainForm.Controls.Add(QueryLable);
            this.MainForm.SecondLeft.Items.Add(QueryLable);
            //凭证号
            GraspLabel IdLable = new GraspLabel();
            IdLable.Name = "IdLable";
            IdLable.Label = "凭证号:";
            string strnoxh = this.PageParams.GetValue<string>("XHStart", string.Empty);
            string strnoxh1 = this.PageParams.GetValue<string>("XHEnd", string.Empty);
            string strdxh = string.Empty;
            // A voucher-number range is shown only in `XH` mode; every other mode shows "全部". In
            // `XH` mode, start "5" with an empty end gives "5 至 全部", an empty start with end "9"
            // gives "1 至 9", and both empty gives "全部". `DoQueryClick` repeats the same rules.
            if (this.PageParams.GetValue<string>("IsChenage", string.Empty) == "XH")
            {
                if (string.IsNullOrEmpty(strnoxh) && string.IsNullOrEmpty(strnoxh1))
                {
                    strdxh = "全部";
                }
                else if (!string.IsNullOrEmpty(strnoxh) && string.IsNullOrEmpty(strnoxh1))
                {
                    strdxh = string.Format("{0} 至 全部", strnoxh);
                }
                else if (string.IsNullOrEmpty(strnoxh) && !string.IsNullOrEmpty(strnoxh1))
                {
                    strdxh = string.Format("1 至 {0}", strnoxh1);
                }
                else
                {
                    strdxh = string.Format("{0} 至 {1}", strnoxh, strnoxh1);

                }
            }
            else
            {
                strdxh = "全部";
            }
            IdLable.Text = strdxh;
            this.MainForm.Controls.Add(IdLable);
            this.MainForm.SecondLeft.Items.Add(IdLable);

            //日期
            GraspLabel dateLable = new GraspLabel();
            dateLable.Name = "dateLable";
            dateLable.Label = "日期:";
            // The date range is shown whatever the mode, so in `XH` mode it shows whatever dates
            // `PageParams` holds.
            dateLable.Text = string.Format("{0} 至 {1}", this.PageParams.GetValue<string>("DateStart", string.Empty), this.PageParams.GetValue<string>("DateEnd", string.Empty));
            this.MainForm.Controls.Add(dateLable);
            this.MainForm.ThirdLeft.Items.Add(dateLable);

            GraspLabel allLable = new GraspLabel();
            allLable.Name = "allLable";
            allLable.Label = "合计凭证数:";
            // The three count labels start at "0张". Their real values are filled in by
            // `DoGridBeforeDataBind` on each bind.
            allLable.Text = "0张";
            this.MainForm.Controls.Add(allLable);
            this.MainForm.FourthLeft.Items.Add(allLable);

            GraspLabel ChargedLable = new GraspLabel();
            ChargedLable.Name = "ChargedLable";
            ChargedLable.Label = "已记账凭证:";
            ChargedLable.Text = "0张";
            this.MainForm.Controls.Add(ChargedLable);
            this.MainForm.FourthLeft.Items.Add(ChargedLable);

            GraspLabel NoChargedLable = new GraspLabel();
            NoChargedLable.Name = "NoChargedLable";
            NoChargedLable.Label = "未记账凭证:";
            NoChargedLable.Text = "0张";
            this.MainForm.Controls.Add(NoChargedLable);
            this.MainForm.FourthLeft.Items.Add(NoChargedLable);

            
            GraspButton queryBtn = new GraspButton();
            queryBtn.Name = "queryBtn";
            queryBtn.Text = "查询条件";
            // The query button opens the condition dialog, and the detail button opens the ledger
            // for the selected row.
            queryBtn.Click += new EventHandler(DoQueryClick);
            this.MainForm.Controls.Add(queryBtn);
            this.MainForm.BottomLeft.Items.Add(queryBtn);

            GraspButton DetailedBtn = new GraspButton();
            DetailedBtn.Name = "DetailedBtn";
            DetailedBtn.Text = "明细账";
            DetailedBtn.Click += new EventHandler(ShowDetailed);
            this.MainForm.Controls.Add(DetailedBtn);
            this.MainForm.BottomLeft.Items.Add(DetailedBtn);

            this.MainForm.Grid.AllowDisplayNumberFormat = false;
        }

        /// <summary>
        /// Runs before every grid bind. The counts are reset to "0张" first, so an empty result from
        /// `GetCountCollect` leaves zeros rather than the previous query's numbers. The service
        /// call is synchronous and uses the current `PageParams`.
        /// </summary>
        private void DoGridBeforeDataBind(object sender, EventArgs e)
        {

            this.MainForm.FindControl<GraspLabel>("allLable").Text = "0张";
            this.MainForm.FindControl<GraspLabel>("NoChargedLable").Text = "0张";
            this.MainForm.FindControl<GraspLabel>("ChargedLable").Text = "0张";
            IList dt = Service.GetCountCollect(this.PageParams);
            if (dt.Count > 0)
            {
                // Only the first row is read. Each count is taken as a string with "0" as the
                // default, so a missing field still shows "0张".
                IHashObject hasobj = (IHashObject)dt[0];
                this.MainForm.FindControl<GraspLabel>("allLable").Text = string.Format("{0}张", hasobj.GetValue<string>("allnum", "0"));
                this.MainForm.FindControl<GraspLabel>("NoChargedLable").Text = string.Format("{0}张", hasobj.GetValue<string>("nocharged", "0"));
                this.MainForm.FindControl<GraspLabel>("ChargedLable").Text = string.Format("{0}张", hasobj.GetValue<string>("charged", "0"));
            }
        }
        /// <summary>
        /// 科目明细帐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowDetailed(object sender, EventArgs e)
        {
            // With no selected row the button does nothing.
            IHashObject hasobj = this.MainForm.Grid.SelectedRowData;
            if (hasobj == null)
            {
                return;
            }
            string ftypeId = hasobj.GetValue<string>("ftypeid", string.Empty);
            string parId = hasobj.GetValue<string>("parid", string.Empty);
            // The full name is looked up in the base-info cache only to build the message below.
            string strfulname = AppUtilsClient.GetbaseInfoCach("ftype", ftypeId).GetValue<string>("ffullname");
            // Per the message text, a subject whose `ftypeid` is exactly 5 characters long is not
            // to be opened in the ledger. `UIUtils.CheckError` decides what happens when the
            // condition is met.
            UIUtils.CheckError(ftypeId.Length == 5, string.Format("不能查看{0}的明细账，请重新选择科目", strfulname));
            // A separate visibility right (1420) on the ledger is checked. Without it the method
            // returns silently.
            if (!LimitUtils.Limit(1420, OperatorLimit.visible)) return;
            string ss = string.Empty;
            // `ChargeUp` is remapped to the ledger's `Account` value: "0" becomes "2", "1" becomes
            // "0", and anything else, including empty, becomes "1".
            string strmodel = this.PageParams.GetValue<string>("ChargeUp", string.Empty);
            if (strmodel == "0")
            {
                ss = "2";
            }
            else if (strmodel == "1")
            {
                ss = "0";
            }
            else
            {
                ss = "1";
            }
            IHashObject result = new HashObject();
            result["CMODE"] = "V";
            result["FtypeId"] = hasobj.GetValue<string>("ftypeid", string.Empty);
            result["PeriodStart"] = PageParams["PeriodStart"];
            result["PeriodEnd"] = PageParams["PeriodEnd"];
            result["Account"] = ss;
            // In `RQ` mode the ledger gets the date range, with both flow numbers set to "-1". Any
            // other mode, including empty, sends the `XH` range instead, with each empty bound
            // sent as "-1" and both dates sent empty.
            if (this.PageParams.GetValue<string>("IsChenage", string.Empty) == "RQ")
            {
                result["beginFlowNo"] = "-1";
                result["EndFlowNo"] = "-1";
                result["BeginDate"] = PageParams["DateStart"];
                result["EndDate"] = PageParams["DateEnd"];

            }
            else
            {
                result["beginFlowNo"] = string.IsNullOrEmpty(PageParams.GetValue<string>("XHStart", string.Empty)) ? "-1" : PageParams["XHStart"];
                result["EndFlowNo"] = string.IsNullOrEmpty(PageParams.GetValue<string>("XHEnd", string.Empty)) ? "-1" : PageParams["XHEnd"];
                result["BeginDate"] = "";
                result["EndDate"] = "";

            }
            result["VoucherType"] = PageParams["CollectSort"];
            // An `etypeid` of "00000" is passed on as an empty string; any other value is passed
            // through unchanged.
            result["EtypeId"] = PageParams.GetValue<string>("etypeid", string.Empty) == "00000" ? "" : PageParams["etypeid"];//检查是否是总账主体
            // This is built with the same format as `QueryLable`, so the ledger shows the same
            // period text.
            result["ResultProid"] = string.Format("{0}月 至 {1}月", this.PageParams.GetValue<string>("PeriodStart", string.Empty), this.PageParams.GetValue<string>("PeriodEnd", string.Empty));
            // The hash becomes the new page's `PageParams` before it opens as an MDI page.
            new SubsidiaryLedger { PageParams = result }.ExecuteMDI();
        }
        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoQueryClick(object sender, EventArgs e)
        {
            FtypeCollectInputAction action = new FtypeCollectInputAction();
            // The handler runs only when the dialog is confirmed. Cancelling leaves `PageParams`
            // and the grid unchanged.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // The dialog result is copied into `PageParams` first. The label refresh below,
                // the count lookup in `DoGridBeforeDataBind` and `ShowDetailed` all read
                // `PageParams`, not `action.result`.
                action.result.CopyTo(this.PageParams);
                IHashObject result = new HashObject();
                int periodStart, periodEnd;
                // A failed parse leaves 0, so only integers reach the `BETWEEN` fragment. For
                // example, "1" and "12" give " fn.NewYearPerid BETWEEN 1 and 12 ", and non-numeric
                // input gives "BETWEEN 0 and 0".
                int.TryParse(action.result.GetValue<string>("PeriodStart", string.Empty), out periodStart);
                int.TryParse(action.result.GetValue<string>("PeriodEnd", string.Empty), out periodEnd);
                result["Period"] = string.Format(" fn.NewYearPerid BETWEEN {0} and {1} ", periodStart, periodEnd);
                result["Collect"] = action.result.GetValue<string>("CollectSort", string.Empty);
                result["EtypeID"] = action.result.GetValue<string>("etypeid", string.Empty);
                result["FtypeID"] = action.result.GetValue<string>("ftypeid", string.Empty);
                // When `istail` is 1, `Level` is forced to "10"; otherwise the chosen `FtypeLevel`
                // string is sent.
                result["Level"] = FormatData.GetHashObject<int>(action.result, "istail", 0) == 1 ? "10" : action.result.GetValue<string>("FtypeLevel", string.Empty);
                result["IsAccount"] = action.result.GetValue<string>("ChargeUp");
                string istag = action.result.GetValue<string>("IsChenage");
                result["IsChenage"] = istag;
                // `szStart` and `szEnd` carry the voucher numbers in `XH` mode. In every other
                // mode they carry the dates.
                result["szStart"] = istag == "XH" ? action.result.GetValue<string>("XHStart") : action.result.GetValue<string>("DateStart");
                result["szEnd"] = istag == "XH" ? action.result.GetValue<string>("XHEnd") : action.result.GetValue<string>("DateEnd");

                // The grid reloads with this query hash. The labels below are then rebuilt from
                // the updated `PageParams`.
                this.MainForm.Grid.Pager.RefreshPage(result);

                #region 刷新界面条件
                // This block mirrors the label text rules in `InitPage`, so a change to one must
                // be repeated in the other.
                this.MainForm.FindControl<GraspLabel>("QueryLable").Text = string.Format("{0}月 至 {1}月", this.PageParams.GetValue<string>("PeriodStart", string.Empty), this.PageParams.GetValue<string>("PeriodEnd", string.Empty));
                //刷新凭证号
                string strnoxh = this.PageParams.GetValue<string>("XHStart", string.Empty);
                string strnoxh1 = this.PageParams.GetValue<string>("XHEnd", string.Empty);
                string strdxh = string.Empty;
                if (this.PageParams.GetValue<string>("IsChenage", string.Empty) == "XH")
                {
                    if (string.IsNullOrEmpty(strnoxh) && string.IsNullOrEmpty(strnoxh1))
                    {
                        strdxh = "全部";
                    }
                    else if (!string.IsNullOrEmpty(strnoxh) && string.IsNullOrEmpty(strnoxh1))
                    {
                        strdxh = string.Format("{0} 至 全部", strnoxh);
                    }
                    else if (string.IsNullOrEmpty(strnoxh) && !string.IsNullOrEmpty(strnoxh1))
                    {
                        strdxh = string.Format("1 至 {0}", strnoxh1);
                    }
                    else
                    {
                        strdxh = string.Format("{0} 至 {1}", strnoxh, strnoxh1);

                    }
                }
                else
                {
                    strdxh = "全部";
                }

                this.MainForm.FindControl<GraspLabel>("IdLable").Text = strdxh;
                //刷新日期
                this.MainForm.FindControl<GraspLabel>("dateLable").Text = string.Format("{0} 至 {1}", this.PageParams.GetValue<string>("DateStart", string.Empty), this.PageParams.GetValue<string>("DateEnd", string.Empty));

                #endregion
            };
            // The dialog runs modally, and the `Ok` handler above does all the work.
            action.ExecuteModal();

        }
      
    }
}
