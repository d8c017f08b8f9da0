#region using
using Galbenia.Windows.Controls;
#endregion

namespace CarpaClient.Account {
	public class AcTotalExpressForm : Form {
	internal HiddenField Sql;
	internal HiddenField billtype;
	internal HiddenField expressContent;
	internal ListBox Items;
	internal TextEdit Content;
	internal MemoEdit Express;
	    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction() {
		Sql = this.GetControl<HiddenField>("Sql");
		billtype = this.GetControl<HiddenField>("billtype");
		expressContent = this.GetControl<HiddenField>("expressContent");
		Items = this.GetControl<ListBox>("Items");
		Content = this.GetControl<TextEdit>("Content");
		Express = this.GetControl<MemoEdit>("Express");
		Button __button1 = this.GetControl<Button>("__button1");
		Button __button2 = this.GetControl<Button>("__button2");
		Button __button3 = this.GetControl<Button>("__button3");
		Button __button4 = this.GetControl<Button>("__button4");
		Button __button5 = this.GetControl<Button>("__button5");
		Button __button6 = this.GetControl<Button>("__button6");
		Button __button7 = this.GetControl<Button>("__button7");
		Button __button8 = this.GetControl<Button>("__button8");
		Button __button9 = this.GetControl<Button>("__button9");
		AcTotalExpressAction action = (AcTotalExpressAction)Action;
		this.Loaded += new System.EventHandler(action.doLoaded);
		this.Items.DoubleClick += new System.EventHandler(action.doAddItems);
		this.Items.Click += new System.EventHandler(action.doShow);
		__button1.Click += new System.EventHandler(action.doAddAdd);
		__button2.Click += new System.EventHandler(action.doAddsubtract);
		__button3.Click += new System.EventHandler(action.doAddS);
		__button4.Click += new System.EventHandler(action.doAddC);
		__button5.Click += new System.EventHandler(action.doAddL);
		__button6.Click += new System.EventHandler(action.doAddR);
		__button7.Click += new System.EventHandler(action.doClearExpress);
		__button8.Click += new System.EventHandler(action.doCheckExpress);
		__button9.Click += new System.EventHandler(action.doSave);
    	}
    }
}
