/*
 * Prepares a sales quantity query form. Initialize fills the date range from SysData, from
 * MonthProcDate to CruDate, and shows the two combination bill options only when
 * SysData.CombinAtionProduct is set. doConfirm registers the default scheme before closing with
 * OK.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaClient.ReportSelectorBase;

namespace CarpaClient.Sale
{
	public class SaleQtySetAction : ReportBasePager<SaleQtySetForm, CarpaServer.Sale.Proxy.SaleQtySetServiceProxy>
	{
		public SaleQtySetAction(SaleQtySetForm form) : base(form) { }
		public SaleQtySetAction() : base() { }

		protected override SaleQtySetForm CreateForm()
		{
			return GamlReader.LoadForm<SaleQtySetForm>("Sale/SaleQtySet.gaml");
		}

		public override void Initialize() 
		{
			base.Initialize();
            Form.startdate.Text = CarpaClient.SysData.MonthProcDate;
            Form.enddate.Text = CarpaClient.SysData.CruDate;
            Form.combill.IsVisible = CarpaClient.SysData.CombinAtionProduct;
            Form.comsalebackbill.IsVisible = CarpaClient.SysData.CombinAtionProduct;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // The scheme is registered before DoOk, so it is in place when the form closes.
            schemeEvent.DefaultSchemeRegClick(true);
            Form.DoOk();
        }
	}
}
