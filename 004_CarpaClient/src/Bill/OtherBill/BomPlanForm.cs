/*
 * Binds the BomPlanForm's named controls to fields and sends its lifecycle events, hotkeys and
 * buttons to a BomPlanAction, which holds the behaviour. InitializeAction first resolves every
 * control by name and then casts the form's Action and subscribes handlers, so each field is set
 * before any += dereferences it. Saving can be reached two ways, because the F12 hotkey and
 * BtnSave both call DoSave.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Label = Galbenia.Windows.Controls.Label;
using CarpaClient;
using GraspControls;
using CarpaServer.Proxy;
using Newtonsoft.Json.Linq;

namespace CarpaClient.Bill.OtherBill
{
	public class BomPlanForm : Form
	{
		#region Constructors

		public BomPlanForm():base()
		{
		}

		#endregion

		#region UI Elements

		/// <summary>
		/// These controls are internal fields, so other code in the assembly can read or change
		/// them; several, such as the hidden fields, InputDate and TaskNumber, get no handler here.
		/// </summary>
		internal Hotkey KeyIns;
		internal Hotkey KeyF6;
		internal Hotkey KeyF11;
		internal Hotkey KeyF12;
		internal Label PageTitle;
		internal HiddenField limit;
		internal HiddenField limittype;
		internal HiddenField VchType;
		internal HiddenField IsPrintPost;
		internal GraspDateEdit InputDate;
		internal GraspTextEdit TaskNumber;
		internal AlsaLixageButton RefreshButton;
		internal AlsaLixageButton ViewUpBill;
		internal AlsaLixageButton ViewDownBill;
		internal AlsaLixageButton QRCode;
		internal GraspXWSelectorEdit Etype;
		internal GraspXWSelectorEdit Dtype;
		internal GraspXWSelectorEdit Comment;
		internal HPanel GridPanle;
		internal GraspGrid Grid;
		internal GraspButton BomPlanToProduct;
		internal GraspXWPrintButton Print;
		internal ReportAction PrintReport;
		internal GraspButton Help;
		internal GraspButton BtnSave;
		internal GraspCancelButton Close;

		protected override void InitializeAction()
		{
			// Each lookup goes by the control's name string, and the type argument sets the static
			// type of the result.
			KeyIns	= GetControl<Hotkey>("KeyIns");
			KeyF6	= GetControl<Hotkey>("KeyF6");
			KeyF11	= GetControl<Hotkey>("KeyF11");
			KeyF12	= GetControl<Hotkey>("KeyF12");
			PageTitle	= GetControl<Label>("PageTitle");
			limit	= GetControl<HiddenField>("limit");
			limittype	= GetControl<HiddenField>("limittype");
			VchType	= GetControl<HiddenField>("VchType");
			IsPrintPost	= GetControl<HiddenField>("IsPrintPost");
			InputDate	= GetControl<GraspDateEdit>("InputDate");
			TaskNumber	= GetControl<GraspTextEdit>("TaskNumber");
			RefreshButton	= GetControl<AlsaLixageButton>("RefreshButton");
			ViewUpBill	= GetControl<AlsaLixageButton>("ViewUpBill");
			ViewDownBill	= GetControl<AlsaLixageButton>("ViewDownBill");
			QRCode	= GetControl<AlsaLixageButton>("QRCode");
			Etype	= GetControl<GraspXWSelectorEdit>("Etype");
			Dtype	= GetControl<GraspXWSelectorEdit>("Dtype");
			Comment	= GetControl<GraspXWSelectorEdit>("Comment");
			GridPanle	= GetControl<HPanel>("GridPanle");
			Grid	= GetControl<GraspGrid>("Grid");
			BomPlanToProduct	= GetControl<GraspButton>("BomPlanToProduct");
			Print	= GetControl<GraspXWPrintButton>("Print");
			PrintReport	= GetControl<ReportAction>("PrintReport");
			Help	= GetControl<GraspButton>("Help");
			BtnSave	= GetControl<GraspButton>("BtnSave");
			Close	= GetControl<GraspCancelButton>("Close");

			// If Action is not a BomPlanAction, this explicit cast throws InvalidCastException; if
			// Action is null, each += below throws NullReferenceException when it builds the
			// delegate.
			var _action = (BomPlanAction) Action;

			this.Loading += _action.DoFormLoading;
			this.Closing += _action.DoFormClosing;
			this.Closed += _action.DoFormClosed;
			this.KeyIns.Execute += _action.DoKeyInsert;
			this.KeyF6.Execute += _action.DoKeyProdFB;
			this.KeyF11.Execute += _action.DoKeyPrint;
			this.KeyF12.Execute += _action.DoSave;
			this.BomPlanToProduct.Click += _action.DoBomPlanToProduct;
			this.Help.Click += _action.DoHelp;
			this.BtnSave.Click += _action.DoSave;
		}
		#endregion
	}
}
