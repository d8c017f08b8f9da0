/*
 * Binds the account edit form's named controls to typed fields and routes their events to the
 * form's Ac_AccountEditAction, which holds the behaviour. InitializeAction first resolves each
 * control by name through GetControl, then casts Action and subscribes the handlers, so the
 * handlers can reach the controls through the fields set here. Hidden fields such as stype,
 * typeid, parid, flevel and hdacid hold values with no visible editor. The text, drop-down,
 * check-box and selector controls take user input, and several of them share one handler.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
	/// <summary>
	/// Holds only control references and event wiring; the behaviour lives in the action object
	/// reached through the inherited Action property.
	/// </summary>
	public class Ac_AccountEditForm : Form
	{
		/// <summary>
		/// Each string passed to GetControl must match a control name in the form's layout, and the
		/// generic type must match that control's type.
		/// </summary>
		protected override void InitializeAction() {
			stype = GetControl<HiddenField>("stype");
			typeid = GetControl<HiddenField>("typeid");
			parid = GetControl<HiddenField>("parid");
			flevel = GetControl<HiddenField>("flevel");
			hdacid = GetControl<HiddenField>("hdacid");
			pPrint = GetControl<VPanel>("pPrint");
			tp_Main = GetControl<TabPage>("tp_Main");
			baseinfo = GetControl<VPanel>("baseinfo");
			edUserCode = GetControl<TextEdit>("edUserCode");
			edFullName = GetControl<TextEdit>("edFullName");
			edName = GetControl<TextEdit>("edName");
			edPinyin = GetControl<TextEdit>("edPinyin");
			dde_category = GetControl<DropDownEdit>("dde_category");
			dde_fdc = GetControl<DropDownEdit>("dde_fdc");
			dde_cid = GetControl<DropDownEdit>("dde_cid");
			chk_fadj = GetControl<CheckBox>("chk_fadj");
			ckAdjustAccounts = GetControl<CheckBox>("ckAdjustAccounts");
			AtypeUnit = GetControl<XWSelectorEdit>("AtypeUnit");
			iscash = GetControl<CheckBox>("iscash");
			isbank = GetControl<CheckBox>("isbank");
			isdiary = GetControl<CheckBox>("isdiary");
			isother = GetControl<CheckBox>("isother");
			fcontact = GetControl<CheckBox>("fcontact");
			dde_group = GetControl<DropDownEdit>("dde_group");
			dde_checktype = GetControl<DropDownEdit>("dde_checktype");
			grid = GetControl<XWGrid>("grid");
			// The two selector columns and the row delete column of grid are kept only in locals,
			// so their events can be subscribed below but other code cannot reach them through
			// fields.
			XWSelectorColumn __KuaWeigridKuaWeixWSelectorColumn1 = GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
			XWSelectorColumn __KuaWeigridKuaWeixWSelectorColumn2 = GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
			RowDeleteColumn __KuaWeigridKuaWeirowDeleteColumn1 = GetControl<RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
			mainitems = GetControl<XWSelectorEdit>("mainitems");
			additionitems = GetControl<XWSelectorEdit>("additionitems");
			btnOk = GetControl<Button>("btnOk");
			closebtn = GetControl<CloseButton>("closebtn");

			// Action must be an Ac_AccountEditAction, otherwise this explicit cast throws
			// InvalidCastException and no handler is subscribed.
			Ac_AccountEditAction action = (Ac_AccountEditAction)Action;
			// Each subscription uses +=, so calling this method twice would run every handler
			// twice per event.
			edFullName.Change += new EventHandler(action._fullNameExit);
			dde_cid.Change += new EventHandler(action.OnCurrencyChange);
			ckAdjustAccounts.Change += new EventHandler(action.doAdjustAccountsChange);
			// iscash, isbank and isother all share dochangecheck, while isdiary and chk_fadj are
			// looked up above but get no handler here.
			iscash.Change += new EventHandler(action.dochangecheck);
			isbank.Change += new EventHandler(action.dochangecheck);
			isother.Change += new EventHandler(action.dochangecheck);
			fcontact.Change += new EventHandler(action.OnFacntChange);
			// Both selector columns feed doAssistChange with ColumnChangeEventArgs, so a change in
			// either column goes through the same code.
			__KuaWeigridKuaWeixWSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doAssistChange);
			__KuaWeigridKuaWeixWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.doAssistChange);
			__KuaWeigridKuaWeirowDeleteColumn1.Click += new EventHandler<RowDeleteColumnClickEventArgs>(action.onRowDelete);
			// btnOk is the only button wired here; closebtn is looked up but has no handler
			// subscribed in this method.
			btnOk.Click += new EventHandler(action.doOk);
		}
		
		#region   Designer Controls Member Variable 
		/// <summary>
		/// 控件typeid
		/// </summary>
		internal HiddenField typeid;
		/// <summary>
		/// 控件flevel
		/// </summary>
		internal HiddenField flevel;
		/// <summary>
		/// 控件parid
		/// </summary>
		internal HiddenField parid;
		/// <summary>
		/// 控件stype
		/// </summary>
		internal HiddenField stype;
		/// <summary>
		/// 控件closebtn
		/// </summary>
		internal CloseButton closebtn;
		/// <summary>
		/// 控件btnOk
		/// </summary>
		internal Button btnOk;
		/// <summary>
		/// 控件grid
		/// </summary>
		internal XWGrid grid;
		/// <summary>
		/// 控件hdacid
		/// </summary>
		internal HiddenField hdacid;
		/// <summary>
		/// 控件dde_group
		/// </summary>
		internal DropDownEdit dde_group;
		/// <summary>
		/// 控件dde_checktype
		/// </summary>
		internal DropDownEdit dde_checktype;
		/// <summary>
		/// 控件dde_category
		/// </summary>
		internal DropDownEdit dde_category;
		/// <summary>
		/// 控件AtypeUnit
		/// </summary>
		internal XWSelectorEdit AtypeUnit;
		/// <summary>
		/// 控件iscash
		/// </summary>
		internal CheckBox iscash;
		/// <summary>
		/// 控件additionitems
		/// </summary>
		internal XWSelectorEdit additionitems;
		/// <summary>
		/// 控件mainitems
		/// </summary>
		internal XWSelectorEdit mainitems;
		/// <summary>
		/// 控件pPrint
		/// </summary>
		internal VPanel pPrint;
		/// <summary>
		/// 控件ckAdjustAccounts
		/// </summary>
		internal CheckBox ckAdjustAccounts;
		/// <summary>
		/// 控件chk_fadj
		/// </summary>
		internal CheckBox chk_fadj;
		/// <summary>
		/// 控件dde_fdc
		/// </summary>
		internal DropDownEdit dde_fdc;
		/// <summary>
		/// 控件dde_cid
		/// </summary>
		internal DropDownEdit dde_cid;
		/// <summary>
		/// 控件edPinyin
		/// </summary>
		internal TextEdit edPinyin;
		/// <summary>
		/// 控件edName
		/// </summary>
		internal TextEdit edName;
		/// <summary>
		/// 控件edFullName
		/// </summary>
		internal TextEdit edFullName;
		/// <summary>
		/// 控件edUserCode
		/// </summary>
		internal TextEdit edUserCode;
		/// <summary>
		/// 控件isbank
		/// </summary>
		internal CheckBox isbank;
		/// <summary>
		/// 控件fcontact
		/// </summary>
		internal CheckBox fcontact;
		/// <summary>
		/// 控件isdiary
		/// </summary>
		internal CheckBox isdiary;
		/// <summary>
		/// 控件isother
		/// </summary>
		internal CheckBox isother;
		/// <summary>
		/// 控件tp_Main
		/// </summary>
		internal TabPage tp_Main;
		/// <summary>
		/// 控件baseinfo
		/// </summary>
		internal VPanel baseinfo;
		#endregion  Designer Controls Member Variable 
	}
}
