/*
 * Builds a search screen over a grid: InitializeAction fetches four hidden fields, two text boxes,
 * a path label, the grid and three buttons, then sends grid and button events to a
 * StockSearchAction. The hidden fields and text boxes get no handlers here; the string passed to
 * each GetControl is the lookup key and stays separate from the field name.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Base
{
	public class StockSearchForm : Form
	{
	    internal HiddenField enableEdit;
	    internal HiddenField parid;
	    internal HiddenField mode;
	    internal HiddenField jmtype;
	    internal TextEdit usercode;
	    internal TextEdit fullname;
	    internal Label path;
	    internal XWGrid grid;
	    internal Button btnEdit;
	    internal Button btnDel;

	    protected override void InitializeAction()
		{
                this.enableEdit = GetControl<HiddenField>("enableEdit");
                this.parid = GetControl<HiddenField>("parid");
                this.mode = GetControl<HiddenField>("mode");
                this.jmtype = GetControl<HiddenField>("jmtype");
                this.usercode = GetControl<TextEdit>("usercode");
                this.fullname = GetControl<TextEdit>("fullname");
                // The confirm button is kept only in a local, so its doConfirm subscription below
                // is the one place this class touches it.
                Button button1 = GetControl<Button>("__button1");
                this.path = GetControl<Label>("path");
                this.grid = GetControl<XWGrid>("grid");
                this.btnEdit = GetControl<Button>("btnEdit");
                this.btnDel = GetControl<Button>("btnDel");
                StockSearchAction mAction = (StockSearchAction)Action;
                this.grid.SelectionChanged += new EventHandler(mAction.doFzGetPath);
                // The grid raises NonNextLayerDoubleClick here rather than RowDoubleClick; like
                // btnEdit, it ends in doEdit.
                this.grid.NonNextLayerDoubleClick += new EventHandler(mAction.doEdit);
                this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(mAction.doRowMouseEnter);
                this.btnEdit.Click += new EventHandler(mAction.doEdit);
                this.btnDel.Click += new EventHandler(mAction.doDelete);
                button1.Click += new EventHandler(mAction.doConfirm);
		}
	}
}
