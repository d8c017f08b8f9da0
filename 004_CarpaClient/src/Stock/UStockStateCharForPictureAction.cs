/*
 * Shows a stock-state chart on a GAML-loaded form. The chart's decimal scale is set when the form
 * initializes. A radio list switches the chart mode, and a save command writes the chart out as an
 * image.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Stock
{
    public class UStockStateCharForPictureAction : PageAction<UStockStateCharForPictureForm, CarpaServer.Stock.Proxy.UStockStateCharForPictureServiceProxy>
    {
        public UStockStateCharForPictureAction(UStockStateCharForPictureForm form)
            : base(form)
        {
        }

        public UStockStateCharForPictureAction()
        {
        }

        protected override UStockStateCharForPictureForm CreateForm()
        {
            return GamlReader.LoadForm<UStockStateCharForPictureForm>("Stock/UStockStateCharForPicture.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.chart.DecimalScale = 8;
        }

		internal void doRadioButtonListChange(object sender, EventArgs e)
		{
		    // The sender is the radio list that raised the change, and its value is unboxed
		    // directly to ChartMode.
		    ChartMode mode = (ChartMode) ((sender as RadioButtonList).Value);
            Form.chart.Mode = mode;
		}

        internal void DoSaveAs(object sender, EventArgs e)
        {
            // All image saving is left to the chart control itself.
            Form.chart.SaveImage();
        }

    }
}
