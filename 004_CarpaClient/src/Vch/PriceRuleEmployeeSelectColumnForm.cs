/*
 * Binds the filter box, grid and two buttons and routes their events to
 * PriceRuleEmployeeSelectColumnAction. Filtering has two triggers, Enter in the filter box and
 * __button1, while a row double-click goes to doRowDblClick and __button2 goes to
 * doBtnSelectClick.
 */
#pragma warning disable 1591

namespace CarpaClient.Vch {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// PriceRuleEmployeeSelectColumnForm
    /// </summary>
    public class PriceRuleEmployeeSelectColumnForm : Form {
        
        internal TextEdit filter;
        
        internal XWGrid grid;
        
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.filter = this.GetControl<TextEdit>("filter");
            Button _button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            Button _button2 = this.GetControl<Button>("__button2");
            PriceRuleEmployeeSelectColumnAction action = ((PriceRuleEmployeeSelectColumnAction)(this.Action));
            // EnterPress carries EnterPressEventArgs, but it binds the same doFilter as the button
            // click, so pressing Enter and clicking reach one filter path.
            this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            _button1.Click += new EventHandler(action.doFilter);
            this.grid.RowDoubleClick += new EventHandler(action.doRowDblClick);
            _button2.Click += new EventHandler(action.doBtnSelectClick);
        }
    }
}

#pragma warning restore 1591
