/*
 * Binds a type selector, a state drop-down, a discount text box and two buttons, then sends the
 * preView click to doPreView and the btnOk click to doConfirm on VipMakeCardSetAction.
 */
#pragma warning disable 1591

namespace CarpaClient.Vip
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class VipMakeCardSetForm : Form
	{
		internal XWSelectorEdit VipType;
		internal DropDownEdit state;
		/// <summary>
		/// discount is a TextEdit, not a NumberEdit, so it holds text rather than a number.
		/// </summary>
		internal TextEdit discount;
		internal Button preView;
		internal Button btnOk;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.VipType = base.GetControl<XWSelectorEdit>("VipType");
			this.state = base.GetControl<DropDownEdit>("state");
			this.discount = base.GetControl<TextEdit>("discount");
			this.preView = base.GetControl<Button>("preView");
			this.btnOk = base.GetControl<Button>("btnOk");
		    VipMakeCardSetAction formAction = (VipMakeCardSetAction)base.Action;
			this.preView.Click += new System.EventHandler(formAction.doPreView);
			this.btnOk.Click += new System.EventHandler(formAction.doConfirm);
        }
	}
}
#pragma warning restore 1591
