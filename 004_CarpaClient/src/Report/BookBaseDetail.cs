/*
 * Builds a ledger-detail report page: it sets up grid columns from the page parameters, adds
 * header labels and a red-reversal filter, and opens the selected row's bill. While building
 * columns, it asks the service for totals, and the callback stores them in three decimal fields
 * that the next request sends back. InitPage hooks FormLoad to the form's Loaded event. FormLoad
 * closes an empty report or fills the prior-balance label from the first grid row. Changing the
 * filter writes it into the page parameters and refreshes the grid's pager.
 */
using System.Collections.Generic;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using Carpa.Collections;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient;
using Carpa.Net;
using CarpaServer.Query.Proxy;
using Button = Galbenia.Windows.Controls.Button;
using ListItem = Galbenia.Windows.Controls.ListItem;
namespace CarpaClient.Report
{
    public partial class BookBaseDetail : ReportPage<BookBaseDetailServiceProxy>
    {
        /// <summary>
        /// Running quantity and amount totals. They start at 0, are sent to the service in each
        /// total request, and are overwritten by GetCurrentTotal's callback.
        /// </summary>
        decimal dTotal = 0, dQty = 0, ysdTotal = 0;
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Builds the column list for the report grid. The totals request runs first, and its
        /// parameters reuse the page's filter values.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // The key names here, lower-case plus "select", are what the service reads. The three
            // total fields are copied in now, so the request carries whatever values the previous
            // callback left, or 0 on the first call.
            IHashObject exParam = new Carpa.Collections.HashObject();
            exParam["select"] = "ATYPE";    //区分总账OR明细帐标记值 
            exParam["atypeid"] = PageParams.GetValue<string>("atypeid");
            exParam["ptypeid"] = PageParams.GetValue<string>("ptypeid");
            exParam["btypeid"] = PageParams.GetValue<string>("btypeid");
            exParam["etypeid"] = PageParams.GetValue<string>("etypeid");
            exParam["enddate"] = PageParams.GetValue<string>("enddate");
            exParam["operator"] = PageParams.GetValue<string>("operator");
            exParam["dqty"] = dQty;
            exParam["dtotal"] = dTotal;
            exParam["ysdtotal"] = ysdTotal;
            GetCurrentTotal(exParam);
            MainForm.Grid.ConfigID = 446;
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            columns.Add(HHColumn.DateColumn("日期", "date", true, true));
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid", true, true));
            // A modldeno of 279 adds the btype column here and the DCOMMENT text column further
            // down. A value of 282 adds only COMMENT1. Any other value gets neither set of extras.
            if (PageParams.GetValue<int>("modldeno") == 279)
            {
                columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            }
            columns.Add(HHColumn.TotalColumn("增加金额", "Increase"));
            columns.Add(HHColumn.TotalColumn("减少金额", "Reduce"));
            // The per-row "balance" column is built with different flags from the other amount
            // columns. FormLoad subtracts it from Balance1 to get the opening balance.
            columns.Add(HHColumn.TotalColumn("balance", "balance", false, true));
            // The cast assumes TotalColumn returns an XWNumberColumn and throws otherwise.
            // Balance1 is a running balance, so expressions are turned off here and InitPage turns
            // sorting off.
            XWNumberColumn balanceCloumn = (XWNumberColumn)HHColumn.TotalColumn("余额", "Balance1");
            balanceCloumn.AllowExpression = false;
            columns.Add(balanceCloumn);
            columns.Add(HHColumn.TextColumn("摘要", "COMMENT"));
            if (PageParams.GetValue<int>("modldeno") == 279)
            {
                columns.Add(HHColumn.TextColumn("附加说明", "DCOMMENT"));
            }
            if (PageParams.GetValue<int>("modldeno") == 282)
            {
                columns.Add(HHColumn.TextColumn("单据备注", "COMMENT1"));
            }
            return columns;
        }
        /// <summary>
        /// The same permission id that InitPage checks for view rights.
        /// </summary>
        public override int Limit()
        {
            return 314;
        }

        protected override void InitPage()
        {
            // Without view permission on 314 the form is closed.
            if (!LimitUtils.Limit(314, OperatorLimit.View))
            {
                MainForm.Close();
            }
            Form.Title = "明细账本";
            //控件初始化
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.PageTitle.Text = "明细账本";
            TextLabel label = new TextLabel()
            {
                Label = "查询时间:",
                Width = 200,
                Name = "SearchTime",
                Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("begindate"), PageParams.GetValue<string>("enddate"))
            };
            MainForm.Controls.Add(label);
            MainForm.SecondLeft.Items.Add(label);


            TextLabel label1 = new TextLabel()
            {
                Label = "会计科目:",
                Width = 150,
                Name = "Atype",
                Text = PageParams.GetValue<string>("afullname")
            };
            MainForm.Controls.Add(label1);
            MainForm.ThirdLeft.Items.Add(label1);

            
            TextLabel allowanceLabel = new TextLabel()
            {
                Name = "Allowance",
                Label = "此前余额:",
                Text = "",
                Width = 150
            };
            MainForm.Controls.Add(allowanceLabel);
            MainForm.ThirdLeft.Items.Add(allowanceLabel);

            // Hidden only when cmode is "g" and SysData.FixedMode is 1. In every other case the
            // user can choose to show all bills or leave out red-reversal bills.
            DropDownEdit redControl = new global::Galbenia.Windows.Controls.DropDownEdit
            {
                Label = "红冲过滤",
                Name = "RedWord",
                DropDownStyle = DropDownStyle.DropDownList,
                SelectedIndex = 0,
                IsVisible = !(this.PageParams.GetValue<string>("cmode", string.Empty) == "g" && SysData.FixedMode == 1),
            };
            redControl.Change += DoRedWordChange;
            redControl.Items.Add(new ListItem { Text = "全部显示", Value = "0" });
            redControl.Items.Add(new ListItem { Text = "不显示红冲单据", Value = "1" });
            MainForm.Controls.Add(redControl);
            MainForm.ThirdRight.Items.Add(redControl);

            Button billQuery = new Button { Text = "查看单据", Name = "billQuery" };
            //查看单据
            billQuery.Click += DoBillQuery;
            MainForm.Controls.Add(billQuery);
            MainForm.BottomLeft.Items.Add(billQuery);



            MainForm.Loaded += FormLoad;
            MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
            MainForm.Grid.FindColumn("Balance1").AllowSort = false;
        }

        /// <summary>
        /// Opens the selected row's bill read-only. Double-clicking a row goes through the same
        /// path.
        /// </summary>
        internal void DoBillQuery(object sender, System.EventArgs e)
        {
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.View, null);
        }
        internal void DoGridDoubleClick(object sender, System.EventArgs e)
        {
            DoBillQuery(sender, e);
        }
        /// <summary>
        /// Parses the selected item's Value, "0" or "1", into an int and stores it as "filter" in
        /// the page parameters before refreshing the pager with them.
        /// </summary>
        internal void DoRedWordChange(object sender, System.EventArgs e)
        {
            var param = PageParams;
            var select = int.Parse((MainForm.FindControl<DropDownEdit>("RedWord").Value).ToString());
            param["filter"] = select;
            // The refresh callback puts focus back on the drop-down, because the grid takes focus
            // when it reloads.
            this.MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(param, () =>
            {
                //刷新后将焦点再放在Control中(因为Datagrid中的autoFocus会使焦点转移)
                MainForm.FindControl<DropDownEdit>("RedWord").Focus();
            });
        }
        /// <summary>
        /// 重新加载表格时重新计算总量
        /// </summary>
        void GetCurrentTotal(IHashObject obj)
        {

            // Each returned value is read as a string. Null or empty becomes 0, and anything else
            // goes through decimal.Parse, which throws on text that is not a number.
            Service.GetTotal(obj, delegate(IHashObject list)
            {
                var _dQtyc = list.GetValue<string>("@dqty");
                var _dTotalc = list.GetValue<string>("@dtotal");
                var _ysdtotal = list.GetValue<string>("@ysdtotal");
                dQty = String.IsNullOrEmpty(_dQtyc) ? 0 : decimal.Parse(_dQtyc);
                dTotal = String.IsNullOrEmpty(_dTotalc) ? 0 : decimal.Parse(_dTotalc);
                ysdTotal = String.IsNullOrEmpty(_ysdtotal) ? 0 : decimal.Parse(_ysdtotal);
            });
        }

        internal void FormLoad(object sender, System.EventArgs e)
        {
            // When the grid has at most one row and none is selected, the report counts as empty,
            // so it shows a message and closes.
            if (MainForm.Grid.RowCount <= 1 && MainForm.Grid.SelectedRowData == null)
            {
                GraspMessageBox.Show("数据库中没有符合要求的数据");
                MainForm.Close();
                return;
            }
            // The prior-balance label shows only when the account's cached sonnum is 0 or less,
            // meaning it has no child accounts. Convert.ToInt32 turns a null cache value into 0,
            // which also shows the label.
            MainForm.FindControl<TextLabel>("Allowance").IsVisible = (Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("atype", PageParams.GetValue<string>("atypeid"), "sonnum")) > 0 ? false : true);
            if (MainForm.FindControl<TextLabel>("Allowance").IsVisible)
            {
                IHashObject firstRow = MainForm.Grid.FindRowData(0);
                if (firstRow == null)
                {
                    MainForm.FindControl<TextLabel>("Allowance").Text = "0";
                    return;
                }
                // Opening balance equals the first row's running balance minus its own movement.
                // For example, Balance1 500 and balance 120 give 380.
                decimal inceamount = FormatData.FormatTotal(firstRow.GetValue<decimal>("Balance1") - firstRow.GetValue<decimal>("balance"));
                MainForm.FindControl<TextLabel>("Allowance").Text = inceamount.ToString();
            }
        }
    }
}
