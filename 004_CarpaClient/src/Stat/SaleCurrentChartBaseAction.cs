/*
 * Drives the sales trend chart page by sizing the chart and rebuilding its query parameters, then
 * refreshing it. The measure key "type" comes from the totalType selector: "0" or no value gives
 * 数量 (quantity), "1" gives 销售金额 (sales amount), and any other value gives 成本金额 (cost amount). The
 * same label becomes the Y axis title. The query button opens SaleCurrentChartQueryInputAction
 * modally. When that form confirms, its saved filter is copied into this action's PageParams
 * before the chart is redrawn.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Stat.Proxy;
using CarpaClient.Common;
using Galbenia.Windows.Common;
namespace CarpaClient.Stat
{
    public class SaleCurrentChartBaseAction : PageAction<SaleCurrentChartBaseForm, SaleCurrentChartBaseServiceProxy>
    {
        /// <summary>
        /// 初始化表单
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            System.Windows.Size size = UIUtils.ApplicationHostSize;
            // The height leaves 230 units of the host height for the rest of the page, so a host
            // 800 high gives a chart 570 high. The width of 900 matches the base width that
            // doZoomChange scales.
            Form.chart.Height = size.Height -230;
            Form.chart.Width = 900;

        }
        //改变数据类型事件
        public void doChange(object sender, EventArgs e)
        {
            // Starts from the page parameters and overrides only "type", so the current filter is
            // kept when just the measure changes.
            IHashObject pData = Form.PageParams.Clone();
            // With no selection the default "0" applies, which means quantity.
            string s = "0";
            if (Form.totalType.Value != null)
            s = Form.totalType.Value.ToString();
            if (s == "0")
                pData["type"] = "数量";
            else if (s == "1")
                pData["type"] = "销售金额";
            else
                pData["type"] = "成本金额";
            Form.chart.Refresh(pData);
            // The axis title is taken from the same label that was sent as "type", so the two
            // always match.
            Form.chart.AxisYTitle = (pData["type"]).ToString();

        }
        //单选按钮改变事件
        public void doRadioButtonListChange(object sender, System.EventArgs e)
        {
            // The list's Value is cast straight to ChartMode, so every item in the list must carry
            // a ChartMode value.
            ChartMode s = (ChartMode)(sender as RadioButtonList).Value;
            Form.chart.Mode = s;
        }
        //缩放切换事件
        public void doZoomChange(object sender, System.EventArgs e)
        {
            double width = 0, height = 0 ;
            // The selected text is read as a number that scales the 900 by 620 base size; for
            // example, "1.5" gives 1350 wide and 930 high.
            double factor = Convert.ToDouble(Form.factor.SelectedText);
             width= 900*factor ;
             height = 620 * factor;
            Form.chart.Height =  height;
            Form.chart.Width = width;

        }
        //数据刷新(点击查询按钮)
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            // 筛选
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SaleCurrentChartQueryInputAction));
            // notre = 1 makes the query form confirm through DoOk instead of opening a second
            // chart window.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // This runs when the query form confirms. The title falls back to 全部商品 (all products)
            // when no product name was chosen.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject pData = action.Form.SaveData();
                if (string.IsNullOrEmpty(pData.GetValue<string>("pfullname")))
                {
                    Form.chart.Title = "全部商品--销售走势图";
                }
                else
                {
                    Form.chart.Title = pData["pfullname"].ToString()+"--销售走势图";

                }
                // Uses the same measure mapping as doChange, so the measure chosen before the
                // query is kept.
                string s = "0";
                if (Form.totalType.Value != null)
                    s = Form.totalType.Value.ToString();
                if (s == "0")
                    pData["type"] = "数量";
                else if (s == "1")
                    pData["type"] = "销售金额";
                else
                    pData["type"] = "成本金额";
                // Storing the filter in PageParams before the refresh lets later actions on the
                // page reuse it.
                pData.CopyTo(this.PageParams);
                Form.chart.Refresh(pData);
                Form.chart.AxisYTitle = (pData["type"]).ToString();
            };
        }
        /// <summary>
        /// 构造器，方便从基类派生类
        /// </summary>
        public SaleCurrentChartBaseAction(SaleCurrentChartBaseForm form)
            : base(form) {
           
        }

        public SaleCurrentChartBaseAction()
        {
        }

        /// <summary>
        /// 创建form表单（协调form方法，用于框架）
        /// </summary>
        protected override SaleCurrentChartBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SaleCurrentChartBaseForm>("Stat/SaleCurrentChartBase.gaml");
        }
    }
}
