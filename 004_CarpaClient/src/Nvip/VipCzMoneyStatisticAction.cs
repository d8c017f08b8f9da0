/*
 * Shows a paged statistics report for the date range held in PageParams startdate and enddate,
 * echoed in the querydate label. doInput opens the condition page modally; its Ok handler copies
 * the returned parameters into PageParams, refreshes the grid pager and rewrites the label.
 * doShowDetail and doShowSummaryDetail open further pages in MDI windows, passing either the
 * selected row or the current parameters.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Nvip.Proxy;
using Galbenia.Windows.Common;
namespace CarpaClient.Nvip
{
    public class VipCzMoneyStatisticAction : ReportBasePager<VipCzMoneyStatisticForm, VipCzMoneyStatisticServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The label shows the range in parentheses, with start and end joined by 至; the Ok
            // handler in doInput rebuilds it the same way after new conditions.
            Form.querydate.Text = string.Format("({0}至{1})", PageParams["startdate"], PageParams["enddate"]);
        }

        //打印控制权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_NVIP_HYCZJE_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_NVIP_HYCZJE_QUERY_PRINT;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        internal void doInput(object sender,EventArgs e)
        {
            PageAction paction = ObjFty.New<VipCzMoneyStatisticInputAction>();
            paction.PageParams["notre"] = 1;
            paction.ExecuteModal();
            paction.Form.Ok += (sender1, e1) =>
            {
                IHashObject hash = paction.FormParams;
                // PageParams takes a clone of the returned conditions, while the pager is
                // refreshed with the returned hash object itself.
                PageParams = hash.Clone();
                Form.grid.Pager.Refresh(hash);
                Form.querydate.Text = string.Format("({0}至{1})", PageParams["startdate"], PageParams["enddate"]);
            };
        }

        //查询明细
        internal void doShowDetail(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // A missing or empty selected row ends the handler without opening a page.
            if (row == null || row.Count == 0)
                return;
            // The selected row object itself gets the label text and date range added and then
            // becomes the detail page's PageParams.
            row["querydate"] = Form.querydate.Text;
            row["startdate"] = PageParams["startdate"];
            row["enddate"] = PageParams["enddate"];
            PageAction s = ObjFty.New<VipCzMoneyDetailAction>();
            s.PageParams = row;
            s.ExecuteMDI();
        }
        
        //查询合计
        internal void doShowSummaryDetail(object sender,EventArgs e)
        {
            PageAction s = ObjFty.New<VipCzMoneySummaryDetailAction>();
            // The summary page receives this page's PageParams object itself, not a copy, so both
            // pages hold the same parameter set.
            s.PageParams = PageParams;
            s.ExecuteMDI();
        }

        #region "构造函数"

        public VipCzMoneyStatisticAction(VipCzMoneyStatisticForm form)
            : base(form)
        {

        }
        

        public VipCzMoneyStatisticAction()
            : base()
        {

        }

        #endregion

        #region 实现抽象方法

        protected override VipCzMoneyStatisticForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipCzMoneyStatisticForm>("Nvip/VipCzMoneyStatistic.gaml");
        }
        #endregion
    }
    
}
