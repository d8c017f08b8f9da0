/*
 * Binds the controls of a bill-query form (a scheme panel, scheme grid, scheme buttons and a
 * start/end date range) to internal fields. Only btnOk is given a handler, doConfirm on the form's
 * QueryDiyBillAction; the scheme buttons and date editors get none here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Test.DIYsys
{
    public class QueryDiyBillForm : Form
    {
	    internal VPanel	        schemePanel;
	    internal DataGrid	    SchemeGrid;
	    internal Button	        saveAsScheme;
	    internal Button	        delectScheme;
	    internal SpeedButton	showScheme;
	    internal DateEdit	    startdate;
	    internal DateEdit	    enddate;
	    internal Button	        defaultScheme;
	    internal Button	        btnOk;

        protected override void InitializeAction()
        {
			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			startdate = GetControl<DateEdit>("startdate");
			enddate = GetControl<DateEdit>("enddate");
			defaultScheme = GetControl<Button>("defaultScheme");
			btnOk = GetControl<Button>("btnOk");


            // The cast throws InvalidCastException if Action is of another type, before any
            // handler is attached.
            QueryDiyBillAction action = (QueryDiyBillAction)Action;
            btnOk.Click += new EventHandler(action.doConfirm);

 
        }
    }
}
