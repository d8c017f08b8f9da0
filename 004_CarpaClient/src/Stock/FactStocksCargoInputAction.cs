/*
 * Gathers the cargo stock query options from the input form and opens a report with them. The
 * cargo checkbox decides whether the detail report or the list report opens. The checkbox also
 * controls whether the cargo type field is visible, both when the user toggles it and when data is
 * bound.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using CarpaClient.Vch;
//$import

namespace CarpaClient.Stock
{
    public partial class FactStocksCargoInputAction : ReportBasePager<FactStocksCargoInputForm, FactStocksCargoInputServiceProxy>
    {
        /// <summary>
        /// 初始化JIT
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doConfirm(object sender, System.EventArgs e) {
            // The values saved from the form become the page parameters of whichever report opens
            // next.
            var data = this.Form.SaveData(false, true);
            PageAction action;
            if (this.Form.checkcargo.IsChecked)
                action = ObjFty.NewT<FactStocksCargoDetailAction>();
            else
                action = ObjFty.NewT<FactStocksCargoListAction>();
            if (UserConfig.saveinput)
            {
                // When the user configuration asks to keep input, the current entries are
                // registered as the default scheme before the report opens.
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            action.PageParams = data;
            action.ExecuteMDI();
            // The input form closes only after the report has been started.
            this.Form.DoOk();
        }

        /// <summary>
        /// 事件列表
        /// </summary>
        internal void oncheckcargo(object sender, System.EventArgs e) {
            cargochangeptype();
        }

        /// <summary>
        /// The cargo type field shows only while the cargo box is ticked. The data-bind handler
        /// also calls this, so the field matches a loaded value and not just a user click.
        /// </summary>
        private void cargochangeptype() {
            this.Form.cargoptype.IsVisible = this.Form.checkcargo.IsChecked;
        }
        internal void ondatabind(object sender, EventArgs e) {
            cargochangeptype();
        }

        /// <summary>
        /// 域对象
        /// </summary>
        public FactStocksCargoInputAction(FactStocksCargoInputForm form)
            : base(form) { }


        public FactStocksCargoInputAction()
            : base() { }

        /// <summary>
        /// 创建视图
        /// </summary>
        protected override FactStocksCargoInputForm CreateForm()
        {
            return GamlReader.LoadForm<FactStocksCargoInputForm>("Stock/FactStocksCargoInput.gaml");
        }
    }
}
