/*
 * Binds the day retail receiver report form to its service proxy; Initialize adds nothing to the
 * base set-up, and the form is loaded from its gaml layout.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaClient.vch;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Controls;
using CarpaClient.SysUtils;


namespace CarpaClient.SaleSystem
{
	public class UDayRetailReceiverReportAction : PageAction<UDayRetailReceiverReportForm, UDayRetailReceiverReportServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		#region 工厂创建

		public UDayRetailReceiverReportAction(UDayRetailReceiverReportForm form) : base(form) { }

		public UDayRetailReceiverReportAction() { }

		/// <summary>
		/// Used to build the form when the action is created without one; the path is relative to
		/// the gaml resource root.
		/// </summary>
		protected override UDayRetailReceiverReportForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<UDayRetailReceiverReportForm>("SaleSystem/UDayRetailReceiverReport.gaml");
		}
		#endregion
	}
}
