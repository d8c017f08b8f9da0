/*
 * Connects a template selection form to an AuditingTemplateSelectAction by looking up its controls
 * by name and routing the form's Loaded event and three selection gestures to the action.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CarpaClient.Common;
using CarpaClient.Controls;

namespace CarpaClient.AC
{
    public class AuditingTemplateSelectForm : Form
    {
		internal Label lblTitle;
		internal TextLabel stypename;
		internal FXGrid grid;

		public AuditingTemplateSelectForm()
		{
		}

		protected override void InitializeAction()
		{
			lblTitle = GetControl<Label>("lblTitle");
			stypename = GetControl<TextLabel>("stypename");
			grid = GetControl<FXGrid>("grid");
			Button selectButton = GetControl<Button>("__button1");

			var action = (AuditingTemplateSelectAction)base.Action;
			Loaded += action.OnLoaded;
			// Enter on a row, a row double click and the select button all call DoSelect, so the
			// three gestures share one path.
			grid.RowEnterPress += action.DoSelect;
			grid.RowDoubleClick += action.DoSelect;
			selectButton.Click += action.DoSelect;
		}
    }
    
}
