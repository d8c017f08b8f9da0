/*
 * Connects a receivables and payables bill form to ArApAnsiBillAction. InitializeAction stores the
 * labels, grid and named buttons that GetControl returns for matching names. It then casts the
 * form's Action and subscribes action methods to grid and button events. The form only holds
 * references; all reactions to clicks, hovering, binding and row rendering run in the action.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Account
{
	public class ArApAnsiBillForm:Form
	{
		internal Label startdate;
		internal Label enddate;
		internal Label cfullname;
		internal Label artotal;
		internal Label nartotal;
		internal Label aptotal;
		internal Label naptotal;
		internal Label pretotal;
		internal Label npretotal;
		internal RFGrid grid;
		internal Button DetailShow;
		internal Button btnHiddenZero;
		internal Button btnShowZero;

		protected override void InitializeAction()
		{
			this.startdate = this.GetControl<Label>("startdate");
			this.enddate = this.GetControl<Label>("enddate");
			this.cfullname = this.GetControl<Label>("cfullname");
			this.artotal = this.GetControl<Label>("artotal");
			this.nartotal = this.GetControl<Label>("nartotal");
			this.aptotal = this.GetControl<Label>("aptotal");
			this.naptotal = this.GetControl<Label>("naptotal");
			this.pretotal = this.GetControl<Label>("pretotal");
			this.npretotal = this.GetControl<Label>("npretotal");
			this.grid = this.GetControl<RFGrid>("grid");
			Button __button1 = this.GetControl<Button>("__button1");
			this.DetailShow = this.GetControl<Button>("DetailShow");
			this.btnHiddenZero = this.GetControl<Button>("btnHiddenZero");
			this.btnShowZero = this.GetControl<Button>("btnShowZero");
			Button __button2 = this.GetControl<Button>("__button2");
			// This cast throws InvalidCastException when Action is any other type, so the form
			// only works when paired with an ArApAnsiBillAction.
			ArApAnsiBillAction action = (ArApAnsiBillAction)this.Action;
            // Row double-click and the __button1-style local __button2 click both call doShowBill,
            // so that handler is reached from two different senders.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            // The two unnamed buttons stay locals; once subscribed, this class never refers to
            // them again.
            __button1.Click += new System.EventHandler(action.doQuery);
            this.DetailShow.Click += new System.EventHandler(action.doDetailShow);
            // Hiding and showing zero rows use two buttons with separate handlers.
            this.btnHiddenZero.Click += new System.EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new System.EventHandler(action.doShowZeroQty);
            __button2.Click += new System.EventHandler(action.doShowBill);
		}
	}
}
