/*
 * Binds the area edit form's controls, including four hidden fields, two tab pages and the
 * base-info editors, to internal fields. It then wires the load, full-name change, add-custom and
 * OK events to AreaEditAction. Only four controls get handlers; the rest are only stored, where
 * code in the same assembly can reach them.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
	public class AreaEditForm : Form {
		internal HiddenField parid;
		internal HiddenField typeid;
		internal HiddenField inicanmodify;
		internal HiddenField deleted;
		internal PageControl pageControl;
		internal TabPage tabBaseinfo;
		internal VPanel baseinfo;
		internal TextEdit edUserCode;
		internal TextEdit edFullName;
		internal TextEdit edName;
		internal TextEdit edPinyin;
		internal TextEdit edLinkMan;
		internal TextEdit edTel;
		internal MemoEdit edComment;
		internal TabPage tbCostom;
		internal VPanel vpCostom;
		internal VPanel VpanelCostom;
		internal Button btnAddCustom;
		internal HSpacer hsCustom;
		internal Button btnOk;
		internal HSpacer hsp;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.parid = base.GetControl<HiddenField>("parid");
			this.typeid = base.GetControl<HiddenField>("typeid");
			this.inicanmodify = base.GetControl<HiddenField>("inicanmodify");
			this.deleted = base.GetControl<HiddenField>("deleted");
			this.pageControl = base.GetControl<PageControl>("pageControl");
			this.tabBaseinfo = base.GetControl<TabPage>("tabBaseinfo");
			this.baseinfo = base.GetControl<VPanel>("baseinfo");
			this.edUserCode = base.GetControl<TextEdit>("edUserCode");
			this.edFullName = base.GetControl<TextEdit>("edFullName");
			this.edName = base.GetControl<TextEdit>("edName");
			this.edPinyin = base.GetControl<TextEdit>("edPinyin");
			this.edLinkMan = base.GetControl<TextEdit>("edLinkMan");
			this.edTel = base.GetControl<TextEdit>("edTel");
			this.edComment = base.GetControl<MemoEdit>("edComment");
			this.tbCostom = base.GetControl<TabPage>("tbCostom");
			this.vpCostom = base.GetControl<VPanel>("vpCostom");
			this.VpanelCostom = base.GetControl<VPanel>("VpanelCostom");
			this.btnAddCustom = base.GetControl<Button>("btnAddCustom");
			this.hsCustom = base.GetControl<HSpacer>("hsCustom");
			this.btnOk = base.GetControl<Button>("btnOk");
			this.hsp = base.GetControl<HSpacer>("hsp");
			// Handlers are attached only after every lookup above, so each control field is
			// already set when its event is subscribed.
			AreaEditAction vAction = (AreaEditAction)this.Action;
			this.Loaded += vAction.doLoaded;
			// The full-name editor's Change event is the only editor event wired on this form; the
			// other text and memo editors have no handlers.
			this.edFullName.Change += vAction._fullNameExit;
			this.btnAddCustom.Click += vAction.doAddCustom;
			this.btnOk.Click += vAction.doOk;
		}
	}
}
