/*
 * Runs the provider stock analysis detail page. Initialize sets the grid to the standard display
 * mode and loads the two operator drop-downs from the server context. ShowData checks the date
 * range and sends the form's values through the grid pager, and two handlers copy the display mode
 * and the total checkbox onto the grid.
 */
namespace CarpaClient.Buy {
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using Carpa.Net;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Proxy = CarpaServer.Buy.Proxy;
    using CarpaClient.Controls;
    using MessageBox = Galbenia.Windows.Common.MessageBox;
    using DataGrid = Galbenia.Windows.Controls.DataGrid;

    public class StockAnalyseForProviderDetailAction : PageAction<StockAnalyseForProviderDetailForm, Proxy.StockAnalyseForProviderDetailServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            this.Form.rblDisplayMode.Value = Controls.DressDisplayMode.Standard;
            this.Form.grid.DisplayMode = (DressDisplayMode)this.Form.rblDisplayMode.Value;
            // Each operator list from the server context becomes drop-down text, with a leading
            // "0=" item that has key 0 and no text.
            var dataOpid2List = (System.Collections.IList)ServerContext["Opid2"];
            string children="";
            string otypeids="";
            vch.VchUtils.GetOpTypeDataSource(dataOpid2List, out children, out otypeids);
            this.Form.Opid2.ListItems = "0=," + children;
            var dataOpid3List = (System.Collections.IList)ServerContext["Opid3"];
            string children1="";
            string otypeids1="";
            vch.VchUtils.GetOpTypeDataSource(dataOpid3List, out children1, out otypeids1);
            this.Form.Opid3.ListItems = "0=," + children1;
        }

        /// <summary>
        /// A missing start or end date, or a start later than the end, shows a message and stops.
        /// Only after these checks are the form values, plus "_stat" set to true, sent through the
        /// grid pager's refresh.
        /// </summary>
        internal void ShowData(object sender, EventArgs e) {
            if (this.Form.startdate.Value == null) {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (this.Form.enddate.Value == null) {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value)) {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            var data = this.Form.SaveData();

            data["_stat"] = true;
            
            this.Form.GetControl<DataGrid>("grid").Pager.Refresh(data);

        }

        /// <summary>
        /// The display mode is simply copied here; no column is shown or hidden.
        /// </summary>
        internal void DoChangeDisplayMode(object sender, EventArgs e) {
            this.Form.grid.DisplayMode = (DressDisplayMode)this.Form.rblDisplayMode.Value;
        }

        internal void DoDressGridShowTotal(object sender, EventArgs e) {
            this.Form.grid.ShowTotal = this.Form.DressGridShowTotal.IsChecked;
        }

        public StockAnalyseForProviderDetailAction(StockAnalyseForProviderDetailForm form)
            : base(form) { }

        public StockAnalyseForProviderDetailAction() { }

        protected override StockAnalyseForProviderDetailForm CreateForm() {
            return GamlReader.LoadForm<StockAnalyseForProviderDetailForm>("Buy/StockAnalyseForProviderDetail.gaml");
        }
    }
}
