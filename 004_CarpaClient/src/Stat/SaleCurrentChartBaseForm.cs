using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 销售走势图 (Stat/SaleCurrentChartBase.gaml, opened by SaleCurrentChartQueryInputAction):
    /// the chart with its measure, mode and zoom choices and the query button, wired as
    /// SaleCurrentChartBaseAction declares its handlers.
    /// </summary>
    public class SaleCurrentChartBaseForm : Form
    {
        internal Chart chart;
        internal DropDownEdit totalType;
        internal DropDownEdit factor;

        protected override void InitializeAction()
        {
            chart = GetControl<Chart>("chart");
            totalType = GetControl<DropDownEdit>("totalType");
            RadioButtonList radioButtonList = GetControl<RadioButtonList>("__radioButtonList1");
            factor = GetControl<DropDownEdit>("factor");
            Button queryButton = GetControl<Button>("__button1");
            SaleCurrentChartBaseAction action = (SaleCurrentChartBaseAction)Action;
            totalType.Change += action.doChange;
            radioButtonList.Change += action.doRadioButtonListChange;
            factor.Change += action.doZoomChange;
            queryButton.Click += action.doGridPagerRefresh;
        }
    }
}
