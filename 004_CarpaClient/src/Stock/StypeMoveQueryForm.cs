/*
 * Binds a grid form's controls to fields and wires its loading, query and two detail actions to
 * StypeMoveQueryAction. Double-clicking a grid row and clicking btnPtypeDetail both call
 * doPtypeDetail, so that one handler serves two different event sources.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using Galbenia.Windows.Controls;
    using CarpaClient.Utils;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;


	public class StypeMoveQueryForm : global::Galbenia.Windows.Controls.Form
	{
		internal global::Galbenia.Windows.Controls.Label lblTitle;
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		/// <summary>
		/// PrintBtn, report and printPannel are fetched into fields but receive no handler in this
		/// method.
		/// </summary>
		internal global::Galbenia.Windows.Controls.XWPrintButton PrintBtn;
		internal global::Galbenia.Windows.Controls.ReportAction report;
		internal global::Galbenia.Windows.Controls.HSpacer printPannel;
		internal global::Galbenia.Windows.Controls.Button btnPtypeDetail;
		internal global::Galbenia.Windows.Controls.Button btnOutDetail;

		[global::System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.lblTitle = base.GetControl<global::Galbenia.Windows.Controls.Label>("lblTitle");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.PrintBtn = base.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("PrintBtn");
			this.report = base.GetControl<global::Galbenia.Windows.Controls.ReportAction>("report");
			this.printPannel = base.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
			// __button1 is a local, not a field. Its click runs doQuery, and no other member of
			// this class can refer to it by name.
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			this.btnPtypeDetail = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnPtypeDetail");
			this.btnOutDetail = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnOutDetail");
			StypeMoveQueryAction act = (StypeMoveQueryAction)base.Action;
			this.Loading += act.doLoading;
			// doPtypeDetail is attached to both grid.RowDoubleClick and btnPtypeDetail.Click. Its
			// signature must therefore fit both event types, and it must accept either sender.
			grid.RowDoubleClick += act.doPtypeDetail;
			__button1.Click += act.doQuery;
			btnPtypeDetail.Click += act.doPtypeDetail;
			btnOutDetail.Click += act.doOutDetail;
		}
	}
}
