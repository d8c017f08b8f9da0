/*
 * Binds the controls of a reconciliation list screen to typed fields and routes its button clicks
 * to the handlers of the form's FinancialBussinesReconciliationListAction. InitializeAction first
 * looks up each control by the same name as its field. It then casts the form's Action and
 * attaches one handler per button, so the action object holds all the behaviour and the form only
 * wires it up.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.AC
{
	public class FinancialBussinesReconciliationListForm : Form
	{
		internal TextLabel  stype;
		internal TextLabel  Fyear;
		internal TextLabel  fperiod;
		internal TextLabel  date;
		internal XWGrid  grid;
		internal ReportAction  FinancialBussinesReconciliationList;
		internal Button  btnFilter;
		internal Button  btnFinancialDetails;
		internal Button  btnBussinesDetails;
		internal Button  btnComment;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.stype = this.GetControl<TextLabel>("stype");
			this.Fyear = this.GetControl<TextLabel>("Fyear");
			this.fperiod = this.GetControl<TextLabel>("fperiod");
			this.date = this.GetControl<TextLabel>("date");
			this.grid = this.GetControl<XWGrid>("grid");
			this.FinancialBussinesReconciliationList = this.GetControl<ReportAction>("FinancialBussinesReconciliationList");
			this.btnFilter = this.GetControl<Button>("btnFilter");
			this.btnFinancialDetails = this.GetControl<Button>("btnFinancialDetails");
			this.btnBussinesDetails = this.GetControl<Button>("btnBussinesDetails");
			this.btnComment = this.GetControl<Button>("btnComment");
			// The button named __button1 is kept in a local only, because nothing outside this
			// method needs it; its one job is to start continueProc.
			Button  button1 = this.GetControl<Button>("__button1");

			FinancialBussinesReconciliationListAction act = (FinancialBussinesReconciliationListAction)this.Action;
			this.btnFilter.Click				+= act.doFilter;
			this.btnFinancialDetails.Click		+= act.doFinancialDetails;
			this.btnBussinesDetails.Click		+= act.doBussinesDetails;
			this.btnComment.Click				+= act.doComment;
			button1.Click				+= act.continueProc;
		}

	}

}
