/*
 * Binds a goods-sending statistics list form to its action object. InitializeAction looks up each
 * named control from the form layout and stores most of them in fields. It then routes the form's
 * loading event, grid events and button clicks to methods of the SendGoodsStatBtypeListAction held
 * in this.Action. The form holds no logic of its own, so every behaviour lives in that action
 * instance.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Stat
{
	public class SendGoodsStatBtypeListForm:Form
	{
		internal Label lblReport;
		internal HPanel SaleH;
		internal Label lbldata;
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal ReportAction tReport;
		internal HSpacer printPannel;
		internal Button btnLine;
		internal Button btnMx;

		protected override void InitializeAction()
		{
			this.lblReport = this.GetControl<Label>("lblReport");
			this.SaleH = this.GetControl<HPanel>("SaleH");
			this.lbldata = this.GetControl<Label>("lbldata");
			this.grid = this.GetControl<XWGrid>("grid");
			this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
			this.tReport = this.GetControl<ReportAction>("tReport");
			this.printPannel = this.GetControl<HSpacer>("printPannel");
			// __button1 is kept only as a local, so after this method its Click wiring to
			// doGridPagerRefresh cannot be reached through a field.
			Button __button1 = this.GetControl<Button>("__button1");
			this.btnLine = this.GetControl<Button>("btnLine");
			this.btnMx = this.GetControl<Button>("btnMx");
			// The explicit cast throws InvalidCastException if Action holds any other type, so
			// this form works only when paired with that action class.
			SendGoodsStatBtypeListAction action = (SendGoodsStatBtypeListAction)this.Action;
			this.Loading += new EventHandler(action.doFormLoading);
			this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			// Grid double-clicks and btnMx clicks both call doShowDetail, so a change to that
			// handler affects both paths.
			this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
			this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRending);
			__button1.Click += new EventHandler(action.doGridPagerRefresh);
			this.btnLine.Click += new EventHandler(action.doShowLine);
			this.btnMx.Click += new EventHandler(action.doShowDetail);
		}
	}
}
