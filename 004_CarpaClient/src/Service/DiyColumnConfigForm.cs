/*
 * Builds the form for DiyColumnConfigAction. It fetches a bill type selector, a page control with
 * tab pages a and b, and an index grid with a text column and a selector column. It also fetches
 * in and out buttons, two detail grids and a button named __button1 kept as a local for saving.
 * The form's own Closing event goes to the action alongside the control events.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient;
using Galbenia.Windows.Controls;
using Carpa;
using CommonAttribute;

namespace CarpaClient.Service
{
	public class DiyColumnConfigForm : Form 	{
		internal XWSelectorEdit billTypeName;
		internal PageControl PC_billSet;
		internal TabPage a;
		internal XWGrid GridInex;
		internal TabPage b;
		internal Button btnIn;
		internal Button btnOut;
		internal XWGrid GridDetailIn;
		internal XWGrid GridDetailOut;
		protected override void InitializeAction()
		{
			this.billTypeName = base.GetControl<XWSelectorEdit>("billTypeName");
			this.PC_billSet = base.GetControl<PageControl>("PC_billSet");
			this.a = base.GetControl<TabPage>("a");
			this.GridInex = base.GetControl<XWGrid>("GridInex");
			TextColumn labelColumn = base.GetControl<TextColumn>("__卍GridInex卍textColumn1");
			SelectorColumn selectorColumn = base.GetControl<SelectorColumn>("__卍GridInex卍selectorColumn1");
			this.b = base.GetControl<TabPage>("b");
			this.btnIn = base.GetControl<Button>("btnIn");
			this.btnOut = base.GetControl<Button>("btnOut");
			this.GridDetailIn = base.GetControl<XWGrid>("GridDetailIn");
			this.GridDetailOut = base.GetControl<XWGrid>("GridDetailOut");
			Button saveButton = base.GetControl<Button>("__button1");
			var ac = (DiyColumnConfigAction)this.Action;
			// doCloseing receives a CancelEventArgs, whose Cancel flag is the standard way to ask
			// that closing not go ahead.
			this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(ac.doCloseing);
			this.billTypeName.Change += new EventHandler(ac.doChange);
			// The bill type selector has two hooks: SelectorInit goes to doSeleterInit and Change
			// goes to doChange.
			this.billTypeName.SelectorInit += new EventHandler<SelectorInitEventArgs>(ac.doSeleterInit);
			this.PC_billSet.Selected += new EventHandler(ac.DoChangeSelected);
			this.GridInex.AfterDataBind += new EventHandler(ac.DoDataGridAfterDataBind);
			this.GridInex.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(ac.doGridCellBeginEdit);
			// doGridChange is shared by GridInex, GridDetailIn and GridDetailOut, so any
			// difference between the grids has to come from the sender.
			this.GridInex.Change += new EventHandler(ac.doGridChange);
			labelColumn.Change += new EventHandler<ColumnChangeEventArgs>(ac.DoLabelChaned);
			selectorColumn.ButtonClick += new EventHandler<SelectorButtonClickEventArgs>(ac.DoSelect);
			// btnIn and btnOut both run doBtnInOutClick, so only the sender tells the handler
			// which button was pressed.
			this.btnIn.Click += new EventHandler(ac.doBtnInOutClick);
			this.btnOut.Click += new EventHandler(ac.doBtnInOutClick);
			this.GridDetailIn.Change += new EventHandler(ac.doGridChange);
			this.GridDetailOut.Change += new EventHandler(ac.doGridChange);
			saveButton.Click += new EventHandler(ac.save);
		}
	}
}
