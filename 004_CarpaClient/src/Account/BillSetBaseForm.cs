/*
 * Binds two check-box lists and a confirm button, found by name in the form's layout, to handlers
 * on the form's BillSetBaseAction. All change and confirm behaviour runs in that action, not in
 * the form.
 */
using System;

namespace CarpaClient.Account
{
	/// <summary>
	/// 单据统计/汇总基础表单
	/// </summary>
	public class BillSetBaseForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.CheckBoxList atypeid1;
		internal Galbenia.Windows.Controls.CheckBoxList atypeid2;
		internal Galbenia.Windows.Controls.Button btnOK;

		protected override void InitializeAction()
        {
            atypeid1 = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("atypeid1");
            atypeid2 = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("atypeid2");
            btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");

            // Both lists share one change handler, so a change in either one reaches the action
            // through the same method.
            atypeid1.Change += new EventHandler(((BillSetBaseAction)Action).doCheckBoxListChange);
            atypeid2.Change += new EventHandler(((BillSetBaseAction)Action).doCheckBoxListChange);
            btnOK.Click += new EventHandler(((BillSetBaseAction)Action).doConfirm);
        }
    }
}
