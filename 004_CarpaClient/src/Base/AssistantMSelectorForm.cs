/*
 * Wires a multi-select grid form to an AssistantMSelectorAction: the grid, its selection column
 * and an OK button are fetched by name and their events routed to the action.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Carpa.Silverlight.Framework;
using CarpaClient.Common;

namespace CarpaClient.Base
{
    public class AssistantMSelectorForm : Form
    {
		internal XWGrid grid;

		public AssistantMSelectorForm()
		{
		}

		protected override void InitializeAction()
		{
			grid = GetControl<XWGrid>("grid");
			MultiSelectColumn selectColumn = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			Button okButton = GetControl<Button>("__button1");

			var action = (AssistantMSelectorAction)base.Action;
			grid.RowDoubleClick += action.doDoubleClick;
			// The selection column is only a local, fetched by name so that its Change can reach
			// action.Change.
			selectColumn.Change += action.Change;
			okButton.Click += action.doOK;
		}
    }
}
