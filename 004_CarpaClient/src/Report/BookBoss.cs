/*
 * Shows a detail ledger of bills for one item over a date range, optionally with an account column
 * and a running balance. AppendGridColumns derives three fields from PageParams: refAtype (an
 * account was given), limit (amounts must be masked) and showBalance. It writes refAtype and
 * showBalance back into PageParams. InitPage and FormLoad read these fields, and the fields stay
 * false until AppendGridColumns has run. The red-reversal dropdown reloads the grid with the whole
 * PageParams, and double-click or the button opens the selected bill for viewing.
 */
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.BillRunner;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaClient.Tc;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// 明细账本，无权限时可隐藏增加、减少金额
    /// </summary>
    public class BookBoss : ReportPage<BookBossServiceProxy>
    {
        /// <summary>
        /// True when PageParams holds a non-empty atypeid; it controls the account column and feeds
        /// showBalance.
        /// </summary>
        private bool refAtype;
        private bool showBalance;
        /// <summary>
        /// True when amounts and balances must be shown as "***".
        /// </summary>
        private bool limit;

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public override int Limit()
        {
            // InitPage uses this value in its read-only report permission check.
            return 314;
        }

        /// <summary>
        /// 显示表格的相关属性
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.ConfigID = 1513;
            refAtype = PageParams.GetValue<string>("atypeid", "") != "";
            string item = PageParams.GetValue<string>("item", "");
            // Masking applies only to the three listed items, and only when the operator lacks the
            // permission. For example, "销售成本" without the permission gives true, while any other
            // item gives false.
            limit = (item == "销售成本" || item == "出库合计" || item == "入库合计")
                && !LimitUtils.Limit(403, OperatorLimit.冲行显示金额与余额, 0);
            // For example, an account with item "销售成本" gives true, but "入库合计" gives false even
            // when an account is given.
            showBalance = refAtype && item != "出库合计" && item != "入库合计";

            // These flags go into PageParams, the same dictionary that DoRedWordChange passes on
            // every refresh.
            PageParams["refAtype"] = refAtype;
            PageParams["showBalance"] = showBalance;

            IList<Column> columns = new List<Column>();

            columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            columns.Add(HHColumn.DateColumn("日期", "date", true, true));
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
            if (refAtype)
            {
                columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid", true, true));
            }
            #region 隐藏成本
            // The columns are built before being added, so ReplaceText can be set on them when
            // limit is true.
            Column increaseColumn = HHColumn.TotalColumn("增加金额", "Increase", true, true);
            Column reduceColumn = HHColumn.TotalColumn("减少金额", "Reduce", true, true);

            if (limit)
            {
                increaseColumn.ReplaceText = "***";
                reduceColumn.ReplaceText = "***";
            }
            columns.Add(increaseColumn);
            columns.Add(reduceColumn);
            #endregion

            // The "balance" column is always added, passing false where most other columns pass
            // true. FormLoad reads this field from the first row.
            columns.Add(HHColumn.TotalColumn("balance", "balance", false, true));
            if (showBalance)
            {
                // The cast to XWNumberColumn is needed to turn off expressions and sorting on the
                // running balance.
                XWNumberColumn balanceColumn = (XWNumberColumn)HHColumn.TotalColumn("余额", "Balance1", true, true);
                balanceColumn.AllowExpression = false;
                balanceColumn.AllowSort = false;
                if (limit)
                {
                    balanceColumn.ReplaceText = "***";
                }
                columns.Add(balanceColumn);
            }
            columns.Add(HHColumn.TextColumn("摘要", "COMMENT", true, true));
            return columns;
        }

        /// <summary>
        /// 进入生成页面
        /// </summary>
        protected override void InitPage()
        {
            // The permission check passes Limit() and the read-only report flag, and the form
            // closes when the check returns false.
            if (!LimitUtils.Limit(Limit(), OperatorLimit.报表_只读, 1))
            {
                // 无权进入
                MainForm.Close();
            }

            Form.Title = "明细账本";

            MainForm.BaseInfoTreeView.IsVisible = false;

            MainForm.PageTitle.Text = "明细账本";

            TextLabel timeLable = new TextLabel();
            timeLable.Label = "查询时间:";
            timeLable.Width = 200;
            timeLable.Name = "SearchTime";
            timeLable.Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("begindate"), PageParams.GetValue<string>("enddate"));
            MainForm.Controls.Add(timeLable);
            MainForm.SecondLeft.Items.Add(timeLable);

            TextLabel itemLable = new TextLabel();
            itemLable.Label = "项目:";
            itemLable.Width = 150;
            itemLable.Name = "item";
            itemLable.Text = PageParams.GetValue<string>("item", "");
            MainForm.Controls.Add(itemLable);
            MainForm.ThirdLeft.Items.Add(itemLable);

            if (showBalance)
            {
                // This label exists only when showBalance is true. FormLoad returns early
                // otherwise, so its FindControl("Allowance") never runs without the label.
                TextLabel balanceLable = new TextLabel();
                balanceLable.Name = "Allowance";
                balanceLable.Label = "此前余额:";
                balanceLable.Text = "";
                balanceLable.Width = 150;
                MainForm.Controls.Add(balanceLable);
                MainForm.ThirdLeft.Items.Add(balanceLable);
            }

            #region 红冲过滤
            DropDownEdit RedWordFilter = new DropDownEdit();//红字过滤按钮
            RedWordFilter.Label = "红冲过滤";
            // DoRedWordChange looks this control up by the name "RedWord".
            RedWordFilter.Name = "RedWord";
            RedWordFilter.DropDownStyle = DropDownStyle.DropDownList;
            RedWordFilter.SelectedIndex = 0;
            RedWordFilter.Change += DoRedWordChange;
            ListItem itemRedall_Show = new ListItem();
            itemRedall_Show.Text = "全部显示";
            itemRedall_Show.Value = "0";
            RedWordFilter.Items.Add(itemRedall_Show);
            ListItem itemShow_Noredword = new ListItem();
            itemShow_Noredword.Text = "不显示红冲单据";
            itemShow_Noredword.Value = "1";
            RedWordFilter.Items.Add(itemShow_Noredword);

            MainForm.Controls.Add(RedWordFilter);
            MainForm.ThirdRight.Items.Add(RedWordFilter);
            #endregion

            #region 查看单据
            Button billQuery = new Button();
            billQuery.Text = "查看单据";
            billQuery.Name = "billQuery";
            billQuery.Click += this.DoBillQuery;
            MainForm.Controls.Add(billQuery);
            MainForm.BottomLeft.Items.Add(billQuery);
            #endregion

            MainForm.Loaded += this.FormLoad;
            MainForm.Grid.RowDoubleClick += this.DoGridDoubleClick;
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBillQuery(object sender, System.EventArgs e)
        {
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.查看单据);

        }

        internal void DoGridDoubleClick(object sender, System.EventArgs e)
        {
            DoBillQuery(sender, e);
        }


        //修改红冲过滤查询条件
        internal void DoRedWordChange(object sender, System.EventArgs e)
        {
            var filter = PageParams;
            // Parses the selected item's Value ("0" or "1"); for these two items, that equals the
            // index.
            int selectIndex = int.Parse(MainForm.FindControl<DropDownEdit>("RedWord").Value.ToString());
            filter["filter"] = selectIndex;
            MainForm.Grid.Pager.Refresh(filter, () =>
            {
                MainForm.FindControl<DropDownEdit>("RedWord").Focus();
            });
        }

        internal void FormLoad(object sender, System.EventArgs e)
        {
            // At most one row and no selected row are treated as empty: a message is shown and the
            // form closes.
            if (MainForm.Grid.RowCount <= 1 && MainForm.Grid.SelectedRowData == null)
            {
                GraspMessageBox.Show("数据库中没有符合要求的数据");
                MainForm.Close();
                return;
            }

            if (!showBalance) { return; }
            TextLabel balanceLable = MainForm.FindControl<TextLabel>("Allowance");
            // The label is visible only when the account's cached sonnum is 0 or less; for
            // example, sonnum 3 hides it.
            balanceLable.IsVisible = System.Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("atype", PageParams.GetValue<string>("atypeid"), "sonnum")) <= 0;
            if (balanceLable.IsVisible)
            {
                // Uses the first row. When no row exists the label shows "0". Otherwise the
                // earlier balance is Balance1 minus balance; for example, 1200 minus 200 gives
                // 1000. The value is formatted and then masked as "***" when limit is true.
                var lastRowData = MainForm.Grid.FindRowData(0);
                if (lastRowData == null)
                {
                    balanceLable.Text = "0";
                    return;
                }
                decimal allowance = lastRowData.GetValue<decimal>("Balance1") - lastRowData.GetValue<decimal>("balance");
                allowance = FormatData.FormatTotal(allowance);
                balanceLable.Text = limit ? "***" : allowance.ToString();
            }
        }
    }
}
