/*
 * Employee collection line report covering the date range shown in its label. A row can drill into
 * the detail report, keyed by employee and type, or into the collection page with the grid's
 * current query. The grid can be sorted by collection, shipment or receivable balance and filtered
 * by employee.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Account;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;


namespace CarpaClient.Account
{
    /// <summary>
    /// 「EmpHkLine页面Action类」
    /// </summary>
    public class EmpHkLineAction : ReportBasePager<EmpHkLineForm, EmpHkLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both date parameters are required, because ToString is called on each. The label
            // reads "(start至end)".
            this.Form.repLable.Text="("+ this.PageParams["startdate"].ToString()+"至"+this.PageParams["enddate"].ToString()+")";
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BANKMONEY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BANKMONEY_PRINT;
        }
        //显示明细
        public void doShowDetail(object sender, EventArgs e)
        {
            // The detail page opens without a separate date-range step, using the row's etypeid
            // and typeid.
            new DetailTwoTraveler("etypeid", "typeid").ShowDetailNoDateRange(Form.grid, ObjectFactory.Create<PageAction>(typeof(EmpHkFxDetailAction)));
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender,e);
        }
        public void doSort(object sender, EventArgs e)
        {
            // The three comma lists match by position: option 0 sorts by b.hk, option 1 by b.xs
            // and option 2 by b.ar. Default index 0 picks the collection amount. Sorting is
            // descending unless the user ticks ascending.
            string value = "按回款金额排序,按发货金额排序,按本期应收余额排序"; 
            string field = "b.hk,b.xs,b.ar";
            string ascending = "0,1,2";
            string tip = "选中即按升序排列（缺省按降序排列）";
            string defaultIndex = "0";
            new SortNormalTraveler(value, field, ascending, tip, defaultIndex).Sort(this.Form.grid);
        }
        public void doFilter(object sender, EventArgs e)
        {
            // The employee filter replaces the ETypeCode and ETypeName fields of the grid query.
            new FilterTraveler("employee").FilterReplaceField(Form.grid, "ETypeCode", "ETypeName");
        }
        #region method

        public void doShowHk(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EmpHkFxFbAction));
            // The grid's current query parameters are copied in first, so the target page uses the
            // same conditions.
            this.Form.grid.Pager.QueryParams.CopyTo(action.PageParams);
            // An existing "billtypeid" value is also written under "billtypeId", and the lowercase
            // key stays as it is.
            if(action.PageParams.ContainsKey("billtypeid"))  action.PageParams["billtypeId"] = action.PageParams.GetValue<string>("billtypeid");
            // The selected row's typeid becomes the target's etypeid.
            action.PageParams["etypeid"] = data["typeid"];
            action.ExecuteMDI();
        }

        #endregion

        #region 方法
        public EmpHkLineAction(EmpHkLineForm form)
            : base(form)
        {
        }
        public EmpHkLineAction()
        { }
        protected override EmpHkLineForm CreateForm()
        {
            return GamlReader.LoadForm<EmpHkLineForm>("Account/EmpHkLine.gaml");
        }
        #endregion
    }
}
