/*
 * Shows a monthly store-sales report on a paged grid, whose query is chosen in a separate input
 * dialog. Init adds a column group of five numeric sub-columns to the grid and sets the header
 * labels from PageParams, so chooseyear and choosemonth must be set before Initialize runs.
 * doSearchRefresh opens the input dialog. When that dialog reports Ok, the handler builds a query
 * from its fields, computes the month's first and last dates and day count, refreshes the grid's
 * pager with that query and updates the header labels. Summary and page-change events are passed
 * on to MultiHeadPagerEvent.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.QP.Pose.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.QP.Pose
{
    public class PosMonthSaleDetailAction : ReportBasePager<PosMonthSaleDetailForm, PosMonthSaleDetailServiceProxy>
    {
        /// <summary>
        /// Init runs before base.Initialize, so the extra column group is already in the grid when
        /// the base setup runs.
        /// </summary>
        public override void Initialize()
        {
            Init();
            // The branch name field and its label are shown only when SysData.IfSType is set.
            base.Initialize();
            (Form.StypeName).IsVisible = SysData.IfSType;
            (Form.lblStype).IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOREMONTHLYSALESANALYSISREPORT_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOREMONTHLYSALESANALYSISREPORT_PRINT;
        }

        /// <summary>
        /// The grouped column is named "Customer" and has an empty caption, so only its five
        /// children carry headers; TypeName sets how each figure is formatted (qty, total or
        /// price).
        /// </summary>
        private void Init()
        {      
            Column pc = new Column();
                pc.Caption = "";
                pc.ColumnName = "Customer";
                XWNumberColumn orderQty = new XWNumberColumn();
                orderQty.Caption = "总单数";
                orderQty.TypeName = "qty";
                pc.Children.Add(orderQty);
                XWNumberColumn orderPrice = new XWNumberColumn();
                orderPrice.Caption = "总金额";
                orderPrice.TypeName = "total";
                pc.Children.Add(orderPrice);
                XWNumberColumn orderProductQty = new XWNumberColumn();
                orderProductQty.Caption = "总数量";
                orderProductQty.TypeName = "qty";
                pc.Children.Add(orderProductQty);
                XWNumberColumn orderCustomerPrice = new XWNumberColumn();
                orderCustomerPrice.Caption = "客单价";
                orderCustomerPrice.TypeName = "price";
                pc.Children.Add(orderCustomerPrice);
                XWNumberColumn orderCustomerQty = new XWNumberColumn();
                orderCustomerQty.Caption = "客单量";
                orderCustomerQty.TypeName = "qty";
                pc.Children.Add(orderCustomerQty);          
                Form.grid.Columns.Add(pc);
     (Form.pty).Text = "本位币 基本单位";
                (Form.pty).ReportField = "报表注释";
                
                // This reads chooseyear and choosemonth straight from PageParams; if either is
                // missing, the slot is filled from null and the year or month is left blank.
                Form.queryDate .Text = string.Format("{0}年{1}月", PageParams["chooseyear"], PageParams["choosemonth"]);
        }
        internal void doShowRetailBill(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The dialog is given notre = 1 in its PageParams before it runs.
        /// </summary>
        internal void doSearchRefresh(object sender, EventArgs e)
        {
            
            var data = new HashObject();
            data["notre"] = 1;
            var action = ObjectFactory.Create<PosMonthSaleInputAction>();
            action.PageParams = data;
            action.ExecuteModal();
            // When Ok is raised, each chosen value is written both to the dialog's PageParams and
            // to a new hash. Only that new hash is passed to the pager as the query.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject original = new HashObject();
                original["chooseyear"] = action.PageParams["chooseyear"] = action.Form.ChooseYear.Value;
                original["choosemonth"] = action.PageParams["choosemonth"] = action.Form.ChooseMonth.Value;
                // The year and month arrive as objects and are turned into text here. The date
                // helpers then parse that text, so a value that is not numeric makes them throw.
                original["startdate"] = action.PageParams["startdate"] = original["startdate"] = CalMonthFirstDay(action.Form.ChooseYear.Value.ToString(), action.Form.ChooseMonth.Value.ToString());
                original["enddate"] = action.PageParams["enddate"] = original["enddate"] = CalMonthLastDay(action.Form.ChooseYear.Value.ToString(), action.Form.ChooseMonth.Value.ToString());
                original["ktypeid"] = action.PageParams["ktypeid"] = action.Form.ktypeFullName.Value;
                // An empty warehouse or branch text is replaced by a default label, so the header
                // never shows a blank name.
                original["kfullname"] = action.PageParams["kfullname"] = string.IsNullOrEmpty(action.Form.ktypeFullName.Text) ? "全部仓库" : action.Form.ktypeFullName.Text;
                original["stypeid"] = action.PageParams["stypeid"] = action.Form.stypeFullName.Value;
                original["sfullname"] = action.PageParams["sfullname"] = string.IsNullOrEmpty(action.Form.stypeFullName.Text) ? "全部分支机构" : action.Form.stypeFullName.Text;
                original["posid"] = action.PageParams["posid"] = action.Form.posFullName.Value;
                original["ptypeid"] = action.PageParams["ptypeid"] = action.Form.ptypeFullName.Value;
                // The three check boxes are stored as the strings "1" and "0", not as booleans.
                original["isretail"] = action.PageParams["isretail"] = action.Form.CheckRetail.IsChecked ? "1" : "0";
                original["isretailback"] = action.PageParams["isretailback"] = action.Form.CheckRetailBack.IsChecked ? "1" : "0";
                original["isposbill"] = action.PageParams["isposbill"] = action.Form.CheckPosBill.IsChecked ? "1" : "0";
                // For example, year 2024 and month 2 give daycount = 29.
                original["daycount"] = action.PageParams["daycount"] =
                    DateTime.DaysInMonth(Convert.ToInt32(action.Form.ChooseYear.Value.ToString()), Convert.ToInt32(action.Form.ChooseMonth.Value.ToString()));
                original["OperatorID"] = UserInfo.UserID;
                Form.queryDate.Text = string.Format("{0}年{1}月", action.PageParams["chooseyear"], action.PageParams["choosemonth"]);
                // The grid is refreshed before the two name labels are updated, so a failing
                // refresh leaves the old labels in place.
                Form.grid.Pager.Refresh(original);
                Form.StypeName.Text = original["sfullname"].ToString();
                Form.StockName.Text = original["kfullname"].ToString();
            };
        }

        /// <summary>
        /// For example, "2024" and "2" become the text "2024-2-01", which is parsed as a date and
        /// returned in the current culture's short date format.
        /// </summary>
        private string CalMonthFirstDay(string year, string month)
        {
            return Convert.ToDateTime(year + "-" + month + "-01").ToShortDateString();
        }
        /// <summary>
        /// This parses the year and month as integers to get the day count, then builds and parses
        /// "year-month-days". For example, 2024 and 2 give "2024-2-29".
        /// </summary>
        private string CalMonthLastDay(string year, string month)
        {
            int monthFirstday;
            int monthLast;

            monthFirstday = Convert.ToInt32(year);
            monthLast = Convert.ToInt32(month);
            int days = DateTime.DaysInMonth(monthFirstday, monthLast);
            return Convert.ToDateTime(year + "-" + month + "-" + days.ToString()).ToShortDateString();
        }
       
        internal void doShowDetail(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The loaded grid and the pgCustomer pager are handed to MultiHeadPagerEvent, which deals
        /// with the summary.
        /// </summary>
        internal void doSummaryLoaded(object sender, EventArgs e)
        {
            (new MultiHeadPagerEvent()).doSummaryLoaded((XWGrid)sender, Form.pgCustomer);
        }


        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }

        /// <summary>
        /// The pager that raised the event, the key "mPageNo" and the main grid are handed to
        /// MultiHeadPagerEvent.
        /// </summary>
        internal void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            (new MultiHeadPagerEvent()).doPagerIndexChanged((DataPager)sender, "mPageNo", Form.grid);
        }

        #region 构造函数
        public PosMonthSaleDetailAction(PosMonthSaleDetailForm form)
            : base(form)
        { }
        public PosMonthSaleDetailAction() { }
        #endregion
        /// <summary>
        /// The form layout is loaded from a GAML resource at a fixed relative path.
        /// </summary>
        protected override PosMonthSaleDetailForm CreateForm()
        {
            return GamlReader.LoadForm<PosMonthSaleDetailForm>("QP/Pose/PosMonthSaleDetail.gaml");
        }


    }

}
