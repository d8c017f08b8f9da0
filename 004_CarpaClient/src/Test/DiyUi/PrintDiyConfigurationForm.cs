/*
 * Looks up a grid, labels for the count and price totals and an order id, text labels, a print
 * button, a report action and a close button into fields. Unlike the SelneFen forms, it sits in
 * CarpaClient.Test.DiyUi and binds no events in InitializeAction, so the controls are only
 * assigned.
 */
using System;
namespace CarpaClient.Test.DiyUi
{
	public class PrintDiyConfigurationForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.XWGrid diygrid;
	    internal  Galbenia.Windows.Controls.Label counttotal;
	    internal  Galbenia.Windows.Controls.Label pricetotal;
	    internal  Galbenia.Windows.Controls.TextLabel checke;
	    internal  Galbenia.Windows.Controls.TextLabel efullname;
	    internal  Galbenia.Windows.Controls.TextLabel comment;
	    internal  Galbenia.Windows.Controls.Label IndexOrderId;
	    internal  Galbenia.Windows.Controls.XWPrintButton btnPrint;
	    /// <summary>
	    /// printdiyconfiguration is a ReportAction control, fetched like the rest but not tied to
	    /// btnPrint in this method.
	    /// </summary>
	    internal  Galbenia.Windows.Controls.ReportAction printdiyconfiguration;
	    internal  Galbenia.Windows.Controls.CloseButton closebtn;
	protected override void InitializeAction()
	{
		this.diygrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("diygrid");
		this.counttotal = base.GetControl<Galbenia.Windows.Controls.Label>("counttotal");
		this.pricetotal = base.GetControl<Galbenia.Windows.Controls.Label>("pricetotal");
		this.checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("checke");
		this.efullname = base.GetControl<Galbenia.Windows.Controls.TextLabel>("efullname");
		this.comment = base.GetControl<Galbenia.Windows.Controls.TextLabel>("comment");
		this.IndexOrderId = base.GetControl<Galbenia.Windows.Controls.Label>("IndexOrderId");
		this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
		this.printdiyconfiguration = base.GetControl<Galbenia.Windows.Controls.ReportAction>("printdiyconfiguration");
		this.closebtn = base.GetControl<Galbenia.Windows.Controls.CloseButton>("closebtn");
		
		// No subscriptions follow the cast, but it still throws InvalidCastException if Action
		// holds a type other than PrintDiyConfigurationAction.
		PrintDiyConfigurationAction action = (PrintDiyConfigurationAction)this.Action;
	}
	}
}
