/*
 * Opens a dialog loaded from a GAML file and closes it with an OK result when Confirm fires. It
 * adds no behavior of its own to the base initialization or the proxy.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Common.Proxy;
using System.Windows.Controls;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
	public class TGetListStyleFrmAction : PageAction<TGetListStyleFrmForm, TGetListStyleFrmServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// Confirm sets no values before closing, so the caller gets only the OK result.
		/// </summary>
		internal void Confirm(object sender, System.EventArgs e)
		{
			Form.DoOk();
		}

        public TGetListStyleFrmAction(TGetListStyleFrmForm form)
			: base(form)
		{}

		public TGetListStyleFrmAction()
			: base()
		{ }

		protected override TGetListStyleFrmForm CreateForm()
		{
			return GamlReader.LoadForm<TGetListStyleFrmForm>("Report/ReportPage/TGetListStyleFrm.gaml");
		}
	}
}
