/*
 * Binds the out-stock progress query input form to a QueryOutStockProgress_InputAction.
 * InitializeAction stores thirteen named controls in the partial class's fields: a scheme panel
 * and grid, four scheme buttons, two date edits, a panel and four selector edits. It then
 * subscribes just two handlers, doFormLoaded to the form's Loaded event and doConfirm to the click
 * of __button1.
 */
using CarpaClient.Stock;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using SelneFen.Utils;

namespace SelneFen.Stock
{
    public partial class QueryOutStockProgress_InputForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            // saveAsScheme, delectScheme, showScheme and defaultScheme receive no click handlers
            // in this method.
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
            this.dealbtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dealbtype");
            this.billTypeName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("billTypeName");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The cast throws InvalidCastException unless Action is a
            // QueryOutStockProgress_InputAction.
            QueryOutStockProgress_InputAction __action = (QueryOutStockProgress_InputAction)Action;
            this.Loaded += new EventHandler(__action.doFormLoaded);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new EventHandler(__action.doConfirm);
        }
    }
}
