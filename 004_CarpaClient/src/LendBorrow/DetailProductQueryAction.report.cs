/*
 * Runs a paged lend/borrow product detail report. Initialize switches on the index and detail
 * display flags before the base setup. It then sets the branch caption and visibility from
 * PageParams and SysData.IfSType. Print and export are gated by fixed lend/borrow search
 * permissions whatever the page parameters are. The row handlers hand bill viewing, tooltips and
 * row styling to shared traveler helpers.
 */
namespace CarpaClient.LendBorrow
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Carpa.Collections;
    using Carpa.Net;
    using CarpaClient.Plug;
    using table = CarpaClient.LendBorrow.DetailProductQueryForm;
    using CarpaServer.LendBorrow.Proxy;
    
    
    /// <summary>
    /// 表 DetailProductQueryForm 的模型。
    /// </summary>
    public class DetailProductQueryAction : ReportBasePager<DetailProductQueryForm, DetailProductQueryServiceProxy>
    {
        
        /// <summary>
        /// 初始化动作。
        /// </summary>
        public override void Initialize()
        {
            // 设置初始化代码
            CsShowIndex = true;
            // Both flags are set before base.Initialize, so the base setup already sees them
            // switched on.
            CsShowDetail = true;
            base.Initialize();

            // An empty sfullname shows the default caption "所辖分支机构". sfullname must be present and
            // non-null in PageParams.
            this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
            this.Form.stype.IsVisible = SysData.IfSType;
            // Uses only the Columns indexer, so the grid must define an stypeid column.
            this.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }


        #region 限制权限

        /// <summary>
        /// 导出
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Depends only on the permission flag, not on any page parameter or selected row.
            return Limit.LIMIT_LENDBORROW_SEARCH_EXPORT;
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_LENDBORROW_SEARCH_PRINT;
        }

        #endregion

    	/// <summary>
        /// 通用单据查看事件
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            ShowBillTraveler st = new ShowBillTraveler(EShowBillModel.AuditBill);
            // No selection or permission check comes first. The helper opens the bill of the
            // grid's current row in audit mode.
            st.ShowBill(Form.grid, 0);
        }

        /// <summary>
        /// 设置批注
        /// </summary>
        /// <returns></returns>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A fresh tooltip helper is created for each row-enter event.
            new SetTipDetailTraveler().Set(sender, e);
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Row appearance is delegated to the shared rendering helper, which is called once for
            // each rendered row.
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        /// <summary>
        /// 创作 DetailProductQueryAction  的新实例。
        /// </summary>
        /// <param name="form">要使用的 DetailProductQueryForm  窗体。</param>
        public DetailProductQueryAction(DetailProductQueryForm form) : 
                base(form)
        {
        }
        
        /// <summary>
        /// 创作 DetailProductQueryAction  的新实例。
        /// </summary>
        public DetailProductQueryAction()
        {
        }
        
        /// <summary>
        /// 创作窗体 DetailProductQueryForm。
        /// </summary>
        /// <returns>已创作的窗体。</returns>
        protected override DetailProductQueryForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DetailProductQueryForm>("LendBorrow/DetailProductQuery.gaml");
        }
    }
}
