/*
 * Sets up a query input form and stores each of its controls in a field. These are a saved-scheme
 * area (scheme panel and grid, with save-as, delete, show and default buttons), start and end
 * DateEdits, several selector edits, the cxShoMmode checkbox, the cxMode radio list and a showZero
 * checkbox. The form's Action is then cast to SAPtypeBuyStatInputAction, and just two handlers are
 * attached. A change in the BeyondYearScheme selector calls doChange, and the unnamed confirm
 * button calls doConfirm. The other controls only get fields, so none of their behaviour is wired
 * in this file.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.SA
{	
	/// <summary>
	/// 商品品类构成占比统计导航页
	/// </summary>
	public class SAPtypeBuyStatInputForm : Form
	{
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit BeyondYearScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit ptypeFullname;
        internal XWSelectorEdit dealbtype;
        internal XWSelectorEdit btypeFullname;
        internal XWSelectorEdit ktypeFullname;
        internal CheckBox cxShoMmode;
        internal RadioButtonList cxMode;
        internal CheckBox showZero;
        internal Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            BeyondYearScheme = GetControl<XWSelectorEdit>("BeyondYearScheme");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            ptypeFullname = GetControl<XWSelectorEdit>("ptypeFullname");
            dealbtype = GetControl<XWSelectorEdit>("dealbtype");
            btypeFullname = GetControl<XWSelectorEdit>("btypeFullname");
            ktypeFullname = GetControl<XWSelectorEdit>("ktypeFullname");
            cxShoMmode = GetControl<CheckBox>("cxShoMmode");
            cxMode = GetControl<RadioButtonList>("cxMode");
            showZero = GetControl<CheckBox>("showZero");
            defaultScheme = GetControl<Button>("defaultScheme");
            // The confirm button has no field of its own and is reached only through the handler
            // attached below.
            Button confirmButton = GetControl<Button>("__button1");

            // Throws InvalidCastException when Action is not this action type.
            SAPtypeBuyStatInputAction action = (SAPtypeBuyStatInputAction)this.Action;
            BeyondYearScheme.Change += action.doChange;
            confirmButton.Click += action.doConfirm;
        }
	}	
}
