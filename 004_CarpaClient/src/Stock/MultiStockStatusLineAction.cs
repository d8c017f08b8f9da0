/*
 * Shows product stock status across one or more warehouses in a paged report grid and launches
 * related pages from the selected row. Initialize seeds the start date and warehouse list from
 * page parameters and masks cost figures without the cost-price permission. The handlers then
 * either rebuild the pager's query parameters and call Refresh, or pass the row's typeid with the
 * current warehouse list, start date and stypeid to a detail, distribution or batch page.
 * Form.strStockList holds the warehouse id list shared by the selector, distribution and batch
 * handlers.
 */
using System;
using SelneFen.Stock;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Silverlight;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using CarpaClient.Utils;
using CarpaClient.Plug;
using Galbenia.Common;

namespace CarpaClient.Stock
{
    public class MultiStockStatusLineAction : ReportBasePager<MultiStockStatusLineForm, MultiStockStatusLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Value = PageParams.GetValue<string>("startdate", "");
            Form.strStockList.Value = PageParams.GetValue<string>("ktypeid");
            // An empty start date means current stock, so the hint reads "（当前）"; otherwise the
            // date string itself is wrapped in full-width brackets.
            Form.strhint.Text= PageParams.GetValue<string>("startdate", "") == "" ? "（当前）" : "（" + PageParams.GetValue<string>("startdate", "") + "）";
            Form.pcmxBtn.IsVisible = (SysData.Costing == 0 ? false : true);//如果没有选择成本核算，则没有此操作
            // A ReplaceText of "****" masks price and total for users without
            // LIMIT_CHECKCOSTPRICE, while an empty ReplaceText leaves the values visible.
            Form.grid.FindColumn("price").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.FindColumn("total").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_MUTI_GOODS_SEAL_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_MUTI_GOODS_SEAL_PRINT;
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            // Without the detail-query permission the handler returns quietly, with no message.
            if (!Limit.LIMIT_MUTI_GOODS_SEAL_DETAIL_QUERY) return;
            new DetailTraveler("typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(MultiStockStatusDetailAction)));
        }
        public void doSelectStock(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SingleStockSelectorAction));
            action.PageParams["mutistock"] = "1";
            action.ExecuteModal();
            // The Ok handler works on a clone of the pager's parameters, so the warehouse change
            // takes effect only through the Refresh at the end.
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject result = action.Form.SaveData();
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams["ktypeid"] = result["ktypeid"].ToString();
                queryParams["ktypename"] = result["ktypename"].ToString();
                // The hint is rebuilt from the form's start date and formatted by DateUtils, not
                // from the page parameter read in Initialize.
                if (string.IsNullOrEmpty(Form.startdate.Value.ToString()))
                {
                    Form.strhint.Text = "（当前）";
                }
                else
                {
                    Form.strhint.Text = "（" + DateUtils.DateToStr(Form.startdate.Value) + "）";
                }
                Form.strStockList.Value = result["ktypeid"];
                Form.grid.Pager.Refresh(queryParams);
            };
        }       
        public void doDistribute(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (null == row) return;
            // A row with sonnum above zero is a node with child products, so the query can be
            // large and the user must confirm first; leaf rows query at once.
            if (row.GetValue<int>("sonnum") > 0)
                MessageBoxConfirm.ConfirmOk("选择节点商品可能导致出现大数据量而造成查询时间很久，请确认后继续！",
                    delegate()
                    {
                        DoQuery(sender, row);
                    });
            else
                DoQuery(sender, row);
        }
        private void DoQuery(object sender,IHashObject row)
        {
            IHashObject allParams = this.Form.grid.Pager.QueryParams.Clone();
            // Flag "2" stays when the current query already has a start date, and the clone leaves
            // the pager's own parameters unchanged.
            string flag = "2";
            // An empty start date in the current query means current stock: flag becomes "3" and
            // the form's date is written into a copy of the query params.
            if (allParams.GetValue<string>("startdate") == "")
            {
                flag = "3";
                allParams["startdate"] = Form.startdate.Value;
            }              
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockDistributeAction));
            // The menu item's Tag picks the scope: "1" keeps the currently selected warehouses,
            // anything else passes "00000" for all.
            action.PageParams["ktypeid"] = (sender as Galbenia.Windows.Controls.MenuItem).Tag.ToString() == "1" ? Form.strStockList.Value : "00000";
            action.PageParams["typeid"] = row["typeid"].ToString();
            action.PageParams["startdate"] = allParams["startdate"];
            action.PageParams["configid"] = ConfigId.MultiStockStatusList;
            action.PageParams["flag"] = flag;
            // When the page was opened without stypeid, the value falls back to UserInfo.StypeID;
            // doPcMx uses the same fallback.
            action.PageParams["stypeid"] = PageParams.ContainsKey("stypeid") ? PageParams["stypeid"] : UserInfo.StypeID;
            action.PageParams["isshowstop"] = 0;//已查询页面的停用商品都显示
            action.PageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
            action.PageParams["ptypecategoryid"] = "";
            action.ExecuteModal();
        }     
        public void doPcMx(object sender, EventArgs e)
        {
            IHashObject pageParams = this.PageParams;
            IHashObject row = this.Form.grid.SelectedRowData;
            if (null == row) return;
            // A comma in the warehouse list means several warehouses are selected, and batch
            // details need exactly one, so an error is raised instead.
            if (Form.strStockList.Value.ToString().IndexOf(",") != -1)
                UIUtils.CheckError(true,"只能选择某一个仓库查看批次详情！");
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(MultiStockPcAction));
                IHashObject criteria = new HashObject();
                criteria["ptypeid"] = row["typeid"];               
                criteria["ktypeid"] = Form.strStockList.Value;
                criteria["stypeid"] = PageParams.ContainsKey("stypeid") ? PageParams["stypeid"] : UserInfo.StypeID;
                action.PageParams["configid"] = ConfigId.MultiStockStatusLine;
                action.PageParams = criteria;
                action.ExecuteModal();
            }
        }

        public void doSort(object sender, EventArgs e)
        {
            // The four captions map by position to the four sort columns and indexes; for example,
            // "按库存金额" sorts by a.total with index 3.
            SortNormalTraveler sorter = new SortNormalTraveler("按商品编号,按商品名称,按账面库存,按库存金额",
                "a.usercode,a.fullname,a.qty,a.total", "0,1,2,3", "选中即按升序排列（缺省按升序排列）", "0");
            sorter.Sort(Form.grid);
        }
        public void doFilter(object sender, EventArgs e)
        {
            // The product attribute filters are cleared before FilterTraveler applies new ones, so
            // earlier criteria do not linger.
            this.Form.grid.Pager.QueryParams["entrycode"] = "";
            this.Form.grid.Pager.QueryParams["standard"] = "";
            this.Form.grid.Pager.QueryParams["area"] = "";
            this.Form.grid.Pager.QueryParams["type"] = "";
            FilterTraveler filter = new FilterTraveler("ptype");
            filter.Filter(this.Form.grid);          
        }

        //显示/隐藏无库存
        public void doShowNoZero(object sender, EventArgs e)
        {
            // The two buttons swap visibility so only the opposite action is offered; showzeroqty
            // "0" hides rows without stock and "1" shows them.
            this.Form.shownozero.IsVisible = false;
            this.Form.showzero.IsVisible = true;
            IHashObject queryParams = new HashObject();
            queryParams["showzeroqty"] = "0";
            this.Form.grid.Pager.Refresh(queryParams);
         }
        public void doShowZero(object sender, EventArgs e)
        {
            this.Form.shownozero.IsVisible = true;
            this.Form.showzero.IsVisible = false;
            IHashObject queryParams = new HashObject();
            queryParams["showzeroqty"] = "1";           
            this.Form.grid.Pager.Refresh(queryParams);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public void doPtypeQuery(object sender, System.EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeSxFilterAction));
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject result = action.Form.SaveData();
                // usercode and fullname are blanked before the refresh, so an earlier code or name
                // search does not combine with the filter result.
                this.Form.grid.Pager.QueryParams["usercode"] = "";
                this.Form.grid.Pager.QueryParams["fullname"] = "";
                this.Form.grid.Pager.Refresh(result);
            };
             
        }

        public void DoFormLoading(object sender, EventArgs e)
        {
            // When AllowXiWa is off, the typeid column lists an explicit set of product fields in
            // place of its default display.
            if (!Form.grid.AllowXiWa)
                ((Form.grid.Columns["typeid"]) as XWBaseInfoColumn).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
        }
        #region 多计量单位
        public override void setUnitsProperty()
        {
            // Tells the multi-unit base which dropdown, grid and columns to convert: price under
            // StrChengColumsNames and the quantity columns under StrChuColumsNames. The columns
            // are keyed by the typeid column, and conversion starts in the sale unit.
            DropDownEditName = "UnitsName";
            defaultUnits = UnitsType.saleunitrate;
            xwGridName = "grid";
            StrChengColumsNames = "price";
            StrChuColumsNames = "qty,borrowqty,lendqty,sjczqty";
            StrTypeName = "typeid";
        }
        #endregion

        public MultiStockStatusLineAction(MultiStockStatusLineForm form)
            : base(form)
        {

        }
        public MultiStockStatusLineAction()
            : base()
        {

        }

        protected override MultiStockStatusLineForm CreateForm()
        {
            return GamlReader.LoadForm<MultiStockStatusLineForm>("Stock/MultiStockStatusLine.gaml");
        }

    }
}
