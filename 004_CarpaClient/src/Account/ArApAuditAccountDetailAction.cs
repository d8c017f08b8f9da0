/*
 * Shows a paged detail report for a date range and lets the user switch between opening/closing
 * totals, per-bill, per-account and per-product detail. The current view mode lives in PageParams
 * under IsDetail and WhichDetail. Button handlers change those keys, update button labels, column
 * visibility and the reconciliation buttons, then refresh the pager with the same PageParams.
 * Reconciliation marks toggled on grid rows are sent to the service. They are also kept in a
 * static dictionary keyed by bill id and type, which doBeforeDataBind reapplies to each newly
 * bound page and Initialize clears.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using System.Collections;
using CarpaClient.Common;
using CarpaClient.Plug;
using System.Collections.Generic;
using CarpaClient.Report;

namespace CarpaClient.Account
{
    public class ArApAuditAccountDetailAction : ReportBasePager<ArApAuditAccountDetailForm, CarpaServer.Account.Proxy.ArApAuditAccountDetailServiceProxy>
    {
        private bool IsEnableReconciliation= false;
        /// <summary>
        /// Set by doReconciliation so that the next doShowBill call returns without opening a bill
        /// viewer. doShowBill and the early exit in doReconciliation clear it again.
        /// </summary>
        private  bool IsColumsClick = false;
        /// <summary>
        /// Static lock shared by every instance of this action. doBillTotal and doAccountDetail
        /// hold it while they change PageParams and button state.
        /// </summary>
        private static Object obj = new Object();

           /// <summary>
           /// Static, so marks are shared by all instances. Keys have the form
           /// "billnumberid,newbilltype", and values are the mark text written to the row.
           /// </summary>
           private static IHashObject reconciliationKey = new HashObject();
        #region Person constructors

        public ArApAuditAccountDetailAction(ArApAuditAccountDetailForm form)
            : base(form)
        {
        }
        #endregion

        public ArApAuditAccountDetailAction()
        {
        }

        protected override ArApAuditAccountDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ArApAuditAccountDetailForm>("Account/ArApAuditAccountDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Without this, marks kept from an earlier opening of the report would be reapplied by
            // doBeforeDataBind to this report's rows.
            reconciliationKey.Clear();
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
            this.Form.grid.FindColumn("zgtotal").IsVisible = (this.PageParams.GetValue<int>("queryinvoice") == 1);//同时查询开票数量列
            // SetControl and SetControlVisibile read WhichDetail straight from PageParams, so the
            // caller is expected to supply it together with startdate and enddate.
            SetControl(PageParams);
            SetControlVisibile();
        }

        /// <summary>
        /// Labels each mode button for the action it will perform next. For example, IsDetail true
        /// gives BillTotal its collapse label, and WhichDetail "A" gives AccountDetail its hide
        /// label.
        /// </summary>
        public void SetControl(IHashObject pageParams)
        {
            (this.Form.BillTotal as ButtonBase).Text = Convert.ToBoolean(pageParams["IsDetail"]) ? "只显示期初/期末" : "按单据明细展开";

            (this.Form.PtypeDetail as ButtonBase).Text = "P".Equals(pageParams["WhichDetail"].ToString()) ? "只显示单据明细" : "按商品明细展开";

            (this.Form.AccountDetail as ButtonBase).Text = "A".Equals(pageParams["WhichDetail"].ToString()) ? "不显示账户明细" : "按账户明细展开";
            SetIsEnableReconciliation();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_BTYPERECONCILIATION_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BTYPERECONCILIATION_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {

        }
        public void doSearch(object sender, EventArgs e)
        {
            // The condition dialog is given this page's PageParams, with isshowall set to true
            // first, so it starts from the current query.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArapAuditAccountDetailConditionAction));
            ((IDictionary<string, object>)action.PageParams)["notre"] = 1;
            ((IDictionary<string, object>)this.PageParams)["isshowall"] = true;
            action.PageParams =  PageParams;
            action.ExecuteModal();
            // On OK the dialog's dates are copied into the header fields and the form reloads its
            // URL with the dialog's parameters. Any exception is shown as its full text and does
            // not propagate.
            action.Form.Ok += (sender1, e1) =>
            {
                try
                {
                    //重新读取查询条件数据
                    this.Form.startdate.Text = ((action as ArapAuditAccountDetailConditionAction).getPageParams)["startdate"].ToString();
                    this.Form.enddate.Text = ((action as ArapAuditAccountDetailConditionAction).getPageParams)["enddate"].ToString();
                    //重新查询数据
                    this.Form.Refresh(this.Form.Url, (action as ArapAuditAccountDetailConditionAction).getPageParams);
                    
                }
                catch (Exception e1x)
                {
                    MessageBox.Show(e1x.ToString());
                }
            };
        }

        private void SetIsEnableReconciliation() {
            // Both reconciliation show/hide buttons are enabled only in detail mode, and a missing
            // IsDetail counts as false.
            this.Form.HiddenReconciliation.IsEnabled = this.PageParams.GetValue<bool>("IsDetail", false);
            this.Form.ShowReconciliation.IsEnabled = this.PageParams.GetValue<bool>("IsDetail", false);
        }

        public void doBillTotal(object sender, EventArgs e)
        {
            lock (obj)
            {
                // The button is re-enabled by eth, which is handed to Pager.Refresh below.
                this.Form.BillTotal.IsEnabled = false;
                // The current label decides the direction. If it still offers expansion, detail
                // mode is turned on and the label flips to the collapse text; otherwise detail
                // mode is turned off. In both cases WhichDetail goes back to "B".
                if ("按单据明细展开".Equals(this.Form.BillTotal.Text))
                {
                    this.PageParams["IsDetail"] = true;
                    (this.Form.BillTotal as ButtonBase).Text = "只显示期初/期末";
                }
                else
                {
                    this.PageParams["IsDetail"] = false;
                    (this.Form.BillTotal as ButtonBase).Text = "按单据明细展开";
                }
                this.PageParams["WhichDetail"] = "B";
                SetControlVisibile();
                SetIsEnableReconciliation();
                //重新查询数据
                this.Form.grid.Pager.Refresh(this.PageParams, eth);
            }
        }

        public void doPtypeDetail(object sender, EventArgs e)
        {
            // Product detail opens as a separate MDI page and does not change this grid. Its
            // PageParams are set to this page's PageParams, and then WhichDetail is set to "P".
            PageAction action = ObjFty.New<ArApAuditAccountDetail_ptypeAction>();
            action.PageParams = PageParams;
            ((IDictionary<string, object>)action.PageParams)["WhichDetail"] = "P";
            action.ExecuteMDI();
        }

        public void doAccountDetail(object sender, EventArgs e)
        {
            lock (obj)
            {
                this.Form.AccountDetail.IsEnabled = false;
                // Both branches set IsDetail to true. The label only decides whether WhichDetail
                // becomes "A" or "B", and BillTotal and PtypeDetail are reset to their detail-mode
                // labels.
                if ("按账户明细展开".Equals(this.Form.AccountDetail.Text))
                {
                    ((IDictionary<string, object>)this.PageParams)["IsDetail"] = true;
                    (this.Form.AccountDetail as ButtonBase).Text = "不显示账户明细";
                    //设置按单据明细和按商品明细都是其初始值
                    (this.Form.BillTotal as ButtonBase).Text = "只显示期初/期末";
                    (this.Form.PtypeDetail as ButtonBase).Text = "按商品明细展开";
                    ((IDictionary<string, object>)this.PageParams)["WhichDetail"] = "A";
                }
                else
                {
                    ((IDictionary<string, object>)this.PageParams)["IsDetail"] = true;
                    (this.Form.AccountDetail as ButtonBase).Text = "按账户明细展开";
                    (this.Form.BillTotal as ButtonBase).Text = "只显示期初/期末";
                    (this.Form.PtypeDetail as ButtonBase).Text = "按商品明细展开";
                    ((IDictionary<string, object>)this.PageParams)["WhichDetail"] = "B";
                }

                SetControlVisibile();
                SetIsEnableReconciliation();
                // eti re-enables the AccountDetail button that was disabled above.
                this.Form.grid.Pager.Refresh(this.PageParams, eti);
            }
        }

        public void doBill(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ChooseBillAction));
            action.PageParams = this.PageParams;
            //欠款情况可以用来新建的单据清单集合
            string bills = "305=零售单,215=零售退货单,11=销售出库单,45=销售退货单,160=销售换货单,139=赠送单,141=委托代销结算单,34=采购入库单,6=采购退货单,"
                + "\r\n                                            161=采购换货单,126=获赠单,145=受托代销结算单,116=应收增加单,115=应收减少单,128=应付增加单,129=应付减少单,4=收款单,189=预收款单,"
                + "\r\n                                            66=付款单,190=预付款单,148=返利执行单,150=获利执行单,149=价保执行单,151=获得价保单,450=往来核销单,36=费用单,93=其他收入单,84=固定资产(项目)购买单,"
                + "\r\n                                            85=固定资产(项目)变卖单,159=业务凭证,167=维修取件单,168=整机更换单,170=送修返回单,172=上门维修单,181=会员储值充值单,312=会员批量储值充值单"
                + "\r\n                                            ,213=固定资产减少单,212=固定资产增加单,423=优惠券入库单,424=优惠券出库单,426=优惠券退货单";
            // When ProInfo is "4", the whole list is replaced by a shorter one. The invoice and
            // combination entries below are appended in either case.
            if (SysData.ProInfo == "4")
            {
                bills = "305=零售单,215=零售退货单,11=销售出库单,45=销售退货单,160=销售换货单,141=委托代销结算单,34=采购入库单,6=采购退货单,"
                    + "\r\n                                            161=采购换货单,145=受托代销结算单,116=应收增加单,115=应收减少单,128=应付增加单,129=应付减少单,4=收款单,189=预收款单,"
                    + "\r\n                                            66=付款单,190=预付款单,450=往来核销单,36=费用单,93=其他收入单,84=固定资产(项目)购买单,"
                    + "\r\n                                            85=固定资产(项目)变卖单,159=业务凭证,181=会员储值充值单,312=会员批量储值充值单,423=优惠券入库单,424=优惠券出库单,426=优惠券退货单";
            }
            if (SysData.IsInvoice)
            {
                bills += ",404=采购暂估开票,405=销售发货开票";
            }
            if (SysData.CombinAtionProduct)
            {
                bills += ",12=组合品销售出库单,46=组合品销售退货单";
            }
            ((IDictionary<string, object>)action.PageParams)["bills"] = bills;
            ((IDictionary<string, object>)action.PageParams)["BillType"] = ((IDictionary<string, object>)this.PageParams)["BillType"];
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                try
                {
                    IHashObject pageParams = action.Form.SaveData();
                    // The query for the refresh is built from the dialog's saved values merged
                    // with the dialog's PageParams, and the dates shown come from this page's
                    // PageParams.
                    action.PageParams.CopyTo(pageParams);
                    //把查询日期赋予新的pageParams
                    this.Form.startdate.Text = this.PageParams["startdate"].ToString();
                    this.Form.enddate.Text = this.PageParams["enddate"].ToString();
                    //保存单据清单到PageParams参数中，传递到明细表中
                    ((IDictionary<string, object>)pageParams)["BillType"] = string.Join(",", ((CheckBoxList)((action.Form.Controls)[2] as Galbenia.Windows.Controls.CheckBoxList)).Value as object[]);
                    //重新查询数据
                    this.Form.Refresh(this.Form.Url, pageParams);
                    // The BillType filter set above is read from the chooser form's third control
                    // by index, so it depends on that form's control order. Its checked values are
                    // joined with commas: checked codes 11 and 45 give "11,45".
                    GridPagerRefresh.doGridPagerRefresh(pageParams, "", "", this.Form.grid);
                    this.SetControlVisibile();
                }
                catch (Exception e1x)
                {
                    MessageBox.Show(e1x.ToString());
                }
            };
        }

        public void doReconciliation(object sender, EventArgs e)
        {
            // Raised here so that the next doShowBill returns without opening a bill. It is
            // cleared again only on the early exit below.
            IsColumsClick = true;
            IHashObject row = this.Form.grid.SelectedRowData;
            string id = row["billnumberid"].ToString();
            // Rows whose billnumberid is "-99999", or whose billcode is empty, are not reconciled.
            if ("-99999".Equals(id) || string.IsNullOrEmpty(row["billcode"].ToString()))
            {
                IsColumsClick = false;
                return;
            }
            string type = (row["newbilltype"] ?? "").ToString();

            // A service result below 1 is the error condition passed to CheckError together with a
            // retry message.
            UIUtils.CheckError(this.Service.SetReconciliation(id, type) < 1, "对账失败，请稍候重试！");
            // Walks forward from the selected row and toggles each row with the same billnumberid
            // and newbilltype, stopping at the first row that differs. If rows 4 to 6 share id and
            // type and row 7 does not, rows 4, 5 and 6 flip between "√" and empty. Rows above the
            // selection are not visited.
            for (int i = this.Form.grid.SelectedRowIndex; i < this.Form.grid.RowCount; i++)
            {
                IHashObject rdata = this.Form.grid.GetRowData(i);
                if (!rdata["billnumberid"].ToString().Equals(id) || (rdata.GetValue<string>("newbilltype") != type))
                    return;

                // The new mark is the opposite of the row's current mark. The same value is stored
                // in reconciliationKey so that doBeforeDataBind can restore it after a reload.
                rdata["reconciliation"] = this.Form.grid.FindRowData(i)["reconciliation"].ToString().Equals("√") ? "" : "√";
                //把对账情况添加到对账集合中
                reconciliationKey[id + "," + type] = rdata["reconciliation"];
                this.Form.grid.ModifyRowData(i, rdata, true);
            }
        }

        public void SetControlVisibile()
        { 
            // Product columns are shown only when WhichDetail is "P", and the account column only
            // when it is "A". In mode "B" all of them are hidden.
            bool IsProduct = this.PageParams["WhichDetail"].ToString().Equals("P");
            bool IsAccount = this.PageParams["WhichDetail"].ToString().Equals("A");
            //控制是否显示商品编码
            this.Form.grid.FindColumn("pusercode").IsVisible = IsProduct;
            //控制是否显示商品全名
            this.Form.grid.FindColumn("pfullname").IsVisible = IsProduct;
            //控制是否显示商品简称
            this.Form.grid.FindColumn("pname").IsVisible = IsProduct;
            //控制是否显示商品单价
            this.Form.grid.FindColumn("price").IsVisible = IsProduct;
            //控制是否显示商品数量
            this.Form.grid.FindColumn("qty").IsVisible = IsProduct;
            //控制是否显示商品产地
            this.Form.grid.FindColumn("ufullname").IsVisible = IsProduct;

            //控制是否显示账户全名
            this.Form.grid.FindColumn("afullname").IsVisible = IsAccount;

            //控制是否显示商品描述
            this.Form.grid.FindColumn("detailcomment").IsVisible = IsProduct;
            //控制是否显示辅计量量
            this.Form.grid.FindColumn("baseqty").IsVisible = IsProduct;
            //控制是否显示单位成本
            this.Form.grid.FindColumn("ntaxprice").IsVisible = IsProduct;
            //控制是否显示辅计量单位
            this.Form.grid.FindColumn("basefullname").IsVisible = IsProduct;
            //控制是否显示辅计量换算关系
            this.Form.grid.FindColumn("unitralation").IsVisible = IsProduct;
            //控制是否显示客户自定义
            this.Form.grid.FindColumn("customassist").IsVisible = IsProduct;
            //控制是否显示折扣
            this.Form.grid.FindColumn("discount").IsVisible = IsProduct;
        }

        public void doAfterRest(object sender, EventArgs e)
        {
            // Returns the view to bill detail mode (IsDetail true, WhichDetail "B") with matching
            // BillTotal and PtypeDetail labels, then reloads the pager.
            this.PageParams["IsDetail"]= true;
            this.PageParams["WhichDetail"] = "B";
            (this.Form.PtypeDetail as ButtonBase).Text = "按商品明细展开";
            (this.Form.BillTotal as ButtonBase).Text = "只显示期初/期末";
            SetControlVisibile();
            this.Form.grid.Pager.Refresh(this.PageParams);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            //若单击的是期初余额或者期末余额或者是对账列，则不弹出单据浏览
            if ("-1,-10".Contains(this.Form.grid.SelectedRowData.GetValue<int>("billtype", 0).ToString()) || IsColumsClick)
            {
                IsColumsClick = false;
                return;
            }
            //0:调整页面为全靠右,1:调整页面为全靠左
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid,0);
        }

        public void SetControlDesignVisible()
        {
            // Uses the same column rules as SetControlVisibile but applies them to DesignVisible.
            // It runs when the form loads and after each data bind.
            bool IsProduct = this.PageParams["WhichDetail"].ToString().Equals("P");
            //控制是否显示商品编码
            this.Form.grid.FindColumn("pusercode").DesignVisible = IsProduct;
            //控制是否显示商品全名
            this.Form.grid.FindColumn("pfullname").DesignVisible = IsProduct;
            //控制是否显示商品简称
            this.Form.grid.FindColumn("pname").DesignVisible = IsProduct;
            //控制是否显示商品单价
            this.Form.grid.FindColumn("price").DesignVisible = IsProduct;
            //控制是否显示商品数量
            this.Form.grid.FindColumn("qty").DesignVisible = IsProduct;
            //控制是否显示商品单位
            this.Form.grid.FindColumn("ufullname").DesignVisible = IsProduct;

            //控制是否显示商品描述
            this.Form.grid.FindColumn("detailcomment").DesignVisible = IsProduct;
            //控制是否显示辅计量量
            this.Form.grid.FindColumn("baseqty").DesignVisible = IsProduct;
            //控制是否显示单位成本
            this.Form.grid.FindColumn("ntaxprice").DesignVisible = IsProduct;
            //控制是否显示辅计量单位
            this.Form.grid.FindColumn("basefullname").DesignVisible = IsProduct;
            //控制是否显示辅计量换算关系
            this.Form.grid.FindColumn("unitralation").DesignVisible = IsProduct;
            //控制是否显示客户自定义
            this.Form.grid.FindColumn("customassist").DesignVisible = IsProduct;
            //控制是否显示折扣
            this.Form.grid.FindColumn("discount").DesignVisible = IsProduct;
            //控制是否显示账户
            this.Form.grid.FindColumn("afullname").DesignVisible = this.PageParams["WhichDetail"].ToString().Equals("A");
        }

        public void onLoaded(object sender, EventArgs e)
        {
            SetControlDesignVisible();
        }

        public void DoAfterDataBind(object sender, EventArgs e)
        {
            SetControlDesignVisible();
        }

        #region 提取方法
        void eth()
        {
            this.Form.BillTotal.IsEnabled = true;
        }

        void eti()
        {
            this.Form.AccountDetail.IsEnabled = true;
        }
        #endregion

        internal void DoReconciliation(object sender, EventArgs e)
        {
            // isshowall becomes true only for the ShowReconciliation button in detail mode.
            // HiddenReconciliation, or any click outside detail mode, sets it to false before the
            // reload.
            bool flag = (sender as Button).Name == "ShowReconciliation" && this.PageParams.GetValue<bool>("IsDetail", false);
            ((System.Collections.Generic.IDictionary<string, object>)this.PageParams)["isshowall"] = flag;
            //重新查询数据
            this.Form.grid.Pager.Refresh(this.PageParams);
        }

        internal void doBeforeDataBind(object sender, EventArgs e)
        {
            // With no stored marks, the freshly bound rows are left as the data source supplied
            // them.
            if (reconciliationKey.Count == 0) return;
            IList list = (sender as DataGrid).DataSource;
            foreach (IHashObject hashObj in list)
            {
                // The key has the same "id,type" form that doReconciliation writes: bill 100 of
                // type 11 gives "100,11".
                string key = hashObj.GetValue<string>("billnumberid") + "," + hashObj.GetValue<string>("newbilltype");
                if (reconciliationKey.ContainsKey(key))
                {
                    hashObj["reconciliation"] = reconciliationKey[key];
                }
            }
        }
    }
}
