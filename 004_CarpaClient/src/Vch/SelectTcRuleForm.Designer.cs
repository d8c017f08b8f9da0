#pragma warning disable 1591

namespace CarpaClient.Vch {
    /// <summary>
    /// 选择调出规则Form
    /// </summary>
    public class SelectTcRuleForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.XWGrid Grid;
        internal Galbenia.Windows.Controls.Button DoConfirm;

        protected override void InitializeAction() {
            this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            this.DoConfirm = this.GetControl<Galbenia.Windows.Controls.Button>("DoConfirm");
            SelectTcRuleAction action = ((SelectTcRuleAction)(this.Action));
            this.Grid.RowDoubleClick += new System.EventHandler(action.doConfirm);
            this.DoConfirm.Click += new System.EventHandler(action.doConfirm);
        }
    }
}

#pragma warning restore 1591
