using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Pose.Proxy;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// POS盘点单结转结果：显示结转页面给出的结果文字（PageParams["result"]）。
    /// </summary>
    public class PosStockInventoryToBillResultAction : PageAction<PosStockInventoryToBillResultForm, PosStockInventoryToBillResultServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.Result.Text = PageParams.GetValue<string>("result", string.Empty);
        }

        public void doClosed(object sender, EventArgs e)
        {
            Form.Close();
        }

        public PosStockInventoryToBillResultAction(PosStockInventoryToBillResultForm form) : base(form) { }

        public PosStockInventoryToBillResultAction() { }

        protected override PosStockInventoryToBillResultForm CreateForm()
        {
            return GamlReader.LoadForm<PosStockInventoryToBillResultForm>("QP/Pose/PosStockInventoryToBillResult.gaml");
        }
    }
}
