/*
 * Backs a paged BtypeAnalyseQueryListBase report. Initialize shows the query's date range and sets
 * the visibility of the print button and the message label. Export and print rights come from two
 * Limit flags. doShowLine opens the line-level report for the selected grid row. doInput reopens
 * the query dialog modally and, on Ok, refreshes this same grid with the new parameters instead of
 * opening another page.
 */
using System;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CarpaClient.Base;
using CarpaClient.Utils;
using Carpa.Collections;
using Galbenia.Windows.Controls;


namespace CarpaClient.Account
{
    public class BtypeAnalyseQueryListBaseAction : ReportBasePager<BtypeAnalyseQueryListBaseForm, BtypeAnalyseQueryListBaseServiceProxy>
    {
        public BtypeAnalyseQueryListBaseAction(BtypeAnalyseQueryListBaseForm form) : base(form)
        {
        }

        public BtypeAnalyseQueryListBaseAction()
        {
        }

        protected override BtypeAnalyseQueryListBaseForm CreateForm()
        {
            return GamlReader.LoadForm<BtypeAnalyseQueryListBaseForm>("Account/BtypeAnalyseQueryListBase.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.DateLable.Text = StringHelper.DateToStr(PageParams["startdate"]) + "至" + StringHelper.DateToStr(PageParams["enddate"]);
            AppUtils.PrintButtonVisible(Form.btnPrint);
            // The message label is hidden only when SysData.ProInfo is "4".
            Form.lblshowmessage.IsVisible = SysData.ProInfo == "4" ? false : true;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BTYPE_ANALYSE_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BTYPE_ANALYSE_QUERY_PRINT;
        }
        /// <summary>
        /// 去往交易往来
        /// </summary>
        public void doShowLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("btype", "btypeid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(BtypeAnalyseQueryLineBaseAction)));
        }

        public void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(QueryTypeInputBtypeAction));

            HashObject obj = new HashObject();
            // notre is set to 1 for the modal query dialog, and the dialog's data is read in the
            // Ok handler below.
            obj["notre"] = 1;
            action.PageParams = obj;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var pageParams = action.Form.SaveData();
                // Only the first ten characters of each formatted date are shown, and the grid's
                // pager is re-queried with the dialog's full parameters.
                Form.DateLable.Text = StringHelper.DateToStr(pageParams["startdate"]).Substring(0, 10) + "至" + StringHelper.DateToStr(pageParams["enddate"]).Substring(0, 10);
                GridPagerRefresh.doGridPagerRefresh(pageParams, null, null, Form.grid);
            };
        }
    }
}
