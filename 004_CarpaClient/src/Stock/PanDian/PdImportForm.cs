using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock.PanDian {
    public class PdImportForm : Form {
		/// <summary>
		/// 控件 fileUpload 实例
		/// </summary>
		internal FileUpload fileUpload;
		/// <summary>
		/// 控件 rsOtype 实例
		/// </summary>
		internal XWSelectorEdit rsOtype;
		/// <summary>
		/// 控件 filter 实例
		/// </summary>
		internal TextEdit filter;
		/// <summary>
		/// 控件 File1 实例
		/// </summary>
		internal FileEdit File1;
		/// <summary>
		/// 控件 hdIsCheck 实例
		/// </summary>
		internal HiddenField hdIsCheck;
		/// <summary>
		/// 控件 btnCheck 实例
		/// </summary>
		internal Button btnCheck;
		/// <summary>
		/// 控件 btnOk 实例
		/// </summary>
		internal Button btnOk;
		/// <summary>
		/// 控件 btnClose 实例
		/// </summary>
		internal CloseButton btnClose;

		/// <summary>
		/// 自动生成自 PdImportForm.gaml 文件内所有定义的Action 方法定义,
		/// 由于使用是成员变量定义的 Action，此方法将会被反射执行这些定义的默认 Action 赋予对应的控件事件。
		/// 如果在此修改将会无效。
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
            // fileUpload and File1 are separate controls. hdIsCheck is a hidden field holding
            // state beside the two buttons.
            this.fileUpload = base.GetControl<FileUpload>("fileUpload");
            this.rsOtype = base.GetControl<XWSelectorEdit>("rsOtype");
            this.filter = base.GetControl<TextEdit>("filter");
            this.File1 = base.GetControl<FileEdit>("File1");
            this.hdIsCheck = base.GetControl<HiddenField>("hdIsCheck");
            this.btnCheck = base.GetControl<Button>("btnCheck");
            this.btnOk = base.GetControl<Button>("btnOk");
            this.btnClose = base.GetControl<CloseButton>("btnClose");

			// Action must be a PdImportAction or the cast throws. btnClose gets no handler here.
			PdImportAction PdImportAction = (PdImportAction)Action;
			
			// 控件：btnCheck 点击事件。
			btnCheck.Click += PdImportAction.doFileUploadCheck; 
			// 控件：btnOk 点击事件。
   			btnOk.Click += PdImportAction.doFileUpload; 
		}
	}
}
