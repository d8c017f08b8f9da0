/*
 * Runs the goods item search report. The flag page parameter picks one of two layouts and the
 * permissions used for export and print. The branch column is shown only when SysData.IfSType is
 * set. Changing the unit stores it in the page parameters and reloads the grid.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using System.Windows;

namespace CarpaClient.Stock {
    public class PtypeItemSearchAction : ReportBasePager<PtypeItemSearchForm, CarpaServer.Stock.Proxy.PtypeItemSearchServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;

            // In the ItemFree layout, the free item area is centred, the query condition area is
            // hidden and a close button is shown.
            if (PageParams["flag"].ToString() == "ItemFree")
            {
                Form.freeitem.HAlign = HorizontalAlignment.Center;
                Form.querycondition.IsVisible = false;
                Form.btnClose.IsVisible = true;
            }
        }
        public override bool ExportLimit()
        {
            // ItemFree uses the goods search permission, and any other flag uses the goods free
            // item query permission. PrintLimit makes the same choice.
            if (PageParams["flag"].ToString() == "ItemFree")
                return Limit.LIMIT_GOODS_SEARCH_EXPORT;
            else
                return Limit.LIMIT_GOODSFREEITEM_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            if (PageParams["flag"].ToString() == "ItemFree")
                return Limit.LIMIT_GOODS_SEARCH_PRINT;
            else
                return Limit.LIMIT_GOODSFREEITEM_QUERY_PRINT;
        }
        public void doselect(object sender, EventArgs e) {
            (new CreateMenu.LIMIT_GOODSFREEITEM_QUERY() { _Form = Form }).ExecuteCreatPage();
        }

        public void doonchange(object sender, EventArgs e) {
            // Stores the unit choice in PageParams and reloads with the whole parameter set, so
            // the other query parameters stay unchanged.
            PageParams["unitType"] = Form.unit.Value;
            Form.grid.Pager.Refresh(PageParams);
        }

        public PtypeItemSearchAction(PtypeItemSearchForm form) : base(form) {
        }

        public PtypeItemSearchAction() {
        }

        protected override PtypeItemSearchForm CreateForm() {
            return GamlReader.LoadForm<PtypeItemSearchForm>("Stock/PtypeItemSearch.gaml");
        }
    }
}
