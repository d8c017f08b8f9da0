/*
 * Fetches the fullname and comment text boxes and the OK button by string key, and hands the OK
 * click to doOk on the form's AttributeVEditAction.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Base
{
	public class AttributeVEditForm : Form
	{
	    internal TextEdit fullname;
	    internal TextEdit comment;
	    internal Button btnOk;

	    protected override void InitializeAction()
		{
                this.fullname = GetControl<TextEdit>("fullname");
                this.comment = GetControl<TextEdit>("comment");
                this.btnOk = GetControl<Button>("btnOk");
                AttributeVEditAction mAction = (AttributeVEditAction)Action;
                this.btnOk.Click += new EventHandler(mAction.doOk);
		}
	}
}
