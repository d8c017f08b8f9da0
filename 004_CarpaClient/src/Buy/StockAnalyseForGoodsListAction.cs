/*
 * Sets up a report page whose grid is filled from query values on the form. Initialize reads lists
 * from the GAML server context to label and link eight attribute selectors and fill two
 * operation-type drop-downs. ShowData checks the date range and then refreshes the grid pager with
 * the form's saved values. GraphAnalyse opens a modal chart page that reuses the pager's current
 * query parameters. No state is kept outside the form and the context.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using DropDownEdit = Galbenia.Windows.Controls.DropDownEdit;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Buy
{
    /// <summary>
    /// 需求分析：商品排行分析
    /// </summary>
    public class StockAnalyseForGoodsListAction : PageAction<StockAnalyseForGoodsListForm, CarpaServer.Buy.Proxy.StockAnalyseForGoodsListServiceProxy>
    {
        public override void Initialize()
        {
            // The base initialization runs before the form controls and the ServerContext lookups
            // below are used.
            base.Initialize();
            InitAttribType();

            //单据类型
            var dlambs = (System.Collections.IList)((GamlContext)ServerContext)["Opid2"];
            string data;
            string cols;
            vch.VchUtils.GetOpTypeDataSource(dlambs, out data, out cols);
            // Adds a 0 entry with no caption in front of the server-supplied types, so the
            // drop-down offers a blank choice. The same prefix is applied to Opid3 below.
            Form.Opid2.ListItems = "0=," + data;
            var jhambs = (System.Collections.IList)((GamlContext)ServerContext)["Opid3"];
            string data3;
            string cols3;
            vch.VchUtils.GetOpTypeDataSource(jhambs, out data3, out cols3);
            Form.Opid3.ListItems = "0=," + data3;
        }
        private void InitAttribType()
        {
            // The AssisttypeList context entry must hold at least eight hash objects, each with a
            // boolean "readonly", a "fullname" and a "typeid". Fewer entries, or a missing or
            // non-boolean key, throws during initialization. Entry i drives sOtype(i+1) and
            // otypeParentId(i+1).
            var list = ((GamlContext)ServerContext)["AssisttypeList"] as System.Collections.IList;
            var data1 = (IHashObject)list[0];
            var data2 = (IHashObject)list[1];
            var data3 = (IHashObject)list[2];
            var data4 = (IHashObject)list[3];
            var data5 = (IHashObject)list[4];
            var data6 = (IHashObject)list[5];
            var data7 = (IHashObject)list[6];
            var data8 = (IHashObject)list[7];
            // Each entry's "readonly" flag is copied as-is into the matching selector's IsEnabled.
            Form.sOtype1.IsEnabled = (bool)data1["readonly"];
            Form.sOtype2.IsEnabled = (bool)data2["readonly"];
            Form.sOtype3.IsEnabled = (bool)data3["readonly"];
            Form.sOtype4.IsEnabled = (bool)data4["readonly"];
            Form.sOtype5.IsEnabled = (bool)data5["readonly"];
            Form.sOtype6.IsEnabled = (bool)data6["readonly"];
            Form.sOtype7.IsEnabled = (bool)data7["readonly"];
            Form.sOtype8.IsEnabled = (bool)data8["readonly"];
            Form.sOtype1.Label = data1["fullname"].ToString();
            Form.sOtype2.Label = data2["fullname"].ToString();
            Form.sOtype3.Label = data3["fullname"].ToString();
            Form.sOtype4.Label = data4["fullname"].ToString();
            Form.sOtype5.Label = data5["fullname"].ToString();
            Form.sOtype6.Label = data6["fullname"].ToString();
            Form.sOtype7.Label = data7["fullname"].ToString();
            Form.sOtype8.Label = data8["fullname"].ToString();
            // The typeid is stored twice: in the otypeParentId field here and as the selector's
            // parent id just below.
            Form.otypeParentId1.Value = data1["typeid"].ToString();
            Form.otypeParentId2.Value = data2["typeid"].ToString();
            Form.otypeParentId3.Value = data3["typeid"].ToString();
            Form.otypeParentId4.Value = data4["typeid"].ToString();
            Form.otypeParentId5.Value = data5["typeid"].ToString();
            Form.otypeParentId6.Value = data6["typeid"].ToString();
            Form.otypeParentId7.Value = data7["typeid"].ToString();
            Form.otypeParentId8.Value = data8["typeid"].ToString();
            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, data1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, data2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, data3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, data4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5, data5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6, data6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7, data7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8, data8["typeid"].ToString());
        }

        //生成报表
        internal void ShowData(object sender, EventArgs e)
        {
            // Both dates must be set before the date order is checked. Each failure shows a
            // message and stops without touching the grid.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            // Only a start later than the end is rejected, so equal start and end dates pass.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // SaveData collects the form's query values, and Pager.Refresh reloads the grid with
            // them.
            var queryParams = Form.SaveData();
            var grid = Form.GetControl<DataGrid>("grid");
            grid.Pager.Refresh(queryParams);
        }

        internal void GraphAnalyse(object sender, EventArgs e)
        {
            var rowData = Form.grid.SelectedRowData;
            // Nothing happens unless a grid row is selected, even though only the pager parameters
            // are passed on.
            if (rowData == null)
                return;
            // Takes the pager's stored QueryParams instead of re-reading the form, so edits made
            // after the last refresh are not included.
            var queryParams = Form.grid.Pager.QueryParams;

            var chartAction = new UBuyAnalyseCharAction() { PageParams = queryParams };
            chartAction.ExecuteModal();
        }

        public StockAnalyseForGoodsListAction(StockAnalyseForGoodsListForm form) : base(form)
        {
        }

        public StockAnalyseForGoodsListAction() { }

        protected override StockAnalyseForGoodsListForm CreateForm()
        {
            // The form layout comes from the GAML file at this relative path.
            var f = GamlReader.LoadForm<StockAnalyseForGoodsListForm>("Buy/StockAnalyseForGoodsList.gaml");
            return f;
        }
    }
}
