/*
 * Binds the controls of a form, declared in markup and looked up by name, to typed fields, and
 * routes their events to an HHYearEndAction. InitializeAction casts the form's Action, fetches
 * each control with GetControl, and then attaches handlers for the form's Loaded event, one
 * hotkey, the two radio buttons, the date check box and the YearEndOk button. The lookups must all
 * come before the subscriptions, because each subscription reads a field that the lookups fill in.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Controls.Primitives;
using CarpaClient;
using GraspControls;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Base
{
	public class HHYearEndForm : Form
	{
		#region Control Reference Declaration
		internal Galbenia.Windows.Controls.RadioButton ccRNoMutiYear;
		internal Galbenia.Windows.Controls.RadioButton ccRMutiYear;
		internal Galbenia.Windows.Controls.Image img1;
		internal VPanel OneYear;
		internal VPanel balancePanel;
		internal Label Flabel6;
		internal Galbenia.Windows.Controls.CheckBox Draft_Box;
		internal Galbenia.Windows.Controls.CheckBox CreatSelectAccount;
		internal DropDownEdit PtypeOperation;
		internal DropDownEdit PromoBill_Box;
		internal DropDownEdit AQPriceBill_Box;
		internal DropDownEdit ApplyGoods_Box;
		internal Galbenia.Windows.Controls.CheckBox CbChkDate;
		internal DateEdit ccEndDate;
		internal HPanel RgChooseGain;
		internal Galbenia.Windows.Controls.RadioButton rbMoney;
		internal Galbenia.Windows.Controls.RadioButton rbNotAllot;
		internal VPanel MoneYear;
		internal VPanel DbalancePanel;
		internal Label DFlabel8;
		internal GraspTextEdit YearName;
		internal HPanel RgChooseGain1;
		internal Galbenia.Windows.Controls.RadioButton rbMoney1;
		internal Galbenia.Windows.Controls.RadioButton rbNotAllot1;
		internal GraspButton YearEndOk;
		internal GraspCancelButton SysCancel;
		#endregion
		
		protected override void InitializeAction()
		{
			// This is an explicit cast, so if Action holds some other type, InvalidCastException
			// is thrown before any control is resolved.
			HHYearEndAction action = (HHYearEndAction) Action;
			// The hotkey is kept only in a local variable, because it is needed just to attach
			// DoClose and no field holds it.
			Hotkey hotkey1 = GetControl<Hotkey>( "__hotkey1" );
			ccRNoMutiYear = GetControl<Galbenia.Windows.Controls.RadioButton>( "ccRNoMutiYear" );
			ccRMutiYear = GetControl<Galbenia.Windows.Controls.RadioButton>( "ccRMutiYear" );
			img1 = GetControl<Galbenia.Windows.Controls.Image>( "img1" );
			OneYear = GetControl<VPanel>( "OneYear" );
			balancePanel = GetControl<VPanel>( "balancePanel" );
			Flabel6 = GetControl<Label>( "Flabel6" );
			Draft_Box = GetControl<Galbenia.Windows.Controls.CheckBox>( "Draft_Box" );
			CreatSelectAccount = GetControl<Galbenia.Windows.Controls.CheckBox>( "CreatSelectAccount" );
			PtypeOperation = GetControl<DropDownEdit>( "PtypeOperation" );
			PromoBill_Box = GetControl<DropDownEdit>( "PromoBill_Box" );
			AQPriceBill_Box = GetControl<DropDownEdit>( "AQPriceBill_Box" );
			ApplyGoods_Box = GetControl<DropDownEdit>( "ApplyGoods_Box" );
			CbChkDate = GetControl<Galbenia.Windows.Controls.CheckBox>( "CbChkDate" );
			ccEndDate = GetControl<DateEdit>( "ccEndDate" );
			RgChooseGain = GetControl<HPanel>( "RgChooseGain" );
			rbMoney = GetControl<Galbenia.Windows.Controls.RadioButton>( "rbMoney" );
			rbNotAllot = GetControl<Galbenia.Windows.Controls.RadioButton>( "rbNotAllot" );
			MoneYear = GetControl<VPanel>( "MoneYear" );
			DbalancePanel = GetControl<VPanel>( "DbalancePanel" );
			DFlabel8 = GetControl<Label>( "DFlabel8" );
			YearName = GetControl<GraspTextEdit>( "YearName" );
			RgChooseGain1 = GetControl<HPanel>( "RgChooseGain1" );
			rbMoney1 = GetControl<Galbenia.Windows.Controls.RadioButton>( "rbMoney1" );
			rbNotAllot1 = GetControl<Galbenia.Windows.Controls.RadioButton>( "rbNotAllot1" );
			YearEndOk = GetControl<GraspButton>( "YearEndOk" );
			SysCancel = GetControl<GraspCancelButton>( "SysCancel" );
			
			// Handlers are attached only after every lookup above has run, since subscribing
			// through a field that was still null would throw NullReferenceException.
			this.Loaded += action.FormLoad;
			hotkey1.Execute += action.DoClose;
			// Both radio buttons share OnChangeRB, so clicking either one runs the same handler.
			ccRNoMutiYear.Click += action.OnChangeRB;
			ccRMutiYear.Click += action.OnChangeRB;
			// Five controls get handlers in this method. The rest, such as Draft_Box, the
			// drop-downs, ccEndDate and the gain radio buttons, are resolved only as internal
			// fields that other code in the assembly can reach.
			CbChkDate.Change += action.DoCbChkDateChange;
			YearEndOk.Click += action.OnYearEndOk;
		}
	}
}
