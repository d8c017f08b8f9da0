/*
 * Gets the controls of a stock batch detail input screen by name: a scheme panel with its grid and
 * buttons, two selectors and a default-scheme button. Only __button1 gets a handler here, and its
 * Click goes to StockBatchDetailInputAction.doConfirm. The other controls are stored in internal
 * fields, so other code in the same assembly can reach them. All lookups run before the cast
 * because the one subscription reads a control fetched above it.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using CarpaClient;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Stock
{
    public class StockBatchDetailInputForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        /// <summary>
        /// showScheme is a SpeedButton, not a plain Button. Like saveAsScheme, delectScheme and
        /// defaultScheme, it gets no handler in this setup.
        /// </summary>
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeSelector;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.ktypeSelector = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeSelector");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The OK button is kept only in this local. After InitializeAction returns, its Click
            // subscription to doConfirm is the only reference to it.
            Galbenia.Windows.Controls.Button 卍btnOK卍button = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            // The cast throws InvalidCastException if Action is any other type, and then the OK
            // button stays without a handler.
            StockBatchDetailInputAction action = (StockBatchDetailInputAction)this.Action;
            卍btnOK卍button.Click += new System.EventHandler(action.doConfirm);
        }

        public StockBatchDetailInputForm()
        {
        }
    }
}
