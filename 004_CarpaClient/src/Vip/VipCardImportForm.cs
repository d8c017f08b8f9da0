/*
 * Fetches a FileUpload, a FileEdit, an OK button and a grid, and hands the OK click to
 * doFileUpload on a VipCardImportAction; the two file controls get no handlers here.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vip
{
	public class VipCardImportForm : Form
	{
	    internal FileUpload fileUpload;
	    internal FileEdit File1;
	    internal Button btnOk;
	    internal XWGrid grid;

	    protected override void InitializeAction()
		{
                this.fileUpload = GetControl<FileUpload>("fileUpload");
                this.File1 = GetControl<FileEdit>("File1");
                this.btnOk = GetControl<Button>("btnOk");
                this.grid = GetControl<XWGrid>("grid");
                VipCardImportAction mAction = (VipCardImportAction)Action;
                this.btnOk.Click += new EventHandler(mAction.doFileUpload);	
		}
	}
}
