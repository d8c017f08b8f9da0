/*
 * Runs a paged report whose title gains a suffix when includepre is true. doQuery reopens the
 * input page with notre set and merges its saved values into a clone of the grid's current query.
 * It then pins the operator, clears two search fields and refreshes the grid, resetting the title
 * and cfullname in the refresh callback. doShowDetail checks a search right before opening a
 * detail page in the MDI area with the row's keys and the current query's filters.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    public class LanvaToCx_LineAction : ReportBasePager<LanvaToCx_LineForm, CarpaServer.Account.Proxy.LanvaToCx_LineServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // includepre falls back to false when the page parameters lack it, which gives the
            // plain title.
            SetTitle(base.PageParams.GetValue<bool>("includepre", false));
        }

        private void SetTitle(bool includepre)
        {
            string title = "往来单位品牌应收查询报表";
            if (includepre)
                title += "（包含预收）";

            // The same string goes to the window title, the header label and the report name, so
            // all three stay in step.
            base.Form.Title = title;
            base.Form.lblTitle.Text = title;
            base.Form.report.ReportName = title;
        }


        public override bool ExportLimit()
        {
            return Limit.LIMIT_BTYPELANVATO_PAYABLE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BTYPELANVATO_PAYABLE_PRINT;
        }


        internal void doQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(LanvaToCx_InputAction));
            // notre is set to 1 so that the input page hands its values back through Ok instead of
            // opening a report of its own.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, args) =>
            {
                IHashObject data = action.Form.SaveData(false, true);

                // The saved values are copied onto a clone of the grid's current query rather than
                // onto the query itself.
                IHashObject queryParams = base.Form.grid.Pager.QueryParams.Clone();

                data.CopyTo(queryParams);

                queryParams["OperatorId"] = UserInfo.UserID;
                // chvusercode and chvfullname, the two fields doFilter works on, are emptied for
                // every new query.
                queryParams["chvusercode"] = string.Empty;
                queryParams["chvfullname"] = string.Empty;

                // The title and cfullname change only when the refresh invokes this callback, and
                // both are read from the merged query.
                base.Form.grid.Pager.Refresh(queryParams , delegate
                    {
                        this.SetTitle(queryParams.GetValue<bool>("includepre"));
                        base.Form.cfullname.Text = queryParams.GetValue<string>("cfullname", "");
                    });
            };
        }

        internal void doFilter(object sender, EventArgs e)
        {
            new FilterTraveler("btype").FilterReplaceField(base.Form.grid, "chvusercode", "chvfullname");
        }

        internal void doShowDetail(object sender, EventArgs e)
        {
            // The search right is checked before any row is read.
            Galbenia.Windows.Common.UIUtils.CheckError(!Limit.LIMIT_BTYPELANVATO_PAYABLE_SEARCH, "您没有添加往来单位品牌应收查询的权限！");

            IHashObject dataRow = base.Form.grid.SelectedRowData;
            if (dataRow == null) return;

            // The row supplies the unit and lanvatotypeid keys, while the dates and the other
            // filters come from the grid's current query, so the detail follows the last query,
            // including one made through doQuery.
            IHashObject queryParams = base.Form.grid.Pager.QueryParams.Clone();

            PageAction action = ObjectFactory.Create<PageAction>(typeof(LanvaToCx_DetailAction));
            action.PageParams["btypeid"] = dataRow["btypeid"];
            action.PageParams["bfullname"] = dataRow["bfullname"];
            action.PageParams["lanvatotypeid"] = dataRow["lanvatotypeid"];
            action.PageParams["startdate"] = queryParams["startdate"];
            action.PageParams["enddate"] = queryParams["enddate"];
            action.PageParams["stypeid"] = queryParams["stypeid"];
            action.PageParams["dtypeid"] = queryParams["dtypeid"];
            action.PageParams["includepre"] = queryParams["includepre"];
            action.PageParams["cid"] = queryParams["cid"];
            action.PageParams["option"] = queryParams["option"];
            action.PageParams["ntype"] = queryParams["ntype"];
            action.PageParams["includepre"] = queryParams["includepre"];

            action.ExecuteMDI();
        }

        public LanvaToCx_LineAction(LanvaToCx_LineForm form) : base(form)
        {
        }

        public LanvaToCx_LineAction()
        {
        }

        protected override LanvaToCx_LineForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<LanvaToCx_LineForm>("Account/LanvaToCx_Line.gaml");
        }
    }	

}
