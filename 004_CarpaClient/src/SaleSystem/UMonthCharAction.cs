/*
 * Loads the chart form from its GAML layout, sets the chart's decimal scale to 8 in Initialize,
 * and handles two events from the form. A radio button list switches the chart mode, and a save
 * action writes the chart out as an image.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;
using Carpa.Collections;
using CarpaClient.Selector;

namespace CarpaClient.SaleSystem
{
    public class UMonthCharAction : PageAction<UMonthCharForm, UMonthCharServiceProxy>
    {
        public UMonthCharAction(UMonthCharForm form)
            : base(form)
        {
        }

        public UMonthCharAction()
        {
        }

        protected override UMonthCharForm CreateForm()
        {
            return GamlReader.LoadForm<UMonthCharForm>("SaleSystem/UMonthChar.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // 设置数字刻度
           Form.chart.DecimalScale = 8;
        }

        internal void doRadioButtonListChange(object sender, EventArgs e)
        {
           var mode= (ChartMode)(sender as RadioButtonList).Value;
           // A selected Pie value is swapped for ChartMode.IPie, so this handler never assigns
           // plain Pie to the chart.
           if (mode.ToString() == "Pie")
           {
               mode = ChartMode.IPie;
           }
           Form.chart.Mode =mode;
        }

        internal void DoSaveAs(object sender, EventArgs e)
        {
            Form.chart.SaveImage();
        }
    }
}
