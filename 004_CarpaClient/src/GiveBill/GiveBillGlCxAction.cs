/*
 * Summary page of a paged report whose date range comes from PageParams and whose export and print
 * are both gated by one limit flag. From the selected grid row it opens GiveBillGlCxDetailAction
 * as an MDI page. It passes a clone of the grid's current query params with querytype set to "CX",
 * billnumberid blanked, and billtype either blanked or taken from the row. doGridPagerRefresh
 * instead runs GiveBillGlInputAction modally, and on that dialog's Ok it shows the chosen dates
 * and refreshes the grid with the dialog's data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using System.Collections.Generic;


using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer;
using CarpaServer.GiveBill.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.GiveBill
{
    public class GiveBillGlCxAction : ReportBasePager<GiveBillGlCxForm, GiveBillGlCxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Whoever opens this page must put startdate and enddate into PageParams; they are
            // read only after base.Initialize has run.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_GIVEME_LINK_VCHBILL_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVEME_LINK_VCHBILL_PRINT;
        }
        public void doShowAll(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // A selected row is demanded here, but none of its values are used: blanking billtype
            // below lets the detail page cover every bill type.
            UIUtils.CheckError(row == null, "当前没有选中任何单据！");

            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["billtype"] = "";
            queryParams["querytype"] = "CX";
            queryParams["billnumberid"] = "";
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GiveBillGlCxDetailAction));
            queryParams.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        public void doShowSingle(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;

            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            // Unlike doShowAll, the selected row's billtype narrows the detail page; with no row
            // selected the handler just returns.
            queryParams["billtype"] = row["billtype"].ToString();
            queryParams["querytype"] = "CX";
            queryParams["billnumberid"] = "";
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GiveBillGlCxDetailAction));

            queryParams.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject idata = new HashObject();
            // notre = 1 marks a re-query; InOutStockTotalInputAction, for instance, answers that
            // flag by calling Form.DoOk rather than opening a result page.
            idata["notre"] = 1;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(GiveBillGlInputAction));
            action.ExecuteModal();
            action.PageParams = idata;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();

                Form.startdate.Text = data["startdate"].ToString();
                Form.enddate.Text = data["enddate"].ToString();
                GridPagerRefresh.doGridPagerRefresh(data,null,null,Form.grid);
            };
        }
        public GiveBillGlCxAction(GiveBillGlCxForm form)
            : base(form)
        {
        }
        public GiveBillGlCxAction()
        {
        }
        protected override GiveBillGlCxForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<GiveBillGlCxForm>("GiveBill/GiveBillGlCx.gaml");
        }
    }
}
