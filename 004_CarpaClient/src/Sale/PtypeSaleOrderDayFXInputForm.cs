/*
 * Fetches twelve named controls of a query input form into internal fields: a scheme panel, grid
 * and buttons, a start and end date pair, and three selector edits. It then routes __button1's
 * click to PtypeSaleOrderDayFXInputAction.doConfirm. All lookups come before the cast and the
 * single subscription.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Sale {
    public class PtypeSaleOrderDayFXInputForm:Form {
        /// <summary>
        /// The scheme controls (panel, grid, and the save, delete, show and default buttons) are
        /// stored without handlers in this class.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        /// <summary>
        /// Three XWSelectorEdit fields sit side by side, and each is found by its own name string.
        /// Because their types match, swapping two strings would still cast and compile, and the
        /// fields would be crossed without any error.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypecategory;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        protected override void InitializeAction() {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.ptypecategory = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypecategory");
            this.ptypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // __button1 is never stored in a field, so its Click subscription is the only
            // reference this class keeps to it.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // A wrong Action type fails here, after every field is set but before __button1 has a
            // handler.
            PtypeSaleOrderDayFXInputAction action = ((PtypeSaleOrderDayFXInputAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
