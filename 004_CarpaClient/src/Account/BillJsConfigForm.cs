/*
 * Binds a configuration form of many checkboxes to fields and hands its two events to
 * BillJsConfigAction. InitializeAction looks up thirty-six named checkboxes and one HPanel by
 * their layout names, so every string passed to GetControl must match the layout. Each of these
 * controls is kept in an internal field, so the action can read or set its state. An unnamed
 * checkbox is fetched only to attach doAllCheckChange to its Change event, and the OK button's
 * Click goes to doConfirm. No other control gets a handler here.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
	public class BillJsConfigForm : Form
	{
		internal CheckBox xsckd;
		internal CheckBox xsthd;
		internal CheckBox qtsrd;
		internal CheckBox gdzcbmd;
		internal CheckBox wtdxjsd;
		internal CheckBox flzxd;
		internal CheckBox jbzxd;
		internal CheckBox xshhd;
		internal CheckBox wxqjd;
		internal CheckBox zjghd;
		internal CheckBox smwxd;
		internal CheckBox vipcz;
		internal CheckBox vipcc;
		internal CheckBox skfyd;
		internal CheckBox gdzcjs;
		internal CheckBox vipcz312;
		internal CheckBox salereceipt;
		internal CheckBox ysjs;
		internal CheckBox yszj;
		/// <summary>
		/// xscombine is the only field among these toggles typed as an HPanel rather than a
		/// CheckBox, and it is looked up with that type argument.
		/// </summary>
		internal HPanel xscombine;
		internal CheckBox yhqckd;
		internal CheckBox yhqthd;
		internal CheckBox cgrkd;
		internal CheckBox cgthd;
		internal CheckBox stdxjs;
		internal CheckBox fyd;
		internal CheckBox gdzcgm;
		internal CheckBox hdjbzx;
		internal CheckBox hlhszx;
		internal CheckBox cghhd;
		internal CheckBox sxfhd;
		internal CheckBox gdzczj;
		internal CheckBox buyreceipt;
		internal CheckBox yfzj;
		internal CheckBox yfjs;
		internal CheckBox yhqrkd;
		internal CheckBox arapchange;
		internal Button btnOk;
		protected override void InitializeAction()
		{
			this.xsckd = (base.GetControl<CheckBox>("xsckd"));
			this.xsthd = (base.GetControl<CheckBox>("xsthd"));
			this.qtsrd = (base.GetControl<CheckBox>("qtsrd"));
			this.gdzcbmd = (base.GetControl<CheckBox>("gdzcbmd"));
			this.wtdxjsd = (base.GetControl<CheckBox>("wtdxjsd"));
			this.flzxd = (base.GetControl<CheckBox>("flzxd"));
			this.jbzxd = (base.GetControl<CheckBox>("jbzxd"));
			this.xshhd = (base.GetControl<CheckBox>("xshhd"));
			this.wxqjd = (base.GetControl<CheckBox>("wxqjd"));
			this.zjghd = (base.GetControl<CheckBox>("zjghd"));
			this.smwxd = (base.GetControl<CheckBox>("smwxd"));
			this.vipcz = (base.GetControl<CheckBox>("vipcz"));
			this.vipcc = (base.GetControl<CheckBox>("vipcc"));
			this.skfyd = (base.GetControl<CheckBox>("skfyd"));
			this.gdzcjs = (base.GetControl<CheckBox>("gdzcjs"));
			this.vipcz312 = (base.GetControl<CheckBox>("vipcz312"));
			this.salereceipt = (base.GetControl<CheckBox>("salereceipt"));
			this.ysjs = (base.GetControl<CheckBox>("ysjs"));
			this.yszj = (base.GetControl<CheckBox>("yszj"));
			this.xscombine = (base.GetControl<HPanel>("xscombine"));
			this.yhqckd = (base.GetControl<CheckBox>("yhqckd"));
			this.yhqthd = (base.GetControl<CheckBox>("yhqthd"));
			this.cgrkd = (base.GetControl<CheckBox>("cgrkd"));
			this.cgthd = (base.GetControl<CheckBox>("cgthd"));
			this.stdxjs = (base.GetControl<CheckBox>("stdxjs"));
			this.fyd = (base.GetControl<CheckBox>("fyd"));
			this.gdzcgm = (base.GetControl<CheckBox>("gdzcgm"));
			this.hdjbzx = (base.GetControl<CheckBox>("hdjbzx"));
			this.hlhszx = (base.GetControl<CheckBox>("hlhszx"));
			this.cghhd = (base.GetControl<CheckBox>("cghhd"));
			this.sxfhd = (base.GetControl<CheckBox>("sxfhd"));
			this.gdzczj = (base.GetControl<CheckBox>("gdzczj"));
			this.buyreceipt = (base.GetControl<CheckBox>("buyreceipt"));
			this.yfzj = (base.GetControl<CheckBox>("yfzj"));
			this.yfjs = (base.GetControl<CheckBox>("yfjs"));
			this.yhqrkd = (base.GetControl<CheckBox>("yhqrkd"));
			this.arapchange = (base.GetControl<CheckBox>("arapchange"));
			// This unnamed checkbox stays in a local variable, so the action cannot reach it
			// through a field. Its Change event handler is its only link to the action.
			CheckBox checkBox = base.GetControl<CheckBox>("__checkBox1");
			this.btnOk = (base.GetControl<Button>("btnOk"));
			// The action must be a BillJsConfigAction. The explicit cast throws
			// InvalidCastException otherwise, after the fields are filled but before either
			// handler is attached.
			BillJsConfigAction action = (BillJsConfigAction)base.Action;
			checkBox.Change += new System.EventHandler(action.doAllCheckChange);
			// btnOk is both stored in a field and wired, so the action can reach the button itself
			// as well as respond to its click.
			this.btnOk.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
