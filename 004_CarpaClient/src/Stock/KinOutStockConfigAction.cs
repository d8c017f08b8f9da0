/*
 * Drives a settings dialog that chooses which stock document kinds to show, plus four display
 * flags. Initialize hides options depending on the product name and SysData flags. Two "all"
 * checkboxes toggle the matching group of options, using each checkbox's Tag to tell in-stock
 * ("R") from out-stock ("C"). On confirm, the numeric codes of the checked boxes are joined into a
 * comma-separated string and saved through the service proxy. The form closes only from the save's
 * success callback.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using CarpaClient;

namespace CarpaClient.Stock
{
    public class KinOutStockConfigAction : PageAction<KinOutStockConfigForm, KinOutStockConfigServiceProxy>
    {
        public override void Initialize() {
            base.Initialize();
            // Visibility has to be adjusted after base.Initialize, because the form's controls are
            // used here.
            ShowA8();
        }

        private void ShowA8()
        {
            //不是A8生产销售业务，那么屏蔽熔金库存和制造单。

            if (AppUtilsClient.produceName == "A8") {
                return;
            }


            bool bl = !(AppUtilsClient.produceName == "A8" );

            Form.innerInStock.IsVisible = bl;
            Form.innerOutStock.IsVisible = bl;
            // Both combined-sale checkboxes follow the SysData.CombinAtionProduct flag, whatever
            // the product.
            Form.cxsth.IsVisible = SysData.CombinAtionProduct;
            Form.cxs.IsVisible = SysData.CombinAtionProduct;

            // V1 hides a further set of options. It also sets innerInStock to hidden again,
            // overriding the assignment made above.
            if (AppUtilsClient.produceName == "V1")
            {
                Form.showZs.IsVisible = false;
                Form.wxpdbck.IsVisible = false;
                Form.wxpdbrk.IsVisible = false;
                Form.zjghck1.IsVisible = false;
                Form.wxck.IsVisible = false;
                Form.smwxck.IsVisible = false;
                Form.innerOutStockPlanel.IsVisible = false;

                Form.innerInStock.IsVisible = false;        
            }
        }

        /// <summary>
        /// Collects the code of each checked box into showtype and sends it to SaveUserConfig
        /// together with the four display checkboxes.
        /// </summary>
        public void doConfirm(object sender, EventArgs e) {
            string showtype = "";

            // Maps each checkbox to its code with a leading comma, so the codes can be
            // concatenated directly. Negative codes such as ",-17" are separate entries from their
            // positive counterparts. Dictionary.Add throws if the same control is added twice.
            Dictionary<CheckBox, string> showdic = new Dictionary<CheckBox, string>();

            showdic.Add(Form.cg, ",34");
            showdic.Add(Form.xsth, ",45");
            showdic.Add(Form.lsth, ",215");

            showdic.Add(Form.by, ",14");
            showdic.Add(Form.tjdbrk, ",17");
            showdic.Add(Form.bjdbrk, ",21");
            showdic.Add(Form.czrk, ",16");
            showdic.Add(Form.hz, ",126");
            showdic.Add(Form.wtdxth, ",142");
            showdic.Add(Form.stdxsh, ",144");
            showdic.Add(Form.cghhrk, ",161");
            showdic.Add(Form.xshhrk, ",160");
            showdic.Add(Form.spwxck, ",174");
            showdic.Add(Form.innerInStock, ",188");
            showdic.Add(Form.OtherInStock, ",201");

            showdic.Add(Form.xs, ",11");
            showdic.Add(Form.ls, ",305");
            showdic.Add(Form.cgth, ",6");

            showdic.Add(Form.bs, ",9");
            
            showdic.Add(Form.tjdbck, ",-17");
            showdic.Add(Form.bjdbck, ",-21");
            showdic.Add(Form.czck, ",-16");
            showdic.Add(Form.zs, ",139");
            showdic.Add(Form.wtdxfh, ",140");
            showdic.Add(Form.stdxth, ",146");
            showdic.Add(Form.cghhck, ",-161");
            showdic.Add(Form.xshhck, ",-160");
            showdic.Add(Form.spwxrk, ",173");
            showdic.Add(Form.zjghck, ",168");
            showdic.Add(Form.wxd, ",-166");
            showdic.Add(Form.smwxd, ",-172");
            showdic.Add(Form.integralOut, ",183");
            showdic.Add(Form.innerOutStock, ",187");
            showdic.Add(Form.OtherOutStock, ",202");
            showdic.Add(Form.ZGinstock, ",400");
            showdic.Add(Form.ZGback, ",401");
            showdic.Add(Form.SendPtypeOutStock, ",402");
            showdic.Add(Form.SendPtypeBack, ",403");
            showdic.Add(Form.cxs, ",12");
            showdic.Add(Form.cxsth, ",46");

            // Codes are appended in the dictionary's enumeration order, and unchecked boxes add
            // nothing.
            foreach (KeyValuePair<CheckBox, string> skey in showdic)
            {
                if(skey.Key.IsChecked )
                    showtype +=skey.Value ;
            }

            // Drops the leading comma, for example ",34,45" becomes "34,45". If nothing is
            // checked, showtype stays the empty string.
            showtype = showtype == "" ? "" : showtype.Substring(1);

            // The waiting message is shown before the asynchronous save. Form.DoOk runs only
            // inside the success handler, so the dialog stays open until the save reports success.
            Service.ShowWaiting(Form, "请稍候...");
            Service.SaveUserConfig(showtype, Form.shownqty.IsChecked, Form.showinstock.IsChecked, Form.showoutstock.IsChecked, Form.showstock.IsChecked, new WebServiceSucceedEventHandler(() =>
            {
                Form.DoOk();
            }));
        }

        /// <summary>
        /// Sets every checkbox tagged "C", except the "outAll" toggle itself, to the toggle's
        /// state. The toggle's caption then switches between clear-all when checked and select-all
        /// when unchecked.
        /// </summary>
        internal void dooutchange(object sender, EventArgs e) {
            ControlCollection controlcol = Form.Controls;
            CheckBox allCheck = Form.FindControl<CheckBox>("outAll");
            bool chose = allCheck.IsChecked;
            foreach (IControl miConstiner in controlcol) {
                if (miConstiner is CheckBox) {
                    CheckBox ck = miConstiner as CheckBox;
                    // ToString is called on the Tag of every checkbox reached, so each one needs a
                    // non-null Tag. The toggle is excluded by name so it is not reassigned.
                    if (ck.Tag.ToString() == "C" && ck.Name != "outAll")
                        ck.IsChecked = chose;
                }
            }
            allCheck.Text = chose ? "全清" : "全选";
        }

        /// <summary>
        /// Same as dooutchange, but for the in-stock group: the Tag "R" and the "inAll" toggle.
        /// </summary>
        internal void doinchange(object sender, EventArgs e) {
            ControlCollection controlcol = Form.Controls;
            CheckBox allCheck = Form.FindControl<CheckBox>("inAll");
            bool chose = allCheck.IsChecked;
            foreach (IControl miConstiner in controlcol) {
                if (miConstiner is CheckBox) {
                    CheckBox ck = miConstiner as CheckBox;
                    if (ck.Tag.ToString() == "R" && ck.Name != "inAll")
                        ck.IsChecked = chose;
                }
            }
            allCheck.Text = chose ? "全清" : "全选";
        }

        public KinOutStockConfigAction(KinOutStockConfigForm form) : base(form) {
        }

        public KinOutStockConfigAction() {
        }

        /// <summary>
        /// Loads the dialog's layout from its GAML resource path.
        /// </summary>
        protected override KinOutStockConfigForm CreateForm() {
            return GamlReader.LoadForm<KinOutStockConfigForm>("Stock/KinOutStockConfig.gaml");
        }

        private void fdn() {
            Form.DoOk();
        }
    }
}
