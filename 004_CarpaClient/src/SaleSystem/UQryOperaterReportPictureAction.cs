/*
 * Backs the operator report chart page: Initialize sets the chart's decimal scale to 8, a
 * radio-button list switches the chart between ChartMode values, and DoSaveAs exports the chart as
 * an image.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;


namespace CarpaClient.SaleSystem
{
	public class UQryOperaterReportPictureAction : PageAction<UQryOperaterReportPictureForm, UQryOperaterReportPictureServiceProxy>
	{
		public UQryOperaterReportPictureAction(UQryOperaterReportPictureForm form)
			: base(form)
		{
		}
		public UQryOperaterReportPictureAction()
			: base()
		{
		}
		public override void Initialize()
		{
			base.Initialize();

			this.Form.chart.DecimalScale = 8;
		}

		protected override UQryOperaterReportPictureForm CreateForm()
		{
			return GamlReader.LoadForm<UQryOperaterReportPictureForm>("SaleSystem/UQryOperaterReportPicture.gaml");
		}
		internal void doRadioButtonListChange(object sender, EventArgs e)
		{
			// The list's Value is cast directly to ChartMode, so each item's value must be a
			// ChartMode.
			ChartMode mode = (ChartMode)(sender as RadioButtonList).Value;
			this.Form.chart.Mode = mode;
		}

		internal void DoSaveAs(object sender, System.EventArgs e)
		{
			this.Form.chart.SaveImage();
		}
	}
}
