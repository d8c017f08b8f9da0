/*
 * Backs a paged department receivables report. Initialize builds a newline-separated list of bill
 * type names that depends on system flags, and shows the query date range and currency name taken
 * from PageParams. The handlers open detail or line pages for the selected grid row, show the
 * current bill type list, and open a bill type configuration dialog whose result re-queries the
 * grid. They also open a query input dialog whose "type" value either opens another list action or
 * re-queries this one. PageParams is the shared state: each dialog result is copied into it before
 * the grid is refreshed.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Common;
using SelneFen.Account;


namespace CarpaClient.Account
{
    public class DepartmentHkListAction : ReportBasePager<DepartmentHkListForm, DepartmentHkListServiceProxy>
    {
        #region 公开成员
        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
            
            //单据类型
            string t = "单据类型列表\n收款单\n零售单\n销售出库单\n销售退货单\n零售退货单\n委托代销结算单\n应收款增加\n应收款减少\n销售换货单\n预收款单\n其他收入单\n固定资产(项目)变卖\n业务凭证\n返利执行单\n价保执行单\n整机更换单\n上门维修单\n维修取件单\n会员储值充值单\n会员批量储值充值单\n往来核销单\n优惠券出库单\n优惠券退货单\n";
            // When ProInfo is "4", this list replaces the default one rather than adding to it. It
            // has five fewer entries, and the appends below apply to whichever list was chosen.
            if (SysData.ProInfo == "4") t = "单据类型列表\n收款单\n零售单\n销售出库单\n销售退货单\n零售退货单\n委托代销结算单\n应收款增加\n应收款减少\n销售换货单\n预收款单\n其他收入单\n固定资产(项目)变卖\n业务凭证\n会员储值充值单\n会员批量储值充值单\n往来核销单\n优惠券出库单\n优惠券退货单\n";
            // Every entry ends with "\n", so each flag can append further names and keep one name
            // per line.
            if (SysData.Assets == "1") t += "固定资产减少单\n";
            if (SysData.IsInvoice) t += "销售发货开票\n";
            if (SysData.CombinAtionProduct) { t += "组合品销售出库单\n组合品销售退货单\n"; }
            // The first line is a heading and the bill type names follow. doShowConfig shows this
            // text, and doConfig replaces it with the configured names.
            Form.billname.Value = t;
            // PageParams must already hold startdate and enddate; the label reads "(start至end)".
            Form.repLabel.Text = "(" + PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + ")";
            // cfullname is optional, and the label is left empty when it is absent.
            Form.accurrency.Text = PageParams.GetValue<string>("cfullname", string.Empty);
        }
        #endregion

        public override bool ExportLimit()
        {
            // Export is allowed only when this Limit flag is true.
            return Limit.LIMIT_BANKMONEY_EXPORT;
        }

        public override bool PrintLimit()
        {
            // Printing is gated by a separate Limit flag.
            return Limit.LIMIT_BANKMONEY_PRINT;
        }

        #region 事件
        // 当鼠标进入数据行时
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Sets a tooltip for the data row under the mouse.
            new SetTipListTraveler().Set(sender, e);
        }

        /// <summary>
        /// 当明细按钮被点击
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            // The detail page is keyed by the selected row's dtypeid and typeid, and no date range
            // is passed to it.
            var ds = new DetailTwoTraveler("dtypeid", "typeid");
            ds.ShowDetailNoDateRange(Form.grid, ObjectFactory.Create<PageAction>(typeof(DepartmentHkDetailAction)));
        }

        /// <summary>
        /// 当流水按钮被点击
        /// </summary>
        public void doShowLine(object sender, EventArgs e)
        {
            // The line page is keyed by department, dtypeid and typeid, with the fixed "00000"
            // value passed as the last argument.
            var ds = new LineTwoTraveler("department", "dtypeid","typeid","00000");
            ds.ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(DepartmentHkLineAction)));
        }
        
        /// <summary>
        /// 当查看配置按钮被点击
        /// </summary>
        public void doShowConfig(object sender, EventArgs e)
        {
            // Passes the bill type list text currently shown in billname to UIUtils.CheckError
            // with a true condition.
            UIUtils.CheckError(true, Form.billname.Value.ToString());
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        public void doConfig(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(AccountBillConfigAction));
            // The dialog opens preloaded with the currently selected bill type ids.
            action.PageParams["billtypeid"] = Form.BillTypeids.Value;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();

                //设置 Billtypeids
                IHashObject h = new HashObject();
                // The pager refresh receives only billtypeid. The full dialog result is also
                // copied into PageParams, so later queries keep every configured value.
                h["billtypeid"] = data["billtypes"];
                Form.BillTypeids.Value = data["billtypes"];
                data.CopyTo(this.PageParams);
                Form.grid.Pager.Refresh(h, () =>
                {
                    // The bill type list text is replaced only after the refresh completes, using
                    // the names the dialog returned.
                    Form.billname.Value = "";
                    this.Form.billname.Value = data["billtypename"].ToString();
                });
                
            };
            
        }
        #endregion

        #region 构造函数
        public DepartmentHkListAction(DepartmentHkListForm form) : base(form) { }
        public DepartmentHkListAction() { }
        #endregion
        /// <summary>
        /// 流水台账-往来核算  进入 
        /// </summary>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(HkFxInputAction));
            // Marks the input dialog as opened from this report and sends its result back through
            // Ok.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.PageParams;

                // Type 0 opens EmpHkListAction and type 1 opens DwHkFxListAction, each as an MDI
                // page carrying the dialog parameters. Any other value re-queries this report in
                // place.
                switch (data.GetValue<int>("type"))
                {
                    case 0: var action1 = ObjectFactory.Create<PageAction>(typeof(EmpHkListAction)); data.CopyTo(action1.PageParams); action1.ExecuteMDI(); break;
                    case 1: var action2 = ObjectFactory.Create<PageAction>(typeof(DwHkFxListAction)); data.CopyTo(action2.PageParams); action2.ExecuteMDI(); break;
                    default: 
                        Form.repLabel.Text = "(" + data["startdate"].ToString() + "至" + data["enddate"].ToString() + ")";
                        Form.accurrency.Text = data.GetValue<string>("cfullname", string.Empty);
                        // The labels are updated from the new parameters first. They are then
                        // copied into PageParams so the grid refresh runs with the new range and
                        // filters.
                        data.CopyTo(this.PageParams);
                        GridPagerRefresh.doGridPagerRefresh(PageParams, null, null, Form.grid);
                        break;
                }

            };
        }
        protected override DepartmentHkListForm CreateForm()
        {
            // Loads the form layout from its gaml file.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DepartmentHkListForm>("Account/DepartmentHkList.gaml");
        }
        #endregion
    }
}
