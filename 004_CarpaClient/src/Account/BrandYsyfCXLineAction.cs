/*
 * Shows a paged report of brand advance receipts per partner, with the date range and branch label
 * filled from the page parameters it was opened with. doInput merges the query dialog's saved
 * values into a copy of the grid's current query params and refreshes the pager, then updates the
 * header labels in the refresh callback. doShowDetail checks the search right and opens a detail
 * page in an MDI window. That page gets the current query's branch and dates plus the selected
 * row's brand, partner and balance.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class BrandYsyfCXLineAction : ReportBasePager<BrandYsyfCXLineForm, BrandYsyfCXLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The opener must pass startdate, enddate and sfullname; unlike the row reads in
            // doShowDetail, these reads give no default value.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname means no single branch was chosen, so the label falls back to the
            // text for all subordinate branches.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            // The branch label is shown only when SysData.IfSType is true.
            Form.stype.IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_BTYPELANVATO_ANTICIPATED_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BTYPELANVATO_ANTICIPATED_PRINT;
        }

        internal void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof (BrandYsyfCXInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();

            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs args)
            {
                IHashObject data = action.Form.SaveData(false, true);
                // The clone is refreshed instead of the pager's live params, and CopyTo puts the
                // dialog's values onto it, so the new query starts from the current one.
                IHashObject query = Form.grid.Pager.QueryParams.Clone();
                data.CopyTo(query);
                // The header labels are set in the callback handed to Refresh, using the same
                // values that went into the query.
                Form.grid.Pager.Refresh(query,
                                        delegate
                                        {
                                            Form.startdate.Text = data.GetValue<string>("startdate");
                                            Form.enddate.Text = data.GetValue<string>("enddate");
                                            // Unlike Initialize, an empty sfullname is shown here
                                            // as it is, without the all-branches text.
                                            Form.stype.Text = data.GetValue<string>("sfullname");
                                        });
            };
        }

        internal void doShowDetail(object sender, EventArgs e)
        {
            // The search right is checked before anything is read from the grid.
            UIUtils.CheckError(!Limit.LIMIT_BTYPELANVATO_ANTICIPATED_SEARCH, "您没有添加往来单位品牌预收查询的权限！");
            IHashObject rowData = Form.grid.SelectedRowData;
            // With no row selected, nothing opens.
            if (rowData == null) return;
            IHashObject query = Form.grid.Pager.QueryParams.Clone();

            PageAction action = ObjectFactory.Create<PageAction>(typeof (BrandYsyfCXDetailsAction));
            // Branch and dates come from the grid's current query, so a range changed through
            // doInput is the one the detail page receives.
            action.PageParams["stypeid"] = query["stypeid"];
            action.PageParams["sfullname"] = query["sfullname"];
            action.PageParams["startdate"] = query["startdate"];
            action.PageParams["enddate"] = query["enddate"];
            // If the row lacks a value, an empty id or a 0M balance is passed.
            action.PageParams["lanvatotypeid"] = rowData.GetValue("lanvatotypeid", "");
            action.PageParams["btypeid"] = rowData.GetValue("btypeid", "");
            action.PageParams["npreystotal"] = rowData.GetValue("npreystotal", 0M);
            action.ExecuteMDI();
        }

        public BrandYsyfCXLineAction(BrandYsyfCXLineForm form) : base(form)
        {
        }

        public BrandYsyfCXLineAction()
        {
        }

        protected override BrandYsyfCXLineForm CreateForm()
        {
            return GamlReader.LoadForm<BrandYsyfCXLineForm>("Account/BrandYsyfCXLine.gaml");
        }
    }
}
