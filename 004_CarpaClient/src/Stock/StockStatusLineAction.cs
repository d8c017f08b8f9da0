/*
 * Drives a paged stock report grid and the actions launched from its rows. Initialize copies page
 * parameters into hidden fields, labels and column settings. The handlers either re-query the grid
 * through its pager or open another page with parameters built from the selected row. Most of them
 * take the stock ids from the strStockList hidden field and the report date from startdate or
 * PageParams. The pricetype value must stay in step with the price and total captions and with the
 * permission masks, because ShowCostPrice reads it from PageParams.
 */
using System;
using SelneFen.Stock;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Base;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Common;
namespace CarpaClient.Stock
{
    public class StockStatusLineAction : ReportBasePager<StockStatusLineForm, StockStatusLineServiceProxy>
    {
        public  override void Initialize()
        {
            base.Initialize();
            // Later handlers read the stock selection from this hidden field; doPcMx and DoQuery
            // rely on it holding one id, a comma list, empty, or "00000".
            FindCotrol<HiddenField>("strStockList").Value = PageParams.GetValue<string>("ktypeid");
            FindCotrol<HiddenField>("startdate").Value = PageParams.GetValue<string>("startdate");
            FindCotrol<HiddenField>("serialdate").Value = SysData.SysStartDate;
            // The DisplayZero branch at the end of this method sets showzeroHd again, so the value
            // that stays comes from DisplayZero rather than showzeroqty.
            FindCotrol<HiddenField>("showzeroHd").Value = PageParams.GetValue<string>("showzeroqty", "0") == "0" ? 0 : 1;
            // An empty ktypeid gets a fixed label instead of a stock name; likewise an empty
            // startdate below shows the current-stock label instead of a date.
            Form.txtKtype.Text = PageParams.GetValue<string>("ktypeid", "") == "" ? "所辖仓库" : PageParams.GetValue<string>("ktypename", "");
            Form.txtEndDate.Text = PageParams.GetValue<string>("startdate", "") == "" ? "当前" : PageParams.GetValue<string>("startdate", "");
            if (SysData.IfSType) Form.txtStype.Text = PageParams["stypeid"].ToString() == "" ? "全部" : PageParams.GetValue<string>("sfullname", "");
          
            // The batch-detail button is shown only when SysData.Costing is non-zero.
            FindCotrol<Button>("pcmxBtn").IsVisible = !(SysData.Costing == 0);
            GridFindCotrol("grid", "price").Caption= PriceCaption();
            GridFindCotrol("grid", "total").Caption = TotalCaption();
            // ShowCostPrice gives "****" when the user lacks the permission for the chosen price
            // type, so price and total are masked together.
            GridFindCotrol("grid", "price").ReplaceText = ShowCostPrice();
            GridFindCotrol("grid", "total").ReplaceText = ShowCostPrice();
            Form.grid.FindColumn("recprice").ReplaceText = Limit.LIMIT_CHECKRECPRICE ? "" : "****";

            // DisplayZero 1 shows the shownozero button and sets the hidden flag to 0; any other
            // value shows the showzero button and sets the flag to 1.
            int DisplayZero = PageParams.GetValue<int>("DisplayZero");
            if (DisplayZero == 1)
            {
                this.Form.shownozero.IsVisible = true;
                this.Form.showzero.IsVisible = false;
                this.Form.showzeroHd.Value = 0;
            }
            else
            {
                this.Form.shownozero.IsVisible = false;
                this.Form.showzero.IsVisible = true;
                this.Form.showzeroHd.Value = 1;
            }
        }

        #region 权限验证
        /// <summary>
        /// 权限覆盖
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_SEARCH_EXPORT;
        }

        /// <summary>
        /// The two unit-rate columns follow the multi-unit switch held by the base class.
        /// </summary>
        protected override void SetContrlVisbileBySystem()
        {
            SetVisible("UnitRate", isShowMulUnit);
            SetVisible("KunitRate", isShowMulUnit);
        }

        /// <summary>
        /// 权限覆盖
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_SEARCH_PRINT;
        }
        #endregion

        /// <summary>
        /// A pricetype of "0" means cost average price; otherwise the caption is the price name
        /// from the page parameters.
        /// </summary>
        private string PriceCaption()
        {
            if (PageParams["pricetype"].ToString() == "0")
                return "成本均价";
            else
                return PageParams["pricename"].ToString();
        }

        /// <summary>
        /// Follows the same rule as PriceCaption and appends the amount suffix to the price name.
        /// </summary>
        private string TotalCaption()
        {
            if (PageParams["pricetype"].ToString() == "0")
                return "成本金额";
            else
                return PageParams["pricename"].ToString()+"金额";
        }



        /// <summary>
        /// The array index is the pricetype value. Index 0 is the cost-price permission, 1–10 are
        /// sale prices 1–10, 11–15 are buy prices 1–5, then retail, top sale, low sale and top buy
        /// (16–19). For example, pricetype 3 reads LIMIT_DEFAULT_SALEPRICE3, and "****" is returned
        /// if it is false. A pricetype outside 0–19 throws IndexOutOfRangeException.
        /// </summary>
        private string ShowCostPrice()
        {
            bool[] state = {  
                   Limit.LIMIT_CHECKCOSTPRICE
                 , Limit.LIMIT_DEFAULT_SALEPRICE1
                 , Limit.LIMIT_DEFAULT_SALEPRICE2
                 , Limit.LIMIT_DEFAULT_SALEPRICE3
                 , Limit.LIMIT_DEFAULT_SALEPRICE4
                 , Limit.LIMIT_DEFAULT_SALEPRICE5 
                 , Limit.LIMIT_DEFAULT_SALEPRICE6
                 , Limit.LIMIT_DEFAULT_SALEPRICE7
                 , Limit.LIMIT_DEFAULT_SALEPRICE8
                 , Limit.LIMIT_DEFAULT_SALEPRICE9
                 , Limit.LIMIT_DEFAULT_SALEPRICE10
                 , Limit.LIMIT_DEFAULT_BUYPRICE1
                 , Limit.LIMIT_DEFAULT_BUYPRICE2
                 , Limit.LIMIT_DEFAULT_BUYPRICE3
                 , Limit.LIMIT_DEFAULT_BUYPRICE4
                 , Limit.LIMIT_DEFAULT_BUYPRICE5
                 , Limit.LIMIT_DEFAULT_RETAILPRICE
                 , Limit.LIMIT_DEFAULT_TOPSALEPRICE
                 , Limit.LIMIT_DEFAULT_LOWSALEPRICE
                 , Limit.LIMIT_DEFAULT_TOPBUYPRICE
            };
            return state[PageParams.GetValue<int>("pricetype")] ? "" : "****";
        }

        private Column GridFindCotrol(string gridName, string nameOrDataField)
        {
            return FindCotrol<XWGrid>(gridName).FindColumn(nameOrDataField);
        }

        /// <summary>
        /// Casting through object lets any T compile; if the control is not of type T, an
        /// InvalidCastException is thrown at run time.
        /// </summary>
        private T FindCotrol<T>(string name)
        {
            return (T)(object)Form.FindControl(name);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            // Without the detail-query permission the handler returns without changing anything.
            if (!Limit.LIMIT_GOODS_SEARCH_DETAIL_QUERY)
                return;

            IHashObject SelectRowData = Form.grid.SelectedRowData;
            // configid becomes 1 when the selected row has child items (sonnum > 0) and 0
            // otherwise. It is written to the pager's own parameters, so it also applies to later
            // refreshes.
            if (SelectRowData != null)
                Form.grid.Pager.QueryParams["configid"] = SelectRowData.GetValue<int>("sonnum", 0) > 0 ? 1 : 0;
            else
                Form.grid.Pager.QueryParams["configid"] = 0;

            if (null == Form.grid.SelectedRowData)
                return;

            PageAction DetailAction = ObjectFactory.Create<PageAction>(typeof(StockStatusDetailAction));
            StockStatusDetailConditionAction conditionSelectAction = ObjectFactory.Create<StockStatusDetailConditionAction>(typeof(StockStatusDetailConditionAction));
            // The Ok handler is attached before the modal condition dialog runs. It merges the
            // chosen dates and employee settings over the grid's current query and opens the
            // detail page as an MDI window.
            conditionSelectAction.Form.Ok += (isender, ie) =>
            {
                IHashObject conditionSelecthsh = conditionSelectAction.Form.SaveData();

                IHashObject hs = Form.grid.Pager.QueryParams.Clone();
                hs["typeid"] = Form.grid.SelectedRowData["typeid"];
                hs["startdate"] = conditionSelecthsh["startdate"];
                hs["enddate"] = conditionSelecthsh["enddate"];
                hs["etypeid"] = conditionSelecthsh["etypeid"];
                hs["isetyperightenable"] = conditionSelecthsh["isetyperightenable"];
                // An empty ptypeid leaves the detail filtered by the row's typeid alone.
                // showstockstop is rewritten as an int, defaulting to 0 when absent.
                hs["ptypeid"] = "";
                hs["showstockstop"] = hs.GetValue<int>("showstockstop", 0);
                hs.CopyTo(DetailAction.PageParams);
                DetailAction.ExecuteMDI();
            };
            conditionSelectAction.ExecuteModal();
        }

        public void doSelectStock(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SingleStockSelectorAction));
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject form = action.Form.SaveData();
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                // The chosen stock goes into the refresh parameters and the hidden field, so later
                // detail, batch and distribution actions use it.
                queryParams["ktypeid"] = form["ktypeid"].ToString();
                queryParams["ktypename"] = form["ktypename"].ToString();
                Form.strStockList.Value = form["ktypeid"];
                // The label shows "当前" when no report date is set, otherwise the formatted
                // startdate.
                if(string.IsNullOrEmpty(Form.startdate.Value.ToString()))
                      Form.txtKtype.Text = "（所查仓库:" + form["ktypename"].ToString()+ "（当前））";
                else
                      Form.txtKtype.Text = "（所查仓库:" + form["ktypename"].ToString()+ "（" + DateUtils.DateToStr(Form.startdate.Value) + "））";

                Form.grid.Pager.Refresh(queryParams, () =>
                {
                    // "00000" is treated as all stocks and turned into an empty ktypeid before the
                    // visibility test.
                    if (queryParams.GetValue<string>("ktypeid") == "00000")
                    {
                        queryParams["ktypeid"] = "";
                    }
                    bool IsVisble = true;
                    // The three stock-ownership columns are visible only for all stocks with
                    // showkcinfo "1". For example, ktypeid "00000" with showkcinfo "1" shows them,
                    // and a single stock hides them. A column hidden by its ConfigVisible setting
                    // stays hidden either way.
                    if ((queryParams.GetValue<string>("ktypeid") == "") && (queryParams.GetValue<string>("showkcinfo") == "1"))
                    {
                        IsVisble = true;
                    }
                    else
                    {
                        IsVisble = false;
                    }

                    this.Form.grid.FindColumn("sjyykc").IsVisible = (this.Form.grid.FindColumn("sjyykc").ConfigVisible == false) ? false : IsVisble;
                    this.Form.grid.FindColumn("stwjs").IsVisible = (this.Form.grid.FindColumn("stwjs").ConfigVisible == false) ? false : IsVisble;
                    this.Form.grid.FindColumn("wtwjs").IsVisible = (this.Form.grid.FindColumn("wtwjs").ConfigVisible == false) ? false : IsVisble;
                    this.Form.grid.FindColumn("sjyykc").DesignVisible = IsVisble;
                    this.Form.grid.FindColumn("stwjs").DesignVisible =IsVisble;
                    this.Form.grid.FindColumn("wtwjs").DesignVisible = IsVisble;
                    this.Form.grid.RefreshExpressionColumns();
                });

            };
        }

        public void doDistribute(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row)
                return;
            // Grouping rows (sonnum > 0) need a confirmation first, because they can produce a
            // very large query; leaf rows query at once.
            if (row.GetValue<int>("sonnum") > 0)
            {
                MessageBoxConfirm.ConfirmOk("选择节点商品可能导致出现大数据量而造成查询时间很久，请确认后继续！",
                    () => DoQuery(sender, row));
            }
            else
            {
                DoQuery(sender, row);
            }
        }

        private void DoQuery(object sender, IHashObject row)
        {
            IHashObject queryparams = Form.grid.Pager.QueryParams.Clone();
            // flag "2" means a dated query. With no startdate, flag "3" is used and the date is
            // taken from the hidden field.
            string flag = "2";
            if (queryparams.GetValue<string>("startdate") == "")
            {
                flag = "3"; queryparams["startdate"] = Form.startdate.Value;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockDistributeAction));
            // A menu item whose Tag is "1" limits the distribution to the selected stocks; any
            // other tag asks for "00000", all stocks.
            action.PageParams["ktypeid"] = (sender as MenuItem).Tag.ToString() == "1" ? Form.strStockList.Value : "00000";
            action.PageParams["typeid"] = row["typeid"].ToString();
            action.PageParams["startdate"] = queryparams["startdate"];
            action.PageParams["flag"] = flag;
            action.PageParams["configid"] = ConfigId.StockStatusList;
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", MainAction.DefaultStypeId);
            action.PageParams["isshowstop"] = 0;
            action.PageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
            action.PageParams["ptypecategoryid"] = queryparams["ptypecategoryid"];
            action.ExecuteModal();

        }

        /// <summary>
        /// 批次明细
        /// </summary>
        public void doPcMx(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
                return;
            object ktypeids = Form.strStockList.Value;
            // Batch detail needs exactly one stock. A comma list such as "001,002", an empty value
            // or "00000" shows the message and stops.
            if (ktypeids.ToString().IndexOf(",") != -1 || ktypeids.ToString() == "" || ktypeids.ToString() == "00000")
            {
                MessageBox.Show("只能选择某一个仓库查看批次详情！");
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(MultiStockPcAction));
            HashObject hs = new HashObject();
           
            hs["ptypeid"] = Form.grid.SelectedRowData["typeid"];
            hs["ktypeid"] = Form.strStockList.Value;
            // PageParams is replaced by the new hash, so only ptypeid, ktypeid, configid and
            // stypeid reach the batch page.
            action.PageParams = hs;
            action.PageParams["configid"] = ConfigId.StockStatusLine;
            action.PageParams["stypeid"] = PageParams.ContainsKey("stypeid") ? PageParams["stypeid"] : UserInfo.StypeID;
            action.ExecuteModal();
        }
        public void doQuerySerial(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
                return;
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            queryParams["ptypeid"] = Form.grid.SelectedRowData["typeid"];
            // The serial query runs from the system start date to today, whatever report date the
            // grid uses. state "1,7" and the zeroed switches go to the serial page as they are.
            queryParams["startdate"]=SysData.SysStartDate;
            queryParams["enddate"]=DateUtils.DateToStr(DateTime.Now.Date);
            queryParams["dealbtypeid"]="";
            queryParams["ktypeid"] = queryParams["ktypeid"];
            queryParams["ntype"] =0;
            queryParams["qc"]=0;
            queryParams["searchmode"]=0;
            queryParams["ismode"]=0;
            queryParams["showalluser"]=0;
            queryParams["state"] = "1,7";
            queryParams["ptypeinfo"]=0;
            queryParams["stypeid"]= queryParams.ContainsKey("stypeid") ? queryParams["stypeid"] : UserInfo.StypeID;

            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Serial.SerialDealAction));
            queryParams.CopyTo(pageAction.PageParams);
            pageAction.ExecuteMDI();
        }

        /// <summary>
        /// 排序
        /// </summary>
        public void doSort(object sender, EventArgs e)
        {
            // The three lists match by position: caption i sorts by field i with index i. The last
            // two arguments are the hint text and the default choice.
            SortNormalTraveler sortNormalTraveler = new SortNormalTraveler("按商品名称,按商品编号,按商品账面库存数量,按商品成本均价", "fullname,usercode,qty,price", "0,1,2,3", "选中即按升序排列（缺省按降序排列）", "0");

            // For product names A8 and V3, borrowed-in and lent-out quantities are added as sort
            // choices, so the indices run 0–5.
            if (AppUtilsClient.ListContains("A8,V3", AppUtilsClient.produceName))
            {
                sortNormalTraveler = new SortNormalTraveler("按商品名称,按商品编号,按商品账面库存数量,按商品借进数量,按商品借出数量,按商品成本均价", "fullname,usercode,qty,borrowqty,lendqty,price", "0,1,2,3,4,5", "选中即按升序排列（缺省按降序排列）", "0");
            }

            sortNormalTraveler.Sort(Form.grid);
        }

        /// <summary>
        /// 筛选
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            // For product QP, a filter dialog's fields are merged over the current query. Other
            // products clear the four product filter keys before FilterTraveler builds its own
            // filter.
            if (AppUtilsClient.produceName == "QP")
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(StockStatusPTypeFilterAction));
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject form = action.Form.SaveData();
                    IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();

                    form.CopyTo(queryParams);
                    Form.grid.Pager.Refresh(queryParams);
                };
            }
            else
            {
                Form.grid.Pager.QueryParams["entrycode"] = "";
                Form.grid.Pager.QueryParams["standard"] = "";
                Form.grid.Pager.QueryParams["area"] = "";
                Form.grid.Pager.QueryParams["type"] = "";
                FilterTraveler filterTraveler = new FilterTraveler("ptype");
                filterTraveler.PtypeNoEntryCodeFilter(Form.grid);

            }
         
        }

        public void doShowHint(object sender, EventArgs e)
        {
            // Keys are arrays of product names. Each entry is passed to CheckError with whether
            // the current product is in its key, together with the hint text for that group.
            Dictionary<string[], string> dictionary = new Dictionary<string[], string>();
            dictionary.Add(new string[] { "A8", "V3", "V1" }, "1、实际存在库存 = 账面库存 + 借进 - 借出。\n\n 2、实际拥有库存 = 账面库存 + 委托未结算 - 受托未结算。\n\n 3、实际拥有库存在具体的仓库条件下无效。");
            dictionary.Add(new string[] { "QP" }, "1、实际拥有库存 = 账面库存 + 委托未结算 - 受托未结算。\n\n 2、实际拥有库存在具体的仓库条件下无效。");

            foreach (var item in dictionary)
            {
                UIUtils.CheckError(Array.IndexOf(item.Key, AppUtilsClient.produceName) >= 0, item.Value);
            }
        }

        /// <summary>
        /// Swaps the two buttons and refreshes with a new hash holding only showzeroqty "0";
        /// doShowZero does the same with "1".
        /// </summary>
        public void doShowNoZero(object sender, EventArgs e)
        {
            this.Form.shownozero.IsVisible = false;
            this.Form.showzero.IsVisible = true;

            IHashObject queryParams = new HashObject();
            queryParams["showzeroqty"] = "0";
            this.Form.showzeroHd.Value =  0;
            Form.grid.Pager.Refresh(queryParams);
        }

        public void doShowZero(object sender, EventArgs e)
        {
            this.Form.shownozero.IsVisible = true;
            this.Form.showzero.IsVisible = false;

            IHashObject queryParams = new HashObject();
            queryParams["showzeroqty"] = "1";
            this.Form.showzeroHd.Value = 1;
            Form.grid.Pager.Refresh(queryParams);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            (new SetTipLineTraveler()).Set(sender, e);
        }

        /// <summary>
        /// The filter fields are written into PageParams, not into a clone, so they stay for later
        /// refreshes that pass PageParams.
        /// </summary>
        public void doPtypeQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeSxFilterAction));
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject form = action.Form.SaveData();
                PageParams["usercode"] = form["usercode"];
                PageParams["fullname"] = form["fullname"];
                PageParams["entrycode"] = form["entrycode"];
                PageParams["standard"] = form["standard"];
                PageParams["type"] = form["type"];
                PageParams["area"] = form["area"];
                Form.grid.Pager.Refresh(PageParams);
            };
        }

        //在窗体加载的时候可以判断动态列，查询时用
        public void DoFormLoading(object sender, EventArgs e)
        {
            // When AllowXiWa is off, the typeid column shows the listed product fields instead.
            if (!Form.grid.AllowXiWa)
                (Form.grid.Columns["typeid"] as XWBaseInfoColumn).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
            // ConfigID 1 goes with showkcinfo "1"; this matches the test doSelectStock uses for
            // the stock-ownership columns.
            Form.grid.ConfigID = PageParams.GetValue<string>("showkcinfo", string.Empty) == "1" ? 1 : 0;
        }

        /// <summary>
        /// These settings tell the base unit logic which grid, drop-down and type column to use.
        /// The two comma lists name the columns it converts: price in one list, quantity columns in
        /// the other.
        /// </summary>
        public override void setUnitsProperty()
        {
            DropDownEditName = "UnitsName";
            defaultUnits = UnitsType.saleunitrate;
            xwGridName = "grid";
            StrChengColumsNames = "price";
            StrChuColumsNames = "fzsl1,fzsl2,jj,jc,sjczkc,wtwjs,stwjs,sjyykc,";
            StrTypeName = "typeid";
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows whose deleted flag is 1 are drawn in the stopped-item colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        #region 历史的查询
        public void doShowHistory(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetSingleDateAction));
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject form = action.Form.SaveData();

                Form.txtEndDate.Text = form.GetValue<string>("startdate", "");
                // The new date is kept in PageParams, so doSelectCargo, doSelectFreeItem and the
                // page itself see it; an empty date means current stock.
                PageParams["startdate"] = form.GetValue<string>("startdate", "");

                Form.grid.Pager.RefreshPage(PageParams);

            };
        }
        #endregion

        #region 价格体系转换
        public void doShowPriceType(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceConfigAction));
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {

                
                IHashObject form = action.Form.SaveData();
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();

                queryParams["pricetype"] = form["priceType"].ToString();
                queryParams["pricename"] = form["pricename"].ToString();
                // PageParams must carry the new pricetype, because ShowCostPrice indexes its
                // permission array from PageParams, not from the query.
                PageParams["pricetype"] = queryParams["pricetype"];

                string priceCaption = "成本均价";
                string totalCaption = "成本金额";

                // Type "0" gives the cost captions; any other type uses the chosen price name, for
                // example name X gives "X" and "X金额".
                if (form["priceType"].ToString() == "0")
                {
                    priceCaption = "成本均价";
                    totalCaption = "成本金额";
                }
                else
                {

                    priceCaption = form["pricename"].ToString();
                    totalCaption = form["pricename"].ToString() + "金额";
                }

                // Captions and masks are applied in the refresh callback, and expression columns
                // are recalculated after them.
                Form.grid.Pager.Refresh(queryParams, () =>
                    { 
                         Column DynamicCostPriceCol = Form.grid.Columns["price"];
                        DynamicCostPriceCol.Caption = priceCaption;
                        DynamicCostPriceCol.DesignCaption = priceCaption;
                        DynamicCostPriceCol.ReplaceText = this.ShowCostPrice();


                        Column DynamicCostTotalCol = Form.grid.Columns["total"];
                        DynamicCostTotalCol.Caption = totalCaption;
                        DynamicCostTotalCol.DesignCaption = totalCaption;
                        DynamicCostTotalCol.ReplaceText = this.ShowCostPrice();

                        this.Form.grid.RefreshExpressionColumns();
                    }
                    );
            };
        }
        #endregion
        /// <summary>
        /// 货位明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectCargo(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;

            // Only leaf products (sonnum 0) may open cargo detail; CheckError gets the message for
            // grouping rows.
            UIUtils.CheckError(row.GetValue<int>("sonnum") != 0, "只能选择某一个具体商品查看！");

            PageAction action = ObjectFactory.Create<PageAction>(typeof(CargoDistributionAction));
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", "00000");
            action.PageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
            action.PageParams["ptypeid"] = row["typeid"];
            action.PageParams["endDataPoint"] = PageParams.GetValue<string>("startdate", "");
            // ntype 3 asks for current stock when no startdate is set; otherwise 2 uses
            // endDataPoint as the cut-off date.
            action.PageParams["ntype"] = PageParams.GetValue<string>("startdate") == "" ? 3 : 2;
            action.ExecuteModal();

        }

        /// <summary>
        /// 商品自由项明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectFreeItem(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;

            UIUtils.CheckError(row.GetValue<int>("sonnum") != 0, "只能选择某一个具体商品查看！");

            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeItemSearchAction));
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", "00000");
            action.PageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
            action.PageParams["ptypeid"] = row["typeid"];
            action.PageParams["cargoid"] = "";
            action.PageParams["itemid"] = "";
            action.PageParams["unitType"] = 0;
            action.PageParams["flag"] = "ItemFree";
            action.PageParams["endDataPoint"] = PageParams.GetValue<string>("startdate", "");
            // Uses the same date rule as doSelectCargo, with empty cargo and item ids and flag
            // "ItemFree".
            action.PageParams["ntype"] = PageParams.GetValue<string>("startdate") == "" ? 3 : 2;
            action.ExecuteModal();

        }

        #region 商品库存按项目看库存
        internal void doSelectGoodsNumber(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;

            // Grouping rows show the message and return before the page is created.
            if (row.GetValue<int>("sonnum") != 0)
            {
                MessageBox.Show("只能选择某一个具体商品查看！");
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.StockGoodsNumberAction));
            // Without SysData.IfSType, the fixed id "00000" is sent instead of the page's stypeid.
            action.PageParams["stypeid"] = SysData.IfSType ? PageParams["stypeid"] : "00000";
            action.PageParams["ktypeid"] = PageParams["ktypeid"];
            action.PageParams["ptypeid"] = row["typeid"];
            action.PageParams["cargoid"] = "";
            action.PageParams["goodsnumber"] = "";
            action.PageParams["flag"] = "GoodsNumber";

            action.ExecuteModal();
        }
        #endregion

        /// <summary>
        /// Wraps an already built form; the parameterless constructor leaves form creation to the
        /// base class, which can call CreateForm.
        /// </summary>
        public StockStatusLineAction(StockStatusLineForm form) : base(form) { }
        public StockStatusLineAction() { }

         protected override StockStatusLineForm CreateForm()
      {
            // Loads the form layout from the GAML resource at the given path.
            return GamlReader.LoadForm<StockStatusLineForm>("Stock/StockStatusLine.gaml");;
        }
    }
}
