/*
 * Drives a paged remittance-detail report that works in two modes chosen by PageParams["type"]:
 * "sale", or any other value, which is treated as purchase. The mode picks the print and export
 * permissions and the grid's ConfigID. Initialize sets the branch caption and shows or hides the
 * branch field and column from SysData.IfSType. Double-clicking a row either opens an invoice
 * document through doShowBill, or opens an invoicing-statistics detail page seeded from the
 * current query plus values from that row. Rows whose billtype is 4 or 66 open nothing.
 */
namespace CarpaClient.Invoice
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
    using table = CarpaClient.Invoice.InVoiceHkDetailBaseForm;
    using CarpaServer.Invoice.Proxy;
    using DataGridColumn = Galbenia.Windows.Controls.DataGridColumn;
    
    
    /// <summary>
    /// 表 InVoiceHkDetailBaseForm 的模型。
    /// </summary>
    public class InVoiceHkDetailBaseAction : ReportBasePager<InVoiceHkDetailBaseForm, InVoiceHkDetailBaseServiceProxy>
    {
        
        /// <summary>
        /// 初始化动作。
        /// </summary>
        public override void Initialize()
        {
            // 设置初始化代码
            base.Initialize();

            // An empty sfullname falls back to the caption "所辖分支机构". PageParams must hold a
            // non-null sfullname, since ToString is called on it directly.
            this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
            // The branch field and the stypeid grid column both follow SysData.IfSType, so they
            // appear or disappear together.
            this.Form.stype.IsVisible = SysData.IfSType;
            ((DataGridColumn)this.Form.grid.FindColumn("stypeid")).IsVisible = SysData.IfSType;
            ((DataGridColumn)this.Form.grid.Columns["stypeid"]).IsVisible = SysData.IfSType;
        }


        #region 限制权限

        /// <summary>
        /// 打印
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            // The comparison is an exact, case-sensitive match on "sale". Any other value,
            // including an empty string, uses the purchase print permission.
            string type = this.PageParams["type"].ToString();//汇款明细查询界面的类型
            if (type == "sale") return Limit.LIMIT_INVOICE_SALEMONEYQUERY_PRINT;
            else return Limit.LIMIT_INVOICE_BUYMONEYQUERY_PRINT;
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            string type = this.PageParams["type"].ToString();//汇款明细查询界面的类型
            // Same mode rule as PrintLimit, applied to the export permissions.
            if (type == "sale") return Limit.LIMIT_INVOICE_SALEMONEYQUERY_EXPORT;
            else return Limit.LIMIT_INVOICE_BUYMONEYQUERY_EXPORT;
        }

        #endregion


        /// <summary>
        /// 设置批注
        /// </summary>
        /// <returns></returns>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipDetailTraveler s = new SetTipDetailTraveler();
            s.Set(sender, e);
        }

        /// <summary>
        /// 发票 开票
        /// </summary>
        /// <returns></returns>
        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            // Each check applies only to its own bill name. Rows with any other billname reach the
            // viewer without either permission test.
            UIUtils.CheckError(data["billname"].ToString() == "采购发票" && !Limit.LIMIT_INVOICE_BUYBILLVIEW, "您没有发票的查看权限，请确认！");
            UIUtils.CheckError(data["billname"].ToString() == "销售发票" && !Limit.LIMIT_INVOICE_SALEBILLVIEW, "您没有发票的查看权限，请确认！");
            ShowBillTraveler st = new ShowBillTraveler(EShowBillModel.AuditBill);
            // ShowBillTraveler reads the grid itself rather than the data checked above, so it
            // acts on whatever row is selected when it runs.
            st.ShowBill(Form.grid, 0);
        }

        /// <summary>
        /// 添加双击事件
        /// 进入发票开票统计页面
        /// </summary>
        public void doShowInvDetail(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;

            //回款单开票状态为否，不能查看已开发票
            if (row.GetValue<string>("billtype") == "4" || row.GetValue<string>("billtype") == "66")
            {
                // billtype is compared as a string, so only the exact values "4" and "66" stop
                // here; "04" would not.
                return;
            }
            // Purchase and sales invoice rows open the document itself. Every other row builds the
            // statistics detail request below.
            if (row["billname"].ToString() == "采购发票" || row["billname"].ToString() == "销售发票")
            {
                doShowBill(sender, e);
            }
            else
            {

                // Starts from a clone of the pager's current query parameters. The detail page
                // inherits the same filters while this grid's own query object is not modified.
                IHashObject data = this.Form.grid.Pager.QueryParams.Clone();
                data.Add("billnumberid", row.GetValue<string>("billnumberid"));
                // The keys are renamed on the way: the row's kptotal is sent as ktotal and its
                // totalmoney as dtotal.
                data.Add("ktotal", row.GetValue<string>("kptotal"));
                data.Add("dtotal", row.GetValue<string>("totalmoney"));
                // ptypeid is sent empty and mxtype is fixed at "hk". ntype passes this page's sale
                // or purchase mode through unchanged.
                data.Add("ptypeid", "");
                data.Add("mxtype", "hk");
                data.Add("ntype", this.PageParams["type"].ToString());
                data.Add("flag", 2);
                data.Add("billtype", row.GetValue<string>("billtype"));

                // The new page receives the whole assembled hash as its PageParams and is opened
                // as an MDI page.
                PageAction page = ObjectFactory.Create<PageAction>(typeof(InVoiceKpTjMxQueryBaseAction));
                page.PageParams = data;
                page.ExecuteMDI();
            }
        }

        /// <summary>
        /// 按界面类型设置表格配置
        /// </summary>
        public void doLoading(object sender, EventArgs e)
        {
            string type = this.PageParams["type"].ToString();
            // Example: type "sale" gives ConfigID 2, while "buy", "" or any other value keeps 1.
            int configId = 1;
            if (type == "sale")
            {
                configId = 2;
            }
            this.Form.grid.ConfigID = configId;
        }

        /// <summary>
        /// 创作 InVoiceHkDetailBaseAction  的新实例。
        /// </summary>
        /// <param name="form">要使用的 InVoiceHkDetailBaseForm  窗体。</param>
        public InVoiceHkDetailBaseAction(InVoiceHkDetailBaseForm form) : 
                base(form)
        {
        }
        
        /// <summary>
        /// 创作 InVoiceHkDetailBaseAction  的新实例。
        /// </summary>
        public InVoiceHkDetailBaseAction()
        {
        }
        
        /// <summary>
        /// 创作窗体 InVoiceHkDetailBaseForm。
        /// </summary>
        /// <returns>已创作的窗体。</returns>
        protected override InVoiceHkDetailBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<InVoiceHkDetailBaseForm>("Invoice/InVoiceHkDetailBase.gaml");
        }
    }
}
