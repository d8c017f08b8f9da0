/*
 * Wires a generated edit window to ErrEditAction. The errcode and errpycode text edits and btnOk
 * become fields, and btnOk clicks go to doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{
    /// <summary>
    ///根据FormSchemaNoPanelTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class ErrEditForm: Form 
	{

		/// <summary>
		/// 控件：编辑框            
		/// </summary>
        internal TextEdit errcode;
        /// <summary>
        /// 控件：编辑框            
        /// </summary>
        internal TextEdit errpycode;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button btnOk;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            errcode = GetControl<TextEdit>("errcode");
            // __textEdit1 is a third text edit, fetched between the two named ones and kept local.
            // Its Change event is the only edit event wired, and it goes to doTestChanged.
            TextEdit __textEdit1 = GetControl<TextEdit>("__textEdit1");
            errpycode = GetControl<TextEdit>("errpycode");
            btnOk = GetControl<Button>("btnOk");
            // The explicit cast throws InvalidCastException on a mismatched Action type, before
            // either handler is attached.
            ErrEditAction act = (ErrEditAction)Action;

            __textEdit1.Change += new System.EventHandler(act.doTestChanged);
            btnOk.Click += new System.EventHandler(act.doConfirm);
        }
        /// <summary>
        /// ErrEdit的构造函数
        /// 创建ErrEditForm对象
        /// </summary>
        public ErrEditForm()
        {
        }
	}
}
