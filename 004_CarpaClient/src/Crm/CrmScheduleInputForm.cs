/*
 * Resolves the schedule-entry controls by name and hands their events to a CrmScheduleInputAction.
 * Changing createdate calls doChangeDate, and both BtnSave and BtnContinue call doSave, so
 * anything that separates saving from continuing is decided inside that one handler. Fields
 * without handlers, such as subject and caltext, are left for other code in the assembly.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaServer.Proxy;
using Newtonsoft.Json.Linq;

namespace CarpaClient.Crm
{
	public class CrmScheduleInputForm : Form
	{
		#region Constructors

		public CrmScheduleInputForm():base()
		{
		}

		#endregion

		#region UI Elements

		internal GraspDateEdit createdate;
		internal GraspTimeEdit StartTime;
		internal Label week;
		internal GraspNumberEdit warntime;
		internal GraspDropDownEdit warnunit;
		internal Label fullname;
		internal GraspTextEdit subject;
		internal GraspMemoEdit caltext;
		internal Button BtnSave;
		internal Button BtnContinue;

		protected override void InitializeAction()
		{
			createdate	= GetControl<GraspDateEdit>("createdate");
			StartTime	= GetControl<GraspTimeEdit>("StartTime");
			week	= GetControl<Label>("week");
			warntime	= GetControl<GraspNumberEdit>("warntime");
			warnunit	= GetControl<GraspDropDownEdit>("warnunit");
			fullname	= GetControl<Label>("fullname");
			subject	= GetControl<GraspTextEdit>("subject");
			caltext	= GetControl<GraspMemoEdit>("caltext");
			BtnSave	= GetControl<Button>("BtnSave");
			BtnContinue	= GetControl<Button>("BtnContinue");

			// The cast throws InvalidCastException unless Action is a CrmScheduleInputAction.
			var _action = (CrmScheduleInputAction) Action;

			this.createdate.Change += _action.doChangeDate;
			this.BtnSave.Click += _action.doSave;
			this.BtnContinue.Click += _action.doSave;
		}
		#endregion
	}
}
