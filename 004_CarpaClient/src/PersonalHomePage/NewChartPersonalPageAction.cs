/*
 * Builds the personal chart home page. Initialize loads the OtherChartGM view into the expense,
 * stock and money Run panels with tags 2, 3 and 4. Through the dispatcher it then styles each
 * panel and sizes the sale and receivables child forms. GetSize splits the application host's area
 * into fixed shares for each panel, and both SetChartDetail and Setsize use it. The server's
 * CountType entries decide which charts show values in the 万 unit.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.PersonalHomePage.Proxy;
using Carpa.Collections;
using System.Windows;
using System.Windows.Controls;
using Visifire.Charts;
using CarpaClient;
using CarpaClient.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows;


namespace CarpaClient.PersonalHomePage
{
    public class NewChartPersonalPageAction : PageAction<NewChartPersonalPageForm, NewChartPersonalPageServiceProxy>
    {
        public NewChartPersonalPageAction(NewChartPersonalPageForm form)
            : base(form)
        {
        }

        public NewChartPersonalPageAction()
        {
        }

        protected override NewChartPersonalPageForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<NewChartPersonalPageForm>("PersonalHomePage/NewChartPersonalPage.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            IHashObject ara = new HashObject();
            IHashObject yearcost = new HashObject();
            IHashObject stock = new HashObject();
            yearcost["tag"] = 2;

            base.Form.ExpenseRun.Refresh(other, yearcost);
           
            stock["tag"] = 3;
            base.Form.StockRun.Refresh(other, stock);

            ara["tag"] = 4;
            base.Form.MoneyRun.Refresh(other, ara);

            // Holds one entry per panel name; a value of "1" makes SetChartDetail switch that
            // panel's value formats to 万.
            Carpa.Collections.IHashObject CountTypeHashobject = ServerContext["CountType"] as Carpa.Collections.IHashObject;//根据网格左上角的差异参数让图形显示

            // Queued on the dispatcher so that it runs after Initialize returns. The casts inside
            // expect each Run's ChildForm to be the matching chart form by then.
            base.Form.Dispatcher.BeginInvoke(() => { 
                //创建完form立刻进行调用
                SetChartDetail("ExpenseRun", "#9D4A9C", "#EAEAEA,#C2D4DE,#949FB1,#AB8465,#F27B53",CountTypeHashobject);
                SetChartDetail("StockRun", "#777F8A", "#F64649,#69D2E7,#949FB1,#4D5361", CountTypeHashobject);
                SetChartDetail("MoneyRun", "#61B9FF", "#47BFBD,#FEB45D,#F64649", CountTypeHashobject);
                Setsize();

            });
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this path is already set when
        /// Initialize passes it to Refresh.
        /// </summary>
        private string other = "~/PersonalHomePage/OtherChartGM.xaml";

        private void Setsize()
        {
            // The sale chart takes 58% of the panel width and the pie chart takes the rest minus
            // 4. Both are 30 shorter than the panel so the title fits.
            Size size = GetSize("SaleRun");
            SaleAnalysis form = null;
            form = (SaleAnalysis)this.Form.FindControl<Run>("SaleRun").ChildForm;
            form.chart.Width=size.Width*0.58;
            form.chart.Height=size.Height-30;
            form.chartpie.Width = size.Width - 4-size.Width*0.58;
            form.chartpie.Height = size.Height - 30;
            form.rootBorder.Height = size.Height;
            form.rootBorder.Width = size.Width;

            Size size2 = GetSize("ArApRun");
            ArApAnalysis form2 = null;
            form2 = (ArApAnalysis)this.Form.FindControl<Run>("ArApRun").ChildForm;
            // The receivables chart leaves 300 of the width for its gauges, and HsWidth gets 15
            // less than the chart area.
            form2.chart.Width = size2.Width - 300;
            form2.chart.Height = size2.Height - 30;
            form2.HsWidth.Width = size2.Width - 315;
            form2.rootBorder.Height = size2.Height;
            form2.rootBorder.Width = size2.Width;
        }

         /// <summary>
        /// 根据模式获取size对象
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Size GetSize(string type)
        {
            // For a 1030 by 795 host, ExpenseRun gets (1000)*0.32 = 320 wide and (600)*0.51 = 306
            // high, and SaleRun gets 680 by 306. An unknown type falls through every branch and
            // returns a zero size.
            Size size2 = Galbenia.Windows.Common.UIUtils.ApplicationHostSize;
            Size result;
            result = default(Size);
            if (type == "ExpenseRun")
            {
                result.Width = (size2.Width - 30) * 0.32;
                result.Height = (size2.Height - 195) * 0.51;
            }
            if (type == "SaleRun")
            {
                result.Width = (size2.Width - 30) * 0.68;
                result.Height = (size2.Height - 195) * 0.51;
            }
            if (type == "StockRun")
            {
                // The three lower panels share the width minus 35 in shares of 25%, 25% and 50%,
                // and they take 49% of the height.
                result.Width = (size2.Width - 35) * 0.25;
                result.Height = (size2.Height - 195) * 0.49;
            }
            if (type == "MoneyRun")
            {
                result.Width = (size2.Width - 35) * 0.25;
                result.Height = (size2.Height - 195) * 0.49;
            }
            if (type == "ArApRun")
            {
                result.Width = (size2.Width - 35) * 0.5;
                result.Height = (size2.Height - 195) * 0.49;
            }
            return result;
        }


        private void SetChartDetail(string chartRun, string Background, string ColorSetType, Carpa.Collections.IHashObject re)
        {

            // Sizes the child chart to its panel, applies the colour set and hides the legend. It
            // places the total label 50 above the panel's bottom edge.
            Size size = GetSize(chartRun);
            OtherChartGM form = null;
            form = (OtherChartGM)this.Form.FindControl<Run>(chartRun).ChildForm;
            form.chart.Width = size.Width;
            form.chart.Height = size.Height - 30;
            form.rootBorder.Height = size.Height;
            form.rootBorder.Width = size.Width;
            form.chart.ColorSetType = ColorSetType;
            form.chart.ShowInLegend = false;
            form.LbTotal.Margin = new Thickness(10, size.Height - 50, 0, 0);


            // A missing key, or any value other than "1", keeps the default number formats.
            if (re.ContainsKey(chartRun))
            {
                if (re[chartRun].ToString() == "1")
                {
                    form.chart.YValueFormatString = "0.##'万'";
                    form.chart.AxesYFormatStringLeft = "#'万'";
                }

            }

            // Sets the chart type, title and form.tag value for each panel. The expense pie is
            // drawn 50 shorter than the panel rather than 30.
            if (chartRun == "ExpenseRun")
            {
                form.chart.Mode = ChartMode.Pie;
                form.tag.Value = 3;
                form.chart.Height = size.Height-50;
                form.LbTitle.Text = "本期费用TOP5数据";
                form.LbTotal.Margin = new Thickness(10, size.Height - 50, 0, 0);
            }            
            if (chartRun == "MoneyRun")
            {
                form.chart.Mode = ChartMode.NegativeBar;//资产结构
                form.tag.Value = 2;
                form.LbTitle.Text = "资产结构分布图";
            }
            if (chartRun == "StockRun")
            {
                form.tag.Value = 4;
                form.LbTitle.Text = "库存资金占用TOP5商品数据";
                form.chart.Mode = ChartMode.Bar;
            }

 
        }


        /// <summary>
        /// Reloads the sender's parent Run with an empty path and empty parameters.
        /// </summary>
        private void CloseChart(object sender, EventArgs e)
        {
            OtherChartGM form = (OtherChartGM)sender;
            Run run = form.Parent as Run;
            run.Refresh("", new HashObject());
        }

        /// <summary>
        /// Reloads the whole page form.
        /// </summary>
        private void ConfigChart(object sender, EventArgs e)
        {
            this.Form.Refresh();
        }

       
    }

}
