/*
 * Drives the RedReasonInputForm dialog, which is loaded from its GAML layout; the confirm handler
 * ends it by calling the form's DoOk.
 */
using CarpaClientScheme;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
	public class RedReasonInputAction : PageAction<RedReasonInputForm, RedReasonInputServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
		
		/// <summary>
		/// Confirms with no checks of its own, so any validation has to live inside the form's
		/// DoOk.
		/// </summary>
		internal void DoConfirmClick(object sender, EventArgs e) {
			Form.DoOk();
		}
		
		public RedReasonInputAction(RedReasonInputForm form) : base(form) {
		}
		public RedReasonInputAction() { }
		
		protected override RedReasonInputForm CreateForm()
		{
			return GamlReader.LoadForm<RedReasonInputForm>("Report/ReportPage/RedReasonInput.gaml");
		}
		
	}
}
