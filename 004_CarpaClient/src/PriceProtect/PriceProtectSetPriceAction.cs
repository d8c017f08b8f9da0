using System;
using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceProtect.Proxy;

namespace CarpaClient.PriceProtect
{
    /// <summary>
    /// 价格保护取价：r1 取价格跟踪价（r1v），r2 取上次保护价（r2v）；确定后选中的价格在 value 中，
    /// PriceProtectSetEditAction 从 SaveData()["value"] 取回。
    /// </summary>
    public class PriceProtectSetPriceAction : PageAction<PriceProtectSetPriceForm, PriceProtectSetPriceServiceProxy>
    {
        public PriceProtectSetPriceAction(PriceProtectSetPriceForm form) : base(form) { }

        public PriceProtectSetPriceAction() { }

        protected override PriceProtectSetPriceForm CreateForm()
        {
            return GamlReader.LoadForm<PriceProtectSetPriceForm>("PriceProtect/PriceProtectSetPrice.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // 服务器给出的价格跟踪列表（单位、币种、跟踪价）
            Form.grid.DataSource = ServerContext["trackpricelist"] as IList;
            TakeCheckedPrice();
        }

        internal void doShowPriceTrack(object sender, EventArgs e)
        {
            TakeCheckedPrice();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            TakeCheckedPrice();
            Form.DoOk();
        }

        private void TakeCheckedPrice()
        {
            Form.value.Value = Form.r1.IsChecked ? Form.r1v.Value : Form.r2v.Value;
        }
    }
}
