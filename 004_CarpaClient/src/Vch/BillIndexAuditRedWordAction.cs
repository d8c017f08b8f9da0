using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据红冲：页面参数为要红冲的单据(billnumberid、billtype 等)，确定时连同录入的金额与红冲原因
    /// 交给服务端的 RedWord(BillIndexAuditRedWordService)，成功后关闭，否则显示服务端的消息。
    /// </summary>
    public class BillIndexAuditRedWordAction : PageAction<BillIndexAuditRedWordForm, BillIndexAuditRedWordServiceProxy>
    {
        public BillIndexAuditRedWordAction(BillIndexAuditRedWordForm form) : base(form) { }

        public BillIndexAuditRedWordAction() : base() { }

        protected override BillIndexAuditRedWordForm CreateForm()
        {
            return GamlReader.LoadForm<BillIndexAuditRedWordForm>("Vch/BillIndexAuditRedWord.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            if (PageParams.ContainsKey("ntotal"))
                Form.ntotal.Value = PageParams["ntotal"];
        }

        /// <summary>
        /// 确定红冲
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = PageParams.Clone();
            Form.SaveData().CopyTo(data);
            Service.RedWord(data, result =>
            {
                if (result.GetValue<string>("type") == "ok")
                    Form.DoOk();
                else
                    Galbenia.Windows.Common.MessageBox.Show(result.GetValue<string>("message"));
            });
        }
    }
}
