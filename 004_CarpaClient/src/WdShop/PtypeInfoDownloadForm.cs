/*
 * Connects the product-info download form to its action. A generated-name button starts the
 * download and the save button calls the save handler, both on one PtypeInfoDownloadAction.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.WdShop
{
	public class PtypeInfoDownloadForm : Form
	{
		#region designfields
		internal XWGrid grid;
		internal Button btnSave;
		#endregion

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			grid = GetControl<XWGrid>("grid");
			// This button stays a local because nothing but its click wiring refers to it.
			Button button1 = GetControl<Button>("__button1");
			btnSave = GetControl<Button>("btnSave");
			PtypeInfoDownloadAction action = (PtypeInfoDownloadAction)Action;
			button1.Click += action.doDownload;
			btnSave.Click += action.doSave;
		}
	}
}
