/*
 * Binds a pick-up detail query dialog to PosPickUpDetailInputAction. InitializeAction fetches, by
 * name, a scheme panel and grid, date and time editors, a time checkbox, several selector editors
 * and a bill code box, and keeps each in a field. It attaches only two handlers: ticking
 * TimeEnable goes to doTimeEnableClick, and the confirm button goes to doConfirm. Every other
 * control is only looked up and stored here, including the scheme buttons.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
using SelneFen.QP.Pose;
namespace CarpaClient.QP.Pose
{
	public class PosPickUpDetailInputForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        /// <summary>
        /// The dates and the times are separate DateEdit and TimeEdit controls, so a date range and
        /// a time-of-day range are held in four editors.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.TimeEdit StartTime;
        internal Galbenia.Windows.Controls.TimeEdit EndTime;
        /// <summary>
        /// The Click event of this checkbox, not a value-change event, is what drives
        /// doTimeEnableClick.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox TimeEnable;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit posFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit EFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        internal Galbenia.Windows.Controls.TextEdit posBillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            StartTime = GetControl<Galbenia.Windows.Controls.TimeEdit>("StartTime");
            EndTime = GetControl<Galbenia.Windows.Controls.TimeEdit>("EndTime");
            TimeEnable = GetControl<Galbenia.Windows.Controls.CheckBox>("TimeEnable");
            stypePanel = GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            ktypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            posFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("posFullName");
            EFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("EFullName");
            ptypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            posBillCode = GetControl<Galbenia.Windows.Controls.TextEdit>("posBillCode");
            btypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The confirm button is looked up under the generated name __button1 and kept only in
            // a local, so its only link to the rest of the form is the doConfirm handler.
            Galbenia.Windows.Controls.Button confirmButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The explicit cast throws InvalidCastException for any other action type, stopping
            // before either handler is attached.
            PosPickUpDetailInputAction action = (PosPickUpDetailInputAction)Action;
            this.TimeEnable.Click += new EventHandler(action.doTimeEnableClick);
            confirmButton.Click += new EventHandler(action.doConfirm);
        }
	}
}
