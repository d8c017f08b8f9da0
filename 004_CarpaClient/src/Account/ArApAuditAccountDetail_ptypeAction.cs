/*
 * Drives a paged reconciliation statement grid with a reconciliation mark column. Users can narrow
 * the grid by query conditions or bill types, toggle the mark per bill, and switch which detail
 * columns show. The toggled marks are kept in a static dictionary keyed by bill id and bill type.
 * doBeforeDataBind writes them back into rows whenever the grid rebinds, and Initialize clears
 * them. Column visibility depends on the WhichDetail page parameter, with "P" for product columns
 * and "A" for afullname. The reconciliation buttons are enabled only when IsDetail is true.
 */
using System;
using Carpa.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;
using CarpaClient;
using Galbenia.Windows.Controls;
using Carpa.Net;
using System.ComponentModel;
using System.Windows.Controls;
using CarpaServer;
using System.IO;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using System.Collections;
using CarpaClient.Common;
using System.Windows.Ink;
using CarpaClient.Plug;
using GProgressBar;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
    /// <summary>
    /// 对账单-往来明细
    /// </summary>
    public class ArApAuditAccountDetail_ptypeAction : ReportBasePager<ArApAuditAccountDetail_ptypeForm, ArApAuditAccountDetail_ptypeServiceProxy>
    {
        /// <summary>
        /// This lock object is static, so it is shared by every instance of this action.
        /// </summary>
        private static object obj = new object();

        /// <summary>
        /// This dictionary is static and shared across instances. Each key is
        /// "billnumberid,newbilltype", for example "120,11". Each value is the last reconciliation
        /// mark set for that bill, either "√" or "".
        /// </summary>
        private static IHashObject reconciliationKey = new HashObject();

        public override void Initialize()
        {
            base.Initialize();
            // Clearing here stops marks toggled on an earlier opening of this page from being
            // written back into the new grid.
            reconciliationKey.Clear();
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
            // The zgtotal column is shown only when queryinvoice equals 1. A missing key reads as
            // 0, which hides it.
            this.Form.grid.FindColumn("zgtotal").IsVisible = this.PageParams.GetValue<int>("queryinvoice") == 1;
            SetControl(this.PageParams);
            SetControlVisibile();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_BTYPERECONCILIATION_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BTYPERECONCILIATION_PRINT;
        }
        #region 按钮功能区

        private bool IsEnableReconciliation = false;
        /// <summary>
        /// doReconciliation sets this flag. doShowBill returns without opening a bill while the
        /// flag is set, and clears it.
        /// </summary>
        private bool IsColumsClick = false;
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSearch(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArapAuditAccountDetailConditionAction));
            action.PageParams["notre"] = 1;
            // isshowall is set on this page's own PageParams before the same object is given to
            // the dialog. Any edits the dialog makes to its PageParams therefore also land on this
            // page.
            this.PageParams["isshowall"] = true;
            action.PageParams = this.PageParams;
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                try
                {
                    // The refresh conditions come from the dialog's getPageParams rather than from
                    // SaveData. Any exception in this handler is shown in a message box instead of
                    // escaping.
                    var queryCondition = (action as ArapAuditAccountDetailConditionAction).getPageParams;
                    this.Form.startdate.Text = queryCondition["startdate"].ToString();
                    this.Form.enddate.Text = queryCondition["enddate"].ToString();
                    this.Form.Refresh(this.Form.Url, queryCondition);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            });
        }

        /// <summary>
        /// 汇总到单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBillTotal(object sender, EventArgs e)
        {
            lock (obj)
            {
            }
        }

        /// <summary>
        /// 单据范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBill(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ChooseBillAction));
            action.PageParams = this.PageParams;
            // The list is a comma-separated sequence of code=name pairs, and the ChooseBillAction
            // dialog receives it as its "bills" parameter.
            string bills = "305=零售单,215=零售退货单,11=销售出库单,45=销售退货单,160=销售换货单,139=赠送单,141=委托代销结算单,34=采购入库单,6=采购退货单,\r\n                                            161=采购换货单,126=获赠单,145=受托代销结算单,116=应收增加单,115=应收减少单,128=应付增加单,129=应付减少单,4=收款单,189=预收款单,\r\n                                            66=付款单,190=预付款单,148=返利执行单,150=获利执行单,149=价保执行单,151=获得价保单,450=往来核销单,36=费用单,93=其他收入单,84=固定资产(项目)购买单,\r\n                                            85=固定资产(项目)变卖单,159=业务凭证,167=维修取件单,168=整机更换单,170=送修返回单,172=上门维修单,181=会员储值充值单,312=会员批量储值充值单"
                                            + "\r\n                                            ,213=固定资产减少单,212=固定资产增加单,423=优惠券入库单,424=优惠券出库单,426=优惠券退货单"; //费用单，其他收入单

            // When SysData.ProInfo is "4", the whole list is replaced by a shorter one that leaves
            // out several bill kinds.
            if (SysData.ProInfo == "4")
            {
                bills = "305=零售单,215=零售退货单,11=销售出库单,45=销售退货单,160=销售换货单,141=委托代销结算单,34=采购入库单,6=采购退货单,\r\n                                            161=采购换货单,145=受托代销结算单,116=应收增加单,115=应收减少单,128=应付增加单,129=应付减少单,4=收款单,189=预收款单,\r\n                                            66=付款单,190=预付款单,450=往来核销单,36=费用单,93=其他收入单,84=固定资产(项目)购买单,\r\n                                            85=固定资产(项目)变卖单,159=业务凭证,181=会员储值充值单,312=会员批量储值充值单,423=优惠券入库单,424=优惠券出库单,426=优惠券退货单";
            }
            // The invoice and combination-product entries are appended after the ProInfo choice,
            // so they are added to whichever base list was picked.
            if (SysData.IsInvoice)
            {
                bills += ",404=采购暂估开票,405=销售发货开票";
            }
            if (SysData.CombinAtionProduct)
            {
                bills += ",12=组合品销售出库单,46=组合品销售退货单";
            }

            action.PageParams["bills"] = bills;
            // Passing the current BillType lets the dialog start from the existing selection.
            action.PageParams["BillType"] = this.PageParams["BillType"];
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                try
                {
                    IHashObject queryCondition = action.Form.SaveData();
                    // The dialog's PageParams are this page's PageParams, because the same object
                    // was assigned above. Copying them into the saved data therefore carries every
                    // page key into the new condition.
                    action.PageParams.CopyTo(queryCondition);
                    this.Form.startdate.Text = this.PageParams["startdate"].ToString();
                    this.Form.enddate.Text = this.PageParams["enddate"].ToString();
                    // BillType is rebuilt from the CheckBoxList at Controls[2], with its selected
                    // values joined by commas, so values 11 and 45 give "11,45". This depends on
                    // that control's position in the dialog form.
                    queryCondition["BillType"] = string.Join(",", (action.Form.Controls[2] as CheckBoxList).Value as object[]);
                    this.Form.Refresh(this.Form.Url, queryCondition);
                    GridPagerRefresh.doGridPagerRefresh(queryCondition, "", "", this.Form.grid);
                    this.SetControlVisibile();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            });
        }

        /// <summary>
        /// 对账状态变更后事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoReconciliation(object sender, EventArgs e)
        {
            // isshowall is true only when the clicked button is named ShowReconciliation and
            // IsDetail is true. The HiddenReconciliation button, or any non-detail page, sends
            // false.
            bool isshowall = (sender as Galbenia.Windows.Controls.Button).Name == "ShowReconciliation" && this.PageParams.GetValue<bool>("IsDetail", false);
            this.PageParams["isshowall"] = isshowall;
            this.Form.grid.Pager.Refresh(this.PageParams);
        }

        internal void doReconciliation(object sender, EventArgs e)
        {
            // The flag is set before any checks. The early-return path below clears it again, so a
            // click on a summary or empty row can still open a bill.
            this.IsColumsClick = true;
            IHashObject data = this.Form.grid.SelectedRowData;
            string id = data["billnumberid"].ToString();
            // A row whose billnumberid is "-99999" or whose billcode is empty is skipped. No
            // service call is made for it.
            if ("-99999".Equals(id) || string.IsNullOrEmpty(data["billcode"].ToString()))
            {
                this.IsColumsClick = false;
                return;
            }
            string billtype = (data["newbilltype"] ?? "").ToString();
            // The service result is passed to UIUtils.CheckError as an error condition when it is
            // below 1, with a retry message. The local marks are changed only after this call.
            UIUtils.CheckError(this.Service.SetReconciliation(id, billtype) < 1, "对账失败，请稍候重试！");
            // A bill can span several consecutive grid rows. Starting at the selected row, each
            // following row with the same billnumberid and newbilltype is toggled, and the loop
            // stops at the first differing row. For example, if rows 3 to 5 share id 120 and type
            // 11 and row 6 differs, selecting row 3 toggles rows 3 to 5. Rows above the selected
            // row are not touched.
            for (int i = this.Form.grid.SelectedRowIndex; i < this.Form.grid.RowCount; i++)
            {
                IHashObject rowData = this.Form.grid.GetRowData(i);
                if (!rowData["billnumberid"].ToString().Equals(id) || rowData.GetValue<string>("newbilltype")!=billtype)
                { 
                    return;
                }
                // The new mark is the opposite of the row's current value: "√" becomes "", and
                // anything else becomes "√".
                rowData["reconciliation"] = this.Form.grid.FindRowData(i)["reconciliation"].ToString().Equals("√") ? "" : "√";
                // Recording the mark in the static dictionary lets doBeforeDataBind reapply it
                // when the grid rebinds this bill's rows.
                reconciliationKey[id+","+billtype] = rowData["reconciliation"];
                this.Form.grid.ModifyRowData(i, rowData, true);
            }
        }

        internal void doAfterRest(object sender, EventArgs e)
        {
            // WhichDetail "B" matches neither "P" nor "A", so SetControlVisibile hides every
            // product column and afullname. IsDetail true lets DoReconciliation send isshowall
            // true for ShowReconciliation.
            this.PageParams["IsDetail"] = true;
            this.PageParams["WhichDetail"] = "B";
            this.SetControlVisibile();
            this.Form.grid.Pager.Refresh(this.PageParams);
        }

        #endregion

        #region 数据及事件区

        internal void doShowBill(object sender, EventArgs e)
        {
            // The method returns without opening a bill when the row's billtype text (missing
            // reads as 0) is found within the string "-1,-10", or when the click came through
            // doReconciliation. Both paths clear IsColumsClick.
            if ("-1,-10".Contains(this.Form.grid.SelectedRowData.GetValue<int>("billtype", 0).ToString()) || IsColumsClick)
            {
                this.IsColumsClick = false;
                return;
            }

            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            this.SetControlDesignVisible();
        }

        internal void doBeforeDataBind(object sender, EventArgs e)
        {
            // When no marks have been toggled, the incoming data is left untouched.
            if (reconciliationKey.Count == 0)
            { 
                return;
            }
            IList data = (sender as Galbenia.Windows.Controls.DataGrid).DataSource;
            // Each incoming row is matched by the same "billnumberid,newbilltype" key that
            // doReconciliation writes. A recorded mark overwrites the row's reconciliation value
            // before display.
            foreach (IHashObject model in data)
            {
                string key = model.GetValue<string>("billnumberid")
                                + "," + model.GetValue<string>("newbilltype");
                if (reconciliationKey.ContainsKey(key))
                {
                    model["reconciliation"] = reconciliationKey[key];
                }
            }
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }
        #endregion

        public ArApAuditAccountDetail_ptypeAction(ArApAuditAccountDetail_ptypeForm form) 
            : base(form)
        {
        }

        public ArApAuditAccountDetail_ptypeAction() : base()
        {
            
        }

        protected override ArApAuditAccountDetail_ptypeForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ArApAuditAccountDetail_ptypeForm>("Account/ArApAuditAccountDetail_ptype.gaml");
        }

        /// <summary>
        /// 设置界面设计时控制
        /// </summary>
        public void SetControlDesignVisible()
        {
            // WhichDetail is read with the indexer and ToString, so it must be present in
            // PageParams. DesignVisible mirrors the IsVisible rules in SetControlVisibile: product
            // columns for "P", afullname for "A", and all hidden otherwise.
            bool p = this.PageParams["WhichDetail"].ToString().Equals("P");
            this.Form.grid.FindColumn("price").DesignVisible = p;
            this.Form.grid.FindColumn("qty").DesignVisible = p;
            this.Form.grid.FindColumn("ufullname").DesignVisible = p;
            this.Form.grid.FindColumn("detailcomment").DesignVisible = p;
            this.Form.grid.FindColumn("baseqty").DesignVisible = p;
            this.Form.grid.FindColumn("ntaxprice").DesignVisible = p;
            this.Form.grid.FindColumn("basefullname").DesignVisible = p;
            this.Form.grid.FindColumn("unitralation").DesignVisible = p;
            this.Form.grid.FindColumn("customassist").DesignVisible = p;
            this.Form.grid.FindColumn("discount").DesignVisible = p;
            this.Form.grid.FindColumn("afullname").DesignVisible = this.PageParams["WhichDetail"].ToString().Equals("A");
        }

        /// <summary>
        /// 设置界面时控制
        /// </summary>
        public void SetControlVisibile()
        {
            // This uses the same column set and rule as SetControlDesignVisible, applied to
            // runtime visibility. It runs on Initialize, after a bill-type change and after
            // doAfterRest.
            bool p = this.PageParams["WhichDetail"].ToString().Equals("P");
            bool a = this.PageParams["WhichDetail"].ToString().Equals("A");
            this.Form.grid.FindColumn("price").IsVisible = p;
            this.Form.grid.FindColumn("qty").IsVisible = p;
            this.Form.grid.FindColumn("ufullname").IsVisible = p;
            this.Form.grid.FindColumn("afullname").IsVisible = a;
            this.Form.grid.FindColumn("detailcomment").IsVisible = p;
            this.Form.grid.FindColumn("baseqty").IsVisible = p;
            this.Form.grid.FindColumn("ntaxprice").IsVisible = p;
            this.Form.grid.FindColumn("basefullname").IsVisible = p;
            this.Form.grid.FindColumn("unitralation").IsVisible = p;
            this.Form.grid.FindColumn("customassist").IsVisible = p;
            this.Form.grid.FindColumn("discount").IsVisible = p;
        }

        /// <summary>
        /// 设置对账是否可用
        /// </summary>
        private void SetIsEnableReconciliation()
        {
            //界面加载时设置，为TRUE表示明细数据
            this.Form.HiddenReconciliation.IsEnabled = this.PageParams.GetValue<bool>("IsDetail", false);
            this.Form.ShowReconciliation.IsEnabled = this.PageParams.GetValue<bool>("IsDetail", false);
        }

        public void SetControl(IHashObject pageParams)
        {
            // The pageParams argument is not read. The method only sets the reconciliation
            // buttons' enabled state from this page's IsDetail value.
            this.SetIsEnableReconciliation();
        }
    }
}
