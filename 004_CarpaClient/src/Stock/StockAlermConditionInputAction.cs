/*
 * Collects query conditions on a form and fills in a default virtual-quantity expression from user
 * settings when that field is empty. A separate dialog can replace the expression before the form
 * is confirmed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using Carpa.Net;

using CarpaServer.Base.Proxy;
using CarpaServer.Stock.Proxy;
using CarpaClient.Nvip;
using CarpaClient.Finance;

namespace CarpaClient.Stock {
    public class StockAlermConditionInputAction : CarpaClient.ReportBasePager<StockAlermConditionInputForm, StockAlermConditionInputServiceProxy> {
        public override void Initialize() {
            inputtype = PageParams.GetValue<string>("inputtype", "");
            base.Initialize();
            // Qp relabels the product field as parts.
            if (AppUtilsClient.produceName == "Qp")
                Form.pname.Label = "配     件：";
            if (string.IsNullOrEmpty(Form.virtualqtysql.Value.ToString()))
                Form.virtualqtysql.Value = UserConfig.VirtualQtySQL;
        }
        public void doConfirm(object sender, System.EventArgs e) {
            // With saved input enabled, the current conditions are registered as the default
            // scheme before the form is read.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            IHashObject data = Form.SaveData(false, true);
            // A hidden rad4 is forced to false so a hidden option never counts as selected;
            // virtualStock is likewise taken only when visible.
            if (!Form.rad4.IsVisible)
                data["rad4"] = false;
            data["kname"] = Form.kname.Text;
            data["etypeid"] = "";
            data["ntype"] = PageParams.GetValue<string>("ntype");
            if (Form.virtualStock.IsVisible) data["virtualStock"] = Form.virtualStock.Value;
            // Repeats the load-time default, so an emptied field falls back to the user setting
            // before the form is confirmed.
            if (string.IsNullOrEmpty(Form.virtualqtysql.Value.ToString())) Form.virtualqtysql.Value = UserConfig.VirtualQtySQL;
            Form.DoOk();
        }

        public void doSetExpress(object sender, EventArgs e) {
            VirtualStockExpressSetAction action = ObjectFactory.Create<VirtualStockExpressSetAction>(typeof(VirtualStockExpressSetAction));
            action.ExecuteModal();
            // When the expression dialog is confirmed, its expression replaces this form's
            // virtual-quantity field; cancelling leaves the field unchanged.
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2) {
                this.Form.virtualqtysql.Value = action.Form.VirtualQtySql.Value;
            };
        }

        public StockAlermConditionInputAction(StockAlermConditionInputForm form)
            : base(form) { }
        public StockAlermConditionInputAction()
            : base() { }

        protected override StockAlermConditionInputForm CreateForm() {
            return GamlReader.LoadForm<StockAlermConditionInputForm>("Stock/StockAlermConditionInput.gaml");
        }
    }
}
