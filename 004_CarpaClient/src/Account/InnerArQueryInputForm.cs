/*
 * Looks up the title, scheme panel, scheme grid, scheme buttons and two selector fields by name,
 * and stores them in internal fields. Only two events are wired: loading the form runs
 * doClearDstype and the confirm button runs doConfirm. The scheme buttons, grid and selectors get
 * no handlers from this method.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

using CarpaClient.Common;

namespace CarpaClient.Account
{
    public class InnerArQueryInputForm : Form
    {
        internal Label lblTitle;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal XWSelectorEdit stypeFullName;
        internal HPanel stypePanel;
        internal XWSelectorEdit dstypeFullName;
        internal Button defaultScheme;

        public InnerArQueryInputForm() { }

        protected override void InitializeAction()
        {
            lblTitle = GetControl<Label>("lblTitle");
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            stypePanel = GetControl<HPanel>("stypePanel");
            dstypeFullName = GetControl<XWSelectorEdit>("dstypeFullName");
            defaultScheme = GetControl<Button>("defaultScheme");
            // The confirm button is kept only as a local, because nothing after this method needs
            // it once its Click is wired.
            Button button1 = GetControl<Button>("__button1");
            InnerArQueryInputAction action = (InnerArQueryInputAction)this.Action;
            this.Loaded += new System.EventHandler(action.doClearDstype);
            button1.Click += new EventHandler(action.doConfirm); 
        }
    }
}
