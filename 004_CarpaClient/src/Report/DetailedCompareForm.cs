/*
 * Resolves the DetailedCompare report's labels and two grids, PhysicalGrid and StockGrid, each
 * with its own print button and ReportAction. DetailedCompareAction receives the form's Loading
 * event, the Screening click and both print clicks. XWPrint goes to DoPhysicalPrint and XWPrint1
 * to DoStockPrint, so this pairing by suffix has to be kept if controls are renamed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaServer.Proxy;
using Newtonsoft.Json.Linq;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Report
{
	public class DetailedCompareForm : Form
	{
		#region Constructors

		public DetailedCompareForm():base()
		{
		}

		#endregion

		#region UI Elements

		internal Label StartTime;
		internal Label EndTime;
		internal Label Product;
		internal Label Ktype;
		internal ImageButton Screening;
		internal Label PhysicalRemain;
		internal XWGrid PhysicalGrid;
		internal GraspXWPrintButton XWPrint;
		internal ReportAction PrintReport;
		internal Label StockRemain;
		internal XWGrid StockGrid;
		internal GraspXWPrintButton XWPrint1;
		internal ReportAction PrintReport1;

		protected override void InitializeAction()
		{
			StartTime	= GetControl<Label>("StartTime");
			EndTime	= GetControl<Label>("EndTime");
			Product	= GetControl<Label>("Product");
			Ktype	= GetControl<Label>("Ktype");
			Screening	= GetControl<ImageButton>("Screening");
			PhysicalRemain	= GetControl<Label>("PhysicalRemain");
			PhysicalGrid	= GetControl<XWGrid>("PhysicalGrid");
			XWPrint	= GetControl<GraspXWPrintButton>("XWPrint");
			PrintReport	= GetControl<ReportAction>("PrintReport");
			StockRemain	= GetControl<Label>("StockRemain");
			StockGrid	= GetControl<XWGrid>("StockGrid");
			XWPrint1	= GetControl<GraspXWPrintButton>("XWPrint1");
			PrintReport1	= GetControl<ReportAction>("PrintReport1");

			var _action = (DetailedCompareAction) Action;

			// Handlers are subscribed only after every control lookup above, because each +=
			// dereferences the field it names.
			this.Loading += _action.FormLoading;
			this.Screening.Click += _action.DoScreening;
			this.XWPrint.Click += _action.DoPhysicalPrint;
			this.XWPrint1.Click += _action.DoStockPrint;
		}
		#endregion
	}
}
