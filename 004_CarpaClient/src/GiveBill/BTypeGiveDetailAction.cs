/*
 * Runs a paged report page whose form is loaded from the GiveBill/BTypeGiveDetail.gaml layout.
 * Initialize first runs the base setup, then fills the start and end date labels from the page
 * parameters, masks the cost total column, and shows or hides the stype column based on the system
 * setting. The export and print permission flags are returned to the base class. The grid handlers
 * open the bill behind a row in audit mode and set row tooltips.
 */
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.GiveBill.Proxy;

namespace CarpaClient.GiveBill
{
    /// <summary>
    /// 客户赠送明细表
    /// </summary>
    public class BTypeGiveDetailAction : ReportBasePager<BTypeGiveDetailForm, BTypeGiveDetailServiceProxy>
    {
        public override void Initialize()
        {
            //开启自动显示行号
            CsShowIndex = true;
            base.Initialize();
            // PageParams must carry startdate and enddate; a null value here throws, because
            // ToString is called on it directly.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // Without the cost-price permission, the cost total column shows "****"; with it,
            // ReplaceText is set to an empty string.
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? string.Empty : "****";
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// 是否导出
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GIVE_B_VCHTYPE_EXPORT;
        }
        /// <summary>
        /// 是否打印
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVE_B_VCHTYPE_PRINT;
        }

        public void doShowBill(object sender, System.EventArgs e)
        {
            // Opens the bill for the grid's current row in audit-bill mode; the index 0 is passed
            // to the traveler unchanged.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            (new SetTipDetailTraveler()).Set(sender, e);
        }
       
        #region 构造函数
        public BTypeGiveDetailAction(BTypeGiveDetailForm form)
            : base(form)
        {
        }

        public BTypeGiveDetailAction()
        {
        }
        #endregion

        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns></returns>
        protected override BTypeGiveDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BTypeGiveDetailForm>("GiveBill/BTypeGiveDetail.gaml");
        }
    }
}
