using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 选择调出规则: the formula picker of the commission bill (TcBillAction's sub selector opens
    /// ~/Vch/SelectTcRule.gaml with "filterstr"); the chosen row, with its sub and subname, is
    /// returnData, which TcBillAction.doSubNameSelected reads.
    /// </summary>
    public class SelectTcRuleAction : PageAction<SelectTcRuleForm, SelectTcRuleServiceProxy>
    {
        public SelectTcRuleAction(SelectTcRuleForm form) : base(form) { }

        public SelectTcRuleAction() { }

        protected override SelectTcRuleForm CreateForm()
        {
            return GamlReader.LoadForm<SelectTcRuleForm>("Vch/SelectTcRule.gaml");
        }

        public IHashObject returnData { get; set; }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject row = Form.Grid.SelectedRowData;
            if (row == null) return;
            returnData = row;
            Form.DoOk();
        }
    }
}
