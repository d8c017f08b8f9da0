/*
 * Drives a trend chart page. When cost-price permission is off, initialization limits the type
 * selector to the quantity option and draws the chart at once. Radio button changes set the chart
 * mode, and zoom changes scale the chart from a 900 by 620 base. Type changes and that first draw
 * both go through doChange, which copies the page parameters and adds an optype label taken from
 * the selector. It then uses that label as the Y-axis title and refreshes the chart with the copy.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Vch.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.QP.Vch
{
    public class TrendAnalysisChartAction : PageAction<TrendAnalysisChartForm, TrendAnalysisChartServiceProxy> 
    {      

        public override void Initialize()
        {
            base.Initialize();

            // With cost-price permission, this method does not draw the chart itself.
            if (!Limit.LIMIT_CHECKCOSTPRICE)
            {
                Form.typeview.ListItems = "1=数量";
                doChange();               
            }
        }

        public void doRadioButtonListChange(object sender, EventArgs e)
        {
             // The selected value is cast straight to ChartMode, so every list item value must
             // convert to that enum or the cast throws.
             ChartMode vmode = (ChartMode)((sender as RadioButtonList).Value);
             Form.chart.Mode = vmode;
        }

        public void doZoomChange(object sender, EventArgs e)
        {
            double width = 0;
		    double height=0;
            double vvalue = Convert.ToDouble(Form.factor.SelectedText);
            width = 900* vvalue;
            height = 620 * vvalue;
            Form.chart.Height = height;
            Form.chart.Width = width;
        }

        public void doType(object sender, EventArgs e)
        {
            doChange();
        }

        public void doChange()
        {  
            // Cloning keeps optype out of the form's own page parameters, so each call starts from
            // the same base.
            IHashObject vparam = Form.PageParams.Clone();
            string vtype = Limit.LIMIT_CHECKCOSTPRICE ? "0" : "1";
            // No selection counts as "0", meaning unit price, or as "1" without cost permission;
            // every value other than "0" means quantity.
            if (Form.typeview.Value != null)
                vtype = Form.typeview.Value.ToString();
            if (vtype == "0")
            {   
                vparam["optype"] = "单价";
                Form.chart.AxisYTitle = vparam["optype"].ToString();
            }
            else
            {
                vparam["optype"] = "数量";
                Form.chart.AxisYTitle = vparam["optype"].ToString();
            }      
            // The chart reloads with the cloned parameters, optype included.
            Form.chart.Refresh(vparam);
        }

        #region Ctor
        public TrendAnalysisChartAction(TrendAnalysisChartForm form)
            : base(form)
        {
        }

        public TrendAnalysisChartAction()
        {
        }
        #endregion

        protected override TrendAnalysisChartForm CreateForm()
        {
            return GamlReader.LoadForm<TrendAnalysisChartForm>("QP/Vch/TrendAnalysisChart.gaml");
        }

    }
}
