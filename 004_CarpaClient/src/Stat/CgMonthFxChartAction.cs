/*
 * Shows a monthly sales or purchase analysis as a chart whose type the user picks, with a separate
 * pair of pie-chart panels. On load the chart is sized from the host window, and the title and
 * label are chosen from the queryType and flag page parameters. The radio list switches between
 * the general chart and the pie panels. The zoom list rescales all charts from fixed base sizes.
 */
using System;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
    public class CgMonthFxChartAction : PageAction<CgMonthFxChartForm, CarpaServer.Stat.Proxy.CgMonthFxChartServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //得到当前窗口的大小
            double width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width;
            // Height is the host height less 200, and the chart then takes a further 100 off each
            // side: a 1200 by 900 host gives a 1100 by 600 chart.
            double height = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Height-200;

            //在实例化的时候设定柱状图的长宽
            base.Form.chart.Width = width-100;
            base.Form.chart.Height = height-100;

            Ini();
        }
        /// <summary>
        /// 默认的图形为柱状图，取消了设定，因为各种图代码相同，在初始化的时候做个隐藏处理，使每个图特性不同
        /// </summary>
        private void Ini()
        {
            // queryType "p" selects the product titles and any other value the unit titles; flag
            // "sale" selects sales wording and any other value purchase wording. Both parameters
            // must be present, as ToString is called on them directly.
            string queryType = PageParams["queryType"].ToString();
            string flag;
            string type = "";
            flag = PageParams["flag"].ToString();
            if (queryType == "p")
            {
                if (flag == "sale")
                    type = "商品销售月分析-图形分析";
                else
                    type = "商品采购月分析-图形分析";
                Form.lblTitle.Label="商品名称";
            }
            else
            {
                if (flag == "sale")
                    type = "单位销售月分析-图形分析";
                else
                    type = "单位采购月分析-图形分析";
                Form.lblTitle.Label = "单位名称";
            }

            
            //读取页面的标题
            Form.Title =type;
            //将当前页面的标题赋给饼图
            Form.chart.Title = type;
        }


        //Radio事件分离处理，点“其他”时，显示原本的图形切换，对饼图不产生影响
        //点饼图时，将饼图界面置顶，将其他的图形界面覆盖
        public void doRadioButtonListChange(object sender, System.EventArgs e)
        {
            //获取类型的值
            ChartMode type = (ChartMode)((EditControl)sender as RadioButtonList).Value;
            //页面切换，如果不是饼图，将原本界面置顶
            if (type.ToString() != "Pie")
            {
                // Only non-pie modes are pushed to the chart; choosing Pie leaves chart.Mode at
                // its last value and only swaps which panel is visible.
                base.Form.chart.Mode = type;
                //将饼图界面设为隐藏
                base.Form.oPie.IsVisible = true;
                base.Form.mPie.IsVisible = false;
            }
            else
            {
                //使饼图界面可见
                base.Form.oPie.IsVisible = false;
                base.Form.mPie.IsVisible = true;
            }
        }

        //设置图表缩放前期准备
        //其余图表的放大通过获取下拉菜单中的值进行缩放
        //基础数据为柱状图，可以通过原始数据的大小进行缩放
        //同时将两个饼图也进行常态化缩和放
        public void doZoomChange(object sender, System.EventArgs e)
        {
            //square可以将input_Parameter中获取的参数缩放放大
            double square = Convert.ToDouble(Form.factor.SelectedText);
            // Sizes scale from fixed bases, not from the window-derived size set in Initialize,
            // and SelectedText must parse as a number. A factor of 1.5 gives 1350 by 930 for chart
            // and mPie, and 630 by 450 for chart1 and chart2.
            Form.chart.Width = 900 * square;
            Form.chart.Height = 620 * square;
            //ormPie为单位销售/采购月分析/图形分析 饼状图界面,oPie为商品销售/采购月分析/图形分析 饼状图界面 两个界面的饼图
            //mPie为单位图形分析饼图，oPie为商品图形分析的饼图
            Form.mPie.Width = 900 * square;
            Form.mPie.Height = 620 * square;
            Form.chart1.Width=420*square;
            Form.chart1.Height=300*square;
            Form.chart2.Width=420*square;
            Form.chart2.Height=300*square;
        }
        public CgMonthFxChartAction(CgMonthFxChartForm form)
            : base(form)
        {
        }

        public CgMonthFxChartAction()
        {
        }

        protected override CgMonthFxChartForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CgMonthFxChartForm>("Stat/CgMonthFxChart.gaml");
        }

    }
}
