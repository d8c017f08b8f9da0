/*
 * Wires a print template settings form with a grid, a file upload control and its file editor, and
 * three buttons. btnOk's click calls upload, the unnamed button calls downloadClick and the delete
 * button calls delete on the PrintTemplatesSettingAction.
 */
namespace CarpaClient.Common {
	using System;
	using Galbenia.Windows.Controls;
	
	
	public class PrintTemplatesSettingForm : Form {
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.FileUpload fileUpload;
		
		internal Galbenia.Windows.Controls.FileEdit fileUpEdit;
		
		internal Galbenia.Windows.Controls.Button btnOk;
		
		internal Galbenia.Windows.Controls.Button delete;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.fileUpload = this.GetControl<Galbenia.Windows.Controls.FileUpload>("fileUpload");
			this.fileUpEdit = this.GetControl<Galbenia.Windows.Controls.FileEdit>("fileUpEdit");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			Galbenia.Windows.Controls.Button __button1;
			__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.delete = this.GetControl<Galbenia.Windows.Controls.Button>("delete");
			PrintTemplatesSettingAction action = ((PrintTemplatesSettingAction)(base.Action));
			// The action's methods upload and delete match the EventHandler signature, so each
			// takes the sender and EventArgs like any click handler.
			this.btnOk.Click += new System.EventHandler(action.upload);
			__button1.Click += new System.EventHandler(action.downloadClick);
			this.delete.Click += new System.EventHandler(action.delete);
		}
	}
}
