/*
 * Shows a warning that some goods on a bill sell below a reference price. The reference named
 * depends on the showcostprice and showrecprice flags in PageParams.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Vch.AlarmOrTips.Proxy;

namespace CarpaClient.Vch.AlarmOrTips
{
    public class AlarmPriceUnderCostPriceAction : PageAction<AlarmPriceUnderCostPriceForm, AlarmPriceUnderCostPriceServiceProxy>
    {
        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
            string tip = "单据中的以下商品售价低于";
            // Both flags name cost price or latest purchase price; one flag names only that price.
            // With neither flag set, the tip stays as the bare prefix.
            if (PageParams.GetValue<bool>("showcostprice") && PageParams.GetValue<bool>("showrecprice"))
                tip += "成本价或是最近进价！";
            else if (PageParams.GetValue<bool>("showcostprice"))
                tip += "成本价！";
            else if(PageParams.GetValue<bool>("showrecprice"))
                tip += "最近进价！";
            Form.Tip.Text = tip;
            // Tip1 is cleared first, so its note appears only when both flags are set. The note
            // says cost price is compared per base unit and latest purchase price per sales unit.
            Form.Tip1.Text = "";
            if (PageParams.GetValue<bool>("showcostprice") && PageParams.GetValue<bool>("showrecprice"))
                Form.Tip1.Text = "注：成本价以基本单位价格进行对比；最近进价以销售单位价格进行对比。";
        }

        #endregion
        #region 构造函数
        public AlarmPriceUnderCostPriceAction(AlarmPriceUnderCostPriceForm form) : base(form) { }
        public AlarmPriceUnderCostPriceAction() { }
        #endregion

        protected override AlarmPriceUnderCostPriceForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AlarmPriceUnderCostPriceForm>("Vch/AlarmOrTips/AlarmPriceUnderCostPrice.gaml");
        }
    }
}
