/*
 * Saves a user's selection of document type codes, chosen by checkboxes, together with an amount
 * option, a display value and a flag. On start it adjusts which checkboxes are visible depending
 * on the running product. On confirm it maps each checked box to its numeric code and joins the
 * codes into a comma list. It stores the show-sum key in the page parameters, then sends
 * everything to the service, whose callback confirms the form.
 */
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Stock.Proxy;
using CarpaClient.Repair;


namespace CarpaClient.Stock {
    public class InOutStockTotalConfigAction : PageAction<InOutStockTotalConfigForm, InOutStockTotalConfigServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            ShowA8();
        }

        private void ShowA8()
        {
            // A8 keeps the layout exactly as loaded, including the combination-product boxes that
            // are set further down.
            if (AppUtilsClient.produceName == "A8") return;
            // After the A8 return this is always true, so the inner stock boxes are shown for
            // every other product.
            bool bNotA8 = AppUtilsClient.produceName != "A8";
            Form.innerInStock.IsVisible = bNotA8;
            Form.innerOutStock.IsVisible = bNotA8;
            // V1 hides a further set of boxes and hides inner outgoing stock again, overriding the
            // line above.
            if (AppUtilsClient.produceName == "V1")
            {
                Form.jxchzhz.IsVisible = false;
                Form.goodszs.IsVisible = false;
                Form.wxpdbck.IsVisible = false;
                Form.wxpdbrk.IsVisible = false;
                Form.zjghck1.IsVisible = false;
                Form.wxchuku.IsVisible = false;
                Form.Chuku.IsVisible = false;
                Form.fzjgdbrk.IsVisible = false;
                Form.innerOutStock.IsVisible = false;
            }
            Form.cxs.IsVisible = SysData.CombinAtionProduct;
            Form.chpth.IsVisible = SysData.CombinAtionProduct;
        }

        public void doConfirm(object sender, System.EventArgs e) {
            string strsum = "";
            string strall = "0";
            string strtdsp = "0";
            string strshowsumkey = "0";

            // Each box maps to its code with a leading comma; Add throws on a repeated box, so
            // each checkbox may be listed only once.
            Dictionary<CheckBox, string> checkList = new Dictionary<CheckBox, string>();
            checkList.Add(Form.cg,",34");
            checkList.Add(Form.xsth,",45");
            checkList.Add(Form.lsth,",215");
            checkList.Add(Form.by,",14");
            checkList.Add(Form.tjdbrk,",171");
            checkList.Add(Form.bjdbrk,",211");
            checkList.Add(Form.czrk,",161");
            checkList.Add(Form.hz,",126");
            checkList.Add(Form.wtdxth,",142");
            checkList.Add(Form.stdxsh,",144");
            checkList.Add(Form.spwxrk,",174");
            checkList.Add(Form.cghhrk,",1611");
            checkList.Add(Form.xshhrk,",1601");
            checkList.Add(Form.xs,",11");
            checkList.Add(Form.ls,",305");
            checkList.Add(Form.cgth,",6");
            checkList.Add(Form.bs,",9");
            checkList.Add(Form.tjdbck,",172");
            checkList.Add(Form.bjdbck,",212");
            checkList.Add(Form.czck,",162");
            checkList.Add(Form.kcchange,",57");
            checkList.Add(Form.zs,",139");
            checkList.Add(Form.wtdxfh,",140");
            checkList.Add(Form.stdxth,",146");
            checkList.Add(Form.spwxck,",173");
            checkList.Add(Form.cghhck,",1612");
            checkList.Add(Form.xshhck,",1602");
            checkList.Add(Form.zjghck,",168");
            checkList.Add(Form.wxd,",166");
            checkList.Add(Form.smwxd,",1722");
            checkList.Add(Form.firstRepair, ",178");
            checkList.Add(Form.integralOut, ",183");
            checkList.Add(Form.innerInStock,",188");
            checkList.Add(Form.innerOutStock,",187");
            checkList.Add(Form.Succor, ",196");
            checkList.Add(Form.MaterialBackStock,",197");
            checkList.Add(Form.MaterialOutStock,",191");
            checkList.Add(Form.OtherInStock, ",201");
            checkList.Add(Form.OtherOutStock, ",202");
            checkList.Add(Form.ZGinstock, ",400");
            checkList.Add(Form.ZGback, ",401");
            checkList.Add(Form.SendPtypeOutStock, ",402");
            checkList.Add(Form.SendPtypeBack, ",403");
            checkList.Add(Form.cxs, ",12");
            checkList.Add(Form.chpth, ",46");
            // Only IsChecked is read, so a box hidden by ShowA8 still adds its code if it is
            // checked.
            foreach (KeyValuePair<CheckBox, string> kvp in checkList) {
                if (kvp.Key.IsChecked)
                    strsum = strsum + kvp.Value;
            }

            if (Form.xsje.IsChecked) {
                strall = "1";
            }
            strtdsp = Form.xssp.Value.ToString();

            // The show-sum key is always saved as "1"; its initial "0" is overwritten.
            strshowsumkey = "1";

            // Drops the first comma: boxes with codes 34 and 11 build ",34,11", which is saved as
            // "34,11"; with no box checked the string stays empty.
            strsum = strsum.Equals("") ? "" : strsum.Substring(1);
            Service.ShowWaiting(Form, "请稍候...");
            // Set before the save call, so the value is in the page parameters whether or not the
            // save callback runs.
            PageParams["showsumkey"] = strshowsumkey;
            Service.SaveUserConfig(strsum, strall, strtdsp, strshowsumkey, Form.nFlag.Value.ToString(),() => {
                Form.DoOk();
            });
        }

        public InOutStockTotalConfigAction(InOutStockTotalConfigForm form)
            : base(form) { }
        public InOutStockTotalConfigAction()
            : base() { }

        protected override InOutStockTotalConfigForm CreateForm() {
            return GamlReader.LoadForm<InOutStockTotalConfigForm>("Stock/InOutStockTotalConfig.gaml");
        }
    }
}
