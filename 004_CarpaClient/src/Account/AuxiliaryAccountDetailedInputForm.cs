/*
 * Connects an auxiliary account detail input form to an AuxiliaryAccountDetailedInputAction.
 * InitializeAction resolves each control by name into a field, then casts base.Action and
 * subscribes handlers for the year, period range, type, category and confirm controls. The scheme
 * buttons, the currency drop-down and the check boxes are fetched but receive no handler here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CarpaClient.Common;
using CarpaClient.Controls;

namespace CarpaClient.Account
{
    public class AuxiliaryAccountDetailedInputForm : Form
    {
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal DropDownEdit Fyear;
		internal DropDownEdit FPeriodStart;
		internal DropDownEdit FPeriodEnd;
		internal HPanel stypePanel;
		internal XWSelectorEdit StypeId;
		internal XWSelectorEdit atype;
		internal XWSelectorEdit aacategory;
		internal XWSelectorEdit aacategorypro;
		internal DropDownEdit accurrency;
		internal CheckBox IsBalanceNull;
		internal CheckBox IsProNull;
		internal CheckBox IsShowNotPost;
		internal CheckBox IsBalanceNot;
		internal CheckBox IsProNot;
		internal Button defaultScheme;

		public AuxiliaryAccountDetailedInputForm()
		{
		}

		protected override void InitializeAction()
		{
			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			Fyear = GetControl<DropDownEdit>("Fyear");
			FPeriodStart = GetControl<DropDownEdit>("FPeriodStart");
			FPeriodEnd = GetControl<DropDownEdit>("FPeriodEnd");
			stypePanel = GetControl<HPanel>("stypePanel");
			StypeId = GetControl<XWSelectorEdit>("StypeId");
			atype = GetControl<XWSelectorEdit>("atype");
			aacategory = GetControl<XWSelectorEdit>("aacategory");
			aacategorypro = GetControl<XWSelectorEdit>("aacategorypro");
			accurrency = GetControl<DropDownEdit>("accurrency");
			IsBalanceNull = GetControl<CheckBox>("IsBalanceNull");
			IsProNull = GetControl<CheckBox>("IsProNull");
			IsShowNotPost = GetControl<CheckBox>("IsShowNotPost");
			IsBalanceNot = GetControl<CheckBox>("IsBalanceNot");
			IsProNot = GetControl<CheckBox>("IsProNot");
			defaultScheme = GetControl<Button>("defaultScheme");
			// The confirm button has no named field; it stays a local because it is needed only to
			// wire doConfirm.
			Button confirmButton = GetControl<Button>("__button1");

			var action = (AuxiliaryAccountDetailedInputAction)base.Action;
			Fyear.Change += action.doFyearChange;
			// FPeriodStart and FPeriodEnd share PeriodChange, so editing either end of the period
			// range runs the same handler.
			FPeriodStart.Change += action.PeriodChange;
			FPeriodEnd.Change += action.PeriodChange;
			// A change of StypeId calls doClearData rather than a handler of its own.
			StypeId.Change += action.doClearData;
			// aacategory gets two hooks: a Change handler and a DataBind handler.
			aacategory.Change += action.doAacategorytypeChange;
			aacategory.DataBind += action.doDataBind;
			// aacategorypro is hooked on SelectorInit, not on Change like the other selectors.
			aacategorypro.SelectorInit += action.doAacategoryproClick;
			confirmButton.Click += action.doConfirm;
		}
    }
}
