/*
 * Fetches three radio buttons and an OK button, and hands the OK click to doConfirm on a
 * PriceTypeSelAction; no change handlers are attached to the radios here, so nothing runs until OK
 * is clicked.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.PriceSet
{
	public class PriceTypeSelForm : Form
	{
	    internal RadioButton rad1;
	    internal RadioButton rad2;
	    internal RadioButton rad3;
	    internal Button btnOk;

	    protected override void InitializeAction()
		{
                this.rad1 = GetControl<RadioButton>("rad1");
                this.rad2 = GetControl<RadioButton>("rad2");
                this.rad3 = GetControl<RadioButton>("rad3");
                this.btnOk = GetControl<Button>("btnOk");
                PriceTypeSelAction mAction = (PriceTypeSelAction)Action;
                this.btnOk.Click += new EventHandler(mAction.doConfirm);
		}
	}
}
