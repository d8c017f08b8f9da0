/*
 * Drives the stock status report for one product, shown as a grid of quantities and amounts by
 * ktypeid level, with summary labels for sales and prices and a print report. Loading builds the
 * grid columns and the selector, and data binding loads the sales figures. DoCostLimit then masks
 * values the operator's limits do not allow, so it runs after anything that writes those labels.
 * Drilling changes the "ktypeid" page parameter and refreshes the grid's pager: a double-click
 * goes down one level, the close button goes up, and SetClostText keeps the button text in step.
 * Period "I" drops the extra quantity columns and zeroes the sales figures.
 */
using System;
using System.Collections.Generic;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Common;
namespace CarpaClient.Report
{
    //库存状况表
    public class ProdFBListAction : PageAction<ProdFBListForm, ProdFBListServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // Print design, preview editing and printing are all switched off when arightprint is
            // missing or zero. DoPrint checks the same parameter.
            if (AppUtils.IsNullOrZero(PageParams.GetValue<int>("arightprint")))
            {
                Form.PrintReport.AllowDesign = false;
                Form.PrintReport.AllowPreviewEdit=false;
                Form.PrintReport.AllowPrint = false;
            }
        }

        internal void IniGridData()
        {
            SetTile();
            ReportCommons.SetReportField(Form);
            Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(DoPrintReportGetMasterData);
            Form.limit.Value = 246;
            Form.limittype.Value = OperatorLimit.Print;
            Form.FbGrid.ConfigID = 350;
            // The base columns are always added. The three extra quantities and the virtual stock
            // formula column are added only when period is not "I", which is why DoCostLimit masks
            // "formula" only in that case.
            Form.FbGrid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8"));
            Form.FbGrid.Columns.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
            Form.FbGrid.Columns.Add(HHColumn.TotalColumn("库存金额", "total", true, true));
            if (PageParams.GetValue<string>("period") != "I")
            {
                Form.FbGrid.Columns.Add(HHColumn.QtyColumn("数量1", "jexistqty", false, true));//非进销存模式
                Form.FbGrid.Columns.Add(HHColumn.QtyColumn("数量2", "xexistqty", false, true));
                Form.FbGrid.Columns.Add(HHColumn.QtyColumn("数量3", "bakqty", false, true));
                // The expression from LoadFormula refers to the qty, jexistqty, xexistqty and
                // bakqty columns added above.
                Form.FbGrid.Columns.Add(HHColumn.ExpressionNumberColumn("虚拟库存", "formula", LoadFormula(), DitDefInfo.DitQty, "qty", true, true, true));
            }
        }

        internal void IniSelectCol()
        {
            // Only for filter "3" is the selector rebuilt from its type and mode names with one
            // unit removed. Other filters keep the selector as loaded.
            if (PageParams.GetValue<string>("filter", "0") == "3") //仓位  
            {
                GraspXWSelectorEdit fz = Form.FindControl<GraspXWSelectorEdit>("FullnameName");
                fz.Mode = GraspSelectorManager.FindSelector(fz.TypeName, fz.ModeName);
                fz.Mode.Units.Remove(SelectorUnit.早期帐);
            }
        }

        private void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            e.AddMasterField("商品名称", "report_pfullname");
            // The product name is looked up in the base info cache by ptypeid and added to the
            // event's data. A new HashObject is created when none was supplied.
            if (e.Data == null)
            {
                IHashObject adata = new HashObject();
                adata["report_pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"), "pfullname");
                e.Data = adata;
            }
            else
            {
                e.Data["report_pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"), "pfullname");
            }
        }

        #region 界面事件

        internal void DoLoading(object sender, EventArgs e)
        {
            IniGridData();
            IniSelectCol();
        }

        internal string LoadFormula()
        {
            // The stored expression may use Chinese labels, and each known label is replaced with
            // its field name; for example, "库存数量-销售订货" becomes "qty-xexistqty". An empty setting
            // falls back to "qty+jexistqty-xexistqty+bakqty".
            string formula = SysData.GetSysData("xunikucun").ToString();
            if (string.IsNullOrEmpty(formula))
            {
                formula = string.Format("{0}+{1}-{2}+{3}", "qty", "jexistqty", "xexistqty", "bakqty");
            }
            formula = formula.Replace("库存数量", "qty");
            formula = formula.Replace("进货订货", "jexistqty");
            formula = formula.Replace("销售订货", "xexistqty");
            formula = formula.Replace("草稿数量", "bakqty");

            return formula;
        }



        internal void SetTile()
        {
            string pName = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"), "pfullname").ToString();
            // A name longer than 50 characters is cut to its first 50. The same title text is
            // copied to the label.
            if (pName.Length > 50)
                pName = pName.Substring(0, 50);
            Form.Title = "当前商品全名【" + pName + "】";
            Form.Label.Text = Form.Title;
            Form.PrintReport.ReportName = "库存状况商品分布表";


        }

        internal void GetPath()
        {
            // A negative index means there is no selected row, and the path label is then left
            // unchanged.
            if (Form.FbGrid.SelectedRowIndex < 0)
            {
                return;
            }
            IHashObject drData = Form.FbGrid.SelectedRowData;
            Form.PathLabel.Text = CarpaClient.Report.GetBasicInformation.GetBaseFullPath(drData.GetValue<string>("ktypeid").ToString(), "K");
        }

        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            this.GetPath();
        }

        internal void DoPath(object sender, EventArgs e)
        {
            this.GetPath();
        }


        internal void SetClostText()
        {
            // With no selected row the button text is left as it was.
            if (Form.FbGrid.SelectedRowIndex < 0)
            {
                return;
            }

            // "00000" is the top level, where the button closes the form (退出). Any deeper level
            // makes it go up one level (返回), and DoCloseClick decides by this text.
            if (PageParams.GetValue<string>("ktypeid") == "00000")
            {
                Form.CloseBtn.Text = "退出";
            }
            else
            {
                Form.CloseBtn.Text = "返回";
            }
        }


        internal void DoAfterDataBind(object sender, EventArgs e)
        {


            // DoCostLimit runs after the sales labels are filled, so its masks overwrite the
            // loaded values.
            LoadGoodsfbData();
            DoCostLimit();




        }



        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            IHashObject drData = Form.FbGrid.SelectedRowData;
            if (drData == null)
            {
                return;
            }
            // Rows with ktypeid_sonnum of 0 or less have no child levels and are not drilled into.
            // Otherwise the row's ktypeid becomes the listed level, the grid reloads and the close
            // button text is updated.
            if (drData.GetValue<int>("ktypeid_sonnum") <= 0)
            {
                return;
            }
            PageParams["ktypeid"] = drData.GetValue<string>("ktypeid");
            Form.FbGrid.Pager.Refresh(PageParams);
            SetClostText();

        }

        internal void DoSummaryLoaded(object sender, EventArgs e)
        {
            // The quantity total is always shown, but the amount total needs limit 403.
            // DoCostLimit may then replace both with "***".
            Form.TlQty.Text = FormatData.FormatQty(Form.FbGrid.FindColumn("qty").SummaryValue).ToString();
            if (LimitUtils.Limit(403, OperatorLimit.Read, 0))
            {
                Form.TlTotal.Text = FormatData.FormatTotal(Form.FbGrid.FindColumn("total").SummaryValue).ToString();
            }
            else
            {
                Form.TlTotal.Text = "***";
            }

            DoCostLimit();
        }


        #endregion


        #region 按钮事件

        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx ho = new HelpOcx();
            ho.UseHelpChm("库存状况表");

        }

        internal void DoPrint(object sender, EventArgs e)
        {
            // Passes true to CheckError, with the no-print-permission message, when arightprint is
            // missing or zero.
            UIUtils.CheckError(AppUtils.IsNullOrZero(PageParams.GetValue<int>("arightprint")), "您没有此功能的打印权限！");
        }

        internal void DoSelectorChange(object sender, EventArgs e)
        {

            // An empty selection changes nothing. Otherwise the new product resets the list to the
            // top level "00000" and recomputes the print and read flags. It keeps period, or sets
            // it to empty, then retitles and reloads the grid.
            if (string.IsNullOrEmpty(Convert.ToString(Form.FullnameName.Value)))
            {
                return;
            }

            PageParams["ptypeid"] = Form.FullnameName.Value;
            PageParams["arightprint"] = LimitUtils.Limit(248, OperatorLimit.Print, 0) ? 1 : 0;
            PageParams["period"] = PageParams.GetValue<string>("period", string.Empty);
            if (!LimitUtils.Limit(727, OperatorLimit.Read, 0))
            {
                PageParams["norighy"] = 1;
            }
            else
            {
                PageParams["norighy"] = 0;
            }
            PageParams["ktypeid"] = "00000";
            PageParams["operator"] = UserInfo.UserID;
            SetTile();
            Form.FindControl<XWGrid>("FbGrid").Pager.Refresh(Form.PageParams);
        }


        /// <summary>
        /// ktypeid grows by 5 characters per level, so going back cuts 5 from the listed level; a
        /// 10-character id returns to its first 5, and a 5-character id goes back to "00000".
        /// </summary>
        internal void DoCloseClick(object sender, EventArgs e)
        {
            // At the top level the button closes the form; otherwise the parent level is computed
            // below. An id shorter than five characters, empty included, changes nothing before
            // the text is refreshed.
            if (Form.CloseBtn.Text == "退出")
            {
                Form.Close();
                return;
            }
            // The level to climb from is the current parent ktypeid, not the selected row's id.
            string ktypeid = Form.PageParams.GetValue<string>("ktypeid", string.Empty);
            if (ktypeid.Length == 5)
            {
                Form.PageParams["ktypeid"] = "00000";
                Form.FindControl<XWGrid>("FbGrid").Pager.Refresh(Form.PageParams);
            }
            else if (ktypeid.Length > 5)
            {

                Form.PageParams["ktypeid"] = ktypeid.Substring(0, ktypeid.Length - 5);

                Form.FindControl<XWGrid>("FbGrid").Pager.Refresh(Form.PageParams);
            }
            SetClostText();
        }
        #endregion

        #region 取消费曲线 预计销售 预计进货 今收零售
        internal void LoadGoodsfbData()
        {
            // Period "I" skips the service call and shows zeros instead.
            if (PageParams.GetValue<string>("period").ToString() == "I")
            {
                SetBuySaleDateByPerid();
                return;
            }
            IHashObject ht = new HashObject();
            // The week and month bounds come from the login date, not the current clock.
            ht["cmode"] = "R";
            ht["lvchtype"] = 17;
            ht["ptypeid"] = PageParams.GetValue<string>("ptypeid");
            ht["btypeid"] = "00000";
            ht["etypeid"] = "00000";
            ht["ktypeid"] = PageParams.GetValue<string>("ptypeid");
            ht["weekstartdate"] = StartOfTheWeek(Convert.ToDateTime(UserInfo.LoginDate)).ToString("yyyy-MM-dd");
            ht["weekenddate"] = EndOfTheWeek(Convert.ToDateTime(UserInfo.LoginDate)).ToString("yyyy-MM-dd");
            ht["monthstartdate"] = StartOfTheMonth(Convert.ToDateTime(UserInfo.LoginDate)).ToString("yyyy-MM-dd");
            ht["monthenddate"] = EndOfTheMonth(Convert.ToDateTime(UserInfo.LoginDate)).ToString("yyyy-MM-dd");

            IHashObject adata = Service.GoodsFbData(ht);
            Form.TlWeekSaleQty.Text = FormatData.FormatQty(adata.GetValue<decimal>("weekqty")).ToString();
            Form.TlWeekSaleTotal.Text = FormatData.FormatTotal(adata.GetValue<decimal>("weektotal")).ToString();
            Form.TlMonthSaleQty.Text = FormatData.FormatQty(adata.GetValue<decimal>("monthqty")).ToString();
            Form.TlMonthSaleTotal.Text = FormatData.FormatTotal(adata.GetValue<decimal>("monthtotal")).ToString();
            Form.TlYearSaleQty.Text = FormatData.FormatQty(adata.GetValue<decimal>("yearqty")).ToString();
            Form.TlYearSaleTotal.Text = FormatData.FormatTotal(adata.GetValue<decimal>("yeartotal")).ToString();
            Form.TlRecBuyPrice.Text = FormatData.FormatPrice(adata.GetValue<decimal>("recprice")).ToString();                                             //最近进货价
            Form.TlRecSalePrice.Text = FormatData.FormatPrice(adata.GetValue<decimal>("preprice1")).ToString();
        }

        public static DateTime StartOfTheWeek(DateTime someDate)
        {
            // DayOfWeek runs from Sunday 0 to Saturday 6, so subtracting that many days lands on
            // Sunday; a Wednesday (3) moves back three days. The time of day is kept.
            int intA = (int)someDate.DayOfWeek;
            if (intA == -1) intA = 6;
            TimeSpan ts = new TimeSpan(intA, 0, 0, 0);
            return someDate.Subtract(ts);
        }


        /// <summary>
        /// A Wednesday (3) moves ahead 3 days to Saturday; a Sunday moves ahead six days to
        /// Saturday.
        /// </summary>
        public static DateTime EndOfTheWeek(DateTime someDate)
        {
            int intA = (int)someDate.DayOfWeek;
            intA = 6 - intA;
            TimeSpan ts = new TimeSpan(intA, 0, 0, 0);
            return someDate.Add(ts);
        }

        public static DateTime StartOfTheMonth(DateTime someDate)
        {
            DateTime someDateTemp = someDate;
            // Day 17 gives AddDays(-16), which lands on the 1st with the time of day kept.
            return someDateTemp.AddDays(1 - someDateTemp.Day);
        }


        public static DateTime EndOfTheMonth(DateTime someDate)
        {
            DateTime dtStart = StartOfTheMonth(someDate);
            // Takes the first of the next month minus one day: a date in February gives 1 March
            // minus one, which is 28 or 29 February depending on the year.
            return dtStart.AddMonths(1).AddDays(-1);
        }

        internal void SetBuySaleDateByPerid()
        {
            Form.TlWeekSaleQty.Text = "0";
            Form.TlWeekSaleTotal.Text = "0";
            Form.TlMonthSaleQty.Text = "0";
            Form.TlMonthSaleTotal.Text = "0";
            Form.TlYearSaleQty.Text = "0";
            Form.TlYearSaleTotal.Text = "0";
            Form.TlRecBuyPrice.Text = "0";
            Form.TlRecSalePrice.Text = "0";
        }

        #endregion

        internal void DoCostLimit()
        {
            // There are three independent checks, and each only overwrites values. Without 403,
            // the total column, latest buy price and total label are masked, with the price
            // showing "0" for period "I". Without 247, the formula column is masked outside period
            // "I", where that column exists. Without 495, every summary label becomes "***",
            // overriding the earlier ones.
            if (!LimitUtils.Limit(403, OperatorLimit.Read, 0))//成本权限
            {
                ReportCommon.ReplaceToMack(Form.FbGrid, new string[] { "total" });
                if (PageParams["period"].ToString() == "I")
                {
                    Form.TlRecBuyPrice.Text = "0";
                }
                else
                {
                    Form.TlRecBuyPrice.Text = "***";
                }
                Form.TlTotal.Text = "***";

            }
            if (!LimitUtils.Limit(247, OperatorLimit.Read, 0))//非进销存模式中,没有权限查看
            {
                if (PageParams["period"].ToString() != "I")//非进销存模式
                    ReportCommon.ReplaceToMack(Form.FbGrid, new string[] { "formula" });
            }
            if (!LimitUtils.Limit(495, OperatorLimit.Read, 0))//商品过滤权限
            {
                Form.TlWeekSaleQty.Text = "***";
                Form.TlWeekSaleTotal.Text = "***";
                Form.TlMonthSaleQty.Text = "***";
                Form.TlMonthSaleTotal.Text = "***";
                Form.TlYearSaleQty.Text = "***";
                Form.TlYearSaleTotal.Text = "***";
                Form.TlRecBuyPrice.Text = "***";
                Form.TlRecSalePrice.Text = "***";
                Form.TlQty.Text = "***";
                Form.TlTotal.Text = "***";

            }
        }
        internal void DoKeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.Char;
            AppUtilsClient.SetSingleShortKey(Form.btnPanel, c);
        }

        public ProdFBListAction(ProdFBListForm form) : base(form)
        {
        }

        public ProdFBListAction()
        {
        }

        protected override ProdFBListForm CreateForm()
        {
            return GamlReader.LoadForm<ProdFBListForm>("Report/ProdFBList.gaml");
        }
    }
}
