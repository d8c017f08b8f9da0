/*
 * Paged report of rebate detail rows. Initialize turns on row numbering and detail display before
 * the base setup. It then copies the start date, end date and branch name from the page params
 * into the header, using a default branch label when the name is empty. The four applicant and
 * audit columns are hidden when the form loads and marked design-visible after each data bind.
 * doSearch opens the input page modally and reloads this report with its data on OK; other
 * handlers show row tips and open the selected bill.
 */
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Account
{
    public class RebatesDetailAction : ReportBasePager<RebatesDetailForm, RebatesDetailServiceProxy>
    {
        #region 构造方法
        public RebatesDetailAction(RebatesDetailForm form)
            : base(form)
        { 
        }
        public RebatesDetailAction()
        {
        }
        #endregion

        #region 初始化方法
        public override void Initialize()
        {
            // Both flags are set before base.Initialize runs.
            CsShowIndex = true;//每页显示序号
            CsShowDetail = true;
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();//开始日期
            Form.enddate.Text = PageParams["enddate"].ToString();//结束日期
            // An empty sfullname shows the default branch label; startdate, enddate and sfullname
            // must all be present in PageParams.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();//所属分支机构
        }
        #endregion
        #region 加载初始化时列显示设定
        /// <summary>
        /// Shows or hides the applicant, application date, auditor and audit date columns together.
        /// </summary>
        private void SetControls(bool isvisible)
        {
            Form.grid.FindColumn("efullname").IsVisible = isvisible;//申请人
            Form.grid.FindColumn("createdate").IsVisible = isvisible;//申请日期
            Form.grid.FindColumn("postname").IsVisible = isvisible;//审核人
            Form.grid.FindColumn("posttime").IsVisible = isvisible;//审核日期
        }
        #endregion
        #region 导出权限控制
        public override bool ExportLimit()
        {
            return Limit.LIMIT_ADVANTAGE_GET_DETAILT_SEARCH_EXPORT;
        }
        #endregion

        #region 获取打印权限
        public override bool PrintLimit()
        {
            return Limit.LIMIT_ADVANTAGE_GET_DETAILT_SEARCH_PRINT;
        }
        #endregion

        #region 重新查询
        internal void doSearch(object sender, System.EventArgs e)
        {
            var action = ObjFty.NewT<RebatesDetailInputAction>();
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal is called; the input data is cloned
            // and passed to Refresh with the current Url, so the same report reloads with the new
            // criteria.
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData().Clone();
                this.Form.Refresh(this.Form.Url, data);
            };
        }
        #endregion
        #region 鼠标划过列表触发
        /// <summary>
        /// 明细弹出框。
        /// </summary>
        internal void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        #endregion
        #region 显示单据
        internal void doShowBill(object sender, System.EventArgs e)
        {
            // Opens the bill of the selected grid row in AuditBill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        #endregion

        #region 表单加载触发
        internal void doFormLoading(object sender, System.EventArgs e)
        {
            // The four applicant and audit columns start hidden each time the form loads.
            SetControls(false);
        }
        #endregion

        #region 历史数据不显示的列
        internal void doAfterDataBind(object sender, System.EventArgs e)
        {
            // After every data bind, the columns hidden at load are marked design-visible before
            // the base handler runs.
            Form.grid.FindColumn("efullname").DesignVisible = true;//申请人
            Form.grid.FindColumn("createdate").DesignVisible = true;//申请日期
            Form.grid.FindColumn("postname").DesignVisible = true;//审核人
            Form.grid.FindColumn("posttime").DesignVisible = true;//审核日期
            base.doAfterDataBind(sender, e);
        }
        #endregion
        #region 创建UI实体
        protected override RebatesDetailForm CreateForm()
        {
            return GamlReader.LoadForm<RebatesDetailForm>("Account/RebatesDetail.gaml");
        }
        #endregion
    }
}
