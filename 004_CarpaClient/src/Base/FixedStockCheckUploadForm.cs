/*
 * Disables warning CS0109. Binds an upload form's FileUpload, FileEdit, Upload button and two
 * hidden fields by name. Only btnUpload is wired, to doFileUpload on FixedStockCheckUploadAction,
 * so any values in hfStypeid and data are available to that handler through these fields.
 */
#pragma warning disable 109 //去除因为automation带来的warning
using System;
using Galbenia.Windows.Controls;
using SelneFen.Base;

namespace CarpaClient.Base 
{
public class FixedStockCheckUploadForm : Galbenia.Windows.Controls.Form
{
	internal FileUpload fileUpload;
	internal HiddenField hfStypeid;
	internal FileEdit File1;
	internal Button btnUpload;
	internal HiddenField data;
	[System.Diagnostics.DebuggerNonUserCode]
	protected override void InitializeAction() {
		fileUpload = GetControl<FileUpload>("fileUpload");
		hfStypeid = GetControl<HiddenField>("hfStypeid");
		File1 = GetControl<FileEdit>("File1");
		btnUpload = GetControl<Button>("btnUpload");
		data = GetControl<HiddenField>("data");
		//wire action
		FixedStockCheckUploadAction action = (FixedStockCheckUploadAction)(this.Action);
		// This is the only subscription. fileUpload and File1 get no handlers here.
		btnUpload.Click += new EventHandler(action.doFileUpload);
	}
	public FixedStockCheckUploadForm() {
	}
}
}
