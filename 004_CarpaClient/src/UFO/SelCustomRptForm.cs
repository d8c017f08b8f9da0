/*
 * Binds the SelCustomRpt list screen, a Grid with seven buttons, and maps each button to its own
 * SelCustomRptAction handler; the form's Loading event goes to FormLoading. The buttons map one to
 * one, for example AddNew to DoAdd and CopyNew to DoCopy. Each subscription names its handler
 * directly, so renaming a handler on the action means changing it here too.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaServer.Proxy;
using Newtonsoft.Json.Linq;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.UFO
{
	public class SelCustomRptForm : Form
	{
		#region Constructors

		public SelCustomRptForm():base()
		{
		}

		#endregion

		#region UI Elements

		internal HPanel TopPanel;
		internal Label PageTitle;
		internal GraspGrid Grid;
		internal GraspButton View;
		internal GraspButton AddNew;
		internal GraspButton CopyNew;
		internal GraspButton Edit;
		internal GraspButton Delete;
		internal GraspButton Help;
		internal GraspButton Cancel;

		protected override void InitializeAction()
		{
			TopPanel	= GetControl<HPanel>("TopPanel");
			PageTitle	= GetControl<Label>("PageTitle");
			Grid	= GetControl<GraspGrid>("Grid");
			View	= GetControl<GraspButton>("View");
			AddNew	= GetControl<GraspButton>("AddNew");
			CopyNew	= GetControl<GraspButton>("CopyNew");
			Edit	= GetControl<GraspButton>("Edit");
			Delete	= GetControl<GraspButton>("Delete");
			Help	= GetControl<GraspButton>("Help");
			Cancel	= GetControl<GraspButton>("Cancel");

			// The cast throws InvalidCastException if Action is not a SelCustomRptAction.
			var _action = (SelCustomRptAction) Action;

			this.Loading += _action.FormLoading;
			this.View.Click += _action.DoView;
			this.AddNew.Click += _action.DoAdd;
			this.CopyNew.Click += _action.DoCopy;
			this.Edit.Click += _action.DoEdit;
			this.Delete.Click += _action.DoDelete;
			this.Help.Click += _action.DoHelp;
			this.Cancel.Click += _action.DoCancel;
		}
		#endregion
	}
}
