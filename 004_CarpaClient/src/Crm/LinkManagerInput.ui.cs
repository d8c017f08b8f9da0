/*
 * Binds a form's named input controls to typed fields and hands its confirm button to the form's
 * action object. InitializeAction fetches each control by its string name through the base class
 * and stores it. It then casts this.Action to LinkManagerInputAction and subscribes DoConfirmClick
 * to ConfirmBtn.Click, which is the only event this class routes.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows;
using GraspControls;
namespace CarpaClient.Crm {
    public class LinkManagerInputForm : Form {
		internal GraspTextEdit name;
		internal GraspTextEdit usercode;
		internal GraspDateEdit birthday;
		internal GraspTextEdit duty;
		internal DropDownEdit sex;
		internal GraspTextEdit diploma;
		internal GraspTextEdit clientid;
		internal ButtonEdit unitname;
		internal GraspTextEdit department;
		internal GraspTextEdit address;
		internal GraspTextEdit postcode;
		internal GraspTextEdit tel;
		internal GraspTextEdit mophone;
		internal GraspTextEdit fax;
		internal GraspTextEdit email;
		internal Label createfullname;
		internal Label createtime;
		internal GraspMemoEdit comment;
		internal XWGrid MainGrid;
		internal GraspXWPrintButton Print;
		internal ReportAction PrintReport;
		internal GraspButton ConfirmBtn;
		/// <summary>
		/// Every field in this class stays null until this override runs, because it is the only
		/// place they are assigned.
		/// </summary>
		protected override void InitializeAction() {
			// GetControl matches on the string, not the field name, so renaming a field keeps the
			// same control, while changing the string changes which control is fetched.
			this.name = base.GetControl<GraspTextEdit>("name");
			this.usercode = base.GetControl<GraspTextEdit>("usercode");
			this.birthday = base.GetControl<GraspDateEdit>("birthday");
			this.duty = base.GetControl<GraspTextEdit>("duty");
			this.sex = base.GetControl<DropDownEdit>("sex");
			this.diploma = base.GetControl<GraspTextEdit>("diploma");
			this.clientid = base.GetControl<GraspTextEdit>("clientid");
			this.unitname = base.GetControl<ButtonEdit>("unitname");
			this.department = base.GetControl<GraspTextEdit>("department");
			this.address = base.GetControl<GraspTextEdit>("address");
			this.postcode = base.GetControl<GraspTextEdit>("postcode");
			this.tel = base.GetControl<GraspTextEdit>("tel");
			this.mophone = base.GetControl<GraspTextEdit>("mophone");
			this.fax = base.GetControl<GraspTextEdit>("fax");
			this.email = base.GetControl<GraspTextEdit>("email");
			this.createfullname = base.GetControl<Label>("createfullname");
			this.createtime = base.GetControl<Label>("createtime");
			this.comment = base.GetControl<GraspMemoEdit>("comment");
			this.MainGrid = base.GetControl<XWGrid>("MainGrid");
			this.Print = base.GetControl<GraspXWPrintButton>("Print");
			this.PrintReport = base.GetControl<ReportAction>("PrintReport");
			this.ConfirmBtn = base.GetControl<GraspButton>("ConfirmBtn");
			// The cast throws InvalidCastException if Action is not a LinkManagerInputAction.
			LinkManagerInputAction action = (LinkManagerInputAction)this.Action;
			// This subscription needs ConfirmBtn to be fetched first; with a null field this line
			// would throw NullReferenceException.
			this.ConfirmBtn.Click += new EventHandler(action.DoConfirmClick);
		}
	}
}
