/*
 * Sets up a query-and-maintain screen with a text filter, three drop-downs, a grid and six
 * buttons, and every event wired here lands on one ZalbenixQryCardTypeAction. Four of the buttons
 * are held only in locals and two in fields.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vip
{
	public class ZalbenixQryCardTypeForm : Form
	{
	    internal TextEdit typeName;
	    internal DropDownEdit cardType;
	    internal DropDownEdit discount;
	    internal DropDownEdit state;
	    internal XWGrid grid;
	    internal Button btnEdit;
	    internal Button btnStart;

	    protected override void InitializeAction()
		{
                this.typeName = GetControl<TextEdit>("typeName");
                this.cardType = GetControl<DropDownEdit>("cardType");
                this.discount = GetControl<DropDownEdit>("discount");
                this.state = GetControl<DropDownEdit>("state");
                // __button1, the first button fetched, runs doConfirm below.
                Button button1 = GetControl<Button>("__button1");
                this.grid = GetControl<XWGrid>("grid");
                Button button2 = GetControl<Button>("__button2");
                this.btnEdit = GetControl<Button>("btnEdit");
                Button button3 = GetControl<Button>("__button3");
                Button button4 = GetControl<Button>("__button4");
                this.btnStart = GetControl<Button>("btnStart");
                // The cast needs a ZalbenixQryCardTypeAction.
                ZalbenixQryCardTypeAction mAction = (ZalbenixQryCardTypeAction)Action;
                button1.Click += new EventHandler(mAction.doConfirm);
                // A grid row double-click and btnEdit both call doEdit, so either path reaches the
                // same handler.
                this.grid.RowDoubleClick += new EventHandler(mAction.doEdit);
                button2.Click += new EventHandler(mAction.doAdd);
                this.btnEdit.Click += new EventHandler(mAction.doEdit);
                // __button3 runs doDelete and __button4 runs doStop; of these three buttons, only
                // btnStart, which runs doStart, is kept in a field.
                button3.Click += new EventHandler(mAction.doDelete);
                button4.Click += new EventHandler(mAction.doStop);
                 this.btnStart.Click += new EventHandler(mAction.doStart);
		}
	}
}
