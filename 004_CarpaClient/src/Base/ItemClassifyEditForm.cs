/*
 * Binds a classification edit form's hidden values, text, drop-down and memo inputs and its
 * buttons to fields by layout name. The one event wired is btnOk's click, which is sent to doOk on
 * the ItemClassifyEditAction.
 */
namespace CarpaClient.Base {
	using System;
	using Galbenia.Windows.Controls;
	
	
	public class ItemClassifyEditForm : Form {
		
		internal Galbenia.Windows.Controls.HiddenField nodetypeid;
		
		internal Galbenia.Windows.Controls.HiddenField sonnum;
		
		internal Galbenia.Windows.Controls.VPanel pPrint;
		
		internal Galbenia.Windows.Controls.TextEdit edUserCode;
		
		internal Galbenia.Windows.Controls.TextEdit edFullName;
		
		internal Galbenia.Windows.Controls.DropDownEdit attribute;
		
		internal Galbenia.Windows.Controls.MemoEdit edComment;
		
		internal Galbenia.Windows.Controls.Button btnOk;
		
		internal Galbenia.Windows.Controls.CloseButton closebtn;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			// Each GetControl key equals its field name, so renaming a control in the layout means
			// changing the string here as well.
			this.nodetypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("nodetypeid");
			this.sonnum = this.GetControl<Galbenia.Windows.Controls.HiddenField>("sonnum");
			this.pPrint = this.GetControl<Galbenia.Windows.Controls.VPanel>("pPrint");
			this.edUserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edUserCode");
			this.edFullName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edFullName");
			this.attribute = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("attribute");
			this.edComment = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("edComment");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			this.closebtn = this.GetControl<Galbenia.Windows.Controls.CloseButton>("closebtn");
			// The cast needs base.Action to be an ItemClassifyEditAction. A non-null action of
			// another type throws InvalidCastException before doOk is attached.
			ItemClassifyEditAction action = ((ItemClassifyEditAction)(base.Action));
			this.btnOk.Click += new System.EventHandler(action.doOk);
		}
	}
}
