/*
 * Sets up an input form with a saved-scheme panel, a start and end date pair and a selector inside
 * stypePanel, and sends its single confirm button to ABSENCECXInputAction.doConfirm. Apart from
 * that click, no control here gets an event handler; the others are only stored in fields.
 */
using System;

using System.Windows;

using System.Windows.Controls;


using Galbenia.Windows.Controls;



namespace CarpaClient.Attendance {
    public class ABSENCECXInputForm : Form {

        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.Button defaultScheme;



        protected override void InitializeAction() {

            /// 通过GetControl方法获取窗体元素

            schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");

            SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");

            saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");

            delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");

            showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");

            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");

            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");

            stypePanel = GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");

            stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");

            defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");

            // button1 is looked up by name and kept local, since its only use is the Click
            // subscription below.
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");

            // The cast throws InvalidCastException unless the form's Action is an
            // ABSENCECXInputAction, so the form cannot run with any other action attached.
            ABSENCECXInputAction action = (ABSENCECXInputAction)this.Action;

            button1.Click += new EventHandler(action.doConfirm);

        }



        public ABSENCECXInputForm() {

        }

    }

}
