/*
 * Modal dialog for choosing a product filter range. Initialize sets the form title, and doConfirm
 * only calls the form's DoOk, leaving the entered values for whoever opened the dialog to read.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceInfo.Proxy;

namespace CarpaClient.PriceInfo
{
    public class PmPriceInfoBasePtypeAction : PageAction<PmPriceInfoBasePtypeForm, PmPriceInfoBasePtypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Form.Title = ">>>请输入商品的筛选范围";
        }

        public void doConfirm(object sender, System.EventArgs e)
        {
            base.Form.DoOk();
        }

        public PmPriceInfoBasePtypeAction(PmPriceInfoBasePtypeForm form) : base(form) {}

        public PmPriceInfoBasePtypeAction() {}
        protected override PmPriceInfoBasePtypeForm CreateForm()
        {
            return GamlReader.LoadForm<PmPriceInfoBasePtypeForm>("PriceInfo/PmPriceInfoBasePtype.gaml");
        }
    }
}
