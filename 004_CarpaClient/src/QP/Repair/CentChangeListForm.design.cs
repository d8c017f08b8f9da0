/*
 * Fetches a list form's grid, hint label and layer navigation buttons by name, and wires grid and
 * button events to a CentChangeListAction. Three buttons are held only as locals.
 */
namespace CarpaClient.QP.Repair
{
	using System;
	using Carpa;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	
	public partial class CentChangeListForm : Form
	{
		internal TextLabel hint;
		internal XWGrid grid;
		internal HSpacer printPannel;
		internal XWPrevLayerButton btnPre;
		internal XWNextLayerButton btnNext;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.hint = this.GetControl<TextLabel>("hint");
			this.grid = this.GetControl<XWGrid>("grid");
			this.printPannel = this.GetControl<HSpacer>("printPannel");
			Button __button1 = this.GetControl<Button>("__button1");
			this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
			this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
			Button __button2 = this.GetControl<Button>("__button2");
			Button __button3 = this.GetControl<Button>("__button3");
			CentChangeListAction action = ((CentChangeListAction)(this.Action));
			grid.RowMouseEnter += action.doRowMouseEnter;
			// doShowDetail serves both a grid double-click and __button3, so both paths run the
			// same handler.
			grid.NonNextLayerDoubleClick += action.doShowDetail;
			__button1.Click += action.doSearch;
			__button2.Click += action.doShowLine;
			__button3.Click += action.doShowDetail;
		}
	}
}
