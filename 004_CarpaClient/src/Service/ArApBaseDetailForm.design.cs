/*
 * Fetches a title label, a panel with a text label, a grid and a print button by name; the action
 * is cast but no event is subscribed.
 */
namespace CarpaClient.Service
{
	using System;
	using Carpa;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	
	public partial class ArApBaseDetailForm : Form
	{
		internal Label labletitle;
		internal HPanel stypepanel;
		internal TextLabel stype;
		internal XWGrid grid;
		internal XWPrintButton printbtn;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.labletitle = this.GetControl<Label>("labletitle");
			this.stypepanel = this.GetControl<HPanel>("stypepanel");
			this.stype = this.GetControl<TextLabel>("stype");
			this.grid = this.GetControl<XWGrid>("grid");
			this.printbtn = this.GetControl<XWPrintButton>("printbtn");
			// The cast still runs, so a form whose Action is not an ArApBaseDetailAction throws
			// InvalidCastException here.
			ArApBaseDetailAction action = ((ArApBaseDetailAction)(this.Action));
		}
	}
}
