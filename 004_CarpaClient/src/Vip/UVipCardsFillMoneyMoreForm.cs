/*
 * Binds the inputs of a form with two hidden fields, text, memo and number edits and two
 * selectors, and sends the OK and cancel clicks to UVipCardsFillMoneyMoreAction. doConfirm handles
 * btnok, and doClose handles btncancel. The fields are internal, so code in the assembly can read
 * the entered values.
 */
#pragma warning disable 1591

namespace CarpaClient.Vip
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class UVipCardsFillMoneyMoreForm : Form
	{
		/// <summary>
		/// viplist and VIPCZ_YXFSCZ are hidden fields; they hold values without showing them.
		/// </summary>
		internal HiddenField viplist;
		internal HiddenField VIPCZ_YXFSCZ;
		internal TextEdit vipno;
		internal MemoEdit fillmess;
		internal NumberEdit je;
		internal XWSelectorEdit Branch;
		internal XWSelectorEdit sAtype;
		internal TextEdit bz;
		internal Button btnok;
		internal Button btncancel;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
            this.viplist = base.GetControl<HiddenField>("viplist");
			this.VIPCZ_YXFSCZ = base.GetControl<HiddenField>("VIPCZ_YXFSCZ");
			this.vipno = base.GetControl<TextEdit>("vipno");
			this.fillmess = base.GetControl<MemoEdit>("fillmess");
			// je is a NumberEdit, so this input is numeric, unlike the text edits vipno and bz.
			this.je = base.GetControl<NumberEdit>("je");
			this.Branch = base.GetControl<XWSelectorEdit>("Branch");
			this.sAtype = base.GetControl<XWSelectorEdit>("sAtype");
			this.bz = base.GetControl<TextEdit>("bz");
			this.btnok = base.GetControl<Button>("btnok");
			this.btncancel = base.GetControl<Button>("btncancel");
		    // The cast throws if base.Action is not a UVipCardsFillMoneyMoreAction.
		    UVipCardsFillMoneyMoreAction formAction = (UVipCardsFillMoneyMoreAction)base.Action;
			this.btnok.Click += new System.EventHandler(formAction.doConfirm);
			this.btncancel.Click += new System.EventHandler(formAction.doClose);
        }
	}
}
#pragma warning restore 1591
