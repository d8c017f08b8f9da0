using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// Date range of the allotment detail (AllotQueryListAction / AllotQueryLineAction when the
    /// query is not by group): the server context opens it from the month's processing date to
    /// today; the opener reads the dates and the radio choice (selValue) when it closes with OK.
    /// </summary>
    public class AllotQueryDetailDateRangeAction : PageAction<AllotQueryDetailDateRangeForm, AllotQueryDetailDateRangeServiceProxy>
    {
        public AllotQueryDetailDateRangeAction(AllotQueryDetailDateRangeForm form) : base(form) { }

        public AllotQueryDetailDateRangeAction() { }

        protected override AllotQueryDetailDateRangeForm CreateForm()
        {
            return GamlReader.LoadForm<AllotQueryDetailDateRangeForm>("Stock/AllotQueryDetailDateRange.gaml");
        }

        /// <summary>
        /// The range must not start after it ends, as GetDateRangeAction checks.
        /// </summary>
        public void doBtnEnsureClick(object sender, EventArgs e)
        {
            IHashObject o = Form.SaveData();
            DateTime startdate = Galbenia.Common.DateUtils.StrToDate(o["startdate"].ToString()).Value;
            DateTime enddate = Galbenia.Common.DateUtils.StrToDate(o["enddate"].ToString()).Value;
            if (startdate > enddate)
            {
                UIUtils.CheckAlert(true, "开始日期不能大于截止日期！");
                return;
            }
            Form.DoOk();
        }
    }
}
