/*
 * Binds a selector and two radio buttons into fields, then sends the single button's click to
 * VIPInputHandOutDeptAction.btnClick.
 */
#pragma warning disable 1591

namespace CarpaClient.Vip
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class VIPInputHandOutDeptForm : Form
	{
		internal XWSelectorEdit HandOutDept;
		/// <summary>
		/// rad1 and rad2 are separate RadioButton fields, and no change handler is attached to them
		/// here.
		/// </summary>
		internal RadioButton rad1;
		internal RadioButton rad2;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.HandOutDept = base.GetControl<XWSelectorEdit>("HandOutDept");
			this.rad1 = base.GetControl<RadioButton>("rad1");
			this.rad2 = base.GetControl<RadioButton>("rad2");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
		    // The cast throws if base.Action is of another type.
		    VIPInputHandOutDeptAction formAction = (VIPInputHandOutDeptAction)base.Action;
			__button1.Click += new System.EventHandler(formAction.btnClick);
        }
	}
}
#pragma warning restore 1591
