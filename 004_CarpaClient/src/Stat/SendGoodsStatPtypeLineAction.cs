/*
 * Drives the send-goods product line statistics report, a paged grid whose query is rebuilt and
 * re-run by several handlers. Initialization shows the date range taken from the page parameters
 * and masks cost columns by permission. The handlers react to a product range choice, a unit
 * change and a bill-type filter. Each handler builds a parameter set and passes it to
 * grid.Pager.Refresh. The detail handler instead opens the product detail action for the selected
 * row.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;

using Carpa;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 发出商品->商品线图统计
    /// </summary>
    public class SendGoodsStatPtypeLineAction : ReportBasePager<SendGoodsStatPtypeLineForm, CarpaServer.Stat.Proxy.SendGoodsStatPtypeLineServiceProxy>
    {
        public SendGoodsStatPtypeLineAction(SendGoodsStatPtypeLineForm form) : base(form) { }
        public SendGoodsStatPtypeLineAction() { }

        protected override SendGoodsStatPtypeLineForm CreateForm()
        {
            return GamlReader.LoadForm<SendGoodsStatPtypeLineForm>("Stat/SendGoodsStatPtypeLine.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
            // The dates default to empty strings, so if both parameters are missing the label
            // reads "(至)" rather than failing.
            this.Form.lbldata.Text = "(" + base.PageParams.GetValue<string>("startDate", "") + "至" + base.PageParams.GetValue<string>("endDate", "") + ")";
            LimitSet();
        }
        #region 限权
        public void LimitSet()
        {
            // When the user lacks cost-price permission, the three cost columns show "****" in
            // place of their values. Otherwise the replace text is empty.
            this.Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["invoicecosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
        #endregion
        internal void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject param = this.Form.grid.Pager.QueryParams;
            #region 过滤区域保存
            // The callback receives the chosen product range's usercode and fullname. It writes
            // them into base.PageParams itself, not a copy, so the values stay in the page
            // parameters for later refreshes. The grid then reloads with those parameters.
            CommonHelper.GetBasePtypeFilterRange("ptype", delegate(string usercode, string fullname)
            {
                IHashObject temp = base.PageParams;
                temp["usercode"] = usercode;
                temp["fullname"] = fullname;
                // The product id is set to the fixed string "00000" alongside the chosen usercode
                // and fullname.
                temp["ptypeid"] = "00000";
                this.Form.grid.Pager.Refresh(temp);
            });
            #endregion
        }
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }
        internal void doonchange(object sender, EventArgs e)
        {
            IHashObject param = this.Form.SaveData();
            // The selected unit is added as a string under "unitconvert" to the freshly saved form
            // data before the grid is reloaded.
            param["unitconvert"] = this.Form.unit.Value.ToString();
            this.Form.grid.Pager.Refresh(param);
        }


        #region 明细统计
        internal void doShowDetail(object sender, EventArgs e)
        {
            // The key names "ptypeid" and "typeid" are handed to DetailTwoTraveler. It then
            // receives the grid, a new SendGoodsStatPtypeDetailAction and this form's action.
            DetailTwoTraveler detail = new DetailTwoTraveler("ptypeid", "typeid");
            detail.ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(SendGoodsStatPtypeDetailAction)), this.Form.Action);
        }
        #endregion
        internal void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
        }
        internal void doFilter(object sender, EventArgs e)
        {
            string tempTypeNumber = string.Empty;
            string tempTypeName = string.Empty;
            IHashObject param = this.Form.grid.Pager.QueryParams.Clone();
            string bill = param.GetValue<string>("billType");

            // The bill numbers and names are comma lists paired by position: 402 goes with the
            // first name and 403 with the second.
            tempTypeNumber = "402,403";
            tempTypeName = "发出商品出库单,发出商品退货单";

            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillConfigAction));
            action.PageParams["billType"] = tempTypeNumber;
            action.PageParams["billName"] = tempTypeName;
            // The bill type already in the current query is passed in as the preselected choice.
            action.PageParams["selectBillType"] = bill;
            action.ExecuteModal();
            Form popup = action.Form;
            // The Ok handler is attached to the form that belongs to the bill-config action. On
            // Ok, it reads back that form's "billType" parameter.
            popup.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // A copy of the current query is used, so the refresh keeps the earlier filters
                // along with billtype.
                IHashObject temp = param;

                temp["billtype"] = popup.PageParams.GetValue<string>("billType");
                this.Form.grid.Pager.Refresh(temp);
            };
        }
        #region 限权
        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_PRINT;
        }
        #endregion

        /// <summary>
        /// Performs the same steps as the range callback in doGridPagerRefresh, written as a named
        /// method.
        /// </summary>
        private void ddm(string usercode, string fullname)
        {
            IHashObject temp = base.PageParams;
            temp["usercode"] = usercode;
            temp["fullname"] = fullname;
            temp["ptypeid"] = "00000";
            this.Form.grid.Pager.Refresh(temp);
        }
    }
}
