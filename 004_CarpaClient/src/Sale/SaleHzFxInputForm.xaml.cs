/*
 * Input form that fetches its scheme-panel, selector and radio-button controls by name into
 * internal fields and hands the confirm button to SaleHzFxInputAction. Only the button keyed
 * __button1 receives a handler, doConfirm. Every other fetched control is stored without any event
 * being attached here and stays reachable through the internal fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Controls;
namespace CarpaClient.Sale
{
    public class SaleHzFxInputForm : Form
    {
        internal VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit selectptypecategory;
        internal XWSelectorEdit ptype;
        internal Galbenia.Windows.Controls.RadioButton spl;
        internal Galbenia.Windows.Controls.RadioButton jtsp;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        /// <summary>
        /// Each string passed to GetControl is the lookup key for one control. Renaming a field
        /// does not change its key, so the two can differ.
        /// </summary>
        protected override void InitializeAction()
        {
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            selectptypecategory = GetControl<XWSelectorEdit>("selectptypecategory");
            ptype = GetControl<XWSelectorEdit>("ptype");
            spl = GetControl<Galbenia.Windows.Controls.RadioButton>("spl");
            jtsp = GetControl<Galbenia.Windows.Controls.RadioButton>("jtsp");
            defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // __button1 is kept in a local rather than a field, so it is reachable only inside
            // this method.
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException unless Action is a SaleHzFxInputAction.
            SaleHzFxInputAction action = (SaleHzFxInputAction)this.Action;
            button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
