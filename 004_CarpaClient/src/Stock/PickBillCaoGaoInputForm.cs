/*
 * Stores the navigation form's scheme controls, start and end DateEdits, stypePanel, four selector
 * edits, a billstatus drop-down and a default scheme button in fields. The only event it wires is
 * the unnamed confirm button, whose Click calls doConfirm on the form's PickBillCaoGaoInputAction.
 * The save-as, delete, show and default scheme buttons get no handlers here.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{	
	/// <summary>
	/// 拣货单草稿单导航表单
	/// </summary>
	public class PickBillCaoGaoInputForm : Form
	{
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit ktypeFullname;
        internal XWSelectorEdit DtypeFullname;
        internal XWSelectorEdit EtypeFullname;
        internal DropDownEdit billstatus;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            ktypeFullname = GetControl<XWSelectorEdit>("ktypeFullname");
            DtypeFullname = GetControl<XWSelectorEdit>("DtypeFullname");
            EtypeFullname = GetControl<XWSelectorEdit>("EtypeFullname");
            billstatus = GetControl<DropDownEdit>("billstatus");
            defaultScheme = GetControl<Button>("defaultScheme");
            // The confirm button is fetched last and kept only as a local, since the Click
            // subscription below is its only use.
            Button confirmButton = GetControl<Button>("__button1");

            // The cast throws InvalidCastException if the form was given an action of another
            // type.
            PickBillCaoGaoInputAction action = (PickBillCaoGaoInputAction)this.Action;
            confirmButton.Click += action.doConfirm;
        }
	}	
}
