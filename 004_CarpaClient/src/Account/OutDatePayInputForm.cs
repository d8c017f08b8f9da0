/*
 * Collects the editors of a condition-input dialog by name and hooks a single confirm button to
 * OutDatePayInputAction.doConfirm. The date range, selectors, number editor, checkbox and scheme
 * controls are only assigned to internal fields here. Other code in the assembly therefore reaches
 * their values through those fields.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class OutDatePayInputForm : Form
    {
        internal HiddenField btypeall;
        internal VPanel schemePanel;
        /// <summary>
        /// SchemeGrid is fetched as a plain DataGrid and showScheme as a SpeedButton, and the type
        /// argument of each GetControl call below has to agree with the field it is assigned to.
        /// </summary>
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal HPanel stypePanel;
        internal XWSelectorEdit stypeFullName;
        internal NumberEdit tqyj;
        internal XWSelectorEdit billTypeName;
        internal CheckBox IncludeQc;
        internal Button defaultScheme;

        public OutDatePayInputForm()
        {
        }

        protected override void InitializeAction()
        {
            this.btypeall = this.GetControl<HiddenField>("btypeall");
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.stypePanel = this.GetControl<HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
            this.tqyj = this.GetControl<NumberEdit>("tqyj");
            this.billTypeName = this.GetControl<XWSelectorEdit>("billTypeName");
            this.IncludeQc = this.GetControl<CheckBox>("IncludeQc");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");

            Button __button1 = this.GetControl<Button>("__button1");

            // doConfirm is the only handler this form attaches, and it runs only when __button1 is
            // clicked.
            OutDatePayInputAction action = (OutDatePayInputAction)this.Action;
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
