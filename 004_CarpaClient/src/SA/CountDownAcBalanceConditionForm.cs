/*
 * Binds the controls of an account balance condition form and wires them to
 * CountDownAcBalanceConditionAction. The form holds scheme controls, a start and end fiscal year
 * with periods, and selectors for Stype, Atype and Cid. It also has a Leveal spin edit with its
 * own checkbox. Changing the scheme, either year, Stype or Cid, or the level checkbox each calls a
 * specific action handler, and the generated submit button calls doSubmit.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;

namespace CarpaClient.SA
{
	///<remarks>
	///窗体：账户余额小条
	///</remarks>
	public class CountDownAcBalanceConditionForm : Form
	{
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal XWSelectorEdit BeyondYearScheme;
		internal DropDownEdit SFyear;
		internal DropDownEdit SFPeriod;
		internal DropDownEdit EFyear;
		internal DropDownEdit EFPeriod;
		internal HPanel StypePanel;
		internal XWSelectorEdit Stype;
		internal XWSelectorEdit Atype;
		internal XWSelectorEdit Cid;
		internal SpinEdit Leveal;
		internal CheckBox LevealCheck;
		internal CheckBox ShowType;
		internal Button defaultScheme;

		protected override void InitializeAction()
		{ 
			schemePanel = GetControl<VPanel>( "schemePanel" );
			SchemeGrid = GetControl<DataGrid>( "SchemeGrid" );
			saveAsScheme = GetControl<Button>( "saveAsScheme" );
			delectScheme = GetControl<Button>( "delectScheme" );
			showScheme = GetControl<SpeedButton>( "showScheme" );
			BeyondYearScheme = GetControl<XWSelectorEdit>( "BeyondYearScheme" );
			SFyear = GetControl<DropDownEdit>( "SFyear" );
			SFPeriod = GetControl<DropDownEdit>( "SFPeriod" );
			EFyear = GetControl<DropDownEdit>( "EFyear" );
			EFPeriod = GetControl<DropDownEdit>( "EFPeriod" );
			StypePanel = GetControl<HPanel>( "StypePanel" );
			Stype = GetControl<XWSelectorEdit>( "Stype" );
			Atype = GetControl<XWSelectorEdit>( "Atype" );
			Cid = GetControl<XWSelectorEdit>( "Cid" );
			Leveal = GetControl<SpinEdit>( "Leveal" );
			LevealCheck = GetControl<CheckBox>( "LevealCheck" );
			ShowType = GetControl<CheckBox>( "ShowType" );
			defaultScheme = GetControl<Button>( "defaultScheme" );
			Button btnSubmit = GetControl<Button>( "__button1" );
            CountDownAcBalanceConditionAction action = (CountDownAcBalanceConditionAction)Action;
            // A change of BeyondYearScheme goes to its own handler, doSchemeChange.
            BeyondYearScheme.Change += new System.EventHandler(action.doSchemeChange);
            // The start and end year drop-downs share DoFyearChange, so the handler must use the
            // sender if it needs to tell them apart.
            SFyear.Change += new System.EventHandler(action.DoFyearChange);
            EFyear.Change += new System.EventHandler(action.DoFyearChange);
			// Stype and Cid share doStypeChange; Atype gets no change handler in this form.
			Stype.Change += new System.EventHandler(action.doStypeChange);
			Cid.Change += new System.EventHandler(action.doStypeChange);
			// The Leveal spin edit itself has no handler; only its checkbox LevealCheck raises
			// CheckAll.
			LevealCheck.Change+= new System.EventHandler(action.CheckAll);
			// The submit button is fetched by its generated name into a local and used only here.
			btnSubmit.Click += new System.EventHandler(action.doSubmit);
		}
	}
}
