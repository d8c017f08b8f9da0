/*
 * Resolves a file upload control, a hidden user id field, a file editor, an upload button and a
 * memo editor, then binds btnUpload's Click to StockCheckUploadAction.doFileUpload.
 */
using CarpaClient.Stock;
using System;
namespace SelneFen.Stock
{
	public class StockCheckUploadForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.FileUpload fileUpload;
	    internal  Galbenia.Windows.Controls.HiddenField hfUserId;
	    internal  Galbenia.Windows.Controls.FileEdit File1;
	    internal  Galbenia.Windows.Controls.Button btnUpload;
	    internal  Galbenia.Windows.Controls.MemoEdit mo;
	protected override void InitializeAction()
	{
		this.fileUpload = base.GetControl<Galbenia.Windows.Controls.FileUpload>("fileUpload");
		this.hfUserId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hfUserId");
		this.File1 = base.GetControl<Galbenia.Windows.Controls.FileEdit>("File1");
		this.btnUpload = base.GetControl<Galbenia.Windows.Controls.Button>("btnUpload");
		this.mo = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("mo");
		
		StockCheckUploadAction action = (StockCheckUploadAction)this.Action;
		// Only the button calls into the action; the file editor and memo get no events, so
		// nothing in this method reacts to a file being picked.
		btnUpload.Click += action.doFileUpload;
	}
	}
}
