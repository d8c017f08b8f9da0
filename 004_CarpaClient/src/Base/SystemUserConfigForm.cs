/*
 * Builds the system user configuration dialog. It binds each named control from the form's markup
 * to a field and passes user events to a SystemUserConfigAction. The fields span six tab pages
 * (TabUser, TabSystem, TabFunConfig, TabBillConfig, TabDit, TabBubbleInfo), from company text
 * edits such as name, telephone and tax number down to two XWGrid grids and the Ok and Cancel
 * buttons. Every field stays null until InitializeAction assigns it. Beyond locating controls and
 * subscribing the action's handlers, this form does no work of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using GraspControls;
namespace CarpaClient.Base
{
	/// <summary>
	///系统用户配置
	/// </summary>
	public class SystemUserConfigForm : Form
	{
		/// <summary>
		/// The fields are internal rather than private, so any class in the same assembly can reach
		/// these controls once InitializeAction has filled them.
		/// </summary>
		internal PageControl tab;
		internal TabPage TabUser;
		internal GraspTextEdit CompanyFullname;
		internal GraspTextEdit CompanyName;
		internal GraspTextEdit Telephone;
		internal GraspTextEdit Address;
		internal GraspTextEdit Fax;
		internal GraspTextEdit Postalcode;
		internal GraspTextEdit LegalRepresentative;
		internal GraspTextEdit TaxNo;
		internal GraspTextEdit BankCode;
		internal GraspTextEdit HomePage;
		internal Galbenia.Windows.Controls.Image Logo;
		internal GraspButton SetLogo;
		internal GraspButton CleanLogo;
		internal TabPage TabSystem;
		internal Galbenia.Windows.Controls.CheckBox FStock;
		internal Galbenia.Windows.Controls.CheckBox IdentifyCode;
		internal DropDownEdit CostMode;
		internal DropDownEdit BalanceMode;
		internal VSpacer KwtypeNameVspacer;
		internal HPanel KwtypeNamePanel;
		internal GraspTextEdit KwtypeName;
		internal VPanel AutoBackUp;
		internal Galbenia.Windows.Controls.RadioButton BackUpOne;
		internal NumberEdit BackUpDays;
		internal Galbenia.Windows.Controls.RadioButton BackUpTwo;
		internal GraspButton BackUpSet;
		internal TabPage TabFunConfig;
		internal Galbenia.Windows.Controls.CheckBox GatheringBtype;
		internal Galbenia.Windows.Controls.CheckBox BillDist;
		internal Galbenia.Windows.Controls.CheckBox PhysicalStock;
		internal HSpacer PhysicalStockSpacer;
		internal Galbenia.Windows.Controls.CheckBox PriceAudit;
		internal Galbenia.Windows.Controls.CheckBox UserStockLocation;
		internal DropDownEdit FixedMode;
		internal DropDownEdit MenType;
		internal GraspXWSelectorEdit MenInStock;
		internal GraspXWSelectorEdit MenInBtype;
		internal TabPage TabBillConfig;
		internal XWGrid Grid;
		internal TabPage TabDit;
		internal DropDownEdit DitQty;
		internal DropDownEdit DitPrice;
		internal Galbenia.Windows.Controls.Label DitTaxLable;
		internal DropDownEdit DitTax;
		internal DropDownEdit DitTotal;
		internal DropDownEdit DitDisCount;
		internal TabPage TabBubbleInfo;
		internal XWGrid BubbleDisplayGrid;
		internal NumberEdit DisplayTime;
		internal GraspButton Ok;
		internal GraspCancelButton Cancel;

		/// <summary>
		/// Works in two phases: first it fills every field by looking up the control with the given
		/// markup name, then it attaches the action's handlers. The lookups must come first,
		/// because each subscription uses a field assigned above.
		/// </summary>
		protected override void InitializeAction()
		{
			// Each lookup takes the control's name as a string and its class as the type argument.
			// The string must stay in step with the name in the markup, and the type argument with
			// the control's actual type.
			tab = GetControl<PageControl>("tab");
			TabUser = GetControl<TabPage>("TabUser");
			CompanyFullname = GetControl<GraspTextEdit>("CompanyFullname");
			CompanyName = GetControl<GraspTextEdit>("CompanyName");
			Telephone = GetControl<GraspTextEdit>("Telephone");
			Address = GetControl<GraspTextEdit>("Address");
			Fax = GetControl<GraspTextEdit>("Fax");
			Postalcode = GetControl<GraspTextEdit>("Postalcode");
			LegalRepresentative = GetControl<GraspTextEdit>("LegalRepresentative");
			TaxNo = GetControl<GraspTextEdit>("TaxNo");
			BankCode = GetControl<GraspTextEdit>("BankCode");
			HomePage = GetControl<GraspTextEdit>("HomePage");
			Logo = GetControl<Galbenia.Windows.Controls.Image>("Logo");
			SetLogo = GetControl<GraspButton>("SetLogo");
			CleanLogo = GetControl<GraspButton>("CleanLogo");
			TabSystem = GetControl<TabPage>("TabSystem");
			FStock = GetControl<Galbenia.Windows.Controls.CheckBox>("FStock");
			IdentifyCode = GetControl<Galbenia.Windows.Controls.CheckBox>("IdentifyCode");
			CostMode = GetControl<DropDownEdit>("CostMode");
			BalanceMode = GetControl<DropDownEdit>("BalanceMode");
			KwtypeNameVspacer = GetControl<VSpacer>("KwtypeNameVspacer");
			KwtypeNamePanel = GetControl<HPanel>("KwtypeNamePanel");
			KwtypeName = GetControl<GraspTextEdit>("KwtypeName");
			AutoBackUp = GetControl<VPanel>("AutoBackUp");
			BackUpOne = GetControl<Galbenia.Windows.Controls.RadioButton>("BackUpOne");
			BackUpDays = GetControl<NumberEdit>("BackUpDays");
			BackUpTwo = GetControl<Galbenia.Windows.Controls.RadioButton>("BackUpTwo");
			BackUpSet = GetControl<GraspButton>("BackUpSet");
			TabFunConfig = GetControl<TabPage>("TabFunConfig");
			GatheringBtype = GetControl<Galbenia.Windows.Controls.CheckBox>("GatheringBtype");
			BillDist = GetControl<Galbenia.Windows.Controls.CheckBox>("BillDist");
			PhysicalStock = GetControl<Galbenia.Windows.Controls.CheckBox>("PhysicalStock");
			PhysicalStockSpacer = GetControl<HSpacer>("PhysicalStockSpacer");
			PriceAudit = GetControl<Galbenia.Windows.Controls.CheckBox>("PriceAudit");
			UserStockLocation = GetControl<Galbenia.Windows.Controls.CheckBox>("UserStockLocation");
			FixedMode = GetControl<DropDownEdit>("FixedMode");
			MenType = GetControl<DropDownEdit>("MenType");
			MenInStock = GetControl<GraspXWSelectorEdit>("MenInStock");
			MenInBtype = GetControl<GraspXWSelectorEdit>("MenInBtype");
			TabBillConfig = GetControl<TabPage>("TabBillConfig");
			Grid = GetControl<XWGrid>("Grid");
			TabDit = GetControl<TabPage>("TabDit");
			DitQty = GetControl<DropDownEdit>("DitQty");
			DitPrice = GetControl<DropDownEdit>("DitPrice");
			DitTaxLable = GetControl<Galbenia.Windows.Controls.Label>("DitTaxLable");
			DitTax = GetControl<DropDownEdit>("DitTax");
			DitTotal = GetControl<DropDownEdit>("DitTotal");
			DitDisCount = GetControl<DropDownEdit>("DitDisCount");
			TabBubbleInfo = GetControl<TabPage>("TabBubbleInfo");
			BubbleDisplayGrid = GetControl<XWGrid>("BubbleDisplayGrid");
			DisplayTime = GetControl<NumberEdit>("DisplayTime");
			Ok = GetControl<GraspButton>("Ok");
			Cancel = GetControl<GraspCancelButton>("Cancel");

			// If Action holds an object of any type other than SystemUserConfigAction, this cast
			// throws InvalidCastException before any handler is attached.
			SystemUserConfigAction action = (SystemUserConfigAction)Action;
			// Eight controls get handlers here: lost focus on the full company name, clicks on the
			// two logo buttons, the two backup radio buttons and BackUpSet, a change on
			// UserStockLocation, and the Ok click. Every other bound control gets none from this
			// method.
			CompanyFullname.LostFocus += action.DoFullNameLostFocus;
			SetLogo.Click += action.DoSetLogo;
			CleanLogo.Click += action.DoCleanLogo;
			BackUpOne.Click += action.DoBackUpOneClick;
			BackUpTwo.Click += action.DoBackUpTwoClick;
			BackUpSet.Click += action.DoBackUpSet;
			// The backup radio buttons are wired through Click, but this check box is wired
			// through its Change event.
			UserStockLocation.Change += action.DoSLChange;
			// Ok is wired last. Cancel is a GraspCancelButton and gets no handler from this
			// method.
			Ok.Click += action.DoOkClick;
		}
	}
}
