/*
 * Runs the performance distribution summary report. Initialization shows the date range and branch
 * name taken from the page parameters and uses billtype to hide one of the two performance
 * columns. It also masks the gross-profit column when the user may not see cost prices. Row
 * actions open a line view or, for rows with no children, a detail view. Re-querying goes through
 * a modal input dialog whose saved values update the header, the column visibility and the pager.
 * A reset handler reapplies the column rule from the pager's own query params.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
    public class PerformanceDistributionCXAction : ReportBasePager<PerformanceDistributionCXForm, PerformanceDistributionCXServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname means no branch was chosen, so the header shows "所辖分支机构" in its
            // place.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            // billtype 1 hides noperformance and billtype 2 hides performance. Any other value,
            // including the default 0, leaves both columns as laid out.
            int billtypeselect = PageParams.GetValue<int>("billtype", 0);
            if (billtypeselect == 1)
            {
                Form.grid.FindColumn("noperformance").IsVisible = false;
            }
            else if (billtypeselect == 2)
            {
                Form.grid.FindColumn("performance").IsVisible = false;
            }
            SetControlValueOrText();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_YEJI_FENPEI_SUM_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_YEJI_FENPEI_SUM_PRINT;
        }
        private void SetControlValueOrText()
        {
            //毛利，根据权限设置能否查看即零售毛利、价格（明细和汇总的）
            Form.grid.FindColumn("maoli").ReplaceText = ShowCostPrice();
        }

        /// <summary>
        /// 返回成本价的替换显示文本
        /// </summary>
        /// <returns></returns>
        private string ShowCostPrice()
        {
            // Without the cost-price permission, every maoli cell is displayed as "****". With it,
            // the replace text is empty.
            return Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        public void doShowLine(object sender, EventArgs e)
        {
            // This builds a line view of the selected row through a new
            // PerformanceDistributionCXLineAction. The four string arguments are passed to the
            // traveler unchanged.
            new LineTwoTraveler("employee", "typeid", "typeid", "00001").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(PerformanceDistributionCXLineAction)));
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            var dataRow = this.Form.grid.SelectedRowData;
            if (dataRow == null) return;
            // Only rows whose sonnum is 0 open the detail page. For example, a row with sonnum 3
            // does nothing, and no selected row returns early.
            if (Convert.ToInt32(dataRow["sonnum"]) == 0)
            {
                new DetailTwoTraveler("etypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(PerformanceDistributionCXMXAction)), this.Form.Action);
            }
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            var inputAction = ObjectFactory.Create<PageAction>(typeof(PerformanceDistributionCXInputAction));
            // The comment on notre says the dialog should not refresh its SQL. The dialog receives
            // only this flag as its PageParams.
            var hash = new HashObject()
            {
                //不刷新sql语句
                {"notre",1}
            };
            inputAction.PageParams = hash;
            inputAction.ExecuteModal();
            inputAction.Form.Ok += (sender1, e1) =>
            {
                var ohash = inputAction.Form.SaveData();
                Form.startdate.Text = ohash["startdate"].ToString();
                Form.enddate.Text = ohash["enddate"].ToString();
                // The dates go both into the header labels and into the action's PageParams, so
                // later uses of PageParams see the new range.
                Form.Action.PageParams["startdate"] = ohash["startdate"].ToString();
                Form.Action.PageParams["enddate"] = ohash["enddate"].ToString();
                var billtype = ohash.GetValue<int>("billtype", 0);
                // All three columns are first made visible, so a previous billtype choice cannot
                // leave a column hidden. The rule below then hides one of them: 1 hides
                // noperformance and 2 hides performance.
                Form.grid.FindColumn("performance").IsVisible = true;
                Form.grid.FindColumn("noperformance").IsVisible = true;
                Form.grid.FindColumn("maoli").IsVisible = true;
                if (billtype == 1)
                {
                    Form.grid.FindColumn("performance").IsVisible = true;
                    Form.grid.FindColumn("noperformance").IsVisible = false;
                }
                else if (billtype == 2)
                {
                    Form.grid.FindColumn("performance").IsVisible = false;
                    Form.grid.FindColumn("noperformance").IsVisible = true;
                }
                if (string.IsNullOrEmpty(ohash.GetValue<string>("sfullname")))
                {
                    Form.stype.Text = "所辖分支机构";
                }
                else
                {
                    Form.stype.Text = ohash["sfullname"].ToString();
                }
                // The dialog's saved values become the new query for the grid.
                GridPagerRefresh.doGridPagerRefresh(ohash, null, null, Form.grid);};
        }

        public void doAfterRest(object sender, EventArgs e)
        {
            var qp = Form.grid.Pager.QueryParams.Clone();
            //单据类型
            Form.grid.FindColumn("performance").IsVisible = qp.GetValue<int>("billtype", 0) == 2 ? false : true;
            Form.grid.FindColumn("noperformance").IsVisible = qp.GetValue<int>("billtype", 0) == 1 ? false : true;
            //判断当点重置时，页面上的表格的相应列显示与否，及值显示与否
            Form.grid.Pager.Refresh(qp, () =>
                              {
                                  //刷新报表日期
                                  Form.grid.RefreshExpressionColumns();
                              });
        }

        public PerformanceDistributionCXAction(PerformanceDistributionCXForm form)
            : base(form)
        {
        }

        public PerformanceDistributionCXAction()
        {
        }

        protected override PerformanceDistributionCXForm CreateForm()
        {
            return GamlReader.LoadForm<PerformanceDistributionCXForm>("Account/PerformanceDistributionCX.gaml");
        }
    }
}
