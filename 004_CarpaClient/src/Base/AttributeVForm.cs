/*
 * Wires a grid-based list screen to its AttributeVAction: the grid's selection, row double-click
 * and row hover events, plus the edit button, each go to a handler on that action.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
	public class AttributeVForm : Form
	{
	    internal HiddenField parid;
	    internal Label path;
	    internal XWGrid grid;
	    internal Button btnEdit;

	    protected override void InitializeAction()
		{
                this.parid = GetControl<HiddenField>("parid");
                this.path = GetControl<Label>("path");
                this.grid = GetControl<XWGrid>("grid");
                this.btnEdit = GetControl<Button>("btnEdit");
                AttributeVAction mAction = (AttributeVAction)Action;
                grid.SelectionChanged += new EventHandler(mAction.doFzGetPath);
                // Row double-click and btnEdit both call doEdit, so a change to that handler
                // affects both entry points.
                this.grid.RowDoubleClick += new EventHandler(mAction.doEdit);
                this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(mAction.doRowMouseEnter);
                this.btnEdit.Click += new EventHandler(mAction.doEdit);
		}
	}
}
