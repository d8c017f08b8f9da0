/*
 * Fetches the scheme panel, scheme grid, scheme buttons, date and time edits, a time checkbox and
 * six selector edits by name. It then attaches only two handlers to
 * PosDepositPickUpBaseInputAction: the time checkbox click and the unnamed confirm button. The
 * scheme buttons, selectors and date edits get no handlers in this method, so any behaviour they
 * have comes from elsewhere in the action.
 */
using System;

namespace CarpaClient.QP.Pose
{
	/// <summary>
	/// 押金提取方案表单
	/// </summary>
	public class PosDepositPickUpBaseInputForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		/// <summary>
		/// SchemeGrid is a plain DataGrid, not an XWGrid.
		/// </summary>
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		/// <summary>
		/// startdate and enddate are DateEdit controls, while StartTime and EndTime are TimeEdit
		/// controls, so the date range and the time range are held in separate fields.
		/// </summary>
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.TimeEdit StartTime;
		internal Galbenia.Windows.Controls.TimeEdit EndTime;
		/// <summary>
		/// TimeEnable is the only field here whose click is routed to the action.
		/// </summary>
		internal Galbenia.Windows.Controls.CheckBox TimeEnable;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		/// <summary>
		/// Six XWSelectorEdit fields follow, one per name prefix, and none of them is given a
		/// handler here.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit posFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit EFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
		/// <summary>
		/// defaultScheme, like saveAsScheme, delectScheme and showScheme, is only fetched here.
		/// </summary>
		internal Galbenia.Windows.Controls.Button defaultScheme;

		protected override void InitializeAction()
        {
            schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            StartTime = this.GetControl<Galbenia.Windows.Controls.TimeEdit>("StartTime");
            EndTime = this.GetControl<Galbenia.Windows.Controls.TimeEdit>("EndTime");
            TimeEnable = this.GetControl<Galbenia.Windows.Controls.CheckBox>("TimeEnable");
            stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            ktypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            posFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("posFullName");
            EFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("EFullName");
            ptypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            btypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");

            // TimeEnable uses Click rather than a change event, so the action runs on each click.
            TimeEnable.Click += new EventHandler(((PosDepositPickUpBaseInputAction)Action).doTimeEnableClick);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new System.EventHandler(((PosDepositPickUpBaseInputAction)Action).doConfirm);
        }
    }
}
