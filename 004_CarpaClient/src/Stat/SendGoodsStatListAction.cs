/*
 * Drives the sent-goods statistics list page, which is built on the paged report base and switches
 * between two layouts by the "statway" page parameter. Initialize shows the date range and masks
 * the cost columns, and doFormLoading picks the grid configuration and the kind of record the
 * typeid column refers to before the grid loads. Row drill-downs, line views and the modal
 * re-query all branch on statway in the same way. Changes made in the query dialog are written
 * back into PageParams and reload the page, while the unit-conversion and bill-filter handlers
 * only refresh the grid's pager with edited criteria.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.IO;
using Galbenia.Common;
using Galbenia.Serialization;
using Carpa.Collections;

using CarpaClient.Plug;
using CarpaClient;
using CarpaClient.Common;
using SelneFen.Stat;

using Proxy = CarpaServer.Stat.Proxy;

namespace CarpaClient.Stat
{
    public class SendGoodsStatListAction : ReportBasePager<SendGoodsStatListForm, Proxy.SendGoodsStatListServiceProxy>
    {

        /// <summary>
        /// The label falls back to empty strings, so a page opened without startDate or endDate
        /// shows only the brackets and the separator.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            //日期
            Form.lbldata.Text = "(" + this.PageParams.GetValue<string>("startDate", "") + "至" + this.PageParams.GetValue<string>("endDate", "") + ")";
            // Without the cost-price right, each of the three cost columns gets the ReplaceText
            // "****"; with it, ReplaceText is blank.
            LimitSet();
        }
        //权限控制
        public void LimitSet()
        {
            //金额
            //会计权限
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            //会计权限
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            //会计权限
            Form.grid.Columns["invoicecosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }
        //在构造函数后执行，且要放在grid之前，否则不起作用
        public void doFormLoading(object sender, EventArgs e)
        {

            // Only the exact value "byb" selects config 1; every other statway value selects
            // config 2.
            Form.grid.ConfigID = this.PageParams["statway"].ToString() == "byb" ? 1 : 2;
            // The same typeid column is pointed at "btype" or "ptype" base info, so it matches the
            // layout chosen just above.
            if (this.PageParams["statway"].ToString() == "byb")
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "btype";
            }
            else
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "ptype";
            }
        }

        /// <summary>
        /// Export and print are each gated by their own rights flag rather than by the cost-price
        /// flag.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_PRINT;
        }
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }
        internal void doShowDetail(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.DataGrid dg = Form.grid;
            // For "byp" the row's typeid is passed as ptypeid to the product detail page; any
            // other statway passes it as dealbtypeid to the other detail page.
            if (this.PageParams.GetValue<string>("statway") == "byp")//按商品
                new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(dg, ObjectFactory.Create<PageAction>(typeof(SendGoodsStatPtypeDetailAction)), Form.Action);
            else
                new DetailTwoTraveler("dealbtypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(SendGoodsStatBtypeDetailAction)), Form.Action);
        }
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // The deleted check comes first, so a deleted row that is also marked red is drawn
            // blue (#0000ff); rows matching neither check keep the default text colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = "#0000ff";
            }
            else if ((e.RowData as IHashObject).GetValue<int>("redword") == 2)
            {
                e.TextColor = "#ff0000";
            }
        }
        internal void doShowLine(object sender, EventArgs e)
        {
            // Same statway split as doShowDetail, with typeid mapped to ptypeid or dealbtypeid and
            // the constant "00000" passed through unchanged.
            if (this.PageParams.GetValue<string>("statway") == "byp")//按商品
                new LineTwoTraveler("ptype", "ptypeid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(SendGoodsStatPtypeLineAction)));
            else
                new LineTwoTraveler("btype", "dealbtypeid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(SendGoodsStatBtypeLineAction)));
        }

        //查询条件
        internal void doGridPagerRefresh(object sender, EventArgs e)
        {
            // The dialog gets a copy of the current parameters with notre set to 1, so PageParams
            // itself only changes when the dialog is confirmed.
            IHashObject criteria = new HashObject();
            this.PageParams.CopyTo(criteria);
            criteria["notre"] = 1;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(SendGoodsStatInputAction));
            action.PageParams = criteria;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                Form.lbldata.Text = "(" + data["startDate"].ToString() + "至" + data["endDate"].ToString() + ")";
                //商品改了，发出商品按商品统计时候不起作用，商品赋空值，否则无数据
                data["typeid"] = "";
                // The dialog's values overwrite matching keys in PageParams, and the page is then
                // rebuilt from the same layout file that CreateForm loads.
                data.CopyTo(this.PageParams);
                Form.Refresh("Stat/SendGoodsStatList.gaml", this.PageParams);
            };
        }
        //件数换算
        internal void doonchange(object sender, EventArgs e)
        {
            // Starts from the form's current values so the other filters stay as they are, and
            // only unitconvert is taken from the unit selector.
            IHashObject Criteria = Form.SaveData();
            Criteria["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(Criteria);
        }
        internal void doFilter(object sender, EventArgs e)
        {
            //过滤单据
            string billtype = string.Empty;
            string billname = string.Empty;
            // The current selection is read under the key "billType" and handed to the dialog as
            // selectBillType.
            IHashObject Criteria = Form.grid.Pager.QueryParams.Clone();
            string selectbilltype = Criteria.GetValue<string>("billType");
            //发出商品
            billtype = "402,403";
            billname = "发出商品出库单,发出商品退货单";

            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillConfigAction));
            action.PageParams["billType"] = billtype;
            action.PageParams["billName"] = billname;
            action.PageParams["selectBillType"] = selectbilltype;
            action.ExecuteModal();
            Galbenia.Windows.Controls.Form popup = action.Form;
            popup.Ok += (sender1, e1) =>
            {

                // The refresh keeps the rest of the criteria along with billtype.
                IHashObject dataValue = Criteria;
                // The dialog's chosen codes are stored under the key "billtype" before the pager
                // reloads.
                dataValue["billtype"] = popup.PageParams.GetValue<string>("billType");
                Form.grid.Pager.Refresh(dataValue);

            };
        }
        public SendGoodsStatListAction(SendGoodsStatListForm form) : base(form) { }
        public SendGoodsStatListAction() { }
        protected override SendGoodsStatListForm CreateForm()
        {
            return GamlReader.LoadForm<SendGoodsStatListForm>("Stat/SendGoodsStatList.gaml");
        }
    }
}
