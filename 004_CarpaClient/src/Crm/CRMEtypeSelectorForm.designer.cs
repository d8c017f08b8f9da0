namespace CarpaClient.Crm{
    public class CRMEtypeSelectorForm : Galbenia.Windows.Controls.Form {

        #region 控件声明。

        internal Galbenia.Windows.Controls.XWGrid grid;
        #endregion

        #region 动作绑定声明。

        /// <summary>
        /// 初始化时执行的动作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            CarpaClient.Crm.CRMEtypeSelectorAction action = ((CarpaClient.Crm.CRMEtypeSelectorAction)(this.Action));
            _button1.Click += new System.EventHandler(action.doBtnSelectClick);
        }
        #endregion
    }
}
