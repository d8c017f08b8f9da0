/*
 * Binds the controls of a stock allot distribution query input form. It has scheme controls for
 * saving, deleting, showing and defaulting schemes, a startTime and endTime range, and selectors
 * for product category, etype and two ktype entries. Of all these, only the unnamed confirm button
 * gets a handler, routed to AllotDistQueryInputAction.doConfirm.
 */
using System;
using SelneFen.Stock;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    public class AllotDistQueryInputForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startTime;
        internal DateEdit endTime;
        internal HPanel stypePanel;
        internal XWSelectorEdit ptypecategory;
        internal XWSelectorEdit etype;
        internal HPanel stypeStock;
        /// <summary>
        /// Two ktype selectors are fetched, ktypeFullName and ktypeFullName1, each from its own
        /// key, so the form can hold two distinct ktype values.
        /// </summary>
        internal XWSelectorEdit ktypeFullName;
        internal XWSelectorEdit ktypeFullName1;
        internal Button defaultScheme;

        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            startTime = GetControl<DateEdit>("startTime");
            endTime = GetControl<DateEdit>("endTime");
            stypePanel = GetControl<HPanel>("stypePanel");
            ptypecategory = GetControl<XWSelectorEdit>("ptypecategory");
            etype = GetControl<XWSelectorEdit>("etype");
            stypeStock = GetControl<HPanel>("stypeStock");
            ktypeFullName = GetControl<XWSelectorEdit>("ktypeFullName");
            ktypeFullName1 = GetControl<XWSelectorEdit>("ktypeFullName1");
            defaultScheme = GetControl<Button>("defaultScheme");
            // The confirm button is reached only by its generated key and is not kept in a field.
            Button confirmButton = GetControl<Button>("__button1");
            AllotDistQueryInputAction action = (AllotDistQueryInputAction)Action;
            confirmButton.Click += action.doConfirm;
        }

        public AllotDistQueryInputForm()
        {
        }
    }
}
