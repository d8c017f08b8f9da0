/*
 * Sets up and runs the purchase detail query page. Initialize sets the grid to the standard
 * display mode, fills the eight assistant-type selectors from the server context, loads both
 * operator drop-downs and selects the first filter. ShowData checks the date range and sends the
 * form's values through the grid pager. The other two handlers keep the grid's display mode, the
 * unit2qty column and the total row in step with the form's controls.
 */
namespace CarpaClient.Buy {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using Carpa.Net;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Proxy = CarpaServer.Buy.Proxy;
    using CarpaClient.Controls;
    using CarpaClient.Selector;
    using System.Collections;
    using CarpaClient.vch;
    using MessageBox = Galbenia.Windows.Common.MessageBox;
    using DataGrid = Galbenia.Windows.Controls.DataGrid;

    public class QuerybuyDetailAction : PageAction<QuerybuyDetailForm, Proxy.QuerybuyDetailServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            // The radio list is set to Standard first and the grid's mode is then read back from
            // it, so the grid and the radio list start in the same mode.
            this.Form.rblDisplayMode.Value = Controls.DressDisplayMode.Standard;
            this.Form.grid.DisplayMode = (DressDisplayMode)this.Form.rblDisplayMode.Value;
            InitAttribType();
            // Opid2 and Opid3 come from the server context as lists; GetOpTypeDataSource turns
            // each into item text for its drop-down, and the otypeids outputs are not used here.
            var dataOpid2List = (System.Collections.IList)ServerContext["Opid2"];       
            string children = "";
            string otypeids = "";
            vch.VchUtils.GetOpTypeDataSource(dataOpid2List, out children, out otypeids);
            // The leading "0=" entry comes before the server items, giving the drop-down an item
            // with key 0 and no text.
            this.Form.Opid2.ListItems = "0=," + children;
            var dataOpid3List = (System.Collections.IList)ServerContext["Opid3"];
            string children1 = "";
            string otypeids1 = "";
            vch.VchUtils.GetOpTypeDataSource(dataOpid3List, out children1, out otypeids1);
            this.Form.Opid3.ListItems = "0=," + children1;
            // The Filter drop-down starts on its first item.
            this.Form.Filter.SelectedIndex = 0;
        }

        /// <summary>
        /// AssisttypeList must hold at least eight entries, each with "readonly", "fullname" and
        /// "typeid"; indexing lists[7] throws when fewer are present, and the "readonly" cast
        /// throws if that value is not a bool. Entry n drives sOtype n, otypeParentId n and that
        /// selector's parent id, so the list order decides which selector gets which type.
        /// </summary>
        private void InitAttribType() {
            System.Collections.IList lists = ServerContext["AssisttypeList"] as System.Collections.IList;
            IHashObject assisttype1 = (IHashObject)lists[0];
            IHashObject assisttype2 = (IHashObject)lists[1];
            IHashObject assisttype3 = (IHashObject)lists[2];
            IHashObject assisttype4 = (IHashObject)lists[3];
            IHashObject assisttype5 = (IHashObject)lists[4];
            IHashObject assisttype6 = (IHashObject)lists[5];
            IHashObject assisttype7 = (IHashObject)lists[6];
            IHashObject assisttype8 = (IHashObject)lists[7];
            // IsEnabled takes the "readonly" flag as it stands, with no inversion.
            this.Form.sOtype1.IsEnabled = (bool)assisttype1["readonly"];
            this.Form.sOtype2.IsEnabled = (bool)assisttype2["readonly"];
            this.Form.sOtype3.IsEnabled = (bool)assisttype3["readonly"];
            this.Form.sOtype4.IsEnabled = (bool)assisttype4["readonly"];
            this.Form.sOtype5.IsEnabled = (bool)assisttype5["readonly"];
            this.Form.sOtype6.IsEnabled = (bool)assisttype6["readonly"];
            this.Form.sOtype7.IsEnabled = (bool)assisttype7["readonly"];
            this.Form.sOtype8.IsEnabled = (bool)assisttype8["readonly"];
            this.Form.sOtype1.Label = assisttype1["fullname"].ToString();
            this.Form.sOtype2.Label = assisttype2["fullname"].ToString();
            this.Form.sOtype3.Label = assisttype3["fullname"].ToString();
            this.Form.sOtype4.Label = assisttype4["fullname"].ToString();
            this.Form.sOtype5.Label = assisttype5["fullname"].ToString();
            this.Form.sOtype6.Label = assisttype6["fullname"].ToString();
            this.Form.sOtype7.Label = assisttype7["fullname"].ToString();
            this.Form.sOtype8.Label = assisttype8["fullname"].ToString();
            this.Form.otypeParentId1.Value = assisttype1["typeid"].ToString();
            this.Form.otypeParentId2.Value = assisttype2["typeid"].ToString();
            this.Form.otypeParentId3.Value = assisttype3["typeid"].ToString();
            this.Form.otypeParentId4.Value = assisttype4["typeid"].ToString();
            this.Form.otypeParentId5.Value = assisttype5["typeid"].ToString();
            this.Form.otypeParentId6.Value = assisttype6["typeid"].ToString();
            this.Form.otypeParentId7.Value = assisttype7["typeid"].ToString();
            this.Form.otypeParentId8.Value = assisttype8["typeid"].ToString();
            // The typeid that went into the hidden otypeParentId field is also handed to each
            // selector as its parent id.
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype1, assisttype1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype2, assisttype2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype3, assisttype3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype4, assisttype4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype5, assisttype5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype6, assisttype6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype7, assisttype7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype8, assisttype8["typeid"].ToString());  
        }

        /// <summary>
        /// Both dates must be set, and the start may not be later than the end; equal dates pass,
        /// because only a strictly greater start is rejected. On any failure a message is shown and
        /// the grid is not refreshed.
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

            // SaveData gathers the form's current values, and the "_stat" flag is added before the
            // pager sends them with its refresh request.
            var data = this.Form.SaveData();

            data["_stat"] = true;

            this.Form.GetControl<DataGrid>("grid").Pager.Refresh(data);

        }

        /// <summary>
        /// In multi-unit mode the unit2qty column shows only when the selected mode converts to 2
        /// and hides for any other mode; outside that mode the column is left as it is. The grid's
        /// display mode follows the radio list in both cases.
        /// </summary>
        internal void DoChangeDisplayMode(object sender, EventArgs e) {
            if (Convert.ToBoolean(this.ServerContext["IsMutiUnitMode"])) {
                this.Form.grid.Columns["unit2qty"].IsVisible = (Convert.ToInt32(this.Form.rblDisplayMode.Value) == 2);
            }
            this.Form.grid.DisplayMode = (DressDisplayMode)this.Form.rblDisplayMode.Value;
        }

        /// <summary>
        /// Copies the total checkbox onto the grid's total row.
        /// </summary>
        internal void DoDressGridShowTotal(object sender, EventArgs e) {
            this.Form.grid.ShowTotal = this.Form.DressGridShowTotal.IsChecked;
        }

        public QuerybuyDetailAction(QuerybuyDetailForm form)
            : base(form) { }

        public QuerybuyDetailAction() { }

        /// <summary>
        /// Loads the page layout from Buy/QuerybuyDetail.gaml.
        /// </summary>
        protected override QuerybuyDetailForm CreateForm() {
            return GamlReader.LoadForm<QuerybuyDetailForm>("Buy/QuerybuyDetail.gaml");
        }
    }
}
