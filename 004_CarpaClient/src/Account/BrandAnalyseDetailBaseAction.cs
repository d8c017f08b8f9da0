/*
 * Drives the brand analysis detail report page. On setup it shows the branch column only when
 * branches are enabled. Export and print are gated by the brand-query rights. Double-clicks and
 * mouse hovers go to shared helpers that open the source bill and show remark tips.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.Account.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    public partial class BrandAnalyseDetailBaseAction : ReportBasePager<BrandAnalyseDetailBaseForm, BrandAnalyseDetailBaseServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();

            // Bound to the system-wide branch switch, so the column stays hidden when branches are
            // off.
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;//是否启用分部
        }
        #endregion

        #region 查看成本
        public void LimitSet()
        {
            // Users without the cost-price right see **** in place of the total money amounts.
            Form.grid.Columns["totalmoney"].ReplaceText =(Limit.LIMIT_CHECKCOSTPRICE)? "" : "****";
        }
        #endregion

        #region 重写导出打印中权限的控制
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BRAND_YWFX_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BRAND_YWFX_QUERY_PRINT;
        }
        #endregion

        #region 单据追溯
        /// <summary>
        /// 显示单据
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill behind the selected grid row in audit mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid,0);
        }
        #endregion

        #region 鼠标移动上去显示备注
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender,e);
        }
        #endregion
    }
}
