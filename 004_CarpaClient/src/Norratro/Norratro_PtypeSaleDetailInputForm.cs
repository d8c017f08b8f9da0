/*
 * Input form for the card product sales detail query. InitializeAction binds each field to the
 * layout control with the same name string, so the field lookups must match the control names in
 * the layout. It also wires the unnamed confirm button to the action's doConfirm. The fields are
 * assigned only there, so they stay null until InitializeAction has run.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa;
using System.Diagnostics;

namespace CarpaClient.Norratro {
	/// <summary>
	/// 卡商品明细查询录入窗口
	/// </summary>
	public class Norratro_PtypeSaleDetailInputForm : Form {
	
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit ptypecategory;
        internal XWSelectorEdit ptypeFullName;
        internal DropDownEdit ptypesx;
        internal XWSelectorEdit btypeFullName;
        internal XWSelectorEdit dealFullName;
        internal XWSelectorEdit etypeFullName;
        internal XWSelectorEdit ktypeFullName;
        internal XWSelectorEdit dtypeFullName;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;

		public Norratro_PtypeSaleDetailInputForm() {
		}

		#region Protected Methods
		[DebuggerNonUserCode]
		protected override void InitializeAction() { 
			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			startdate = GetControl<DateEdit>("startdate");
			enddate = GetControl<DateEdit>("enddate");
			ptypecategory = GetControl<XWSelectorEdit>("ptypecategory");
			ptypeFullName = GetControl<XWSelectorEdit>("ptypeFullName");
			ptypesx = GetControl<DropDownEdit>("ptypesx");
			btypeFullName = GetControl<XWSelectorEdit>("btypeFullName");
			dealFullName = GetControl<XWSelectorEdit>("dealFullName");
			etypeFullName = GetControl<XWSelectorEdit>("etypeFullName");
			ktypeFullName = GetControl<XWSelectorEdit>("ktypeFullName");
			dtypeFullName = GetControl<XWSelectorEdit>("dtypeFullName");
			Explain = GetControl<XWSelectorEdit>("Explain");
			Comment = GetControl<XWSelectorEdit>("Comment");
			
			// __Button1
			var __Button1 = GetControl<Button>("__button1");
            // The cast requires this form to be driven by Norratro_PtypeSaleDetailInputAction; any
            // other action type throws here.
            __Button1.Click += ((Norratro_PtypeSaleDetailInputAction)base.Action).doConfirm;
			 //End Protected Methods
		}

		#endregion
	}
}
