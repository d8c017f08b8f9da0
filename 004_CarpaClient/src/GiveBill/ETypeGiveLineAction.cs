/*
 * Runs a paged report page loaded from GiveBill/ETypeGiveLine.gaml. Initialize fills the date
 * labels from the page parameters and masks the cost price and cost total columns when the user
 * lacks the cost-price permission. Two buttons toggle a showZero query parameter and swap their
 * own visibility, so only one of them is visible at a time. Each toggle refreshes the grid's pager
 * with a copy of the current query. The remaining handlers open a detail page for the selected
 * row, set row tooltips, and report the export and print permissions.
 */
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.GiveBill.Proxy;

namespace CarpaClient.GiveBill
{
    public class ETypeGiveLineAction : ReportBasePager<ETypeGiveLineForm, ETypeGiveLineServiceProxy>
    {
        /// <summary>
        /// 页面初始化执行
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The page starts with the show-zero button hidden, so the hide-zero button is the
            // first one offered.
            Form.btnShowZero.IsVisible = false;
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? string.Empty : "****";
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? string.Empty : "****";
        }
        /// <summary>
        /// 是否导出
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GIVE_E_VCHTYPE_EXPORT;
        }
        /// <summary>
        /// 是否打印
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVE_E_VCHTYPE_PRINT;
        }
        public void doHiddenZeroQty(object sender, System.EventArgs e)
        {
            // The clone, not the pager's own QueryParams, receives showZero. The refresh therefore
            // keeps every other current condition.
            IHashObject refpm = Form.grid.Pager.QueryParams.Clone();
            // This handler sends showZero "1", and doShowZeroQty sends "0". The values are passed
            // through as they are.
            refpm["showZero"] = "1";
            Form.btnHiddenZero.IsVisible = false;
            Form.btnShowZero.IsVisible = true;
            Form.grid.Pager.Refresh(refpm);
        }

        public void doShowZeroQty(object sender, System.EventArgs e)
        {
            IHashObject refpm = Form.grid.Pager.QueryParams.Clone();
            refpm["showZero"] = "0";
            Form.btnHiddenZero.IsVisible = true;
            Form.btnShowZero.IsVisible = false;
            Form.grid.Pager.Refresh(refpm);
        }

        public void doShowDetail(object sender, System.EventArgs e)
        {
            // The traveler receives the grid, the field names etypeid and typeid, and a new
            // ETypeGiveDetailAction to open as the detail page.
            new DetailTwoTraveler("etypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(ETypeGiveDetailAction)));
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            (new SetTipLineTraveler()).Set(sender, e);
        }

        #region 构造函数
        public ETypeGiveLineAction(ETypeGiveLineForm form)
            : base(form)
        {
        }

        public ETypeGiveLineAction()
        {
        }

        #endregion

        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns></returns>
        protected override ETypeGiveLineForm CreateForm()
        {
            return GamlReader.LoadForm<ETypeGiveLineForm>("GiveBill/ETypeGiveLine.gaml");
        }
    }
}
