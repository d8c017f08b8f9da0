/*
 * Binds a settings form of twenty-two checkboxes, one HPanel and an OK button to internal fields
 * and connects the button to CheckeSkBillConfigAction. InitializeAction resolves every control by
 * its layout name, so each name passed to GetControl must match the form layout. Only btnOk gets a
 * handler. The checkboxes carry no events here, so any use of their state by the action has to go
 * through these fields.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
	public class CheckeSkBillConfigForm : Form
	{
		internal CheckBox skd;
		internal CheckBox lsd;
		internal CheckBox xsckd;
		internal CheckBox xsthd;
		internal CheckBox flzxd;
		internal CheckBox czd;
		internal CheckBox qtsrk;
		internal CheckBox gdzcbm;
		internal CheckBox wtdxjs;
		internal CheckBox xshhd;
		internal CheckBox zjghd;
		internal CheckBox wxqjd;
		internal CheckBox smwxd;
		internal CheckBox jbzxd;
		internal CheckBox bhys;
		internal CheckBox czd312;
		internal CheckBox lsthd;
		internal CheckBox gdzcjsd;
		/// <summary>
		/// combinebill is the only non-checkbox among the toggles. It sits between the named
		/// checkboxes and the four bill-numbered ones.
		/// </summary>
		internal HPanel combinebill;
		internal CheckBox bill12;
		internal CheckBox bill46;
		internal CheckBox bill424;
		internal CheckBox bill426;
		internal Button btnOk;
		protected override void InitializeAction()
		{
			this.skd = (base.GetControl<CheckBox>("skd"));
			this.lsd = (base.GetControl<CheckBox>("lsd"));
			this.xsckd = (base.GetControl<CheckBox>("xsckd"));
			this.xsthd = (base.GetControl<CheckBox>("xsthd"));
			this.flzxd = (base.GetControl<CheckBox>("flzxd"));
			this.czd = (base.GetControl<CheckBox>("czd"));
			this.qtsrk = (base.GetControl<CheckBox>("qtsrk"));
			this.gdzcbm = (base.GetControl<CheckBox>("gdzcbm"));
			this.wtdxjs = (base.GetControl<CheckBox>("wtdxjs"));
			this.xshhd = (base.GetControl<CheckBox>("xshhd"));
			this.zjghd = (base.GetControl<CheckBox>("zjghd"));
			this.wxqjd = (base.GetControl<CheckBox>("wxqjd"));
			this.smwxd = (base.GetControl<CheckBox>("smwxd"));
			this.jbzxd = (base.GetControl<CheckBox>("jbzxd"));
			this.bhys = (base.GetControl<CheckBox>("bhys"));
			this.czd312 = (base.GetControl<CheckBox>("czd312"));
			this.lsthd = (base.GetControl<CheckBox>("lsthd"));
			this.gdzcjsd = (base.GetControl<CheckBox>("gdzcjsd"));
			this.combinebill = (base.GetControl<HPanel>("combinebill"));
			this.bill12 = (base.GetControl<CheckBox>("bill12"));
			this.bill46 = (base.GetControl<CheckBox>("bill46"));
			this.bill424 = (base.GetControl<CheckBox>("bill424"));
			this.bill426 = (base.GetControl<CheckBox>("bill426"));
			this.btnOk = (base.GetControl<Button>("btnOk"));
			CheckeSkBillConfigAction action = (CheckeSkBillConfigAction)base.Action;
			// This line relies on the cast above succeeding. If the action is of another type, the
			// cast throws and no Click handler is attached.
			this.btnOk.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
