/*
 * Shows a form loaded from vch/ImportSelect.gaml where the user picks one entry of the
 * rblGridIndex list. Pressing OK stores the picked index in ReturnValue and closes the form, so
 * callers read ReturnValue after the form closes.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.vch.Proxy;

namespace CarpaClient.vch
{
    /// <summary>
    /// 导入选择。
    /// </summary>
    public class ImportSelectAction : PageAction<ImportSelectForm, ImportSelectServiceProxy>
    {
		#region 参数

		/// <summary>
		/// Only btnOK_Click changes this value, so it stays -1 when the form is closed without OK.
		/// </summary>
		private int _ReturnValue = -1;

		#endregion

		#region [Constructor]
        public ImportSelectAction(ImportSelectForm form)
            : base(form)
		{
        }

        public ImportSelectAction()
            : base()
        {
        }
		#endregion
		/// <summary>
		/// 创建窗体
		/// </summary>
        protected override ImportSelectForm CreateForm()
        {
			var frm = GamlReader.LoadForm<ImportSelectForm>("vch/ImportSelect.gaml");
			return frm;
        }

        public int ReturnValue
        {
            get { return _ReturnValue; }
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Form上确定按钮改变事件
        /// </summary>
        internal void btnOK_Click(object sender, System.EventArgs e)
        {
            _ReturnValue = this.Form.rblGridIndex.SelectedIndex;
            Form.DoOk();
        }
    }
}
