/*
 * Pairs a group list box with a grid and four unnamed buttons, routing the add, edit, delete and
 * OK clicks and the list box's Change event to a StockGroupAction.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
	public class StockGroupForm : Form
	{
	    internal HiddenField groupidt;
	    internal HiddenField groupname;
	    internal ListBox groupid;
	    internal XWGrid grid;

	    protected override void InitializeAction()
		{
                this.groupidt = GetControl<HiddenField>("groupidt");
                this.groupname = GetControl<HiddenField>("groupname");
                this.groupid = GetControl<ListBox>("groupid");
                this.grid = GetControl<XWGrid>("grid");
                // The four buttons are told apart only by their numbered keys; __button1 to
                // __button4 map in order to doAdd, doEdit, doDel and doOk below.
                Button button1 = GetControl<Button>("__button1");
                Button button2 = GetControl<Button>("__button2");
                Button button3 = GetControl<Button>("__button3");
                Button button4 = GetControl<Button>("__button4");
                StockGroupAction mAction = (StockGroupAction)Action;

                button1.Click += new EventHandler(mAction.doAdd);
                button2.Click += new EventHandler(mAction.doEdit);
                button3.Click += new EventHandler(mAction.doDel);
                button4.Click += new EventHandler(mAction.doOk);
                this.groupid.Change+=new EventHandler(mAction.doChange);
		}
	}
}
