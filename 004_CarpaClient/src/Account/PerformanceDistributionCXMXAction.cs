/*
 * Lists performance distribution details for the period and branch held in PageParams. Initialize
 * fills the header and then masks four profit columns unless Limit.LIMIT_CHECKCOSTPRICE is
 * granted. doShowBill opens the selected row's source bill, and doShowTips explains the formulas
 * behind the columns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.IO.IsolatedStorage;


using CarpaClient.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.Account
{
    public class PerformanceDistributionCXMXAction : ReportBasePager<PerformanceDistributionCXMXForm, PerformanceDistributionCXMXServiceProxy>
    {
        #region frame
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname shows the generic "所辖分支机构" caption instead of a branch name.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;

            SetControlValueOrText();//设置控件的值
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_YEJI_FENPEI_SUM_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_YEJI_FENPEI_SUM_PRINT;
        }

        private void SetControlValueOrText()
        {
            // Every profit column gets the same ReplaceText: "****" without cost permission, and
            // an empty string with it.
            Form.grid.FindColumn("billmaoli").ReplaceText = ShowCostPrice();
            Form.grid.FindColumn("maoli").ReplaceText = ShowCostPrice();
            Form.grid.FindColumn("maolilv").ReplaceText = ShowCostPrice();
            Form.grid.FindColumn("inmaoli").ReplaceText = ShowCostPrice();
        }

        private String ShowCostPrice()
        {
            // The permission is read each time the method is called. SetControlValueOrText calls
            // it once per column.
            return (Limit.LIMIT_CHECKCOSTPRICE ? "" : "****");
        }
        #endregion

        #region 显示业务单据
        /// <summary>
        /// 单据调阅
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        #endregion

        #region constructor
        public PerformanceDistributionCXMXAction(PerformanceDistributionCXMXForm form) : base(form) { }
        public PerformanceDistributionCXMXAction() { }
        protected override PerformanceDistributionCXMXForm CreateForm()
        {
            return GamlReader.LoadForm<PerformanceDistributionCXMXForm>("Account/PerformanceDistributionCXMX.gaml");
        }
        #endregion

        #region doShowTips	说明按钮
        /// <summary>
        /// 说明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowTips(object sender, EventArgs e)
        {
            // Worked example of the listed formulas: settlement 50 on a bill of 100 gives a
            // collection ratio of 0.5. At a 20% margin rate the collected margin is 10, and a 30%
            // share gives a distributed margin of 3.
            MessageBox.Show("功能描述：\n业绩分摊是对审核过账的业务单据进行业绩再次分配处理，用于处理团队打单业绩多人分配、\n高额度单商品销售业绩多人分配情况。该明细，用于查询业务员具体的业绩、回款明细情况。\n公式如下：\n    收款比例 = 结算金额÷单据金额（优惠后）\n    收款毛利 = 结算金额×毛利率\n    分配毛利 = 收款毛利×分配比例\n公式说明：\n    1.\t收款比例：结算金额占单据金额（优惠后）的比例。\n    2.\t收款毛利: 根据单据的毛利率，运算得出回款金额的毛利。\n    3.\t分配毛利：根据业绩分配比例，分配收款毛利到不同业务员。");
        }
        #endregion
    }
}
