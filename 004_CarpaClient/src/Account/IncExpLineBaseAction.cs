/*
 * Drives a paged report for expense or income, chosen by the type page parameter. That parameter
 * picks the export and print permissions and the grid configuration. The date range passed in is
 * written as text before base initialization runs. Filtering goes through a FilterTraveler keyed
 * on atype, and a double-click opens IncExpDetailBaseAction for the selected row.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Account
{
    /// <summary>
    /// 成本费用查询分析---Iaction
    /// </summary>
    public class IncExpLineBaseAction : ReportBasePager<IncExpLineBaseForm, IncExpLineBaseServiceProxy>
    {
        public IncExpLineBaseAction(IncExpLineBaseForm form) : base(form) { }
        public IncExpLineBaseAction() { }

        public override void Initialize()
        {
            // Shows the range as "start至end"; a missing date parameter leaves that side of the
            // text blank.
            this.Form.startdate.Text = PageParams.GetValue<string>("startdate", "") + "至" + PageParams.GetValue<string>("enddate", "");
            base.Initialize();
        }

        public override bool ExportLimit()
        {
            string type = PageParams.GetValue<string>("type");
            // Only the exact value "expense" selects the expense permission; any other type value
            // falls back to the income one, and PrintLimit below follows the same rule.
            if (type == "expense")
                return Limit.LIMIT_EXPENSE_SEARCH_EXPORT;
            else
                return Limit.LIMIT_INCOME_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            string type = PageParams.GetValue<string>("type");
            if (type == "expense")
                return Limit.LIMIT_EXPENSE_SEARCH_PRINT;
            else
                return Limit.LIMIT_INCOME_SEARCH_PRINT;
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQueryCond(object sender, EventArgs e)
        {
            FilterTraveler filterTraveler = new FilterTraveler("atype");
            filterTraveler.Filter(Form.grid);
        }

        /// <summary>
        /// 双击弹出详细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, EventArgs e)
        {
            // The drill-down matches the row by atypeid/typeid and uses the variant without a date
            // range.
            new DetailTwoTraveler("atypeid", "typeid").ShowDetailNoDateRange(Form.grid,
                ObjectFactory.Create<PageAction>(typeof(IncExpDetailBaseAction)));
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public void DoLoading(object sender, EventArgs e)
        {
            string type = PageParams.GetValue<string>("type", string.Empty);
            // Here the test is on "income": it selects 10, and every other value gets 20,
            // including the empty default for a missing type.
            int configID = type == "income" ? 10 : 20;
            Form.grid.ConfigID = configID;
        }

        protected override IncExpLineBaseForm CreateForm()
        {
            return GamlReader.LoadForm<IncExpLineBaseForm>("Account/IncExpLineBase.gaml");
        }
    }
}
