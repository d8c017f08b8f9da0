/*
 * Collects the query conditions for purchase-return statistics and opens the matching report.
 * Initialize sets default dates and picks a title from the inputType page parameter, which is
 * either "B" or "P". doConfirm reads the form and, for "P", adjusts the product ids. It then
 * either starts BtypeBuyBackListAction or PtypeBuyBackListAction, or, when notre is 1, only closes
 * the form so the calling page can read it. doBillSelect configures the bill-type selector before
 * it opens.
 */
namespace CarpaClient.Stat
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaServer.Stat.Proxy;

    /// <summary>
    /// 录入采购退货单 action。
    /// </summary>
    public class BuyBackInPutAction : ReportBasePager<BuyBackInPutForm, BuyBackInPutServiceProxy>
    {
        /// <summary>
        /// 初始化。
        /// </summary>
        public override void Initialize()
        {
            // 供货商往来查询单据录入供货商单部分（日期条，业务类型）
            // 供货商往来查询单据录入商品单部分（日期条，业务类型）
            inputtype = this.PageParams.GetValue<string>("inputType", string.Empty);
            base.Initialize();
            // The default range runs from SysData.MothFirstDay to SysData.CruDate, and the stype
            // control is visible only when SysData.IfSType is set.
            this.Form.stype.IsVisible = SysData.IfSType;
            this.Form.tstartData.Text = SysData.MothFirstDay;
            this.Form.tendData.Text = SysData.CruDate;
            string inputType = this.PageParams.GetValue<string>("inputType");

            string title = string.Empty;
            // Any inputType other than "B" or "P" leaves the form title and the report label
            // empty.
            switch (inputType)
            {
                case "B":
                    title = "供货商采购退货统计";
                    break;
                case "P":
                    title = "商品采购退货统计";
                    break;
            }
            this.Form.Title = title;
            this.Form.lblReport.Text = title;
        }

        /// <summary>
        /// 确定事件 开窗口。
        /// </summary>
        /// <param name="sender">触发对象。</param>
        /// <param name="e">触发参数。</param>
        public void doConfirm(object sender, EventArgs e)
        {
            // 取界面的值。
            Carpa.Collections.IHashObject result = this.Form.SaveData();
            string inputType = this.PageParams.GetValue<string>("inputType");

            // 将结果累加到界面参数上。
            PageAction action = null;
            // This switch follows the same cases as Initialize: "B" creates the supplier list
            // action and "P" the product list action.
            switch (inputType)
            {
                case "B":
                    action = Plug.ObjectFactory.Create<PageAction>(typeof(BtypeBuyBackListAction));
                    break;

                case "P":
                    action = Plug.ObjectFactory.Create<PageAction>(typeof(PtypeBuyBackListAction));
                    // For "P", an empty ptypeid becomes "00000" in both ptypeid and parid;
                    // otherwise parid copies ptypeid, so ptypeid "00012" gives parid "00012".
                    // PtypeBuyBackListAction.doInput applies the same rule to its own copy of the
                    // data.
                    if (result["ptypeid"].ToString() == "")
                    {
                        result["parid"] = "00000";
                        result["ptypeid"] = "00000";
                    }
                    else
                    {
                        result["parid"] = result["ptypeid"].ToString();
                    }
                    break;
            }
            action.PageParams = result;
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true);
            // PtypeBuyBackListAction.doInput opens this page modally with notre 1 and handles the
            // form's Ok itself, so in that case the form is only closed and no list window is
            // started here.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                action.ExecuteMDI();
                this.Form.DoOk();
            }
        }

        /// <summary>
        /// 单据选择的时候。
        /// </summary>
        /// <param name="sender">触发对象。</param>
        /// <param name="e">触发参数。</param>
        public void doBillSelect(object sender, EventArgs e)
        {
            // Each string holds four comma-separated entries in the same order. Both go to the
            // selector page together with the bill type currently chosen on the form.
            string billType = "34,6,145,161";
            string billName = "采购入库单,采购退货单,受托代销结算单,采购换货单";

            Carpa.Collections.IHashObject data = this.Form.SaveData();

            string selectBillType = data.GetValue<string>("billType");

            // 给选择器的参数赋值。
            Galbenia.Windows.Controls.SelectorEdit see = (Galbenia.Windows.Controls.SelectorEdit)sender;
            // sender is cast without a check, so this handler must be attached only to a
            // SelectorEdit.
            see.SelectorPageParams["billType"] = billType;
            see.SelectorPageParams["billName"] = billName;
            see.SelectorPageParams["selectBillType"] = selectBillType;

            // 设置选择器的显示页面为 BillConfig.gaml。
            see.SelectorPage = "~/Common/BillConfig.gaml";
        }

        /// <summary>
        /// 单据选择器选择后做个性化处理。
        /// </summary>
        /// <param name="sender">触发对象。</param>
        /// <param name="e">触发参数。</param>
        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            // All handling after a selection is delegated to BillTypeSelectorSelectedTraveler.
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        #region 构造函数


        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="form">窗体</param>
        public BuyBackInPutAction(BuyBackInPutForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public BuyBackInPutAction()
        {
        }
        #endregion


        #region 加载


        /// <summary>
        /// 重载CreateForm。
        /// </summary>
        protected override BuyBackInPutForm CreateForm()
        {
            // Builds the form from the Stat/BuyBackInPut.gaml layout.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BuyBackInPutForm>("Stat/BuyBackInPut.gaml");
        }


        #endregion
    }
}
