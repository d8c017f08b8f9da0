/*
 * Binds the card-type edit form's controls, from the basic settings through the cent tab and the
 * levelup panel, to internal fields. It then wires eight value events and one confirm button to
 * VipCardLxSetEditAction. Most inputs, such as typename, StartTime, EndTime and the cent number
 * editors, get no handler and are only stored.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Nvip {
	public class VipCardLxSetEditForm : Form {
		internal HiddenField ntype;
		internal TextEdit typename;
		internal NumberEdit validdate;
		internal DropDownEdit validtype;
		internal DropDownEdit discounttype;
		internal HPanel cardtypediscountpanel;
		internal NumberEdit cardtypediscount;
		internal CheckBox ifjf;
		internal TextEdit comment;
		internal TabPage cent;
		internal DropDownEdit jfgz;
		internal Label jfgzms;
		internal CheckBox VipBirthDay;
		internal NumberEdit VipBirthDayMultiple;
		internal CheckBox VipDate;
		internal DateEdit StartTime;
		internal DateEdit EndTime;
		internal NumberEdit DateMultiple;
		internal CheckBox IfCxIntegral;
		internal VPanel levelup;
		internal DropDownEdit typelevel;
		internal NumberEdit standardcent;
		internal NumberEdit deductcent;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.ntype = base.GetControl<HiddenField>("ntype");
			this.typename = base.GetControl<TextEdit>("typename");
			this.validdate = base.GetControl<NumberEdit>("validdate");
			this.validtype = base.GetControl<DropDownEdit>("validtype");
			this.discounttype = base.GetControl<DropDownEdit>("discounttype");
			this.cardtypediscountpanel = base.GetControl<HPanel>("cardtypediscountpanel");
			this.cardtypediscount = base.GetControl<NumberEdit>("cardtypediscount");
			this.ifjf = base.GetControl<CheckBox>("ifjf");
			this.comment = base.GetControl<TextEdit>("comment");
			this.cent = base.GetControl<TabPage>("cent");
			this.jfgz = base.GetControl<DropDownEdit>("jfgz");
			this.jfgzms = base.GetControl<Label>("jfgzms");
			this.VipBirthDay = base.GetControl<CheckBox>("VipBirthDay");
			this.VipBirthDayMultiple = base.GetControl<NumberEdit>("VipBirthDayMultiple");
			this.VipDate = base.GetControl<CheckBox>("VipDate");
			this.StartTime = base.GetControl<DateEdit>("StartTime");
			this.EndTime = base.GetControl<DateEdit>("EndTime");
			this.DateMultiple = base.GetControl<NumberEdit>("DateMultiple");
			this.IfCxIntegral = base.GetControl<CheckBox>("IfCxIntegral");
			this.levelup = base.GetControl<VPanel>("levelup");
			this.typelevel = base.GetControl<DropDownEdit>("typelevel");
			this.standardcent = base.GetControl<NumberEdit>("standardcent");
			this.deductcent = base.GetControl<NumberEdit>("deductcent");
			Button __button1 = base.GetControl<Button>("__button1");
			VipCardLxSetEditAction vAction = (VipCardLxSetEditAction)this.Action;
			// validdate reacts on LostFocus, while each other wired control below reacts on Change
			// or DataBind.
			this.validdate.LostFocus+=vAction.doLostFocus;
			this.discounttype.Change+=vAction.doSelectChange;
			// ifjf is the only control here with two handlers: DoJfChange on Change and OnJfbind
			// on DataBind, so code runs on both of those events.
			this.ifjf.Change+=vAction.DoJfChange;
			this.ifjf.DataBind+=vAction.OnJfbind;
			this.jfgz.Change+=vAction.doChange;
			this.VipBirthDay.Change+=vAction.doBirthChange;
			this.VipDate.Change+=vAction.doDateChange;
			this.typelevel.Change+=vAction.DoLevelChange;
			// The confirm button lives only in this local, and in this method doConfirm is wired
			// to nothing but its Click.
			__button1.Click+=vAction.doConfirm;
		}
	}
}
