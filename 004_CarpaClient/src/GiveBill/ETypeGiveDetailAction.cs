/*
 * Drives a paged report of give-bill details for one date range, built on ReportBasePager with a
 * matching server proxy. CreateForm loads the layout from a gaml file. Initialize fills the date
 * labels from page parameters and applies the cost-column and type-column rules. The export and
 * print overrides gate those actions on permission flags, and the row handlers open the underlying
 * bill or set the hover details.
 */
using System;

namespace CarpaClient.GiveBill
{


    public class ETypeGiveDetailAction : ReportBasePager<ETypeGiveDetailForm, CarpaServer.GiveBill.Proxy.ETypeGiveDetailServiceProxy>
    {
        #region
        public override void Initialize()
        {
            // Assigned before base.Initialize, so the row-index setting is already in place when
            // the base setup runs.
            CsShowIndex = true;
            base.Initialize();

            ((Galbenia.Windows.Controls.LabelBase)(this.Form.startdate)).Text = base.PageParams["startdate"].ToString();
            ((Galbenia.Windows.Controls.LabelBase)(this.Form.enddate)).Text = base.PageParams["enddate"].ToString();

            ((Galbenia.Windows.Controls.DataGrid)(base.Form.grid)).Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;


        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GIVE_E_VCHTYPE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVE_E_VCHTYPE_PRINT;
        }
        #endregion
        #region 按钮动作		
        /// <summary>
        /// 显示单据
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill((Galbenia.Windows.Controls.DataGrid)base.Form.grid, 0);
        }


        /// <summary>
        /// 鼠标进入行时设置相应详细信息
        /// </summary>
        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        #endregion

        #region 生成函数
        public ETypeGiveDetailAction(ETypeGiveDetailForm form) : base(form) { }
        public ETypeGiveDetailAction() { }
        #endregion
        #region
        protected override ETypeGiveDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ETypeGiveDetailForm>("GiveBill/ETypeGiveDetail.gaml");
        }

        #endregion
    }
}
