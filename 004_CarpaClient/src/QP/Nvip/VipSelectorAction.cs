namespace CarpaClient.QP.Nvip
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.QP.Nvip.Proxy;

    /// <summary>
    /// Member card selector page ("~/QP/Nvip/VipSelector.gaml", opened by the card selectors of
    /// the Vip pages with "vipcardcode" as filter): the chosen row is put into the hidden fields,
    /// whose saved data (vipcardid, vipcardcode) the selector's Selected handler reads.
    /// </summary>
    public class VipSelectorAction : PageAction<VipSelectorForm, VipSelectorServiceProxy>
    {
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            UIUtils.CheckError(row == null, "请选择会员卡！");
            Form.vipcardid.Value = row["vipcardid"];
            Form.vipcardcode.Value = row["vipcardcode"];
            Form.BName.Value = row["bname"];
            Form.CartdState.Value = row["cartdstate"];
            Form.EndDate.Value = row["enddate"];
            Form.DoOk();
        }

        public VipSelectorAction(VipSelectorForm form) : base(form) { }
        public VipSelectorAction() { }

        protected override VipSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<VipSelectorForm>("QP/Nvip/VipSelector.gaml");
        }
    }
}
