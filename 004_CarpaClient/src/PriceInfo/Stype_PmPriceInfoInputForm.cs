/*
 * Collects the controls of a price-info input form into internal fields: a scheme panel and grid
 * with their buttons, three selectors, a currency drop-down and a hint label. The behavior lives
 * in Stype_PmPriceInfoInputAction: loading the form runs doinit and the confirm button runs
 * doConfirm. The scheme buttons, grid, selectors and drop-down get no handlers from this method.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Common;
using System.Windows;

namespace CarpaClient.PriceInfo
{
    public class Stype_PmPriceInfoInputForm : Form
    {
        internal Label repLabel;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal VPanel schemevp;
        internal SpeedButton showScheme;
        internal XWSelectorEdit Stype;
        internal XWSelectorEdit Sname;
        internal XWSelectorEdit Scategory;
        internal DropDownEdit Currency1;
        internal Label hintLabel;
        internal Button defaultScheme;

        public Stype_PmPriceInfoInputForm() { }

        protected override void InitializeAction()
        {
            repLabel = GetControl<Label>("repLabel");
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            schemevp = GetControl<VPanel>("schemevp");
            showScheme = GetControl<SpeedButton>("showScheme");
            Stype = GetControl<XWSelectorEdit>("Stype");
            Sname = GetControl<XWSelectorEdit>("Sname");
            Scategory = GetControl<XWSelectorEdit>("Scategory");
            Currency1 = GetControl<DropDownEdit>("Currency1");
            hintLabel = GetControl<Label>("hintLabel");
            defaultScheme = GetControl<Button>("defaultScheme");
            // The confirm button stays local; only its Click subscription outlives this method.
            Button button1 = GetControl<Button>("__button1");
            // The cast ties this form to one action type; an Action of a different type throws
            // InvalidCastException here.
            Stype_PmPriceInfoInputAction action = (Stype_PmPriceInfoInputAction)this.Action;
            this.Loaded += new System.EventHandler(action.doinit);
            button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
