/*
 * Runs a paged stock in/out total report whose grid is driven by a shared PageParams bag and a
 * pager. Initialize sets the footer, the condition labels and the cost hint, and hides 18 columns
 * when produceName is "V1". doGridPagerRefresh collects new conditions in a modal input page,
 * merges them into PageParams and either refreshes the grid or opens the line page. doConfig lets
 * the user pick the visible columns and the sum footer, then refreshes and resets the unit
 * selector. Double-click details, filtering and unit changes each hand the grid's state or the
 * selected row to another page or back to the pager.
 */
using System;
using System.Windows;
using System.Collections.Generic;

using Carpa.Silverlight;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Stock.Proxy;
using CarpaClient;

namespace CarpaClient.Stock
{
    public class InOutStockTotalListAction: ReportBasePager<InOutStockTotalListForm, InOutStockTotalListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The footer must be set before the expression columns are refreshed, since both rely
            // on the showsumInfo value already loaded into the form.
            DisplayGridShowFoot();
            Form.grid.RefreshExpressionColumns();

            // 条件信息，在GRID下方，Label形式，显示出来。
            Form.startTime.Text = PageParams["startdate"].ToString();
            Form.endTime.Text = PageParams["enddate"].ToString();
            
            Form.showptypeinfo.Value = PageParams["showptypeinfo"].ToString();
            
            // Without the cost-price limit, a hint is shown at width 220; with the limit the hint
            // is empty and its width is 0, so it takes no space.
            Form.costHint.Text = Limit.LIMIT_CHECKCOSTPRICE ? "" : "| 您没有成本查看权限，不能看到金额！" ;
            Form.costHint.Width = Limit.LIMIT_CHECKCOSTPRICE ? 0 : 220;

            if (AppUtilsClient.produceName =="V1")
            {
                Form.grid.Columns["zengsongqty1"].IsVisible = false;
                Form.grid.Columns["zengsongtotal"].IsVisible = false;
                Form.grid.Columns["huozengqty1"].IsVisible = false;
                Form.grid.Columns["huozengtotal"].IsVisible = false;
                Form.grid.Columns["wxdcqty1"].IsVisible = false;
                Form.grid.Columns["wxdctotal"].IsVisible = false;
                Form.grid.Columns["wxdrqty1"].IsVisible = false;
                Form.grid.Columns["wxdrtotal"].IsVisible = false;
                Form.grid.Columns["zjghqty1"].IsVisible = false;
                Form.grid.Columns["zjghtotal"].IsVisible = false;
                Form.grid.Columns["wxdqty1"].IsVisible = false;
                Form.grid.Columns["wxdtotal"].IsVisible = false;
                Form.grid.Columns["smwxdqty1"].IsVisible = false;
                Form.grid.Columns["smwxdtotal"].IsVisible = false;
                Form.grid.Columns["inneroutqty1"].IsVisible = false;
                Form.grid.Columns["innerouttotal"].IsVisible = false;
                Form.grid.Columns["innerinqty1"].IsVisible = false;
                Form.grid.Columns["innerintotal"].IsVisible = false;

            }
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_COLLECT_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_COLLECT_SEARCH_PRINT;
        }
      
        #region 事件
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            var travel = new SetTipListTraveler();
            travel.Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            var selecteddata = Form.grid.SelectedRowData;
            if (selecteddata == null) return;
            // configid becomes 0 when the row's sonnum is 0 or missing and 1 otherwise, for
            // example sonnum 3 gives 1.
            Form.grid.Pager.QueryParams["configid"] = selecteddata == null ? 0 : (selecteddata.GetValue<int>("sonnum",0) == 0 ? 0 : 1);
            var action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(InOutStockTotalDetailAction));
            action.PageParams = PageParams;
            // The detail page takes its ptypeid from the selected row's typeid field.
            action.PageParams["ptypeid"] = selecteddata["typeid"];
            action.ExecuteMDI();
        }

        public void doQuery(object sender, EventArgs e)
        {
           var filterTraveler = new FilterTravelerToAnother("ptype");
           // The filter is applied on ptypeid and passes the current unit index along, so the line
           // page opens in the same unit.
           filterTraveler.FilterReplace_1(Form.grid, "ptypeid", "", CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(InOutStockTotalLineAction)), Form.unit.SelectedIndex);
        }
       
        //显示配置
        public void doConfig(object sender, EventArgs e)
        {
            var action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(InOutStockTotalConfigAction));
            action.PageParams["nFlag"] = "P";
            // The config page gets a comma-separated list of the currently visible columns, built
            // by GetAllColumsName.
            action.PageParams["columnsall"] = GetAllColumsName();
            action.ExecuteModal();
            // The handler is attached after the modal page is started and runs only when the
            // config page is confirmed.
            action.Form.Ok += (sender1, e1) =>
            {
                // typeid is made visible for the refresh and hidden again at the end of the
                // handler, and the unit selector is reset to index 3.
                Form.grid.FindColumn("typeid").IsVisible = true;
                Form.grid.Pager.Refresh();
                Form.grid.ClearLayer();
                Form.showsumInfo.Value = action.Form.PageParams["showsumkey"];
                DisplayGridShowFoot();
                Form.unit.SelectedIndex = 3;
                Form.grid.FindColumn("typeid").IsVisible = false;
            };
        }

        //显示合计
        private void DisplayGridShowFoot()
        {
            if (Form.showsumInfo.Value.ToString()  == "1") Form.grid.ShowFooter = true;
            else Form.grid.ShowFooter = false;
        }

        //获取所有列名
        public string GetAllColumsName()
        {
            var temp = "";
            // Only visible columns count, and each field is followed by a comma, so visible a and
            // c with b hidden give "a,c,"; with no visible column the result is "".
            for (int i = 0; i < Form.grid.Columns.Count; i++)
            {
                if (Form.grid.Columns[i].IsVisible)
                {
                    temp = temp + Form.grid.Columns[i].DataField + ",";
                }
            }
            return temp;
        }


        public void DoFormLoading(object sender, EventArgs e)
        {
            // Without AllowXiWa, the typeid column must be an XWBaseInfoColumn, or the cast
            // throws.
            if (!Form.grid.AllowXiWa) ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
        }

        //创建查询条件显示方法，覆盖gridpagerrefresh方法
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            var datam = new HashObject();
            // notre is set to 1 for the input dialog before it is opened modally.
            datam["notre"] = 1;
            var action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(InOutStockTotalInputAction));
            action.PageParams = datam;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();
                Form.startTime.Text = data["startdate"].ToString();
                Form.endTime.Text = data["enddate"].ToString();
                // An empty warehouse, item or handler name shows a default label; for the handler,
                // etypeid is also set to "00001".
                if (string.IsNullOrEmpty(data.GetValue<string>("kfullname")))
                {
                    Form.kfullname.Text = "全部仓库";
                }
                else
                {
                    Form.kfullname.Text = data["kfullname"].ToString();
                }

                if (string.IsNullOrEmpty(data.GetValue<string>("pfullname")))
                {
                    // The default item label depends on produceName being "QP".
                    if (AppUtilsClient.produceName == "QP")
                        Form.SelectPtype.Text = "库存商品";
                    else
                        Form.SelectPtype.Text = "全部商品";
                }
                else
                {
                    Form.SelectPtype.Text = data["pfullname"].ToString();
                }

                if (string.IsNullOrEmpty(data.GetValue<string>("efullname")))
                {
                    Form.efullname.Text = "全部经手人";
                    data["etypeid"] = "00001";
                }
                else
                {
                    Form.efullname.Text = data["efullname"].ToString();
                }

                // The input is copied into PageParams and then PageParams back into data, so the
                // page keeps the new conditions while data also carries the page's other
                // parameters.
                data.CopyTo(PageParams);
                PageParams.CopyTo(data);
                
                // When jt is set, the line page opens in an MDI window with the merged data;
                // otherwise the current grid is refreshed with it.
                if (data.GetValue<bool>("jt"))
                {
                    new ActionFormEvent().doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(InOutStockTotalLineAction)), data, Form);
                }
                else GridPagerRefresh.doGridPagerRefresh(data, null, null, Form.grid);
            };
        }

        //单位筛选条件改动事件
        public void onChangeSelected(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            // The form's saved data is sent to the pager with unitconvert set to the unit
            // selector's value, so a unit change refreshes the grid with the current conditions.
            data["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(data);
        }
        #endregion
        #region Constructor
        public InOutStockTotalListAction(InOutStockTotalListForm form)
            : base(form)
        {
        }

        public InOutStockTotalListAction()
        {
        }
        #endregion

        #region Creater
        protected override InOutStockTotalListForm CreateForm()
        {
            return GamlReader.LoadForm<InOutStockTotalListForm>("Stock/InOutStockTotalList.gaml");
        }
        #endregion

    }



}
